namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_UserLog
    public class iot_UserLog : IDDataAccess<Angel.IOT3.UserModel.iot_UserLog>
    {

        //构造函数
        public iot_UserLog(string connectionString) : base(connectionString, "iot_UserLog", "UserId,UserName,ModuleName,TableName,TagType,Detail,Time")
        {
        }
    }
}
