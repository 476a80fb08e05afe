/*
 * Finds Bluetooth devices through the Winsock name-service lookup and reads GPS text from one
 * RFCOMM socket per instance. Initialize must succeed before FindDevices returns anything. Connect
 * must succeed before ReadNMEA delivers data, because Read refuses an invalid socket. The socket
 * is non-blocking, so ReadNMEA returns null when no complete data is waiting and throws once no
 * bytes have arrived for maxTimeout milliseconds. Both read paths share messageBuffer, the
 * carried-over messageFragment and lastReadTime under readLock: raw streams are cut at the last
 * line feed, and VBSport streams are cut into 58-byte binary records that are converted to RMC and
 * GGA sentences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace glo2vbo.Bluetooth
{
    public class BluetoothLibrary
    {
        /// <summary>
        /// All bits set (zero minus one), which is the value socket() returns on failure; it also
        /// marks that no socket is open.
        /// </summary>
        public static readonly UIntPtr InvalidSocket = UIntPtr.Subtract(UIntPtr.Zero, 1);
        /// <summary>
        /// Starts with no socket; Connect sets it and Close returns it to this value.
        /// </summary>
        UIntPtr socketDescriptor = BluetoothLibrary.InvalidSocket;

        /// <summary>
        /// Length of one binary VBSPT record in bytes, header included; the raw VBSPT stream is
        /// handed on only in whole multiples of this length.
        /// </summary>
        static readonly int VbsptMessageSize = 58;
        /// <summary>
        /// Count of leading bytes in messageFragment that belong to an incomplete record or line;
        /// they are copied to the front of messageBuffer on the next read.
        /// </summary>
        int fragmentLength = 0;
        /// <summary>
        /// Time of the last read that returned bytes; DateTime.MinValue means no read has happened
        /// yet, and the first read call sets it to now.
        /// </summary>
        DateTime lastReadTime = DateTime.MinValue;
        /// <summary>
        /// Set in Connect from the device name; it selects the VBSPT decoding path and the no-data
        /// limit in milliseconds.
        /// </summary>
        private bool isVboxSport;
        private int maxTimeout;
        byte[] messageFragment = new byte[256];
        byte[] messageBuffer = new byte[4096];
        /// <summary>
        /// Serializes ReadRawVbspt and ReadRawNMEA, which both change the buffers, the fragment and
        /// the timer.
        /// </summary>
        object readLock = new object();

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int WSAStartup([In] short versionRequested, [In, Out]ref WsaData data);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int WSALookupServiceBegin([In, Out]ref WsaQuerySet querySet, [In] uint controlFlags, [In, Out] ref IntPtr hLookup);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int WSALookupServiceNext([In] IntPtr hLookup, [In] uint controlFlags, [In, Out] ref uint bufferLength, [In, Out] IntPtr querySet);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int WSALookupServiceEnd([In] IntPtr hLookup);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 WSAGetLastError();

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr socket([In] int addressFamily, [In] int type, [In] int protocol);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int connect([In] UIntPtr sd, [In] ref SockAddrBth name, [In] int nameLen);


        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int ioctlsocket([In] UIntPtr sd, [In] uint cmd, [In, Out] ref uint arg);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 recv([In] UIntPtr sd, [In] IntPtr buffer, [In] Int32 len, [In] Int32 flags);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 closesocket([In] UIntPtr sd);


        /// <summary>
        /// Set by Initialize; FindDevices returns null until WSAStartup has succeeded.
        /// </summary>
        static bool initialized = false;

        public static bool Initialize()
        {
            int result;

            WsaData data = new WsaData();
            result = WSAStartup(BluetoothDefs.WinsockVer, ref data);

            // A nonzero WSAStartup result is an error code, so any failure leaves the library
            // uninitialized.
            initialized = (result == 0);

            return initialized;
        }

        public bool SocketValid()
        {
            return (socketDescriptor != InvalidSocket);
        }

        /// <summary>
        /// Returns one entry per lookup result, or an empty array when none answer. Returns null
        /// when Winsock is not initialized, when the lookup cannot start, or when any error other
        /// than end-of-results occurs.
        /// </summary>
        public static BluetoothDevice[] FindDevices(bool useCache)
        {
            int result;
            IntPtr hLook = IntPtr.Zero;
            bool startSucceeded = false;
            bool keepLooping;
            IntPtr outData = IntPtr.Zero;
            int outDataAlloced = 4096;
            WsaQuerySet querySet = new WsaQuerySet();
            IntPtr serviceId = IntPtr.Zero;
            uint controlFlags;
            uint outDataSize;


            List<BluetoothDevice> deviceList = new List<BluetoothDevice>();
            Guid uuidToFind = Guid.Empty;

            try
            {
                if (!initialized)
                {
                    return null;
                }

                querySet.dwNameSpace = BluetoothDefs.NsBth;
                // dwSize must hold the marshalled size of the struct before the lookup accepts it.
                querySet.dwSize = (uint)Marshal.SizeOf(querySet);

                // LupContainers asks for devices rather than services; the name and address flags
                // make each result carry the fields read below.
                controlFlags = (uint)(BluetoothDefs.LookupServiceControlFlags.LupReturnName | BluetoothDefs.LookupServiceControlFlags.LupReturnAddr | BluetoothDefs.LookupServiceControlFlags.LupContainers);
                if (!useCache)
                {
                    // Flushing the cache makes the lookup run a fresh inquiry instead of returning
                    // only remembered devices.
                    controlFlags |= (uint)BluetoothDefs.LookupServiceControlFlags.LupFlushCache;
                }

                if (uuidToFind != Guid.Empty)
                {
                    controlFlags |= (uint)BluetoothDefs.LookupServiceControlFlags.LupReturnType;
                    serviceId = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                    Marshal.StructureToPtr(uuidToFind, serviceId, false);
                    querySet.lpServiceClassId = serviceId;
                }

                // The result buffer starts at 4096 bytes and is replaced in the loop when a result
                // does not fit.
                outData = Marshal.AllocHGlobal(outDataAlloced);

                result = WSALookupServiceBegin(ref querySet, controlFlags, ref hLook);
                if (result != 0)
                {
                    result = WSAGetLastError();

                    return null;
                }
                // Marks the handle as open, so the finally block ends the lookup if the loop
                // leaves by return or exception.
                startSucceeded = true;
                keepLooping = true;
                
                while (keepLooping)
                {
                    // Reset on every pass, because WSALookupServiceNext overwrites it with the
                    // size it needs when the buffer is too small.
                    outDataSize = (uint)outDataAlloced;

                    result = WSALookupServiceNext(hLook, controlFlags, ref outDataSize, outData);
                    if (result != 0)
                    {
                        switch(result = WSAGetLastError())
                        {
                            // Buffer too small: a buffer of the size reported in outDataSize
                            // replaces the old one, and the same result is requested again on the
                            // next pass.
                            case (int)BluetoothDefs.WsaErrors.EFault:
                                Marshal.FreeHGlobal(outData);
                                outData = IntPtr.Zero;
                                outDataAlloced = (int)outDataSize;
                                outData = Marshal.AllocHGlobal(outDataAlloced);
                                break;

                            // End of results stops the loop normally, and a zero code is treated
                            // the same way.
                            case (int)BluetoothDefs.WsaErrors.ENoMore:
                            case (int)BluetoothDefs.WsaErrors.ESuccess:
                                keepLooping = false;
                                break;

                            // Any other error returns null; the finally block still frees memory
                            // and ends the lookup.
                            default:
                                return null;
                        }
                        continue;
                    }

                    // Name and address are copied out here, before the next WSALookupServiceNext
                    // call overwrites the buffer.
                    querySet = (WsaQuerySet)Marshal.PtrToStructure(outData, typeof(WsaQuerySet));

                    BluetoothDevice device = new BluetoothDevice();

                    device.name = Marshal.PtrToStringUni(querySet.lpszServiceInstanceName);

                    // Only the first address entry is read; its remote address is the device's
                    // Bluetooth socket address.
                    CSAddrInfo addrInfo = (CSAddrInfo)Marshal.PtrToStructure(querySet.lpcsaBuffer, typeof(CSAddrInfo));

                    device.address = (SockAddrBth)Marshal.PtrToStructure(addrInfo.RemoteAddr.lpSockaddr, typeof(SockAddrBth));

                    deviceList.Add(device);
                }

                WSALookupServiceEnd(hLook);
                // Cleared after the explicit end, so the finally block does not end the lookup a
                // second time.
                startSucceeded = false;
            }
            finally
            {
                if ( outData != IntPtr.Zero )
                    Marshal.FreeHGlobal(outData);

                if ( serviceId != IntPtr.Zero )
                    Marshal.FreeHGlobal( serviceId );

                if(startSucceeded)
                    WSALookupServiceEnd(hLook);
            }

            return deviceList.ToArray();
        }

        /// <summary>
        /// Returns false if a socket is already open or if any step fails, and closes the new
        /// socket on failure.
        /// </summary>
        public bool Connect(BluetoothDevice deviceToConnectTo)
        {
            int result;

            if ( socketDescriptor != InvalidSocket )
                return false;


            UIntPtr newSocket = socket(BluetoothDefs.AfBth, BluetoothDefs.SockStream, BluetoothDefs.BthProtoRFComm);
            if (newSocket == InvalidSocket)
                return false;

            result = 0;
            int retries;
            // Makes up to three attempts and retries only on a timeout error; any other error
            // stops at once. After the loop, result holds 0 or the last Winsock error.
            for(retries = 0; retries < 3; retries++)
            {
                result = connect(newSocket, ref deviceToConnectTo.address, Marshal.SizeOf(deviceToConnectTo.address));
                if(result == 0)
                    break;

                if(result != 0)
                {
                    result = WSAGetLastError();
                    if(result != (int) BluetoothDefs.WsaErrors.ETimedOut)
                        break;
                }
            }
            
            if(result != 0)
            {
                closesocket(newSocket);
                return false;
            }


            // A nonzero mode turns on non-blocking I/O, so recv reports would-block instead of
            // waiting; the read methods depend on this to return null rather than hang.
            uint mode = 1;
            result = ioctlsocket(newSocket, BluetoothDefs.FIONBIO, ref mode);
            if (result != 0)
            {
                result = WSAGetLastError();
                closesocket(newSocket);
                return false;
            }

            // The name must not be null here. A name starting with VBSport switches ReadNMEA to
            // VBSPT decoding; both branches allow 10000 ms without data.
            if( deviceToConnectTo.name.StartsWith("VBSport") )
            {
                isVboxSport = true;
                maxTimeout = 10000;
            }
            else
            {
                isVboxSport = false;
                maxTimeout = 10000;
            }

            // Stored only after every step has succeeded, so SocketValid stays false after a
            // failed Connect.
            this.socketDescriptor = newSocket;
            return true;

        }

        /// <summary>
        /// Reads up to len bytes into buffer at offset without blocking. Returns true with
        /// bytesRead 0 when no data is waiting, and true with the count when data arrives. Returns
        /// false on a closed connection (bytesRead -1), on any other socket error, or when no
        /// socket is open.
        /// </summary>
        bool Read(byte[] buffer, int offset, int len, out int bytesRead)
        {
            bytesRead = 0;
            if(socketDescriptor == InvalidSocket)
                return false;

            // Pinned so the address passed to recv stays fixed while native code writes into the
            // array; it is freed in finally on every path.
            GCHandle hMem = GCHandle.Alloc(buffer, GCHandleType.Pinned);

            try
            {
                IntPtr buf = IntPtr.Add(hMem.AddrOfPinnedObject(), offset);
                int ret = recv(socketDescriptor, buf, len, 0);

                if(ret == -1)
                {
                    if (WSAGetLastError() == (int)BluetoothDefs.WsaErrors.EWouldBlock)
                    {
                        return true;
                    }

                    return false;
                }

                if(ret == 0)
                {
                    bytesRead = -1;
                    return false;
                }

                bytesRead = ret;

            }
            finally
            {
                hMem.Free();
            }

            return true;
        }

        /// <summary>
        /// Returns NMEA text when a complete unit is available, and null otherwise. Throws
        /// IOException when the socket fails or closes, and TimeoutException after maxTimeout ms
        /// without data. The VBSPT path can also throw ArgumentException while decoding.
        /// </summary>
        public string ReadNMEA()
        {
            if (isVboxSport)
                return ReadVBSPTasNMEA();
            else
                return ReadRawNMEA();
        }
               
        /// <summary>
        /// Reads 1 to 4 bytes big-endian and divides by multiplier. Signed values shorter than 4
        /// bytes are sign-extended from the top bit of the first byte. Example: FF FE with length 2
        /// gives 0xFFFE, extended to -2, and multiplier 100 gives -0.02. Unsigned 01 00 00 gives
        /// 65536 / 100 = 655.36.
        /// </summary>
        double BytesToDouble(byte[] buffer, int offset, int length, int multiplier, bool signed)
        {
            double retVal = 0;

            if( (length <= 0) || (length > 4) )
            {
                throw new ArgumentException();
            }

            if (signed)
            {
                int temp;
                for (int i = 0; i < length; i++)
                {
                    temp = buffer[offset + i] << (8 * (length - i - 1));
                    // retVal holds a whole number during this loop, so the cast to int keeps the
                    // bits being OR-ed together.
                    retVal = (int)retVal | temp;
                }

                if ((length < 4) && ((buffer[offset] & 0x80) != 0))
                {
                    switch (length)
                    {
                        case 1:
                            retVal = (int)retVal | unchecked((int)0xFFFFFF00);
                            break;

                        case 2:
                            retVal = (int)retVal | unchecked((int)0xFFFF0000);
                            break;

                        case 3:
                            retVal = (int)retVal | unchecked((int)0xFF000000);
                            break;

                        default:
                            break;
                    }
                }
                retVal /= multiplier;

            }
            else
            {
                uint _retVal = 0;
                uint endianHelper;
                for (int i = 0; i < length; i++)
                {
                    endianHelper = (uint)buffer[offset + i] << (8 * (length - i - 1));
                    _retVal = _retVal | endianHelper;
                }
                retVal = (double)_retVal / multiplier;
            }

            return retVal;
        }

        /// <summary>
        /// Converts one 58-character VBSPT record into an RMC line and a GGA line. Characters 8 to
        /// 55, after the eight-character header, are taken back as bytes, which works because
        /// GetStringFromBytes maps each byte to the char of the same value. Fields sit at fixed
        /// offsets: satellites 9, time 10, latitude 13, longitude 17, speed 21, track 23, height
        /// 25.
        /// </summary>
        string VbsptToNmeaPair(string vbspt)
        {
            byte[] bytes = new byte[48];

            for (int i = 0; i < 48; i++)
            {
                bytes[i] = (byte)vbspt[i + 8];
            }

            int sats = bytes[9];
            DateTime clockTime;

            // Time is an unsigned 3-byte count of hundredths of a second, added to midnight today.
            clockTime = DateTime.Today.AddSeconds(BytesToDouble(bytes, 10, 3, 100, false));
            // Snaps the hundredths to the nearest multiple of five. For example, 12.37 s has 37 %
            // 5 = 2 and becomes 12.35, and 12.34 (remainder 4) and 12.33 (remainder 3) also become
            // 12.35.
            switch (clockTime.Millisecond / 10 % 5)
            {
                case 1:
                    clockTime = clockTime.AddMilliseconds(-10);
                    break;

                case 2:
                    clockTime = clockTime.AddMilliseconds(-20);
                    break;

                case 3:
                    clockTime = clockTime.AddMilliseconds(20);
                    break;

                case 4:
                    clockTime = clockTime.AddMilliseconds(10);
                    break;

                default:
                    break;
            }


            double height;
            double speed;
            double track;
            double latitude;
            double longitude;
            bool north;
            bool east;
            string sTime;
            string lat;
            string lon;

            height = BytesToDouble(bytes, 25, 3, 100, true);
            speed = BytesToDouble(bytes, 21, 2, 100, false);
            track = BytesToDouble(bytes, 23, 2, 100, false);

            north = true;
            // Latitude and longitude are signed 4-byte values divided by 100000; a negative value
            // selects the other hemisphere letter, and its magnitude is kept.
            latitude = BytesToDouble(bytes, 13, 4, 100000, true);
            if (latitude < 0)
            {
                latitude = -latitude;
                north = false;
            }

            east = true;
            longitude = BytesToDouble(bytes, 17, 4, 100000, true);
            if (longitude < 0)
            {
                longitude = -longitude;
                east = false;
            }

            // Builds hhmmss.cc from the snapped clock time.
            sTime = String.Format("{0:D2}{1:D2}{2:D2}.{3:D2}",
                clockTime.Hour,
                clockTime.Minute,
                clockTime.Second,
                clockTime.Millisecond / 10);
            // The decoded value is treated as minutes: whole degrees are value / 60 and the
            // remainder is minutes, so 3000.5 becomes 50 degrees and 0.5 minutes, written
            // 5000.500000.
            lat = String.Format(CultureInfo.InvariantCulture, "{0:D2}{1:00.000000},{2}",
                (int)(latitude / 60),
                (latitude % 60),
                (north ? 'N' : 'S'));
            lon = String.Format(CultureInfo.InvariantCulture, "{0:D3}{1:00.000000},{2}",
                (int)(longitude / 60),
                (longitude % 60),
                (east ? 'W' : 'E'));
            // Both sentences share the time and position; speed gets two decimals, track one, and
            // height two with unit M.
            return String.Format(CultureInfo.InvariantCulture, "$GPRMC,{0},A,{1},{2},{3:N2},{4:N1},,,,\r\n" +
                                "$GPGGA,{5},{6},{7},1,{8},,{9:F2},M,,,\r\n",
                sTime, lat, lon, speed, track,
                sTime, lat, lon, sats, height);
        }

        /// <summary>
        /// Decodes every whole record returned by ReadRawVbspt and joins their sentence pairs, or
        /// returns null when no complete record is waiting. Input whose length is not a multiple of
        /// 58, or a record without the $VBSPT$, header, throws ArgumentException.
        /// </summary>
        string ReadVBSPTasNMEA()
        {
            string vbsptData = ReadRawVbspt();
            if (vbsptData == null)
                return null;

            if (vbsptData.Length % VbsptMessageSize != 0)
                throw new ArgumentException();

            string buffer = "";
            int pos = 0;
            string vbspt;

            while(pos < vbsptData.Length)
            {
                vbspt = vbsptData.Substring(pos, VbsptMessageSize);
                if (!vbspt.StartsWith("$VBSPT$,"))
                {
                    throw new ArgumentException();
                }

                buffer += VbsptToNmeaPair(vbspt);
                pos += VbsptMessageSize;
            }
            return buffer;
        }

        /// <summary>
        /// Maps each byte to the char with the same code (0 to 255), so binary VBSPT bytes survive
        /// the trip to string and back.
        /// </summary>
        string GetStringFromBytes(byte[] buffer, int offset, int len)
        {
            char[] chars = new char[len];

            for (int i = 0; i < len; i++)
            {
                chars[i] = (char)buffer[offset + i];
            }

            return new String(chars);
        }


        /// <summary>
        /// Returns all whole VBSPT records that are buffered, or null when none is complete.
        /// Records are cut by length from the start of the stream, not by searching for headers.
        /// Example: 20 carried bytes plus 100 new give 120; 120 % 58 = 4, so the last 4 bytes are
        /// saved and 116 bytes (two records) are returned.
        /// </summary>
        string ReadRawVbspt()
        {
            lock (readLock)
            {
                if (lastReadTime == DateTime.MinValue)
                {
                    lastReadTime = DateTime.Now;
                }

                while (true)
                {
                    // Puts the bytes left over from the previous call at the front of
                    // messageBuffer, and new data is read after them.
                    int pos = fragmentLength;
                    if (fragmentLength > 0)
                    {
                        Array.Copy(messageFragment, messageBuffer, fragmentLength);
                        fragmentLength = 0;
                    }

                    int read;
                    // A false result means the connection closed or failed, and it is reported as
                    // IOException.
                    if (!Read(messageBuffer, pos, messageBuffer.Length - pos, out read))
                    {
                        throw new System.IO.IOException();
                    }
                    else if (read == 0)
                    {
                        // no data to read.
                        // check timeout

                        if (DateTime.Now.Subtract(lastReadTime).TotalMilliseconds > maxTimeout)
                        {
                            throw new TimeoutException();
                        }
                        else
                        {
                            // No new data: the restored bytes are saved again so they are kept
                            // while waiting.
                            if (pos > 0)
                            {
                                Array.Copy(messageBuffer, messageFragment, pos);
                                fragmentLength = pos;
                            }
                            return null;
                        }
                    }

                    // Only a read that returned bytes resets the no-data timer.
                    lastReadTime = DateTime.Now;
                    pos += read;

                    if (pos % VbsptMessageSize == 0)
                    {
                        return GetStringFromBytes(messageBuffer, 0, pos);
                    }
                    else if (pos >= VbsptMessageSize)
                    {
                        fragmentLength = pos % VbsptMessageSize;
                        Array.Copy(messageBuffer, (pos - fragmentLength), messageFragment, 0, fragmentLength);
                        pos -= fragmentLength;
                        return GetStringFromBytes(messageBuffer, 0, pos);
                    }
                    else
                    {
                        // Less than one record so far: the bytes are kept and the loop reads again
                        // in the same call; the next empty read saves them and returns null.
                        Array.Copy(messageBuffer, messageFragment, pos);
                        fragmentLength = pos;
                    }
                }
            }
        }

        /// <summary>
        /// Returns buffered text up to and including the last line feed, or null when no complete
        /// line is waiting. Text after that line feed is kept for the next call. With 50 bytes and
        /// the last line feed at index 30, the 19 bytes from 31 to 49 are saved and the first 31
        /// are returned.
        /// </summary>
        string ReadRawNMEA()
        {
            lock (readLock)
            {
                if (lastReadTime == DateTime.MinValue)
                {
                    lastReadTime = DateTime.Now;
                }

                while (true)
                {
                    int pos = fragmentLength;
                    if (fragmentLength > 0)
                    {
                        Array.Copy(messageFragment, messageBuffer, fragmentLength);
                        fragmentLength = 0;
                    }

                    int read;
                    if (!Read(messageBuffer, pos, messageBuffer.Length - pos, out read))
                    {
                        throw new System.IO.IOException();
                    }
                    else if (read == 0)
                    {
                        // no data to read.
                        // check timeout

                        if (DateTime.Now.Subtract(lastReadTime).TotalMilliseconds > maxTimeout)
                        {
                            throw new TimeoutException();
                        }
                        else
                        {
                            if (pos > 0)
                            {
                                Array.Copy(messageBuffer, messageFragment, pos);
                                fragmentLength = pos;
                            }
                            return null;
                        }
                    }

                    lastReadTime = DateTime.Now;
                    pos += read;

                    // Data that ends exactly on a line feed is returned whole, and no fragment is
                    // kept.
                    if (messageBuffer[(pos - 1)] == 0x0A)
                    {
                        return GetStringFromBytes(messageBuffer, 0, pos);
                    }

                    // Searches backward from the last byte across all pos bytes.
                    int eol = Array.LastIndexOf(messageBuffer, (byte)0x0A, pos - 1, pos);
                    if (eol == -1)
                    {
                        // More than 100 bytes without a line feed returns null, and because
                        // fragmentLength was already cleared, the buffered bytes are dropped.
                        if (pos > 100)
                        {
                            return null;
                        }

                        Array.Copy(messageBuffer, messageFragment, pos);
                        fragmentLength = pos;
                        continue;
                    }

                    fragmentLength = (pos - eol - 1);
                    Array.Copy(messageBuffer, (eol + 1), messageFragment, 0, fragmentLength);
                    pos = eol + 1;
                    return GetStringFromBytes(messageBuffer, 0, pos);
                }
            }
        }

        /// <summary>
        /// Closes the socket if one is open and discards any partial record or line, so a later
        /// Connect starts with an empty buffer.
        /// </summary>
        public void Close()
        {
            if ( socketDescriptor != InvalidSocket )
                closesocket(socketDescriptor);

            socketDescriptor = InvalidSocket;
            fragmentLength = 0;
        }
    }
}
