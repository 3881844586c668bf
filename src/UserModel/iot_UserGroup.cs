/*
 * One iot_UserGroup row, whose ParentID links it to its parent group.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类iot_UserGroup：用户组
    public class iot_UserGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int ParentID { get; set; }
        public int FacilitiesID { get; set; }
    }
}
