/*
 * One iot_APILog row, filled from result columns of the same name.
 */
using System;

namespace Angel.IOT3.UserModel
{
    /// 实体类iot_APILog：接口调用日志
    public class iot_APILog
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Api { get; set; }
        public DateTime Time { get; set; }
    }
}
