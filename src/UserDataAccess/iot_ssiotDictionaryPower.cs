/*
 * Data access for the iot_ssiotDictionaryPower table, which grants dictionary items to a user or
 * to a user group. The tree query returns the items below a parent code and marks those granted to
 * a target user or group. Power builds the shared exists condition for both the target and the
 * login side. Items come back in code order, so each item sits just before its descendants.
 */
using Npgsql;
using System.Data;

namespace Angel.IOT3.UserDataAccess
{
    /// 数据访问类iot_ssiotDictionaryPower
    public class iot_ssiotDictionaryPower : KeysDataAccess<Angel.IOT3.UserModel.iot_ssiotDictionaryPower>
    {

        //构造函数
        public iot_ssiotDictionaryPower(string connectionString) : base(connectionString, "iot_ssiotDictionaryPower", "DictionaryID,UserId,GroupID")
        {
        }

        #region 基础方法

        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_ssiotDictionaryPower GetModel(string where, string keys)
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
        /// 获取字典项树：编码以dictemParentCode开头的下级字典项，目标用户或用户组有权限的Selected为1，按编码排序
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="groupid">目标用户组标识</param>
        /// <param name="dictemParentCode">父级字典项编码（为空时全部字典项）</param>
        /// <param name="levelMin">最小级别</param>
        /// <param name="levelMax">最大级别（0的时候忽略判断）</param>
        /// <param name="loginuserid">登陆用户标识</param>
        /// <param name="loginusergroupid">登陆用户组标识（=目标用户组时不限于登陆用户有权限的字典项）</param>
        /// <param name="keys">字典项的列（为空时全部列）</param>
        public DataTable GetDictemTreeOtherSelectedUnderParentID(int userid, int groupid, string dictemParentCode, int levelMin, int levelMax, int loginuserid, int loginusergroupid, string keys)
        {
            // starts_with plus a longer length keeps items below the parent code and drops the
            // parent itself. An empty code keeps every item. When the login group equals the
            // target group, every such item is returned. Otherwise only items the login user or
            // login group holds are returned. keys may only name iot_ssiotDictionary columns,
            // since that is the only table in from.
            return Query("select " + Keys(keys) + ", case when " + Power("userid", "groupid") + " then 1 else 0 end as Selected"
                + " from iot_ssiotDictionary d where starts_with(d.Code, @code) and length(d.Code) > length(@code) and d.Level >= @levelMin"
                + " and (@levelMax <= 0 or d.Level <= @levelMax) and (@loginusergroupid = @groupid or " + Power("loginuserid", "loginusergroupid") + ") order by d.Code",
                new NpgsqlParameter("userid", userid), new NpgsqlParameter("groupid", groupid), new NpgsqlParameter("code", dictemParentCode ?? ""),
                new NpgsqlParameter("levelMin", levelMin), new NpgsqlParameter("levelMax", levelMax),
                new NpgsqlParameter("loginuserid", loginuserid), new NpgsqlParameter("loginusergroupid", loginusergroupid)).Tables[0];
        }

        /// 用户（GroupID为0的权限行）或用户组（UserId为0的权限行）对字典项d有权限的条件
        private static string Power(string userParameter, string groupParameter)
        {
            // "and" binds tighter than "or", so a row counts either as a user grant (UserId
            // matches and GroupID is 0) or as a group grant (GroupID matches and UserId is 0). A
            // row (3, 20, 0) grants item 3 to user 20.
            return "exists (select 1 from iot_ssiotDictionaryPower p where p.DictionaryID=d.ID and (p.UserId=@" + userParameter
                + " and p.GroupID=0 or p.GroupID=@" + groupParameter + " and p.UserId=0))";
        }

        #endregion 扩展方法
    }
}
