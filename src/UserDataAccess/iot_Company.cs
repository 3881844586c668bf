/*
 * Data access for the iot_Company table, whose only data column is Name. Conditions and column
 * lists are passed as SQL text.
 */
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_Company
    public class iot_Company : KeysDataAccess<Angel.IOT3.UserModel.iot_Company>
    {

        //构造函数
        public iot_Company(string connectionString) : base(connectionString, "iot_Company", "Name")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_Company GetModel(string where, string keys)
        {
            // With no order given, the matching row with the lowest ID is returned, or null when
            // none matches.
            return First(where, "", keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string orderby, string keys)
        {
            return List(where, orderby, keys);
        }

        #endregion 基础方法
    }
}
