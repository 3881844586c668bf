/*
 * One iot_EmailValidationLog row. The data access fills each property from the result column of
 * the same name.
 */
using System;

namespace Angel.IOT3.UserModel
{
    /// 实体类iot_EmailValidationLog：邮箱验证日志
    public class iot_EmailValidationLog
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Code { get; set; }
        public DateTime Time { get; set; }
    }
}
