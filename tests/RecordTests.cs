/*
 * Exercises the business classes for each table against a freshly reset database, covering both
 * the style where callers pass SQL condition, ordering and column-list strings, and the style
 * keyed by a single ID. The tests check counts, orderings, paging windows and which IDs remain
 * after updates and deletes. The assertions show that the paging arguments are the first and last
 * row positions within the ordered result, counted from 1 and inclusive. The last test covers the
 * results on an empty table and on calls that match no row.
 */
using Angel.IOT3.UserBussiness;
using System;
using Xunit;
using M = Angel.IOT3.UserModel;

namespace Angel.IOT3.User.Tests
{
    public class RecordTests
    {
        [Fact]
        public void RecordsByKeys()
        {
            Db.Reset("Area");
            Area area = new Area(Db.Connection);
            foreach (string name in new[] { "c", "a", "d", "b" })
            {
                area.Add(new M.Area { Name = name }, "Name");
            }
            // Four inserts into the reset table yield IDs 1 to 4 in insertion order, so c=1, a=2,
            // d=3 and b=4; the later assertions rely on this mapping.
            Assert.Equal(4, area.GetMaxId());
            // Ordering by ID desc puts b (ID 4) first, and the third argument limits the columns
            // read to ID and Name.
            Assert.Equal("b", area.GetModel("", "ID desc", "ID,Name").Name);
            Assert.Equal("a,b,c,d", string.Join(",", area.GetModelList("", "Name", "").ConvertAll(m => m.Name)));
            Assert.Equal("3,4", Db.Column(area.GetList("ID > 2").Tables[0]));
            // Sorted by name the rows are a,b,c,d; positions 2 through 3 give b and c.
            Assert.Equal("b,c", Db.Column(area.GetListByPage("", "Name", 2, 3, "Name").Tables[0], "Name"));
            // a and b are IDs 2 and 4, so after both are renamed to x and deleted by that name,
            // only c (1) and d (3) remain.
            Assert.True(area.Update(new M.Area { Name = "x" }, "Name in ('a','b')", "Name"));
            Assert.Equal(2, area.GetRecordCount("Name = 'x'"));
            Assert.True(area.Exists("Name = 'c'"));
            Assert.True(area.Delete("Name = 'x'"));
            Assert.Equal("1,3", Db.Column(area.GetList("").Tables[0]));
        }

        [Fact]
        public void EachKeyedTableWritesAndReadsItsColumns()
        {
            Db.Reset("iot_Company", "iot_EmailValidationLog", "iot_LoginLog", "iot_UserGroup", "iot_ssiotDictionary", "iot_ssiotDictionaryPower");
            DateTime time = new DateTime(2026, 1, 2, 3, 4, 5);
            iot_Company company = new iot_Company(Db.Connection);
            company.Add(new M.iot_Company { Name = "Acme" }, "Name");
            Assert.Equal("Acme", company.GetModelListByPage("", "", 1, 1, "Name")[0].Name);
            iot_EmailValidationLog email = new iot_EmailValidationLog(Db.Connection);
            email.Add(new M.iot_EmailValidationLog { UserId = 3, Email = "a@b", Code = "123", Time = time }, "UserId,Email,Code,Time");
            // The time has whole seconds, so exact equality is expected after the round trip.
            Assert.Equal(time, email.GetModel("Code = '123'", "").Time);
            iot_LoginLog login = new iot_LoginLog(Db.Connection);
            login.Add(new M.iot_LoginLog { UserId = 4, IP = "::1", Time = time }, "UserId,IP,Time");
            Assert.Equal("::1", login.GetModelList("UserId = 4", "IP")[0].IP);
            iot_UserGroup group = new iot_UserGroup(Db.Connection);
            group.Add(new M.iot_UserGroup { Name = "g", ParentID = 2, FacilitiesID = 7 }, "Name,ParentID,FacilitiesID");
            Assert.Equal(7, group.GetModelListByPage("ParentID = 2", "", 1, 1, "")[0].FacilitiesID);
            iot_ssiotDictionary dictionary = new iot_ssiotDictionary(Db.Connection);
            dictionary.Add(new M.iot_ssiotDictionary { Code = "009", Name = "n", Level = 1 }, "Code,Name,Level");
            Assert.Equal("009", dictionary.GetModel("Level = 1", "Code", "Code").Code);
            iot_ssiotDictionaryPower power = new iot_ssiotDictionaryPower(Db.Connection);
            // GroupID is named in the key list though the model leaves it unset; only UserId is
            // checked on read.
            power.Add(new M.iot_ssiotDictionaryPower { DictionaryID = 1, UserId = 5 }, "DictionaryID,UserId,GroupID");
            Assert.Equal(5, power.GetModel("DictionaryID = 1", "UserId").UserId);
        }

