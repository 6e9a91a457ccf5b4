/*
 * Wraps one SQLite connection to a data.hsdata file under DataInfoManager.m_strDataDirectory. The
 * constructor makes sure the file exists and builds the connection, and connect() opens it. The
 * query methods then run SQL text on that one connection, which this class does not close or
 * dispose. Failures are logged through RuntimeLog rather than thrown. Callers tell them apart by
 * the return value, which is false, an empty string, an empty list or null depending on the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite; 
using System.Data;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace WindowsAssitant
{
    public class SQLiteHelper
    {
        /// <summary>
        /// Created in the constructor and opened only by connect(). It stays null if the
        /// constructor failed before creating it.
        /// </summary>
        private SQLiteConnection conn;
        private string strConnect;
        private string strDBFilePath;
        public SQLiteHelper()
        {
            try
            {
                string strFileName = DataInfoManager.m_strDataDirectory;
                strFileName = strFileName + "\\" + "data.hsdata";
                //check data file whether exist
                FileStream fso = new FileStream(strFileName, FileMode.OpenOrCreate);
                // OpenOrCreate above leaves an empty file in place when none existed. The stream
                // is closed at once so this handle does not hold the file when SQLite later opens
                // it.
                strDBFilePath = strFileName;
                fso.Close();
                // Version=3 selects the SQLite 3 format. For example, a data directory of D:\x
                // gives "Data Source=D:\x\data.hsdata;Version=3;".
                strConnect = "Data Source=" + strDBFilePath + ";Version=3;";
                if (conn == null)
                {
                    conn = new SQLiteConnection(strConnect);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing data directory, is only logged. conn may then
                // stay null, in which case connect() catches the resulting exception and returns
                // false.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
        }
        /// <summary>
        /// Must succeed before the other methods do any work, since they either check for an open
        /// state or fail inside ExecuteReader. Any exception from Open is logged and turned into
        /// false.
        /// </summary>
        public bool connect()
        {
            bool b = false;
            try
            {
                conn.Open();//验证连接是否可用
                b = true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "##打开数据库连接：" + e.Message);
                b = false;
            }
            return b;
        }
        //连接状态，供数据库操作前确认状态，错误返回关闭状态
        public ConnectionState GetSQLiteConnectionRet()
        {
            // Closed is the fallback both for a null connection and for any error while reading
            // State.
            ConnectionState connecttionState = ConnectionState.Closed;
            try 
            {
                 if (conn == null)
                {
                    return connecttionState;
                }
                connecttionState = conn.State;
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "DataBase connect Error : " + err.Message);
            }
            return connecttionState;
        }
        /// <summary>
        /// 检查数据库表是否存在
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        public bool IsTableExist(string strTableName)
        {
            bool bExist = false;
            // A connection that is not open yields false, the same answer as a missing table.
            if (conn.State == ConnectionState.Open)
            {
                try
                {
                    String strCmdText = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name=@name;";
                    SQLiteCommand cmd = new SQLiteCommand(strCmdText, conn);
                    cmd.Parameters.AddWithValue("@name", strTableName);
                    // The statement runs once here and again through ExecuteScalar below. Only the
                    // scalar count decides the result: a count of 1 gives true, 0 gives false.
                    cmd.ExecuteNonQuery();

                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                        bExist = false;
                    else
                        bExist = true;
                }
                catch (Exception err)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, err.Message);
                }
            }

            return bExist;
        }

        public bool Execute(string sql)
        {
            bool executed = false;

            // The command is built before the state check but runs only when the connection is
            // open. A closed connection returns false without running the SQL.
            SQLiteCommand command = new SQLiteCommand(sql, conn);

            if (conn.State == ConnectionState.Open)
            {
                try
                {
                    command.ExecuteNonQuery();
                    executed = true;
                    return executed;
                }
                catch (Exception err)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + err.Message);
                }
            }
            return executed;
        }
        public List<string> ReadExecute(string TableName)
        {
            List<string> rows = new List<string>();
            // TableName is joined into the SQL text as it is. An invalid name makes ExecuteReader
            // throw, which is logged, and the list returned holds only the rows read so far.
            string queryString = "select * from " + TableName;
            SQLiteCommand cmd = new SQLiteCommand(queryString, conn);            
            string strWriteData = "";
            try
            {
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        // Only the first column is kept, with a trailing space: a row (7, "abc")
                        // adds "7 ".
                        strWriteData =    sdr[0]+" ";
                        rows.Add(strWriteData);
                    }
                }
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, err.Message);
            }
            return rows;
        }
        /**********************************************
         * 功能：执行数据库的查询功能
         * 返回结果：多个查询结果以|作为标识，返回null失败，其他返回成功
         * 例如Result返回值为t|t
         ***********************************************/
        public List<string> ExecuteQueryAll(string strSql)
        {
            List<string> rows = new List<string>();
            SQLiteCommand command = new SQLiteCommand(strSql, conn);
            string strWriteData = "";
            try
            {
                using (SQLiteDataReader sdr = command.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        strWriteData = "";
                        // Columns are joined with "|" in column order. A row ("t", NULL, "5")
                        // becomes "t||5", because a NULL column reads as DBNull, which prints as
                        // an empty string.
                        for (int i = 0; i < sdr.FieldCount; i++)
                        {
                            if (i != 0)
                            {
                                strWriteData += "|";
                            }
                            strWriteData += sdr[i].ToString();
                        }
                        rows.Add(strWriteData);
                    }
                }
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, err.Message);
                // On failure the rows already read are dropped. So null means an error, while an
                // empty list means the query returned no rows.
                return null;
            }
            return rows;
        }
        public string ExecuteQuery(string sql)
        {
            string str = "";

            using (SQLiteCommand command = new SQLiteCommand(sql, conn))
            try
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The value is overwritten on every row, so the result is the first column
                        // of the last row: rows "a" then "b" return "b". No rows return "". SQL
                        // NULL gives "", since reader[0] is then DBNull rather than null.
                        str = reader[0] != null ? reader[0].ToString() : "";
                    }
                }
                return str;
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, err.Message);
                // A value from rows read before the error is still returned, so an empty string
                // alone does not show that the query failed.
                return str;
            }
        }
    }
}
