/*
 * Reports results to a process reading this program's standard output. Each method writes one
 * line: a fixed "stdout-<tag>-" prefix followed by either a raw path or a JSON object from
 * JavaScriptSerializer. The tag tells the reader which kind of result follows, and share variants
 * use their own tags, picked from an isshare flag or written directly. Every method sets
 * Console.OutputEncoding to UTF-8 before writing so that non-ASCII paths and JSON text keep their
 * characters.
 */
using System;
using System.Text;
using System.Web.Script.Serialization;
namespace WindowsAssitant
{
    class StdoutToMain
    {
        /// <summary>
        /// 枚举所有外挂字幕
        /// </summary>
        public static void getOutSubtitle(string path)
        {
            Console.OutputEncoding = Encoding.UTF8;
            // The path follows the prefix unquoted, so the reader takes everything after
            // "stdout-outsubtitle-" up to the line end as the path.
            Console.WriteLine("stdout-outsubtitle-" + path);
            return;
        }
        /// <summary>
        /// 枚举离线码流
        /// </summary>
        public static void getOfflineTrCode(onlineBackData obj, bool isshare)
        {
            Console.OutputEncoding = Encoding.UTF8;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            // isshare only selects the tag; the serialized payload is the same either way.
            if (isshare)
            {
                Console.WriteLine("stdout-shareofflinetrcode-" + json);
            }
            else
            {
                Console.WriteLine("stdout-offlinetrcode-" + json);
            }
            return;
        }
        /// <summary>
        /// 下载外挂字幕
        /// </summary>
        public static void downloadSubtitle(string path)
        {
            Console.OutputEncoding = Encoding.UTF8;
            // Like getOutSubtitle, this writes the bare path rather than JSON; only the
            // "subdownload" tag marks it as a download.
            Console.WriteLine("stdout-subdownload-" + path);
            return;
        }

        /// <summary>
        /// 在线seek/点播
        /// </summary>
        public static void onlineSeekOrPlay(onlineBackData obj, bool isshare = false)
        {
            Console.OutputEncoding = Encoding.UTF8;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            // isshare defaults to false, so callers that omit it get the
            // "stdout-onlineseekorplay-" tag.
            if (isshare)
            {
                Console.WriteLine("stdout-shareseekorplay-" + json);
            }
            else
            {
                Console.WriteLine("stdout-onlineseekorplay-" + json);
            }
            return;
        }

        /// <summary>
        /// 停止转码
        /// </summary>
        public static void onlineTrancodeStop(StopOnlineData obj, bool isshare = false)
        {
            Console.OutputEncoding = Encoding.UTF8;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            // StopOnlineData is serialized the same way in both cases; only the tag differs.
            if (isshare)
            {
                Console.WriteLine("stdout-sharestoponline-" + json);
            }
            else
            {
                Console.WriteLine("stdout-stoponline-" + json);
            }
            return;
        }
        ////下载分享出来的外挂字幕
        public static void downloadShareSubtitle(string path, string sn, string id)
        {
            Console.OutputEncoding = Encoding.UTF8;
            // The three arguments are wrapped in one shareBackData, so the JSON carries path, sn
            // and shareid together rather than the bare path that downloadSubtitle writes.
            shareBackData data = new shareBackData();
            data.path = path;
            data.sn = sn;
            data.shareid = id;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(data);
            Console.WriteLine("stdout-subsharedownload-" + json);
            return;
        }
        //读取分享出来的外挂字幕
        public static void getShareOutSubtitle(string path, string sn, string id)
        {
            Console.OutputEncoding = Encoding.UTF8;
            shareBackData data = new shareBackData();
            data.path = path;
            data.sn = sn;
            data.shareid = id;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(data);
            // Same shareBackData payload as downloadShareSubtitle. Only the "outsharesubtitle" tag
            // separates a read from a download.
            Console.WriteLine("stdout-outsharesubtitle-" + json);
            return;
        }

        public static void getShareOfflineTrCode(string path, string sn, string id)
        {
            Console.OutputEncoding = Encoding.UTF8;
            shareBackData data = new shareBackData();
            data.path = path;
            data.sn = sn;
            data.shareid = id;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(data);
            // Uses the same "stdout-shareofflinetrcode-" tag that getOfflineTrCode writes when
            // isshare is true. A reader of that tag may therefore receive either a serialized
            // onlineBackData or this path, sn and shareid object.
            Console.WriteLine("stdout-shareofflinetrcode-" + json);
            return;
        }
    }
    
}