        [Fact]
        public void RecordsByID()
        {
            Db.Reset("iot_APILog");
            iot_APILog log = new iot_APILog(Db.Connection);
            for (int i = 1; i <= 4; i++)
            {
                // Add without a key list returns the new row's ID, which counts up from 1 in a
                // reset table.
                Assert.Equal(i, log.Add(new M.iot_APILog { UserId = i, Api = "api" + i, Time = DateTime.Now }));
            }
            M.iot_APILog model = log.GetModel(2);
            model.Api = "changed";
            Assert.True(log.Update(model));
            Assert.Equal("changed", log.GetModel(2).Api);
            Assert.True(log.Exists(2));
            // Here the first argument is a row count: the top 2 rows by ID desc are 4 and 3.
            Assert.Equal("4,3", Db.Column(log.GetList(2, "", "ID desc").Tables[0]));
            // UserId > 1 matches IDs 2, 3 and 4, and the window of rows 1 to 2 keeps 2 and 3.
            Assert.Equal("2,3", Db.Column(log.GetListByPage("UserId > 1", "", 1, 2).Tables[0]));
            Assert.Equal(4, log.GetModelList("").Count);
            Assert.Equal(2, log.GetRecordCount("UserId <= 2"));
            // ID 5 does not exist, yet the call reports true because row 3 was removed; on an
            // empty table the same call returns false.
            Assert.True(log.DeleteList("3,5"));
            Assert.True(log.Delete(1));
            Assert.Equal("2,4", Db.Column(log.GetAllList().Tables[0]));
        }

        [Fact]
        public void AuditEntries()
        {
            Db.Reset("iot_UserLog");
            iot_UserLog log = new iot_UserLog(Db.Connection);
            // Each Add*Log call returns the new log ID, which GetModel reads back.
            M.iot_UserLog added = log.GetModel(log.AddAddLog(1, "admin", "users", "iot_User", 42, "abc"));
            M.iot_UserLog updated = log.GetModel(log.AddUpdateLog(1, "admin", "users", "iot_User", "ID=42", "x"));
            M.iot_UserLog deleted = log.GetModel(log.AddDeleteLog(1, "admin", "users", "iot_User", "ID=42"));
            // TagType is 1, 2 or 3 for add, update and delete, and Detail embeds the ID or
            // condition plus the value passed in; the delete entry has no value part.
            Assert.Equal((1, "新增数据：ID：42；值abc"), (added.TagType, added.Detail));
            Assert.Equal((2, "修改数据：条件：ID=42；值x"), (updated.TagType, updated.Detail));
            Assert.Equal((3, "删除数据：条件：ID=42"), (deleted.TagType, deleted.Detail));
            Assert.Equal(("admin", "users", "iot_User"), (deleted.UserName, deleted.ModuleName, deleted.TableName));
            // A top count of 3 returns all three entries.
            Assert.Equal(3, log.GetList(3, "", "").Tables[0].Rows.Count);
        }

