/*
 * Checks the tree queries of the user and group business classes over small seeded hierarchies,
 * reseeding through a helper in each test so IDs follow insertion order from 1. The trees return
 * tables whose IDs and Checked column are compared as comma lists, and the facility variants stop
 * descending at a node whose FacilitiesID differs.
 */
using Angel.IOT3.UserBussiness;
using System.Linq;
using Xunit;
using M = Angel.IOT3.UserModel;

namespace Angel.IOT3.User.Tests
{
    public class TreeTests
    {
        /// Users 1 "a" (top, facility 7), 2 "b" under 1 (7), 3 "c" under 1 (8), 4 "d" under 2 (7), 5 "e" (top, 7).
        private static iot_User Users()
        {
            Db.Reset("iot_User");
            iot_User users = new iot_User(Db.Connection);
            foreach ((string name, int parent, int facility) in new[] { ("a", 0, 7), ("b", 1, 7), ("c", 1, 8), ("d", 2, 7), ("e", 0, 7) })
            {
                users.Add(new M.iot_User { UserName = name, ParentID = parent, FacilitiesID = facility });
            }
            return users;
        }

        [Fact]
        public void UserPageWithTotalCount()
        {
            iot_User users = Users();
            // Rows 2 to 3 by ID are users 2 and 3, and each carries TotalCount 5, the count of all
            // matching rows rather than the page size.
            Assert.Equal(new[] { (2, 5), (3, 5) }, users.GetModelListByPageCount("", "ID", 2, 3).Select(u => (u.ID, u.TotalCount)));
            // Only b and c have parent 1, so TotalCount is 2 even though the page holds one row.
            Assert.All(users.GetModelListByPageCount("ParentID=1", "ID", 1, 1), u => Assert.Equal(2, u.TotalCount));
        }

        [Fact]
        public void UsersTreeAtEveryDepth()
        {
            iot_User users = Users();
            // Starting at user 1, the tree lists its children 2 and 3 and its grandchild 4, but
            // not user 1 itself.
            Assert.Equal("2,3,4", Db.Column(users.GetUsersTree("2,4", 1)));
            // Checked is 1 for rows whose ID is in the given list, here 2 and 4.
            Assert.Equal("1,0,1", Db.Column(users.GetUsersTree("2,4", 1), "Checked"));
            // Root 0 reaches both top users and so all five rows, none of them checked when the
            // list is empty.
            Assert.Equal("0,0,0,0,0", Db.Column(users.GetUsersTree("", 0), "Checked"));
        }

        [Fact]
        public void FacilityUserTreeStopsAtAnotherFacility()
        {
            iot_User users = Users();
            // User 6 has facility 7 but sits under user 3, which has facility 8.
            users.Add(new M.iot_User { UserName = "f", ParentID = 3, FacilitiesID = 7 });
            // Under user 1, user 3 is dropped for its facility and user 6 goes with it, leaving 2
            // and its child 4.
            Assert.Equal("2,4", Db.Column(users.GetUserFacilitiesTree(7, 1)));
            // User 2's only child, 4, is in facility 7, so nothing matches facility 8.
            Assert.Empty(users.GetUserFacilitiesTree(8, 2).Rows);
        }

        [Fact]
        public void UserNamesInIDOrder()
        {
            iot_User users = Users();
            // Names come back in ID order, a before d, not in the order of the list; unknown IDs
            // give an empty string.
            Assert.Equal("a,d", users.GetUserNamesByuserids("4,1"));
            Assert.Equal("", users.GetUserNamesByuserids("98,99"));
        }

        /// Groups 1 "HQ" (top, facility 7), 2 "North" under 1 (7), 3 "South" under 1 (8), 4 "Depot" under 2 (7),
        /// 5 "Annex" under 3 (7); user 10 in group 4.
        private static iot_UserGroup Groups()
        {
            Db.Reset("iot_UserGroup", "iot_User");
            iot_UserGroup groups = new iot_UserGroup(Db.Connection);
            foreach ((string name, int parent, int facility) in new[] { ("HQ", 0, 7), ("North", 1, 7), ("South", 1, 8), ("Depot", 2, 7), ("Annex", 3, 7) })
            {
                // The empty key list still stores ParentID and FacilitiesID, which the trees below
                // depend on.
                groups.Add(new M.iot_UserGroup { Name = name, ParentID = parent, FacilitiesID = facility }, "");
            }
            Db.Execute("insert into iot_User (ID, UserName, GroupID) values (10, 'u', 4)");
            return groups;
        }

        [Fact]
        public void GroupTreeChecksTheUsersGroup()
        {
            iot_UserGroup groups = Groups();
            // Unlike the user tree, this result includes the starting group 2 along with its
            // descendant 4; only group 4, user 10's group, is checked.
            Assert.Equal("2,4", Db.Column(groups.GetUserGroupTree(10, 1, 2)));
            Assert.Equal("0,1", Db.Column(groups.GetUserGroupTree(10, 1, 2), "Checked"));
            // Starting from group 1, all five groups are returned, and the check is again on group
            // 4 alone.
            Assert.Equal("0,0,0,1,0", Db.Column(groups.GetUserGroupTree(10, 1, 1), "Checked"));
        }

        [Fact]
        public void FacilityGroupTreeStopsAtAnotherFacility()
        {
            iot_UserGroup groups = Groups();
            // Group 3 is in facility 8, so it and its child 5 are left out even though 5 is in
            // facility 7.
            Assert.Equal("2,4", Db.Column(groups.GetUserGroupFacilitiesTree(7, 1)));
            // From the top level, group 1 is included too.
            Assert.Equal("1,2,4", Db.Column(groups.GetUserGroupFacilitiesTree(7, 0)));
        }
    }
}
