/*
 * Business-layer wrapper for Area records that hands every call to a data-access Area object built
 * from the same connection string. Filter, order and keys strings pass through unchanged, so what
 * they may contain is up to the data-access layer. GetModelList chains the list query with
 * DataTableToList, reading the first table of the returned DataSet and turning each row into a
 * model through the data-access row mapper.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类Area
    public class Area
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.Area dal;

        //构造函数
        public Area(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // Created once per instance, so every method of this object shares one data-access
            // object and its connection string.
            this.dal = new Angel.IOT3.UserDataAccess.Area(iotconnectionString);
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
        public int Add(Angel.IOT3.UserModel.Area model, string keys)
        {
            return dal.Add(model, keys);
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.Area model, string where, string keys)
        {
            return dal.Update(model, where, keys);
        }

        /// 删除一条数据
        public bool Delete(string where)
        {
            return dal.Delete(where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.Area GetModel(string where, string orderby, string keys)
        {
            return dal.GetModel(where, orderby, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string orderby="", string keys="")
        {
            // orderby and keys default to empty strings, so a caller may pass only a filter.
            return dal.GetList( where, orderby, keys);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.Area> GetModelList(string where, string orderby, string keys)
        {
            DataSet ds = dal.GetList(where, orderby, keys);
            // Only Tables[0] is read, and the same keys value drives both the query and the row
            // mapping.
            return DataTableToList(ds.Tables[0], keys);
        }

        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.Area> DataTableToList(DataTable dt, string keys)
        {
            List<Angel.IOT3.UserModel.Area> modelList = new List<Angel.IOT3.UserModel.Area>();
            int rowsCount = dt.Rows.Count;
            // An empty table skips the loop and yields an empty list, never null.
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.Area model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n], keys);
                    // Null results from the mapper are dropped, so five rows with one null mapping
                    // give a list of four models.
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

        #endregion 基础方法

    }
}
