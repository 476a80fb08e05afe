/*
 * Holds the Winsock and Bluetooth constants that BluetoothLibrary passes to ws2_32: lookup control
 * flags for WSALookupServiceBegin and WSALookupServiceNext, the error codes it branches on, and
 * the parameters for an RFCOMM stream socket. WinsockVer 0x0202 requests Winsock 2.2, and FIONBIO
 * switches a socket to non-blocking mode.
 */
using System;

namespace glo2vbo.Bluetooth
{
    public class BluetoothDefs
    {

        public enum LookupServiceControlFlags : uint
        {
            LupContainers = 0x0002,
            LupReturnName = 0x0010,
            LupReturnType = 0x0020,
            LupReturnAddr = 0x0100,
            LupFlushCache = 0x1000
        }

        public enum WsaErrors
        {
            ESuccess = 0,

            EFault = 10014,
            EInval = 10022,
            EWouldBlock = 10035,
            ENotSock = 10038,
            EAddrNotAvail = 10049,
            ETimedOut = 10060,
            ENoMore = 10110
        };

        public static readonly short WinsockVer = 0x0202;
        public static readonly ushort AfBth = 32;
        public static readonly int SockStream = 1;
        public static readonly int BthProtoRFComm = 3;
        public static readonly uint NsBth = 16;
        public static readonly Guid SerialPortServiceClass_UUID = new Guid("{00001101-0000-1000-8000-00805F9B34FB}");
        public static readonly uint FIONBIO = 0x8004667e;
    }
}
