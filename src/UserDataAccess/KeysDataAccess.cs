/*
 * Base for tables addressed by SQL condition text and a comma-separated column list (keys) rather
 * than by ID. Blank keys mean all non-ID columns for writes, and all columns for reads. Each
 * method forwards to a DataAccessBase helper.
 */
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类：按条件与列名（keys）读写记录的表共用的方法
    public abstract class KeysDataAccess<T> : DataAccessBase<T> where T : class, new()
    {

        //构造函数
        protected KeysDataAccess(string connectionString, string table, string columns) : base(connectionString, table, columns)
        {
        }

        #region 基础方法

        /// 判断是否存在该记录
        public bool Exists(string where)
        {
            return Count(where) > 0;
        }

        /// 增加一条数据
        public int Add(T model, string keys)
        {
            // Returns the ID produced by "returning ID".
            return Insert(model, keys);
        }

        /// 更新一条数据
        public bool Update(T model, string where, string keys)
        {
            // Only the keys columns are set. A blank where updates every row of the table.
            return Change(model, where, keys);
        }

        /// 删除一条数据
        public bool Delete(string where)
        {
            // A blank where deletes every row.
            return Remove(where);
        }

        /// 分页获取数据列表
        public DataSet GetListByPage(string where, string orderby, int startIndex, int endIndex, string keys)
        {
            return Page(where, orderby, startIndex, endIndex, keys);
        }

        /// 得到一个对象实体
        public T DataRowToModel(DataRow row, string keys)
        {
            return ToModel(row, keys);
        }

        #endregion 基础方法
    }
}
