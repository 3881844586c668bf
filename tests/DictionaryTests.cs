/*
 * xUnit tests that run against the database from IOT_CONNECTION. They check dictionary codes and
 * levels and the permission tree query. Items empties both dictionary tables with restart identity
 * before adding five items. That makes their IDs 1 to 5 in insertion order, and the grant rows in
 * Tree depend on those IDs.
 */
using Angel.IOT3.UserBussiness;
using System.Data;
using Xunit;
using M = Angel.IOT3.UserModel;

namespace Angel.IOT3.User.Tests
{
    public class DictionaryTests
    {
        /// A "Sensor" 001, B "Valve" 002, C "Temp" 001001, D "Humidity" 001002, E "Probe" 001001001.
        private static iot_ssiotDictionary Items()
        {
            // Restarting identity makes A through E get IDs 1 to 5, so later asserts can use fixed
            // numbers.
            Db.Reset("iot_ssiotDictionary", "iot_ssiotDictionaryPower");
            iot_ssiotDictionary dictionary = new iot_ssiotDictionary(Db.Connection);
            int a = dictionary.AddDictionary(0, "Sensor");
            dictionary.AddDictionary(0, "Valve");
            int c = dictionary.AddDictionary(a, "Temp");
            dictionary.AddDictionary(a, "Humidity");
            dictionary.AddDictionary(c, "Probe");
            return dictionary;
        }

        [Fact]
        public void AddDictionaryNumbersItemsBelowTheirParent()
        {
            iot_ssiotDictionary dictionary = Items();
            Assert.Equal("001,002,001001,001002,001001001", Db.Column(dictionary.GetList("", "ID", "Code").Tables[0], "Code"));
            Assert.Equal("1,1,2,2,3", Db.Column(dictionary.GetList("", "ID", "Level").Tables[0], "Level"));
            // Parent 999 does not exist, so nothing is inserted and the count below stays 5.
            Assert.Equal(0, dictionary.AddDictionary(999, "x"));
            Assert.Equal(5, dictionary.GetRecordCount(""));
        }

        /// User 20 has C; group 5 has D; login user 30 has A, C and E.
        private static DataTable Tree(string code, int levelMax, int loginGroup)
        {
            Items();
            iot_ssiotDictionaryPower power = new iot_ssiotDictionaryPower(Db.Connection);
            // Each tuple is (item ID, user, group): C to user 20, D to group 5, and A, C and E to
            // login user 30.
            foreach ((int item, int user, int group) in new[] { (3, 20, 0), (4, 0, 5), (1, 30, 0), (3, 30, 0), (5, 30, 0) })
            {
                power.Add(new M.iot_ssiotDictionaryPower { DictionaryID = item, UserId = user, GroupID = group }, "");
            }
            // Target user 20 in group 5, no minimum level, login user 30.
            return power.GetDictemTreeOtherSelectedUnderParentID(20, 5, code, 0, levelMax, 30, loginGroup, "ID,Code,Name");
        }

        [Fact]
        public void TreeKeepsTheLoginUsersItems()
        {
            // Login group 9 differs from group 5, so only the login user's items below 001 remain.
            // A is the parent itself, and D is not held by user 30. Temp is selected through user
            // 20, Probe is not.
            DataTable tree = Tree("001", 0, 9);
            Assert.Equal("Temp,Probe", Db.Column(tree, "Name"));
            Assert.Equal("1,0", Db.Column(tree, "Selected"));
        }

        [Fact]
        public void TreeOfTheTargetsGroupShowsEveryItem()
        {
            // With the login group equal to the target group, every item below 001 is kept, in
            // code order 001001, 001001001, 001002. Humidity is selected through group 5.
            DataTable tree = Tree("001", 0, 5);
            Assert.Equal("Temp,Probe,Humidity", Db.Column(tree, "Name"));
            Assert.Equal("1,0,1", Db.Column(tree, "Selected"));
            // levelMax 2 removes Probe, which is at level 3.
            Assert.Equal("Temp,Humidity", Db.Column(Tree("001", 2, 5), "Name"));
            // An empty code matches all five items, ordered by code.
            Assert.Equal("Sensor,Temp,Probe,Humidity,Valve", Db.Column(Tree("", 0, 5), "Name"));
        }
    }
}
