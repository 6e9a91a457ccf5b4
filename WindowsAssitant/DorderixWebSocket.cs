/*
 * Runs a WebSocket server on the loopback address with one service path, /Laputa. Each incoming
 * text is passed to DataInfoManager.ParseStringToDorderixJson, and the result is sent back on the
 * same connection. If starting on port 54568 throws, it writes "WebSocketDied:" and a new port to
 * standard output, then retries on 54568 plus a random offset from 1 to 99. If the retry also
 * fails, it writes "WebSocketError" and rethrows. The static serverSocket holds whichever server
 * was created last, and closeWebSocket stops that one.
 */
using WebSocketSharp.Server;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace WindowsAssitant
{
    /// <summary>
    /// 视图库websocket类
    /// </summary>
    class DorderixWebSocket
    {
        #region 声明变量
        /// <summary>
        /// Replaced on the retry path, so after a failed first start it refers to the retry server,
        /// and closeWebSocket stops only that one.
        /// </summary>
        public static WebSocketServer serverSocket;
        #endregion

        #region 静态方法

        /// <summary>
        /// 打开Websocket服务
        /// </summary>
        public static void startWebSocket()
        {
            string ipPath = "ws://127.0.0.1:54568";
            serverSocket = new WebSocketServer(ipPath);
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开");
                serverSocket.AddWebSocketService<Laputa>("/Laputa");
                serverSocket.Start();
            }
            catch (Exception ex)
            {
                // The prefix holds the declaring class, the method name and a line number from the
                // current stack frame. That number is 0 when no debug symbols are available.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "启动socket错误" + ex.Message);

                //此处为了解决重开系统出现的绑定端口已经被绑定的问题
                int port = 54568 + GetRandom();
                //把端口传出去
                Console.Write("WebSocketDied:" + port);
                string retryUrl = "ws://127.0.0.1:" + port;

                // A fresh server object is needed for the new URL, and the /Laputa service must be
                // registered on it again before Start.
                serverSocket = new WebSocketServer(retryUrl);

                try
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开第二次");
                    serverSocket.AddWebSocketService<Laputa>("/Laputa");
                    serverSocket.Start();

                }
                catch (Exception retryEx)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + retryEx.Message);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "启动socket第二次错误" + retryEx.Message);
                    //这就是说两次websocket开启失败
                    Console.Write("WebSocketError");
                    // A second failure reaches the caller of startWebSocket.
                    throw retryEx;

                }
            }
        }

        /// <summary>
        /// 关闭Websocket服务
        /// </summary>
        public static void closeWebSocket()
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "关");
                // Stopping before any start is skipped, and errors from Stop are only logged.
                if (serverSocket != null)
                {
                    serverSocket.Stop();
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);

            }
        }
        #endregion
        /// <summary>
        /// Handles each session on /Laputa and answers every message with the parsed result.
        /// </summary>
        public class Laputa : WebSocketBehavior
        {
            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
            {
                string strRequest = e.Data;
                //进行json字符串解析
                string msg = DataInfoManager.ParseStringToDorderixJson(strRequest);
                // Only Send is inside the try. An exception from the parse call above is not
                // caught here.
                try
                {

                    Send(msg);
                }
                catch (Exception ex)
                {

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                }
            }
            /// <summary>
            /// Exposes the protected Send to code holding a session instance.
            /// </summary>
            public void SendText(string str)
            {
                Send(str);
            }


        }

        /// <summary>
        /// 获取指定范围内的随机数
        /// </summary>
        /// <returns></returns>
        public static int GetRandom()
        {
            int MinNum = 1;
            int MaxNum = 100;
            try
            {
                // Next(1, 100) excludes the upper bound, so the result is 1 to 99. If seeding or
                // drawing throws, the offset falls back to 1.
                return new Random(GetRandomSeed()).Next(MinNum, MaxNum);
            }
            catch
            {
                return 1;
            }
        }
        /// <summary>
        /// 生成随机数所需要的随机种子，RNGCryptoServiceProvider用来产生随机数种子
        /// </summary>
        /// <returns></returns>
        public static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            // Four random bytes become an Int32 seed, which may be negative, so the seed varies
            // between calls made in quick succession.
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
