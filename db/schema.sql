-- 用户管理库的十张表（先删除后创建）
drop table if exists Area, iot_Company, iot_APILog, iot_EmailValidationLog, iot_LoginLog, iot_User, iot_UserGroup, iot_UserLog, iot_ssiotDictionary, iot_ssiotDictionaryPower;

create table Area (ID serial primary key, Name text);
create table iot_Company (ID serial primary key, Name text);
create table iot_APILog (ID serial primary key, UserId int default 0, Api text, Time timestamp);
create table iot_EmailValidationLog (ID serial primary key, UserId int default 0, Email text, Code text, Time timestamp);
create table iot_LoginLog (ID serial primary key, UserId int default 0, IP text, Time timestamp);
create table iot_User (ID serial primary key, UserName text, ParentID int default 0, GroupID int default 0, FacilitiesID int default 0);
create table iot_UserGroup (ID serial primary key, Name text, ParentID int default 0, FacilitiesID int default 0);
create table iot_UserLog (ID serial primary key, UserId int default 0, UserName text, ModuleName text, TableName text, TagType int default 0, Detail text, Time timestamp);
create table iot_ssiotDictionary (ID serial primary key, ParentID int default 0, Code text, Name text, Level int default 0);
create table iot_ssiotDictionaryPower (ID serial primary key, DictionaryID int default 0, UserId int default 0, GroupID int default 0);
