/*
 * Data access for the iot_EmailValidationLog table, with columns UserId, Email, Code and Time.
 * Reads are selected by caller-supplied condition and column list.
 */
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_EmailValidationLog
    public class iot_EmailValidationLog : KeysDataAccess<Angel.IOT3.UserModel.iot_EmailValidationLog>
    {

        //构造函数
        public iot_EmailValidationLog(string connectionString) : base(connectionString, "iot_EmailValidationLog", "UserId,Email,Code,Time")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_EmailValidationLog GetModel(string where, string keys)
        {
            // Returns the matching row with the lowest ID, or null when nothing matches.
            return First(where, "", keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string keys)
        {
            return List(where, "", keys);
        }

        #endregion 基础方法
    }
}
