/*
 * Sequential-layout mirrors of the Winsock address records for marshalling native lookup results;
 * each SocketAddress pairs a pointer to unmanaged sockaddr bytes with their byte length.
 */
using System;
using System.Runtime.InteropServices;

namespace glo2vbo.Bluetooth
{
    // SOCKET_ADDRESS
    [StructLayout(LayoutKind.Sequential)]
    public struct SocketAddress
    {
        public IntPtr lpSockaddr;
        public int iSockaddrLength;
    }

    // CSADDR_INFO
    [StructLayout(LayoutKind.Sequential)]
    public struct CSAddrInfo
    {
        public SocketAddress LocalAddr;
        public SocketAddress RemoteAddr;
        public int iSocketType;
        public int iProtocol;
    }
}
