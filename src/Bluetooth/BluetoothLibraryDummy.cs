/*
 * Offers the same public members as BluetoothLibrary without using hardware. Initialization,
 * connection and socket checks always succeed, discovery returns one named device with a default
 * address, and Close does nothing.
 */
using glo2vbo;
using System.IO;
using System.Threading;


// This provides a simulated Bluetooth connection from an included Nmea file
namespace glo2vbo.Bluetooth
{
    public class BluetoothLibraryDummy
    {
        public static bool Initialize()
        {
            return true;
        }

        public static BluetoothDevice[] FindDevices(bool useCache)
        {
            return new BluetoothDevice[] { new BluetoothDevice { name = "Garmin GLO #1b7f" } };
        }

        public bool Connect( BluetoothDevice deviceToConnectTo)
        {
            return true;
        }

        public bool SocketValid()
        {
            return true;
        }

        public string ReadNMEA()
        {
            // Each call blocks for five seconds and then returns the whole file again, so the same
            // track repeats.
            Thread.Sleep(5000);
            return (System.IO.File.ReadAllText(@"M:\shared\0to60.nmea"));
        }

        public void Close()
        {
        }
    }

}
