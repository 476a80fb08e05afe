/*
 * Holds a discovered device's name and Bluetooth socket address for Connect.
 */
namespace glo2vbo.Bluetooth
{
    public class BluetoothDevice
    {
        public string name;
        public glo2vbo.Bluetooth.SockAddrBth address;
    }
}
