/*
 * Data access for the iot_ssiotDictionary table, with columns ParentID, Code, Name and Level.
 * AddDictionary works out each new item's code and level inside one insert statement, from its
 * parent and its siblings.
 */
using Npgsql;
using System;
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_ssiotDictionary
    public class iot_ssiotDictionary : KeysDataAccess<Angel.IOT3.UserModel.iot_ssiotDictionary>
    {

        //构造函数
        public iot_ssiotDictionary(string connectionString) : base(connectionString, "iot_ssiotDictionary", "ParentID,Code,Name,Level")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_ssiotDictionary GetModel(string where, string orderby, string keys)
        {
            return First(where, orderby, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string orderby, string keys)
        {
            return List(where, orderby, keys);
        }

        #endregion 基础方法
        #region 扩展方法

        /// <summary>
        /// 添加字典项：级别为父项级别+1，编码为父项编码加三位序号（同级最大序号+1）
        /// </summary>
        /// <param name="parentid">父类字典项ID（0为顶级）</param>
        /// <param name="name">字典项名称</param>
        /// <returns>新字典项ID，父项不存在时为0</returns>
        public int AddDictionary(int parentid, string name)
        {
            // The parent subquery yields the parent's Code and Level, or the pseudo-row ('', 0)
            // when parentid is 0. The sequence is the largest last three digits among siblings
            // plus 1, padded to three digits. Under parent 001, whose children are 001001 and
            // 001002, the new item gets 001003 and Level 2. For a missing parent the select yields
            // no row, so nothing is inserted.
            object id = Scalar("insert into iot_ssiotDictionary (ParentID, Code, Name, Level) select @parentid, parent.Code || lpad((coalesce("
                + "(select max(right(Code, 3)::int) from iot_ssiotDictionary where ParentID=@parentid), 0) + 1)::text, 3, '0'), @name, parent.Level + 1"
                + " from (select Code, Level from iot_ssiotDictionary where ID=@parentid union all select '', 0 where @parentid=0) parent returning ID",
                new NpgsqlParameter("parentid", parentid), new NpgsqlParameter("name", name));
            // Scalar returns null when nothing was inserted, which is reported as 0.
            return id == null ? 0 : Convert.ToInt32(id);
        }

        #endregion 扩展方法
    }
}
