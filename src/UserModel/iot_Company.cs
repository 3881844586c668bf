/*
 * One iot_Company row, with ID and Name.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类iot_Company：公司
    public class iot_Company
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
