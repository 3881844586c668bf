/*
 * Business-layer wrapper for dictionary records that forwards each call to a data-access
 * iot_ssiotDictionary built from the same connection string. Reads take filter, order and keys
 * strings that pass through unchanged, and the keys given to a query are reused when its rows are
 * mapped. GetModelList and GetModelListByPage take the first table of the returned DataSet and
 * convert it through DataTableToList. AddDictionary adds an entry from just a parent ID and a
 * name, without building a model.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_ssiotDictionary
    public class iot_ssiotDictionary
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_ssiotDictionary dal;

        //构造函数
        public iot_ssiotDictionary(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // Created once per instance; all methods, including AddDictionary, share this
            // data-access object.
            this.dal = new Angel.IOT3.UserDataAccess.iot_ssiotDictionary(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.iot_ssiotDictionary model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_ssiotDictionary model,string where, string keys)
        {
            return dal.Update(model, where, keys);
        }
        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete( where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_ssiotDictionary GetModel(string where, string orderby, string keys)
        {
            // Takes an order as well as a filter, so the order can decide which matching row
            // becomes the model.
            return dal.GetModel(where,orderby, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string orderby, string keys)
        {
            return dal.GetList( where, orderby, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_ssiotDictionary> GetModelList(string where, string orderby, string keys)
        {
            DataSet ds = dal.GetList(where, orderby, keys);
            // Only Tables[0] is read, mapped with the same keys used in the query.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_ssiotDictionary> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.iot_ssiotDictionary> modelList = new List<Angel.IOT3.UserModel.iot_ssiotDictionary>();
            int rowsCount = dt.Rows.Count;
            // With zero rows the loop is skipped and an empty list is returned.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_ssiotDictionary model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // A null model from the mapper is skipped, so the list never contains null
                    // entries.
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
        public List<Angel.IOT3.UserModel.iot_ssiotDictionary> GetModelListByPage(string where, string orderby, int startindex, int endindex, string keys)
        {
            DataSet ds = dal.GetListByPage(where, orderby, startindex, endindex, keys);
            // Paged rows go through the same mapper as the unpaged list.
            return DataTableToList(ds.Tables[0], keys);
        }

        #endregion  基础方法
        #region  扩展方法

       /// <summary>
        /// 添加字典项
        /// </summary>
        /// <param name="parentid">父类字典项ID</param>
        /// <param name="name">字典项名称(不包含分类)</param>
        /// <returns>新字典项ID</returns>
        public int AddDictionary(int parentid, string name)
        {
            // Takes only the parent ID and name, with no model or keys, unlike Add.
            return dal.AddDictionary(parentid, name);
        }
        
        #endregion  扩展方法

    }
}
