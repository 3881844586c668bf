/*
 * Business-layer wrapper for user records that forwards each call to a data-access iot_User built
 * from the same connection string, with no keys argument anywhere. Two mapping paths exist:
 * GetModelListByPage pairs the paged query with DataTableToList and the row mapper DataRowToModel,
 * while GetModelListByPageCount pairs the Count paged query with DataTableToListCount and
 * DataRowToModelCount. The extension methods return tree tables for a function or a set of users
 * and a single names string built from the data-access result, without model mapping.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_User
    public class iot_User
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_User dal;

        //构造函数
        public iot_User(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // One data-access object per instance, shared by all methods including the extension
            // ones.
            this.dal = new Angel.IOT3.UserDataAccess.iot_User(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.iot_User model)
        {
            return dal.Add(model);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_User model)
        {
            return dal.Update(model);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete(where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_User GetModel(string where, string orderby)
        {
            // Takes a filter and an order rather than keys, so the order can decide which matching
            // row becomes the model.
            return dal.GetModel(where, orderby );
        }


        /// 获得数据列表
        public DataSet GetList(string where)
        {
            return dal.GetList(where);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_User> GetModelList(string where)
        {
            DataSet ds = dal.GetList(where);
            // Only Tables[0] is converted; mapping uses DataRowToModel without keys.
            return DataTableToList(ds.Tables[0]);
        }
        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_User> DataTableToList(DataTable dt)
        {
            List<Angel.IOT3.UserModel.iot_User> modelList = new List<Angel.IOT3.UserModel.iot_User>();
            int rowsCount = dt.Rows.Count;
            // With no rows the loop is skipped and an empty list is returned.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_User model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_User> DataTableToListCount(DataTable dt)
        {
            List<Angel.IOT3.UserModel.iot_User> modelList = new List<Angel.IOT3.UserModel.iot_User>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_User model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Uses the data-access DataRowToModelCount instead of DataRowToModel; null
                    // results are skipped in the same way as in DataTableToList.
                    model = dal.DataRowToModelCount(dt.Rows[n]);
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
        public DataSet GetListByPage(string where, string orderby, int startindex, int endindex)
        {
            return dal.GetListByPage(where, orderby, startindex, endindex);
        }

        /// 分页获取数据列表
        public List<Angel.IOT3.UserModel.iot_User> GetModelListByPage(string where, string orderby, int startindex, int endindex)
        {
            DataSet ds = dal.GetListByPage(where, orderby, startindex, endindex);
            // Maps through DataTableToList, not the Count variant.
            return DataTableToList(ds.Tables[0]);
        }

        /// 分页获取数据列表
        public List<Angel.IOT3.UserModel.iot_User> GetModelListByPageCount(string where, string orderby, int startindex, int endindex)
        {
            DataSet ds = dal.GetListByPageCount(where, orderby, startindex, endindex);
            // Keeps the Count query and the Count mapper together, so rows from GetListByPageCount
            // are read by DataRowToModelCount.
            return DataTableToListCount(ds.Tables[0]);
        }

        #endregion  基础方法
        #region  扩展方法
        /// <summary>
        /// 获取某功能下的设备树
        /// </summary>
        /// <param name="FacilitiesID">目标功能标识</param>
        /// <param name="ParentID">父类用户标识</param>
        public DataTable GetUserFacilitiesTree(int FacilitiesID, int ParentID)
        {
            return dal.GetUserFacilitiesTree(FacilitiesID, ParentID);
        }
        /// <summary>
        /// 获取树型结构
        /// </summary>
        public DataTable GetUsersTree(string userids,int ParentID)
        {
            // Returns a plain DataTable; rows are not mapped to models.
            return dal.GetUsersTree(userids, ParentID);
        }

        public string GetUserNamesByuserids(string userids)
        {            

            DataSet ds = dal.GetUserNamesByuserids(userids);

            // Reads the usernames column of the first row of the first table; if that table has no
            // rows Rows[0] throws, and a DBNull value becomes an empty string through ToString.
            return ds.Tables[0].Rows[0]["usernames"].ToString();
        }
        #endregion  扩展方法
    }
}
