/*
 * Data access for the iot_UserGroup table, with columns Name, ParentID and FacilitiesID. It adds
 * recursive tree reads over the group hierarchy linked by ParentID.
 */
using Npgsql;
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_UserGroup
    public class iot_UserGroup : KeysDataAccess<Angel.IOT3.UserModel.iot_UserGroup>
    {

        //构造函数
        public iot_UserGroup(string connectionString) : base(connectionString, "iot_UserGroup", "Name,ParentID,FacilitiesID")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_UserGroup GetModel(string where, string keys)
        {
            return First(where, "", keys);
        }

        /// 获得数据列表
        public DataSet GetList(string where, string keys)
        {
            return List(where, "", keys);
        }

        #endregion 基础方法
        #region 扩展方法

        /// <summary>
        /// 取得用户组树：登陆用户组及其下各级用户组，目标用户所在的组Checked为1
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="loguserid">创建登陆用户标识（树不需要）</param>
        /// <param name="loggroupid">创建登陆用户组标识</param>
        public DataTable GetUserGroupTree(int userid, int loguserid, int loggroupid)
        {
            // The anchor matches the login group's own ID, so the root group is part of the
            // result. The subquery finds the target user's GroupID. If that user does not exist,
            // it yields NULL and no row is checked.
            return Tree("ID=@loggroupid", "", "ID, Name, ParentID, case when ID = (select GroupID from iot_User where ID=@userid) then 1 else 0 end as Checked",
                new NpgsqlParameter("loggroupid", loggroupid), new NpgsqlParameter("userid", userid));
        }

        /// <summary>
        /// 取得某功能模块下ParentID以下各级的用户组（其他功能模块的组连同其下各级不取）
        /// </summary>
        /// <param name="FacilitiesID">功能模块标识</param>
        /// <param name="ParentID">父类用户组标识</param>
        public DataTable GetUserGroupFacilitiesTree(int FacilitiesID, int ParentID)
        {
            // The anchor is the direct children of ParentID. A group whose FacilitiesID differs is
            // left out together with every group below it.
            return Tree("ParentID=@ParentID", " and iot_UserGroup.FacilitiesID=@FacilitiesID", "ID, Name, ParentID",
                new NpgsqlParameter("ParentID", ParentID), new NpgsqlParameter("FacilitiesID", FacilitiesID));
        }

        #endregion 扩展方法
    }
}
