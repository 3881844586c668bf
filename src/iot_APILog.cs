/*
 * Business-layer wrapper for API log records that forwards each call to a data-access iot_APILog
 * created from the same connection string. Records are addressed by an integer ID, and no method
 * takes a keys argument. GetModelList reads the first table from the filtered list query and maps
 * its rows through DataTableToList. GetAllList reuses this class's own GetList with an empty
 * filter.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_APILog
    public class iot_APILog
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_APILog dal;

        //构造函数
        public iot_APILog(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // One data-access object per instance, shared by all methods below.
            this.dal = new Angel.IOT3.UserDataAccess.iot_APILog(iotconnectionString);
        }

        #region 基础方法
        /// 得到最大ID      
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// 判断是否存在该记录
        public bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        /// 增加一条数据
        public int Add(Angel.IOT3.UserModel.iot_APILog model)
        {
            return dal.Add(model);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_APILog model)
        {
            return dal.Update(model);
        }

        /// 删除一条数据
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }
        /// 批量删除数据
        public bool DeleteList(string IDlist)
        {
            // IDlist is passed through as a single string; its format is set by the data-access
            // layer.
            return dal.DeleteList(IDlist);
        }


        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_APILog GetModel(int ID)
        {
            return dal.GetModel(ID);
        }


        /// 获得数据列表
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// 获得前几行数据
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top, filter and field order go straight through; this overload returns the raw
            // DataSet and is not mapped to models.
            return dal.GetList(Top, strWhere, filedOrder);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_APILog> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is converted.
            return DataTableToList(ds.Tables[0]);
        }
        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_APILog> DataTableToList(DataTable dt)
        {
            List<Angel.IOT3.UserModel.iot_APILog> modelList = new List<Angel.IOT3.UserModel.iot_APILog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_APILog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows are mapped without keys, and null results are skipped, so the list
                    // holds only rows the mapper accepted.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        


        /// 获得数据列表
        public DataSet GetAllList()
        {
            // Calls this class's GetList with an empty filter string, so the data-access handling
            // of an empty filter decides which rows come back.
            return GetList("");
        }

        /// 获得记录总数
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        /// 分页获取数据列表
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex are handed on untouched; the page bounds are applied by the
            // data-access layer.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  基础方法

    }
}
