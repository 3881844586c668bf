/*
 * One grant row. A 0 in UserId or GroupID marks which kind of grant it is.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类iot_ssiotDictionaryPower：字典项权限
    public class iot_ssiotDictionaryPower
    {
        public int ID { get; set; }
        public int DictionaryID { get; set; }
        public int UserId { get; set; }
        public int GroupID { get; set; }
    }
}
