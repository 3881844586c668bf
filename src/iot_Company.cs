/*
 * Business-layer wrapper for company records that forwards each call to a data-access iot_Company
 * built from the same connection string. Queries are described by filter, order and keys strings
 * that pass through unchanged. GetModelList and GetModelListByPage both fetch a DataSet, take its
 * first table and run it through DataTableToList with the same keys, so full and paged queries map
 * rows the same way.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_Company
    public class iot_Company
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_Company dal;

        //构造函数
        public iot_Company(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // Created once per instance; all methods share this data-access object.
            this.dal = new Angel.IOT3.UserDataAccess.iot_Company(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.iot_Company model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_Company model, string where, string keys)
        {
            return dal.Update(model, where, keys);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete(where);
        }


        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_Company GetModel(string where, string keys)
        {
            // Takes only a filter and keys; no order is passed for choosing among several matching
            // rows.
            return dal.GetModel(where, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string strWhere, string orderby, string keys)
        {
            return dal.GetList(strWhere, orderby, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_Company> GetModelList(string strWhere, string orderby, string keys)
        {
            DataSet ds = dal.GetList(strWhere, orderby, keys);
            // The same keys value is used for the query and for mapping each row.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_Company> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.iot_Company> modelList = new List<Angel.IOT3.UserModel.iot_Company>();
            int rowsCount = dt.Rows.Count;
            // With zero rows the loop is skipped and an empty list is returned rather than null.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_Company model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // A null model from the mapper is skipped, so the result never holds null
                    // entries and may be shorter than the table.
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }


        /// 获得记录总数
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// 分页获取数据列表
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex, string keys)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex, keys);
        }

        /// 分页获取数据列表
        public IList<Angel.IOT3.UserModel.iot_Company> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex, string keys)
        {
            // Page bounds go to the data-access layer unchanged; the List built by DataTableToList
            // is returned typed as IList.
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex, keys);
            return DataTableToList(ds.Tables[0], keys);
        }
        #endregion  基础方法



    }
}
