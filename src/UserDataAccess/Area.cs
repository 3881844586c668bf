/*
 * Data access for the Area table, whose only data column is Name. Callers pass the condition,
 * order and column list as SQL text.
 */
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类Area
    public class Area : KeysDataAccess<Angel.IOT3.UserModel.Area>
    {

        //构造函数
        public Area(string connectionString) : base(connectionString, "Area", "Name")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.Area GetModel(string where, string orderby, string keys)
        {
            // Returns null when no row matches. With an empty orderby, the row with the lowest ID
            // comes first.
            return First(where, orderby, keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string orderby, string keys)
        {
            return List(where, orderby, keys);
        }

        #endregion 基础方法
    }
}
