/*
 * One device found by the LAN device search (Sadp.dll), as its callback hands it over by
 * reference. The layout is fixed and must match the native side (stubs/native/Sadp.c):
 * sequential, strings as zero-terminated 1-byte character arrays of the given sizes (no
 * CharSet, so ANSI: UTF-8 under Mono), then the device type, HTTP port and activation flag
 * (0 = activated).
 */
using System.Runtime.InteropServices;

namespace WindowsAssitant
{
    [StructLayout(LayoutKind.Sequential)]
    public struct tagSADP_DEVICE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string szMAC;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIPv4Address;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szSerialNO;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szDeviceSoftwareVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szDSPVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string szDevDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szBootTime;
        public uint dwDeviceType;
        public ushort wHttpPort;
        public byte byActivated;
    }
}
