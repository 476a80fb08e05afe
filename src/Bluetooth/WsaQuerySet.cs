/*
 * Sequential mirror of the wide-character Winsock query set; every string, GUID and array field is
 * a raw IntPtr into unmanaged memory the caller manages, and result addresses come back through
 * lpcsaBuffer, counted by dwNumberOfCsAddrs.
 */
using System;
using System.Runtime.InteropServices;

namespace glo2vbo.Bluetooth
{
    // WSAQUERYSETW
    [StructLayout(LayoutKind.Sequential)]
    public struct WsaQuerySet
    {
        public uint dwSize;
        public IntPtr lpszServiceInstanceName;
        public IntPtr lpServiceClassId;
        public IntPtr lpVersion;
        public IntPtr lpszComment;
        public uint dwNameSpace;
        public IntPtr lpNSProviderId;
        public IntPtr lpszContext;
        public uint dwNumberOfProtocols;
        public IntPtr lpafpProtocols;
        public IntPtr lpszQueryString;
        public uint dwNumberOfCsAddrs;
        public IntPtr lpcsaBuffer;
        public uint dwOutputFlags;
        public IntPtr lpBlob;
    }
}
