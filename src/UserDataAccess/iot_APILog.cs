namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_APILog
    public class iot_APILog : IDDataAccess<Angel.IOT3.UserModel.iot_APILog>
    {

        //构造函数
        public iot_APILog(string connectionString) : base(connectionString, "iot_APILog", "UserId,Api,Time")
        {
        }
    }
}
