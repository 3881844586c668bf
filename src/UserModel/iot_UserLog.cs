/*
 * One iot_UserLog row. The data access reads and writes all seven non-ID properties through
 * columns of the same name.
 */
using System;

namespace Angel.IOT3.UserModel
{
    /// 实体类iot_UserLog：用户操作日志
    public class iot_UserLog
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string ModuleName { get; set; }
        public string TableName { get; set; }
        public int TagType { get; set; }
        public string Detail { get; set; }
        public DateTime Time { get; set; }
    }
}
