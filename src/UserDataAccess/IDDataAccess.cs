/*
 * Base for tables handled one row at a time by integer ID. Single-row calls bind the ID as @ID,
 * and writes always cover every non-ID column. Each method forwards to a DataAccessBase helper
 * with blank keys, so reads return all columns.
 */
using Npgsql;
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类：按ID读写全部列的表共用的方法
    public abstract class IDDataAccess<T> : DataAccessBase<T> where T : class, new()
    {

        //构造函数
        protected IDDataAccess(string connectionString, string table, string columns) : base(connectionString, table, columns)
        {
        }

        #region 基础方法

        /// 判断是否存在该记录
        public bool Exists(int ID)
        {
            return Count("ID=@ID", new NpgsqlParameter("ID", ID)) > 0;
        }

        /// 增加一条数据
        public int Add(T model)
        {
            // Writes every non-ID column and returns the ID produced by the insert.
            return Insert(model, "");
        }

        /// 更新一条数据
        public bool Update(T model)
        {
            return Change(model);
        }

        /// 删除一条数据
        public bool Delete(int ID)
        {
            return Remove("ID=@ID", new NpgsqlParameter("ID", ID));
        }

        /// 批量删除数据，IDlist如3,5,8
        public bool DeleteList(string IDlist)
        {
            // The list is parsed to an int array and bound as one PostgreSQL array for "= any". An
            // empty string deletes nothing.
            return Remove("ID = any(@IDlist)", new NpgsqlParameter("IDlist", IdList(IDlist)));
        }

        /// 得到一个对象实体
        public T GetModel(int ID)
        {
            // Returns null when no row has this ID.
            return First("ID=@ID", "", "", new NpgsqlParameter("ID", ID));
        }

        /// 获得数据列表
        public DataSet GetList(string strWhere)
        {
            return List(strWhere, "", "");
        }

        /// 获得前几行数据，Top<=0时全部
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top is passed as the row limit. strWhere and filedOrder go into the SQL as text,
            // with ordering by ID when filedOrder is blank.
            return Select("*", strWhere, filedOrder, Top > 0 ? Top : null, 0);
        }

        /// 分页获取数据列表
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return Page(strWhere, orderby, startIndex, endIndex, "");
        }

        /// 得到一个对象实体
        public T DataRowToModel(DataRow row)
        {
            return ToModel(row, "");
        }

        #endregion 基础方法
    }
}
