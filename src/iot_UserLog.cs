/*
 * Business-layer wrapper for user action log records that forwards queries and changes to a
 * data-access iot_UserLog built from the same connection string, addressing records by integer ID.
 * Three helpers build log entries for insert, update and delete actions: each fills a new model
 * with user, module and table names, a type tag, a detail text and the current time, then saves it
 * through this class's Add. The list, paging and mapping methods follow the same pattern as the
 * other wrappers, reading the first table of a DataSet and skipping null rows.
 */
using Angel.IOT3.UserDataAccess;
using Angel.IOT3.UserModel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Angel.IOT3.UserBussiness
{
    /// 业务逻辑类iot_UserLog
    public class iot_UserLog
    {

        private string iotconnectionString;
        private Angel.IOT3.UserDataAccess.iot_UserLog dal;

        //构造函数
        public iot_UserLog(string iotconnectionString)
        {
            this.iotconnectionString = iotconnectionString;
            // One data-access object per instance, shared by the query methods and the log
            // helpers.
            this.dal = new Angel.IOT3.UserDataAccess.iot_UserLog(iotconnectionString);
        }

        #region 基础方法
        /// 得到最大ID      
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// 判断是否存在该记录
        public bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        /// 增加一条数据
        public int Add(Angel.IOT3.UserModel.iot_UserLog model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 添加一个日志记录
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="username">目标用户名称</param>
        /// <param name="modulename">模块名</param>
        /// <param name="tablename">数据表名称</param>
        /// <param name="addid">添加项标识</param>
        /// <param name="valuestring">添加值字符描述</param>
        public int AddAddLog(int userid, string username, string modulename, string tablename, int addid, string valuestring)
        { 
            // A fresh model is built for each call, so no entry shares state with an earlier one.
            Angel.IOT3.UserModel.iot_UserLog model = new Angel.IOT3.UserModel.iot_UserLog();
            model.UserId = userid;
            model.UserName = username;
            model.TableName = tablename;
            model.ModuleName = modulename;
            // AddAddLog sets TagType 1, AddUpdateLog 2 and AddDeleteLog 3, so the tag tells the
            // three helper kinds apart.
            model.TagType = 1;
            // The int ID is concatenated as text; for example addid 7 with valuestring abc gives
            // 新增数据：ID：7；值abc, and a null valuestring adds nothing after 值.
            model.Detail = "新增数据：ID：" + addid + "；值" + valuestring;
            // DateTime.Now is local time taken when the entry is built, not when it is stored.
            model.Time = DateTime.Now;
            // Goes through this class's Add, so the return value is whatever dal.Add gives for the
            // new row.
            return Add(model);
        }

        /// <summary>
        /// 添加一个日志记录
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="username">目标用户名称</param>
        /// <param name="modulename">模块名</param>
        /// <param name="tablename">数据表名称</param>
        /// <param name="where">查询条件</param> 
        /// <param name="valuestring">修改值字符描述</param>
        public int AddUpdateLog(int userid, string username, string modulename, string tablename, string where, string valuestring)
        { 
            Angel.IOT3.UserModel.iot_UserLog model = new Angel.IOT3.UserModel.iot_UserLog();
            model.UserId = userid;
            model.UserName = username;
            model.TableName = tablename;
            model.ModuleName = modulename;
            model.TagType = 2;
            // The filter text is embedded as given; for example where ID=3 with valuestring x
            // gives 修改数据：条件：ID=3；值x.
            model.Detail = "修改数据：条件：" + where + "；值" + valuestring;
            model.Time = DateTime.Now;
            return Add(model);
        }

        /// <summary>
        /// 添加一个日志记录
        /// </summary>
        /// <param name="userid">目标用户标识</param>
        /// <param name="username">目标用户名称</param>
        /// <param name="modulename">模块名</param>
        /// <param name="tablename">数据表名称</param>
        /// <param name="where">查询条件</param> 
        public int AddDeleteLog(int userid, string username, string modulename, string tablename, string where)
        { 
            Angel.IOT3.UserModel.iot_UserLog model = new Angel.IOT3.UserModel.iot_UserLog();
            model.UserId = userid;
            model.UserName = username;
            model.TableName = tablename;
            model.ModuleName = modulename;
            model.TagType = 3;
            // A delete entry records only the filter, with no value part; where ID=3 gives
            // 删除数据：条件：ID=3.
            model.Detail = "删除数据：条件：" + where ;
            model.Time = DateTime.Now;
            return Add(model);
        }
        /// 更新一条数据
        public bool Update(Angel.IOT3.UserModel.iot_UserLog model)
        {
            return dal.Update(model);
        }

        /// 删除一条数据
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }
        /// 批量删除数据
        public bool DeleteList(string IDlist)
        {
            // IDlist is passed through as one string; its format is set by the data-access layer.
            return dal.DeleteList(IDlist);
        }


        /// 得到一个对象实体
        public Angel.IOT3.UserModel.iot_UserLog GetModel(int ID)
        {
            return dal.GetModel(ID);
        }


        /// 获得数据列表
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// 获得前几行数据
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top, filter and field order go straight through, and the DataSet is returned
            // unmapped.
            return dal.GetList(Top, strWhere, filedOrder);
        }

        /// 获得数据列表
        public List<Angel.IOT3.UserModel.iot_UserLog> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// DataTable转换为List
        public List<Angel.IOT3.UserModel.iot_UserLog> DataTableToList(DataTable dt)
        {
            List<Angel.IOT3.UserModel.iot_UserLog> modelList = new List<Angel.IOT3.UserModel.iot_UserLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Angel.IOT3.UserModel.iot_UserLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows are mapped without keys, and null results are left out of the list.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        


        /// 获得数据列表
        public DataSet GetAllList()
        {
            // Calls this class's GetList with an empty filter, so the data-access handling of an
            // empty filter decides which rows come back.
            return GetList("");
        }

        /// 获得记录总数
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        /// 分页获取数据列表
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  基础方法

    }
}
