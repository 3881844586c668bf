/*
 * One iot_LoginLog row, filled by name from query results.
 */
using System;

namespace Angel.IOT3.UserModel
{
    /// 实体类iot_LoginLog：登录日志
    public class iot_LoginLog
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string IP { get; set; }
        public DateTime Time { get; set; }
    }
}
