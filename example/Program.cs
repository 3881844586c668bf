/*
 * Builds five data objects over one connection string, taken from IOT_CONNECTION or a local
 * default. It then inserts rows in an order where each new row needs IDs returned by the inserts
 * before it. Last, it prints each returned table one row per line.
 */
using Angel.IOT3.UserBussiness;
using System;
using System.Data;
using System.Linq;
using M = Angel.IOT3.UserModel;

// The library's example: a group with a subgroup, a user in each, a dictionary item with a child
// given to one user, an audit entry, then the trees and lists that a caller reads back.
string connection = Environment.GetEnvironmentVariable("IOT_CONNECTION") ?? "Host=localhost;Username=iot;Password=iot;Database=iot";
// All five objects get the same connection string and reach the same database.
iot_UserGroup groups = new iot_UserGroup(connection);
iot_User users = new iot_User(connection);
iot_ssiotDictionary dictionary = new iot_ssiotDictionary(connection);
iot_ssiotDictionaryPower power = new iot_ssiotDictionaryPower(connection);
iot_UserLog log = new iot_UserLog(connection);

// The IDs returned here become ParentID and GroupID of later rows, so these inserts must keep this
// order.
int office = groups.Add(new M.iot_UserGroup { Name = "Head office" }, "Name");
int workshop = groups.Add(new M.iot_UserGroup { Name = "Workshop", ParentID = office }, "Name,ParentID");
int alice = users.Add(new M.iot_User { UserName = "alice", GroupID = office });
int bob = users.Add(new M.iot_User { UserName = "bob", ParentID = alice, GroupID = workshop });
// Parent 0 makes a top-level item. Temperature is then added under sensor, so it lands one level
// deeper.
int sensor = dictionary.AddDictionary(0, "Sensor");
int temperature = dictionary.AddDictionary(sensor, "Temperature");
power.Add(new M.iot_ssiotDictionaryPower { DictionaryID = temperature, UserId = bob }, "DictionaryID,UserId");
log.AddAddLog(alice, "alice", "example", "iot_User", bob, "bob");

// The user IDs are passed as a comma-separated string, here just bob's ID.
Print("GetUsersTree", users.GetUsersTree(bob.ToString(), alice));
Print("GetUserGroupTree", groups.GetUserGroupTree(bob, alice, office));
Console.WriteLine("GetUserNamesByuserids: " + users.GetUserNamesByuserids(alice + "," + bob));
// Only the Code column is read. It then picks the subtree of items below sensor in the next call.
string sensorCode = dictionary.GetModel("ID = " + sensor, "", "Code").Code;
Print("GetDictemTreeOtherSelectedUnderParentID", power.GetDictemTreeOtherSelectedUnderParentID(bob, workshop, sensorCode, 0, 0, alice, workshop, "ID,Code,Name"));
Print("iot_UserLog", log.GetList("UserId = " + alice).Tables[0]);

// Writes the title, then one line per row with each column as name=value.
static void Print(string title, DataTable table)
{
    Console.WriteLine(title + ":");
    foreach (DataRow row in table.Rows)
    {
        Console.WriteLine("  " + string.Join(", ", table.Columns.Cast<DataColumn>().Select(column => column.ColumnName + "=" + row[column])));
    }
}
