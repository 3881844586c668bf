/*
 * One Area row, with ID and Name.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类Area：区域
    public class Area
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
