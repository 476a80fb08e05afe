/*
 * Bluetooth socket address with Pack = 1, so its fields sit back to back with no padding between
 * them.
 */
using System;
using System.Runtime.InteropServices;

namespace glo2vbo.Bluetooth
{
    // SOCKADDR_BTH
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SockAddrBth
    {
        public ushort addressFamily;
        public ulong btAddr;
        public Guid serviceClassId;
        public uint port;
    }
}
