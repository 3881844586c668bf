/*
 * Business-layer wrapper for user group records that forwards each call to a data-access
 * iot_UserGroup created from the same connection string. Filter, order and keys strings pass
 * through unchanged, and the keys given to a query are reused when its rows are mapped.
 * GetModelList and GetModelListByPage each take the first table of the returned DataSet and
 * convert it through DataTableToList. The extension methods return group tree tables directly from
 * the data-access layer, without converting them to models.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_UserGroup
    public class iot_UserGroup
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_UserGroup dal;

        //构造函数
        public iot_UserGroup(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // Created once per instance; every method uses this one data-access object.
            this.dal = new Angel.IOT3.UserDataAccess.iot_UserGroup(iotconnectionString);
        }

        #region 基础方法

        /// 得到最大ID 
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// 判断是否存在该记录
        public bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// 增加一条数据
        public int Add(Angel.IOT3.UserModel.iot_UserGroup model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_UserGroup model, string where, string keys)
        {
            return dal.Update(model, where, keys);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete(where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_UserGroup GetModel(string where, string keys)
        {
            return dal.GetModel(where, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string keys)
        {
            // The unpaged list takes no order argument, unlike the paged query.
            return dal.GetList(where, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_UserGroup> GetModelList(string where, string keys)
        {
            DataSet ds = dal.GetList(where, keys);
            // Only Tables[0] is converted, with the same keys as the query.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_UserGroup> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.iot_UserGroup> modelList = new List<Angel.IOT3.UserModel.iot_UserGroup>();
            int rowsCount = dt.Rows.Count;
            // An empty table returns an empty list, never null.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_UserGroup model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // Rows the mapper returns as null are skipped, so the list may hold fewer
                    // models than the table has rows.
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// 获得记录总数
        public int GetRecordCount(string where)
        {
            return dal.GetRecordCount(where);
        }

        /// 分页获取数据列表
        public DataSet GetListByPage(string where, string orderby, int startindex, int endindex, string keys)
        {
            return dal.GetListByPage(where, orderby, startindex, endindex, keys);
        }

        /// 分页获取数据列表
        public List<Angel.IOT3.UserModel.iot_UserGroup> GetModelListByPage(string where, string orderby, int startindex, int endindex, string keys)
        {
            DataSet ds = dal.GetListByPage(where, orderby, startindex, endindex, keys);
            // Paged rows go through the same DataTableToList as the unpaged list.
            return DataTableToList(ds.Tables[0], keys);
        }

        #endregion  基础方法
        #region 扩展方法

        /// <summary>
        /// 取得用户组树
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="loguserid">创建登陆用户标识</param>
        /// <param name="loggroupid">创建登陆用户组标识</param>
        public DataTable GetUserGroupTree(int userid, int loguserid, int loggroupid)
        {
            // All three identifiers are forwarded unchanged, and the resulting DataTable is
            // returned as is, without row mapping.
            return dal.GetUserGroupTree(userid, loguserid, loggroupid);
        }

        /// <summary>
        /// 取得用户组树
        /// </summary>
        /// <param name="FacilitiesID">功能模块标识</param>
        ///  <param name="ParentID">父类设备标识</param>
        public DataTable GetUserGroupFacilitiesTree(int FacilitiesID, int ParentID)
        {
            // Returns a DataTable straight from the data-access layer; no models are built.
            return dal.GetUserGroupFacilitiesTree(FacilitiesID, ParentID);
        }
        #endregion
    }
}
