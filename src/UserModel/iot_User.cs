/*
 * One iot_User row. TotalCount is filled only when the query adds that column, as the paged count
 * read does.
 */
namespace Angel.IOT3.UserModel
{
    /// 实体类iot_User：用户
    public class iot_User
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public int ParentID { get; set; }
        public int GroupID { get; set; }
        public int FacilitiesID { get; set; }
        /// 分页查询的总记录数，不是数据列
        public int TotalCount { get; set; }
    }
}
