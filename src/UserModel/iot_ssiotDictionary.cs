/*
 * One dictionary item. Code is the parent's code plus three digits, and Level starts at 1 for top
 * items.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类iot_ssiotDictionary：字典项
    public class iot_ssiotDictionary
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
    }
}
