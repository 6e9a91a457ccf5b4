/*
 * Drives a native device discovery library through P/Invoke and collects the devices it reports.
 * StartSearch resets the found-device list, clears and stops any earlier session, starts a session
 * with SadpDataCallBack as the callback, then broadcasts an inquiry. The native side then calls
 * SadpDataCallBack for each reply. Replies become DeviceInfo objects, are filtered by device type
 * and by serial number, and go into a static list and queue shared by every SadpApi2 instance.
 * GetDeviceListstring renders that list as a JSON array, and GetDeviceQueueCount reports how many
 * devices were queued.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace WindowsAssitant
{
    class SadpApi2
    {

        [DllImport("Sadp.dll", EntryPoint = "SADP_Start_V30", CallingConvention = CallingConvention.StdCall)]
        private static extern bool
          SADP_Start_V30(PDEVICE_FIND_CALLBACK pDeviceFindCallBack, int bInstallNPF, IntPtr pUserData);

        [DllImport("Sadp.dll", EntryPoint = "SADP_SendInquiry", CallingConvention = CallingConvention.StdCall)]
        private static extern bool SADP_SendInquiry();

        [DllImport("Sadp.dll", EntryPoint = "SADP_Stop", CallingConvention = CallingConvention.StdCall)]
        private static extern void SADP_Stop();

        [DllImport("Sadp.dll", EntryPoint = "SADP_SetLogToFile", CallingConvention = CallingConvention.StdCall)]
        private static extern void SADP_SetLogToFile(Byte b, Byte[] by, bool a);


        [DllImport("Sadp.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 SADP_GetLastError();


        [DllImport("Sadp.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool SADP_Clearup();


        /// <summary>
        /// Every read and write of this list happens under lock (m_listDevice), and Contians relies
        /// on its caller already holding that lock.
        /// </summary>
        private static List<DeviceInfo> m_listDevice = new List<DeviceInfo>();

        private delegate void PDEVICE_FIND_CALLBACK(ref tagSADP_DEVICE_INFO _pDevInfo, IntPtr _pUserData);

        /// <summary>
        /// Kept in a static field so the delegate passed to SADP_Start_V30 stays referenced and is
        /// not garbage collected while native code can still call it.
        /// </summary>
        static PDEVICE_FIND_CALLBACK deviceFindCallback = new PDEVICE_FIND_CALLBACK(SadpDataCallBack);

        /// <summary>
        /// Receives each accepted device alongside m_listDevice. Nothing in this class dequeues or
        /// clears it, so its count keeps growing across searches even though StartSearch resets the
        /// list.
        /// </summary>
        private static ConcurrentQueue<DeviceInfo> m_queDevice = new ConcurrentQueue<DeviceInfo>();


        public bool StartSearch()
        {
            // The method returns true or throws. A failed inquiry raises an exception, and an
            // exception from the cleanup, stop or first start step is logged and rethrown.
            bool _bReslut = false;
            try
            {
                // Only the list is reset here; devices queued by earlier searches stay in
                // m_queDevice.
                lock (m_listDevice) m_listDevice.Clear();
                //开始sadp前清下
                bool cleared = SADP_Clearup();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "SADP_CLEARUP"+cleared.ToString());
                if (!cleared)
                {
                    int error = SADP_GetLastError();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "SADP_CLEARUP" + error.ToString());
                }
                StopSearch();
                // The value 1 is passed as bInstallNPF. A false result is retried once below,
                // after running the installer.
                _bReslut = SADP_Start_V30(deviceFindCallback, 1, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                throw ex;
            }

            if (!_bReslut)
            {
                int error = SADP_GetLastError();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "SADP_Start_V30错误码" + error.ToString());
            }
            // Fallback: run npfInstall.exe, found via Directory.GetParent of the application base
            // directory, hidden and waited for, then start again. Errors here are only logged.
            if (!_bReslut)
            {
                try
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    string sAppPath = AppDomain.CurrentDomain.BaseDirectory;
                    string sPath = Directory.GetParent(sAppPath).FullName;
                    string npfInstallPath = Path.Combine(sPath, "npfInstall.exe");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "安装下npf驱动" + npfInstallPath);
                    process.StartInfo.FileName = npfInstallPath;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.Start();
                    process.WaitForExit();
                    process.Dispose();
                    //重新启动
                    _bReslut = SADP_Start_V30(deviceFindCallback, 1, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            // The inquiry is sent whatever the start result was, and its result replaces _bReslut.
            // A start that still failed after the retry therefore surfaces only if this call also
            // fails.
            _bReslut = SADP_SendInquiry();
            if (!_bReslut)
            {
                int error = SADP_GetLastError();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "sadp错误码" + error.ToString());
                throw new Exception("sadp错误码" + error.ToString());
            }

            return _bReslut;
        }

        public void StopSearch()
        {
            SADP_Stop();
        }
        //设备返回相关信息,包括设备类型，设备序列号，mac地址，ip地址等等
        public static void SadpDataCallBack(ref tagSADP_DEVICE_INFO _pDevInfo, IntPtr _pUserData)
        {

            // Called by the native library once per reply. The MAC is normalized first, so
            // "aa-bb-cc-dd-ee-ff" becomes "AA:BB:CC:DD:EE:FF".
            DeviceInfo devInfo = new DeviceInfo();
            _pDevInfo.szMAC = _pDevInfo.szMAC.Replace("-", ":");
            _pDevInfo.szMAC = _pDevInfo.szMAC.ToUpper();
            devInfo.m_strIPv4Address = _pDevInfo.szIPv4Address;
            devInfo.m_strMAC = _pDevInfo.szMAC;
            devInfo.m_strSerialNo = _pDevInfo.szSerialNO;
            devInfo.m_strDeviceSoftVersion = _pDevInfo.szDeviceSoftwareVersion;
            devInfo.m_strDSPVersion = _pDevInfo.szDSPVersion;
            devInfo.m_strDeviceDesc = _pDevInfo.szDevDesc;
            devInfo.m_strBootTime = _pDevInfo.szBootTime;
            // dwDeviceType is kept as its decimal string, which is what the "12345" comparison
            // below checks.
            devInfo.m_strDeviceType = _pDevInfo.dwDeviceType.ToString();
            devInfo.m_nHttpPort = _pDevInfo.wHttpPort;
            // A byActivated of 0 is stored as activated, and GetDeviceListstring later writes this
            // as "isactive":"0".
            devInfo.m_bActived = _pDevInfo.byActivated == 0 ? true : false;
            // The duplicate check and the add run under one lock, so a serial number reported
            // twice is stored once. Only devices whose type string is exactly "12345" are kept;
            // others are dropped without logging.
            lock (m_listDevice)
            if (!Contians(devInfo.m_strSerialNo))
            {
                if (devInfo.m_strDeviceType == "12345")
                {
                    m_listDevice.Add(devInfo);
                    m_queDevice.Enqueue(devInfo);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "SADP：" + _pDevInfo.szSerialNO);
                }
            }

        }
        /// <summary>
        /// Linear scan for an exact, case-sensitive serial number match. Callers must already hold
        /// the lock on m_listDevice.
        /// </summary>
        private static bool Contians(string strSerialNo)
        {
            bool contians = false;
            foreach (DeviceInfo dev in m_listDevice)
            {
                if (dev.m_strSerialNo == strSerialNo)
                {
                    contians = true;
                    break;
                }
            }
            return contians;
        }
        public int GetDeviceQueueCount()
        {
            return m_queDevice.Count;
        }
        public string GetDeviceListstring( )
        {

            // Builds the JSON by concatenation under the list lock. An empty list gives "[]". One
            // device gives
            // [{"ipaddress":"...","isactive":"0","szDeviceSoftwareVersion":"...","DeviceDesc":"...","mac":
            // "AA:...","SerialNo":"...","port":"80"}], with the port quoted as a string.
            string strVal = "[";
            lock (m_listDevice)
            for (int i = 0; i < m_listDevice.Count; i++)
            {
                strVal += "{";
                strVal += "\"ipaddress\":";
                strVal += "\"" + m_listDevice[i].m_strIPv4Address + "\"" + ",";
                strVal += "\"isactive\":";
                // isactive is "0" for an activated device and "1" otherwise, following the
                // byActivated mapping in SadpDataCallBack.
                if (m_listDevice[i].m_bActived)
                {
                    strVal += "\"" + "0" + "\"" + ",";
                }
                else
                {
                    strVal += "\"" + "1" + "\"" + ",";
                }
                strVal += "\"szDeviceSoftwareVersion\":";
                strVal += "\"" + m_listDevice[i].m_strDeviceSoftVersion + "\"" + ",";
                strVal += "\"DeviceDesc\":";
                strVal += "\"" + m_listDevice[i].m_strDeviceDesc + "\"" + ",";
                strVal += "\"mac\": ";
                strVal += "\"" + m_listDevice[i].m_strMAC + "\"" + ",";//mac
                strVal += "\"SerialNo\":";
                strVal += "\"" + m_listDevice[i].m_strSerialNo + "\"" + ",";//SerialNO
                strVal += "\"port\":";
                strVal += "\"" + m_listDevice[i].m_nHttpPort + "\"";
                strVal += "}";
                // A comma goes after every object except the last.
                if (i < m_listDevice.Count - 1)
                {
                    strVal += ",";
                }
            }
            strVal += "]";
            return strVal;
        }
    }

    /// <summary>
    /// Data holder filled by SadpDataCallBack, which does not set m_strUID or m_strUserDesc.
    /// </summary>
    public class DeviceInfo//设备信息
    {
        public string m_strIPv4Address;//ipv4地址
        public string m_strMAC;//mac地址
        public string m_strSerialNo;//序列号
        public string m_strDeviceSoftVersion;//版本号
        public string m_strDeviceDesc;//道数
        public string m_strDSPVersion;//dsp版本
        public string m_strDeviceType;//设备类型
        public string m_strBootTime;
        public int m_nHttpPort;
        public bool m_bActived;//已激活
        public string m_strUID;//UID，用作uuid
        public string m_strUserDesc;//用户名
        public string GetUUID()//获取uuid
        {
            // Reorders parts of m_strUID: characters 11 to 20 come first, then characters 1 to 10,
            // giving 20 characters, and index 0 is skipped. A null or empty UID gives "". A
            // non-empty UID shorter than 21 characters makes Substring throw
            // ArgumentOutOfRangeException.
            string nodeUuId = "";
            if (!string.IsNullOrEmpty(m_strUID))
            {
                nodeUuId = m_strUID.Substring(11, 10) + m_strUID.Substring(1, 10);
            }
            return nodeUuId;
        }
        public bool IsOrbweb()
        {
            bool send = false;
            // True only when m_strUID is non-empty and contains ":o" anywhere. The match is
            // case-sensitive.
            if (!string.IsNullOrEmpty(m_strUID) && m_strUID.Contains(":o"))//对应orbweb
            {
                send = true;
            }
            return send;
        }
    }
}
