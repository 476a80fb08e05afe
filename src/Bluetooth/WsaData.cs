/*
 * Managed form of the record WSAStartup fills; both descriptive strings are fixed inline ANSI
 * buffers of 257 and 129 characters, so those constants set the struct's size.
 */
using System;
using System.Runtime.InteropServices;

namespace glo2vbo.Bluetooth
{
    // WSADATA, filled by WSAStartup
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct WsaData
    {
        public ushort wVersion;
        public ushort wHighVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string szDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string szSystemStatus;
        public ushort iMaxSockets;
        public ushort iMaxUdpDg;
        public IntPtr lpVendorInfo;
    }
}
