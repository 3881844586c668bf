/*
 * Data access for the iot_User table, deriving directly from DataAccessBase. Updates go by the
 * model's ID, while deletes and reads take SQL condition text. Paged reads can attach the total
 * match count to every row. The tree methods walk the ParentID hierarchy below a given user
 * through the recursive Tree query. ID lists come in as comma-separated strings and are bound as
 * integer arrays.
 */
using Npgsql;
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_User
    public class iot_User : DataAccessBase<Angel.IOT3.UserModel.iot_User>
    {

        //构造函数
        public iot_User(string connectionString) : base(connectionString, "iot_User", "UserName,ParentID,GroupID,FacilitiesID")
        {
        }

        #region 基础方法

        /// 判断是否存在该记录
        public bool Exists(string where)
        {
            return Count(where) > 0;
        }

        /// 增加一条数据
        public int Add(Angel.IOT3.UserModel.iot_User model)
        {
            return Insert(model, "");
        }

        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_User model)
        {
            // Overwrites UserName, ParentID, GroupID and FacilitiesID of the row whose ID equals
            // model.ID.
            return Change(model);
        }

        /// 删除一条数据
        public bool Delete(string where)
        {
            // A blank where deletes every user row.
            return Remove(where);
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_User GetModel(string where, string orderby)
        {
            return First(where, orderby, "");
        }

        /// 获得数据列表
        public DataSet GetList(string where)
        {
            return List(where, "", "");
        }

        /// 分页获取数据列表
        public DataSet GetListByPage(string where, string orderby, int startIndex, int endIndex)
        {
            return Page(where, orderby, startIndex, endIndex, "");
        }

        /// 分页获取数据列表，每行带符合条件的总记录数TotalCount
        public DataSet GetListByPageCount(string where, string orderby, int startIndex, int endIndex)
        {
            // The window count is evaluated before limit and offset. So with 45 matching users,
            // rows 11 to 20 come back as 10 rows, each with TotalCount 45.
            return Page(where, orderby, startIndex, endIndex, "*, count(*) over() as TotalCount");
        }

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_User DataRowToModel(DataRow row)
        {
            return ToModel(row, "");
        }

        /// 得到一个对象实体，带总记录数TotalCount
        public Angel.IOT3.UserModel.iot_User DataRowToModelCount(DataRow row)
        {
            // TotalCount is listed so ToModel reads it too. ChangeType turns the bigint count into
            // the int property.
            return ToModel(row, "ID," + columns + ",TotalCount");
        }

        #endregion 基础方法
        #region 扩展方法

        /// <summary>
        /// 获取某功能下ParentID以下各级的用户（其他功能的用户连同其下各级不取）
        /// </summary>
        /// <param name="FacilitiesID">目标功能标识</param>
        /// <param name="ParentID">父类用户标识</param>
        public DataTable GetUserFacilitiesTree(int FacilitiesID, int ParentID)
        {
            // The anchor is the direct children of ParentID, so the parent itself is not in the
            // result. A child with a different FacilitiesID drops out with all of its descendants.
            return Tree("ParentID=@ParentID", " and iot_User.FacilitiesID=@FacilitiesID", "ID, UserName, ParentID",
                new NpgsqlParameter("ParentID", ParentID), new NpgsqlParameter("FacilitiesID", FacilitiesID));
        }

        /// <summary>
        /// 获取ParentID以下各级的用户，ID在userids中的Checked为1
        /// </summary>
        public DataTable GetUsersTree(string userids, int ParentID)
        {
            // No FacilitiesID filter here, so every descendant is returned. Checked is 1 only for
            // IDs in userids, and an empty userids leaves all rows at 0.
            return Tree("ParentID=@ParentID", "", "ID, UserName, ParentID, case when ID = any(@userids) then 1 else 0 end as Checked",
                new NpgsqlParameter("ParentID", ParentID), new NpgsqlParameter("userids", IdList(userids)));
        }

        /// <summary>
        /// userids中各用户的用户名，按ID顺序以逗号连接（列usernames）
        /// </summary>
        public DataSet GetUserNamesByuserids(string userids)
        {
            // An aggregate without group by always returns one row. When no ID matches, usernames
            // in that row is NULL.
            return Query("select string_agg(UserName, ',' order by ID) as usernames from iot_User where ID = any(@userids)",
                new NpgsqlParameter("userids", IdList(userids)));
        }

        #endregion 扩展方法
    }
}