        [Fact]
        public void UserRecords()
        {
            Db.Reset("iot_User");
            iot_User users = new iot_User(Db.Connection);
            int id = users.Add(new M.iot_User { UserName = "ann", GroupID = 3, FacilitiesID = 7 });
            users.Add(new M.iot_User { UserName = "bob", ParentID = id });
            M.iot_User ann = users.GetModel("UserName = 'ann'", "");
            // The first insert into a reset table gets ID 1, and the GroupID and FacilitiesID set
            // on the model are stored.
            Assert.Equal((1, 3, 7), (ann.ID, ann.GroupID, ann.FacilitiesID));
            ann.UserName = "anna";
            Assert.True(users.Update(ann));
            Assert.Equal("bob", users.GetModel("", "ID desc").UserName);
            // Ann's ParentID was never set, so it is stored as 0 and matches the top-level filter.
            Assert.Equal("anna", users.GetModelList("ParentID = 0")[0].UserName);
            // Sorted by name the rows are anna, bob; the window 2 to 2 holds bob alone.
            Assert.Equal("bob", users.GetModelListByPage("", "UserName", 2, 2)[0].UserName);
            Assert.Equal(2, users.GetRecordCount(""));
            Assert.True(users.Exists("UserName = 'anna'"));
            // Bob is the only row whose parent is user 1, so afterwards the highest ID left is
            // anna's 1.
            Assert.True(users.Delete("ParentID = 1"));
            Assert.Equal(1, users.GetMaxId());
        }

        [Fact]
        public void KeysLimitWhatIsWrittenAndRead()
        {
            Db.Reset("iot_UserGroup");
            iot_UserGroup groups = new iot_UserGroup(Db.Connection);
            // Only Name is in the key list, so ParentID 5 is not written and reads back as 0.
            groups.Add(new M.iot_UserGroup { Name = "g", ParentID = 5 }, "Name");
            // The key list limits the update to FacilitiesID, so the new Name is not written.
            Assert.True(groups.Update(new M.iot_UserGroup { Name = "other", FacilitiesID = 9 }, "ID = 1", "FacilitiesID"));
            M.iot_UserGroup all = groups.GetModel("", "");
            Assert.Equal(("g", 0, 9), (all.Name, all.ParentID, all.FacilitiesID));
            // With Name as the column list, ID and FacilitiesID are not read and keep their
            // default of 0.
            M.iot_UserGroup named = groups.GetModel("", "Name");
            Assert.Equal((0, "g", 0), (named.ID, named.Name, named.FacilitiesID));
            // The column list also narrows the returned table to a single column.
            Assert.Single(groups.GetList("", "Name").Tables[0].Columns);
        }

        [Fact]
        public void EmptyTablesAndMissingRows()
        {
            Db.Reset("iot_Company", "iot_UserLog");
            iot_Company company = new iot_Company(Db.Connection);
            iot_UserLog log = new iot_UserLog(Db.Connection);
            // An empty table gives a maximum ID of 0, and a lookup that finds no row returns null.
            Assert.Equal(0, company.GetMaxId());
            Assert.Null(company.GetModel("", ""));
            Assert.Null(log.GetModel(1));
            // Update, Delete and DeleteList return false when no row is affected, and Exists is
            // false on an empty table.
            Assert.False(company.Update(new M.iot_Company { Name = "x" }, "", "Name"));
            Assert.False(company.Delete(""));
            Assert.False(log.Update(new M.iot_UserLog { ID = 1 }));
            Assert.False(log.DeleteList("1,2"));
            Assert.False(company.Exists(""));
            company.Add(new M.iot_Company { Name = "a" }, "Name");
            company.Add(new M.iot_Company { Name = "b" }, "Name");
            // With two rows, the window 3 to 4 lies past the end and yields no rows.
            Assert.Empty(company.GetListByPage("", "", 3, 4, "").Tables[0].Rows);
            Assert.Equal(2, company.GetRecordCount(""));
            // An empty condition deletes every row, taking the count from 2 to 0.
            Assert.True(company.Delete(""));
            Assert.Equal(0, company.GetRecordCount(""));
        }
    }
}
