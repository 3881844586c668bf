/*
 * Business-layer wrapper for dictionary power records that forwards each call to a data-access
 * iot_ssiotDictionaryPower created from the same connection string. Filter, order and keys strings
 * pass through unchanged, and the keys given to a query are reused when its rows are mapped.
 * GetModelList and GetModelListByPage take the first table of the returned DataSet and convert it
 * through DataTableToList, skipping null rows. The tree method returns a DataTable built from
 * user, group, level and login arguments, without converting it to models.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_ssiotDictionaryPower
    public class iot_ssiotDictionaryPower
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_ssiotDictionaryPower dal;

        //构造函数
        public iot_ssiotDictionaryPower(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // One data-access object per instance, shared by every method below.
            this.dal = new Angel.IOT3.UserDataAccess.iot_ssiotDictionaryPower(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.iot_ssiotDictionaryPower model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_ssiotDictionaryPower model,string where, string keys)
        {
            return dal.Update(model, where, keys);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete( where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_ssiotDictionaryPower GetModel(string where, string keys)
        {
            return dal.GetModel(where, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string keys)
        {
            // The unpaged list takes only a filter and keys, with no order argument.
            return dal.GetList(where, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_ssiotDictionaryPower> GetModelList(string where, string keys)
        {
            DataSet ds = dal.GetList(where, keys);
            // Only the first table is converted, with the same keys as the query.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_ssiotDictionaryPower> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.iot_ssiotDictionaryPower> modelList = new List<Angel.IOT3.UserModel.iot_ssiotDictionaryPower>();
            int rowsCount = dt.Rows.Count;
            // An empty table returns an empty list rather than null.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_ssiotDictionaryPower model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // Rows the mapper returns as null are dropped; four rows with one null mapping
                    // give three models.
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
        public List<Angel.IOT3.UserModel.iot_ssiotDictionaryPower> GetModelListByPage(string where, string orderby, int startindex, int endindex, string keys)
        {
            DataSet ds = dal.GetListByPage(where, orderby, startindex, endindex, keys);
            // Paged rows use the same DataTableToList as the unpaged list.
            return DataTableToList(ds.Tables[0], keys);
        }

        #endregion  基础方法
        #region  扩展方法
        /// <summary>
        /// 获取字典项树
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="groupid">目标用户组标识</param>
        /// <param name="dictemParentCode">父级字典项编码(如果是根字典项的话不需要填)</param>
        /// <param name="levelMin">最小级别(0代表最顶级)</param>
        /// <param name="levelMax">最大级别(0的时候忽略判断)</param>
        /// <param name="loginuserid">登陆用户标识</param>
        /// <param name="loginusergroupid">登陆用户组标识(如果=操作用户所在的用户组则忽略判断)</param>
        public DataTable GetDictemTreeOtherSelectedUnderParentID(int userid, int groupid, string dictemParentCode, int levelMin, int levelMax, int loginuserid, int loginusergroupid, string keys)
        {
            // All eight arguments, keys included, are forwarded in the same order with no checks
            // here, so rules such as a level of 0 or a matching login group are applied by the
            // data-access layer; the DataTable comes back unmapped.
            return dal.GetDictemTreeOtherSelectedUnderParentID(userid, groupid, dictemParentCode, levelMin, levelMax, loginuserid, loginusergroupid, keys);
        }

        #endregion  扩展方法
    }
}
