using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsAssitant
{
    public static class Database
    {
        public static SQLiteHelper m_db = new SQLiteHelper();

        public static void DataInit()
        {

            try
            {
                if (m_db.GetSQLiteConnectionRet() == System.Data.ConnectionState.Closed)
                {
                    m_db.connect();
                }

                DataBaseInit();

            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }

        }
        /// <summary>
        /// 数据库初始化
        /// </summary>
        public static void DataBaseInit()
        {
            try
            {
                if (!m_db.IsTableExist("voicetb"))
                {
                    CreatVideoVoiceTable();
                }
                if (!m_db.IsTableExist("videotb"))
                {
                    CreatVideoTable();
                }
                else
                {
                    AddDbInfo();
                }
                if (!m_db.IsTableExist("initb"))
                {
                    CreatIniTable();
                    InitIniTb();
                }
                else
                {
                    AddInitDbInfo();
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// 创建声音表
        /// </summary>
        /// <returns></returns>
        static bool CreatVideoVoiceTable()
        {
            string TableCreatStr = "create table voicetb( user varchar(64), deviceid varchar(64) , oldvoice int , mutevoice int,ismove0 bool)";
            return m_db.Execute(TableCreatStr);
        }
        /// <summary>
        /// 创建初始化参数配置
        /// </summary>
        /// <returns></returns>
        static bool CreatIniTable()
        {
            string TableCreatStr = "create table initb(isshowtip bool,showofflinetip bool,showoutsubtip bool,opensubtitle bool)";
            return m_db.Execute(TableCreatStr);
        }
        /// <summary>
        /// 初始化tbini表
        /// </summary>
        public static void InitIniTb()
        {
            try
            {
                string sqlInsert = "";
                bool showTip = false;
                sqlInsert = "insert into initb (isshowtip,opensubtitle) values('" + showTip.ToString() + "','" + (!showTip).ToString() + "')";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, sqlInsert);
                m_db.Execute(sqlInsert);

            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "InitIniTb错误" + ex.ToString());
            }
        }
        /// <summary>
        /// 查询是否开启内封字幕显示功能
        /// </summary>
        /// <returns></returns>
        public static bool selectIsOpenSubtitle()
        {
            bool ret = true;
            try
            {
                string selectStr = "select opensubtitle from initb ";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = bool.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "selectIsOpenSubtitle获取异常" + ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// 修改是否开启内封字幕功能
        /// </summary>
        /// <param name="isopen"></param>
        public static void upDateIsOpenSubtitle(bool isopen)
        {
            try
            {
                string upsql = "update initb set opensubtitle = '" + isopen.ToString() + "';";
                m_db.Execute(upsql);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 查询是否弹框提示软件退出，会将视频全屏状态退出
        /// </summary>
        /// <returns></returns>
        public static bool selectOfflineTip()
        {
            bool ret = false;
            try
            {
                string selectStr = "select showofflinetip from initb ";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = bool.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 查询横幅外挂字幕是否打开
        /// </summary>
        /// <returns></returns>
        public static bool selectOutSubTip()
        {
            bool ret = false;
            try
            {
                string selectStr = "select showoutsubtip from initb ";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = bool.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 是否显示提示
        /// </summary>
        /// <returns></returns>
        public static bool selectInI()
        {
            bool ret = false;
            try
            {
                string selectStr = "select isshowtip from initb ";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = bool.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 更改软件退出状态
        /// </summary>
        /// <returns></returns>
        public static void updataOfflineIniTb(bool isshow)
        {
            try
            {
                string upsql = "update initb set showofflinetip = '" + isshow.ToString() + "';";
                m_db.Execute(upsql);
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 更改横幅外挂字幕状态
        /// </summary>
        /// <returns></returns>
        public static void updataOutsubIniTb(bool isshow)
        {
            try
            {
                string upsql = "update initb set showoutsubtip = '" + isshow.ToString() + "';";
                m_db.Execute(upsql);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 更改状态提示信息
        /// </summary>
        /// <returns></returns>
        public static void updataIniTb(bool isshow)
        {
            try
            {
                string upsql = "update initb set isshowtip = '" + isshow.ToString() + "';";
                m_db.Execute(upsql);
            }
            catch (Exception)
            {
            }
        }














        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        public static void InsertVoiceTb(string user, string dev, int voice, int mutevoice, bool ismove0)
        {
            string sqlInsert = "";
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(dev))
            {
                sqlInsert = "insert into voicetb (user,deviceid,oldvoice,mutevoice,ismove0) values('" + EncodeString(user) + "','" + EncodeString(dev) + "','" + voice.ToString() + "','" + mutevoice.ToString() + "','" + ismove0.ToString() + "')";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, sqlInsert);
                m_db.Execute(sqlInsert);
            }
        }
        /// <summary>
        /// 播放声音更新
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <param name="voice"></param>
        /// <param name="mutevoice"></param>
        public static void updataPlayvoice(string user, string dev, int voice, int mutevoice, bool ismove0)
        {
            string upsql = "update voicetb set oldvoice = '" + voice.ToString() + "' ,mutevoice = '" + mutevoice.ToString() + "',ismove0 = '" + ismove0.ToString() + "'where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
            m_db.Execute(upsql);
        }

        /// <summary>
        /// 读取历史声音信息
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetVideovoice(string user, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select oldvoice from voicetb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 判断声音voice是否存在
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static bool isExitVoice(string user, string dev)
        {
            bool ret = false;
            try
            {
                string selectStr = "select oldvoice from voicetb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// mutevoice 
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetMutevoice(string user, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select mutevoice from voicetb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 是否自动设置为0
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static bool GetIsVoicemove0(string user, string dev)
        {
            bool ret = false;
            try
            {
                string selectStr = "select ismove0 from voicetb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = bool.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 更新ismove0
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <param name="ismove0"></param>
        public static void updataIsMove0(string user, string dev, bool ismove0)
        {
            string upsql = "update voicetb set ismove0 = '" + ismove0.ToString() + "'where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
            m_db.Execute(upsql);
        }
        /// <summary>
        /// 判断ismove0是否存在
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static bool isExitVoiceMove0(string user, string dev)
        {
            bool ret = false;
            try
            {
                string selectStr = "select ismove0 from voicetb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }






        /*VideoDataBase表所有操作*/
        /// <summary>
        /// 创建videoinfo表
        /// </summary>
        /// <returns></returns>
        static bool CreatVideoTable()
        {
            string TableCreatStr = "create table videotb( user varchar(64) , filepath varchar(64) , deviceid varchar(64) , playtime int , tracktitle varchar(64) , trackid int , trcselectid int,subtitletype int,insubselid int,outsubselid int,outsubpath vachar(64),insubtitleid int)";
            return m_db.Execute(TableCreatStr);
        }
        /// <summary>
        /// 老版本添加新栏目
        /// </summary>
        static void AddDbInfo()
        {
            List<string> result = new List<string>();
            string selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%tracktitle%' ";
                result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add tracktitle varchar(64) null";
                m_db.Execute(selectStr);
            }

            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%trackid%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add trackid int null ";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%trcselectid%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add trcselectid int null ";
                m_db.Execute(selectStr);
            }

            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%subtitletype%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add subtitletype int DEFAULT 0";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%insubselid%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add insubselid int DEFAULT 0";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%outsubselid%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add outsubselid int DEFAULT 0";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%outsubpath%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add outsubpath varchar(64) null";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'videotb' and sql like '%insubtitleid%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table videotb add insubtitleid int DEFAULT -1";
                m_db.Execute(selectStr);
            }
        }

        /// <summary>
        /// 初始化表，老版本添加新栏目
        /// </summary>
        static void AddInitDbInfo()
        {
            List<string> result = new List<string>();
            string selectStr = "select * from sqlite_master where name = 'initb' and sql like '%showofflinetip%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table initb add showofflinetip bool";
                m_db.Execute(selectStr);
            }

            result.Clear();
            selectStr = "select * from sqlite_master where name = 'initb' and sql like '%showoutsubtip%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table initb add showoutsubtip bool";
                m_db.Execute(selectStr);
            }
            result.Clear();
            selectStr = "select * from sqlite_master where name = 'initb' and sql like '%opensubtitle%' ";
            result = m_db.ExecuteQueryAll(selectStr);
            if (result.Count == 0)
            {
                selectStr = "alter table initb add opensubtitle bool DEFAULT true";
                m_db.Execute(selectStr);
            }
        }
        /// <summary>
        /// 插入视频信息
        /// </summary>
        public static void InsertVideoTb(string user, string path, string dev, int playtime,string tracktitle,int trackid,int tracselectid, SubtitleDataBase sub)
        {
            string sqlInsert = "";
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(dev))
            {
                sqlInsert = "insert into videotb (user ,filepath,deviceid,playtime,tracktitle,trackid,trcselectid,subtitletype,insubselid,outsubselid,outsubpath,insubtitleid) values('" + EncodeString(user) + "','" + EncodeString(path) + "','" + EncodeString(dev) + "','" + playtime.ToString() + "','" + EncodeString(tracktitle) + "','" + trackid.ToString() + "','" + tracselectid.ToString() + "','" + sub.subtitletype.ToString() + "','" + sub.insubselid.ToString() + "','" + sub.outsubselid.ToString() + "','" + EncodeString(sub.outsubpath) + "','" + sub.insubtitleid.ToString() + "')";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, sqlInsert);
                m_db.Execute(sqlInsert);
            }
        }
        /// <summary>
        /// 获取字幕类型
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetSubTypeId(string user, string path, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select subtitletype from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// insubselid
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetInSubSelectId(string user, string path, string dev)
        {
            int ret = 0;
            try
            {
                string selectStr = "select insubselid from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 获取字幕顺序id
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetInSubtitleId(string user, string path, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select insubtitleid from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 获取外挂字幕Selid
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetOutSubSelectId(string user, string path, string dev)
        {
            int ret = 0;
            try
            {
                string selectStr = "select outsubselid from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 获取外挂字幕
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static string GetOutSubtitlePath(string user, string path, string dev)
        {
            string ret = null;
            try
            {
                string selectStr = "select outsubpath from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count >0)
                {
                    ret = result[0];
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 获取字幕选择ID
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetTrackSelectId(string user, string path, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select trcselectid from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 获取播放字幕ID
        /// </summary>
        /// <returns></returns>
        public static int GetTrackId(string user, string path, string dev)
        {
            int ret = -1;
            try
            {
                string selectStr = "select trackid from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 获取字幕标题
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static string GetTrackTitle(string user, string path, string dev)
        {
            string ret = null;
            try
            {
                string selectStr = "select tracktitle from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = result[0];
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 获取视频播放时长
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static int GetVideoTime(string user, string path, string dev)
        {
            int ret = 0;
            try
            {
                string selectStr = "select playtime from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    ret = int.Parse(result[0]);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 更新播放进度
        /// </summary>
        /// <param name="user"></param>
        /// <param name="path"></param>
        /// <param name="dev"></param>
        /// <param name="playtime"></param>
        public static void updataPlaytime(string user, string path, string dev, int playtime, string tracktitle, int trackid,int trackselectid, SubtitleDataBase sub)
        {

            string upsql = "update videotb set playtime = '" + playtime.ToString() + "', tracktitle = '" + EncodeString(tracktitle) + "',trackid = '" + trackid.ToString() + "',trcselectid = '" + trackselectid.ToString() + "',subtitletype = '" + sub.subtitletype.ToString() + "',insubselid = '" + sub.insubselid.ToString() + "',outsubselid = '" + sub.outsubselid.ToString() + "',outsubpath = '" + EncodeString(sub.outsubpath) + "',insubtitleid = '" + sub.insubtitleid.ToString() + "' where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(path) + "'and deviceid = '" + EncodeString(dev) + "';";
            m_db.Execute(upsql);
        }
        /// <summary>
        /// 判断视频是否存在
        /// </summary>
        /// <param name="user"></param>
        /// <param name="videopath"></param>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static bool getVideoFilePath(string user, string videopath, string dev)
        {
            bool ret = false;
            try
            {
                string selectStr = "select filepath from videotb where user = '" + EncodeString(user) + "'and deviceid = '" + EncodeString(dev) + "';";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (videopath == result[i])
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 视频历史记录不少于5条时返回第一条
        /// </summary>
        /// <returns></returns>
        public static string[] datdaCount()
        {
            string[] ret = null;
            try
            {
                string selectStr = "select * from videotb";
                List<string> result = m_db.ExecuteQueryAll(selectStr);
                if (result.Count >= 5)
                {
                    ret = result[0].Split('|');
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return ret;
        }

        public static void deleteFirstCount(string user, string filepath, string id, int time)
        {
            string deletsql = "delete from videotb where user = '" + EncodeString(user) + "' and filepath = '" + EncodeString(filepath) + "' and deviceid ='" + EncodeString(id) + "'and playtime = '" + time.ToString() + "';";
            m_db.Execute(deletsql);
        }
        private static string EncodeString(string str)
        {
            string rep = "";
            if (!string.IsNullOrEmpty(str))
            {
                rep = str.Replace("'", "''");
            }
            return rep;
        }
    }
}
