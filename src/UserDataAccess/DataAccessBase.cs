/*
 * Generic base that builds PostgreSQL statements through Npgsql for one table, whose name and
 * non-ID column list come from the subclass constructor. Entity properties are matched to result
 * columns by name, ignoring case, through reflection. Reads go through Select, which appends an
 * order (ID by default) plus limit and offset parameters. Insert and Change turn the chosen
 * columns into positional parameters p0, p1 and so on. Condition, order and column strings are
 * pasted into the SQL as given, and values travel as parameters. Every statement opens its own
 * connection in Run and closes it when done.
 */
using Npgsql;
using NpgsqlTypes;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问基类：各表共用的SQL（列表、分页、计数、增加、更新、删除、行转实体）
    public abstract class DataAccessBase<T> where T : class, new()
    {

        /// <summary>
        /// Used to open a fresh connection for every statement, so no transaction spans two calls.
        /// </summary>
        private string connectionString;
        /// 表名
        private string table;
        /// 除ID外的全部数据列，逗号分隔
        protected string columns;

        //构造函数
        protected DataAccessBase(string connectionString, string table, string columns)
        {
            this.connectionString = connectionString;
            this.table = table;
            this.columns = columns;
        }

        #region 基础方法

        /// 得到最大ID，空表为0
        public int GetMaxId()
        {
            // coalesce turns the NULL max of an empty table into 0. Convert.ToInt32 cannot convert
            // a DBNull.
            return Convert.ToInt32(Scalar("select coalesce(max(ID), 0) from " + table));
        }

        /// 获得记录总数
        public int GetRecordCount(string where)
        {
            return Count(where);
        }

        /// 符合条件的记录数
        protected int Count(string where, params NpgsqlParameter[] parameters)
        {
            return Convert.ToInt32(Scalar("select count(1) from " + table + Where(where), parameters));
        }

        /// 增加一条数据，写入keys列（为空时写入除ID外的全部列），返回新ID
        protected int Insert(T model, string keys)
        {
            // With keys "Name,ParentID" the SQL is "insert into t (Name,ParentID) values (@p0,@p1)
            // returning ID". ExecuteScalar then yields the new ID.
            string[] names = Names(keys, columns);
            NpgsqlParameter[] values = Values(model, names);
            return Convert.ToInt32(Scalar("insert into " + table + " (" + string.Join(",", names) + ") values ("
                + string.Join(",", values.Select(p => "@" + p.ParameterName)) + ") returning ID", values));
        }

        /// 更新符合条件的记录的keys列（为空时除ID外的全部列），有记录改变时为true
        protected bool Change(T model, string where, string keys, params NpgsqlParameter[] parameters)
        {
            string[] names = Names(keys, columns);
            NpgsqlParameter[] values = Values(model, names);
            // The set list pairs each column with its positional parameter, e.g.
            // "Name=@p0,ParentID=@p1". Value parameters come before the condition's, so condition
            // parameters must not be named p0, p1 and so on. A blank where updates every row.
            return Execute("update " + table + " set " + string.Join(",", names.Select((name, i) => name + "=@" + values[i].ParameterName))
                + Where(where), values.Concat(parameters).ToArray()) > 0;
        }

        /// 按model.ID更新除ID外的全部列
        protected bool Change(T model)
        {
            // T needs a public ID property. Its value is bound as @ID, and all non-ID columns are
            // overwritten.
            return Change(model, "ID=@ID", "", new NpgsqlParameter("ID", Property("ID").GetValue(model)));
        }

        /// 删除符合条件的记录，有记录删除时为true
        protected bool Remove(string where, params NpgsqlParameter[] parameters)
        {
            // A blank where leaves out the where clause, so every row is deleted.
            return Execute("delete from " + table + Where(where), parameters) > 0;
        }

        /// 获得数据列表：keys列（为空时全部列），按orderby排序（为空时按ID）
        protected DataSet List(string where, string orderby, string keys)
        {
            return Select(Keys(keys), where, orderby, null, 0);
        }

        /// 查询selectList列，按orderby排序，跳过offset行后取limit行（null时全部）
        protected DataSet Select(string selectList, string where, string orderby, int? limit, int offset, params NpgsqlParameter[] parameters)
        {
            // The parameter is typed Integer so that a null limit still has a type. PostgreSQL
            // reads limit NULL as no limit.
            NpgsqlParameter limitParameter = new NpgsqlParameter("limit", NpgsqlDbType.Integer) { Value = (object)limit ?? DBNull.Value };
            // The default order by ID gives limit and offset a stable row order across pages.
            return Query("select " + selectList + " from " + table + Where(where) + " order by " + (string.IsNullOrWhiteSpace(orderby) ? "ID" : orderby)
                + " limit @limit offset @offset", parameters.Append(limitParameter).Append(new NpgsqlParameter("offset", offset)).ToArray());
        }

        /// 分页获取数据列表：keys列（为空时全部列），第startIndex到endIndex条（从1开始，含两端）
        protected DataSet Page(string where, string orderby, int startIndex, int endIndex, string keys)
        {
            // startIndex 11 and endIndex 20 give limit 10 and offset 10. A startIndex below 1
            // counts as 1. An endIndex below the start gives limit 0 and so no rows.
            int first = Math.Max(startIndex, 1);
            return Select(Keys(keys), where, orderby, Math.Max(endIndex - first + 1, 0), first - 1);
        }

        /// 得到第一条记录的实体，无记录时为null
        protected T First(string where, string orderby, string keys, params NpgsqlParameter[] parameters)
        {
            DataTable dt = Select(Keys(keys), where, orderby, 1, 0, parameters).Tables[0];
            return dt.Rows.Count > 0 ? ToModel(dt.Rows[0], keys) : null;
        }

        /// 行转实体：按keys（为空时全部列）设置同名属性，DBNull或缺少的列保持默认值；行为null时返回null
        protected T ToModel(DataRow row, string keys)
        {
            if (row == null)
            {
                return null;
            }
            T model = new T();
            // ID is put in front of the column list so that blank keys also fill the ID. Explicit
            // keys fill only the names listed.
            foreach (string name in Names(keys, "ID," + columns))
            {
                PropertyInfo property = Property(name);
                // Properties with no match, columns absent from the result and NULL values are
                // skipped, so those properties keep their defaults.
                if (property != null && row.Table.Columns.Contains(name) && row[name] != DBNull.Value)
                {
                    // ChangeType converts the database value to the property type, e.g. a bigint
                    // count into an int property.
                    property.SetValue(model, Convert.ChangeType(row[name], property.PropertyType));
                }
            }
            return model;
        }

        /// 取得树：符合start的记录及其下各级记录（按ParentID），每级都须符合filter；查询selectList列，按ID排序
        protected DataTable Tree(string start, string filter, string selectList, params NpgsqlParameter[] parameters)
        {
            // The anchor takes rows matching start plus filter. Each recursive step adds rows
            // whose ParentID is the ID of a row already in the tree, and applies filter again, so
            // a row failing filter cuts off its whole branch. Filter must begin with " and " and
            // qualify columns with the table name, because the join also exposes tree's columns.
            // union drops repeated rows, so a step that finds only known rows ends the recursion.
            return Query("with recursive tree as (select * from " + table + " where " + start + filter
                + " union select " + table + ".* from " + table + " join tree on " + table + ".ParentID=tree.ID" + filter
                + ") select " + selectList + " from tree order by ID", parameters).Tables[0];
        }

        /// 逗号分隔的ID串（如3,5,8）转为数组
        protected static int[] IdList(string idList)
        {
            // " 3, 5,,8" becomes [3,5,8]. An empty string gives an empty array, which "= any"
            // matches against nothing. A non-numeric entry makes int.Parse throw FormatException.
            return Names(idList, "").Select(int.Parse).ToArray();
        }

        #endregion 基础方法
        #region 数据库操作

        /// 执行查询，返回DataSet
        protected DataSet Query(string sql, params NpgsqlParameter[] parameters)
        {
            return Run(sql, parameters, command =>
            {
                DataSet ds = new DataSet();
                new NpgsqlDataAdapter(command).Fill(ds);
                return ds;
            });
        }

        /// 执行查询，返回第一行第一列
        protected object Scalar(string sql, params NpgsqlParameter[] parameters)
        {
            return Run(sql, parameters, command => command.ExecuteScalar());
        }

        /// 执行SQL，返回影响的行数
        protected int Execute(string sql, params NpgsqlParameter[] parameters)
        {
            return Run(sql, parameters, command => command.ExecuteNonQuery());
        }

        private R Run<R>(string sql, NpgsqlParameter[] parameters, Func<NpgsqlCommand, R> run)
        {
            // The connection and command are disposed when the delegate returns. Results must
            // therefore be fully read inside it, as Fill and ExecuteScalar do.
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return run(command);
            }
        }

        private static string Where(string where)
        {
            // Blank or whitespace conditions add no clause at all.
            return string.IsNullOrWhiteSpace(where) ? "" : " where " + where;
        }

        protected static string Keys(string keys)
        {
            return string.IsNullOrWhiteSpace(keys) ? "*" : keys;
        }

        private static string[] Names(string keys, string all)
        {
            // Empty entries and surrounding spaces are dropped, so " Name, ,ParentID" yields Name
            // and ParentID.
            return (string.IsNullOrWhiteSpace(keys) ? all : keys).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        private static PropertyInfo Property(string name)
        {
            // Case is ignored, so a result column named userid fills the property UserId. The
            // result is null when T has no such property.
            return typeof(T).GetProperty(name, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
        }

        private static NpgsqlParameter[] Values(T model, string[] names)
        {
            // Parameters are named by position, p0, p1 and so on. A null property value is sent as
            // DBNull. Every name must match a property of T, or GetValue is called on null.
            return names.Select((name, i) => new NpgsqlParameter("p" + i, Property(name).GetValue(model) ?? DBNull.Value)).ToArray();
        }

        #endregion 数据库操作
    }
}
