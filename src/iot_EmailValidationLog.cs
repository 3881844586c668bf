/*
 * Business-layer wrapper for email validation log records that forwards each call to a data-access
 * iot_EmailValidationLog created from the same connection string. Filter, order and keys strings
 * pass through unchanged. The plain list query takes only a filter and keys, while the paged query
 * also takes an order and two bounds. Both model-list methods read the first table of the returned
 * DataSet and map it through DataTableToList with the same keys.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_EmailValidationLog
    public class iot_EmailValidationLog
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_EmailValidationLog dal;

        //构造函数
        public iot_EmailValidationLog(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // One data-access object per instance, shared by every method below.
            this.dal = new Angel.IOT3.UserDataAccess.iot_EmailValidationLog(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.iot_EmailValidationLog model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_EmailValidationLog model,string where, string keys)
        {
            return dal.Update(model, where, keys);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete(where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_EmailValidationLog GetModel(string where, string keys)
        {
            return dal.GetModel(where, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string keys)
        {
            // This list query takes no order argument, unlike the paged query.
            return dal.GetList( where, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_EmailValidationLog> GetModelList(string where, string keys)
        {
            DataSet ds = dal.GetList(where, keys);
            // Only Tables[0] is converted, and the keys given for the query are reused for
            // mapping.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_EmailValidationLog> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.iot_EmailValidationLog> modelList = new List<Angel.IOT3.UserModel.iot_EmailValidationLog>();
            int rowsCount = dt.Rows.Count;
            // An empty table skips the loop and returns an empty list.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_EmailValidationLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // Rows the mapper returns as null are left out; for example three rows with
                    // one null mapping yield two models.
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
        public List<Angel.IOT3.UserModel.iot_EmailValidationLog> GetModelListByPage(string where, string orderby, int startindex, int endindex, string keys)
        {
            DataSet ds = dal.GetListByPage(where, orderby, startindex, endindex, keys);
            // Paged rows are mapped with the same DataTableToList as the unpaged list, so both
            // give the same model shape for a given keys value.
            return DataTableToList(ds.Tables[0], keys);
        }

        #endregion  基础方法
    }
}
