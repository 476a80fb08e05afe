/*
 * Lists the names of the Bluetooth devices that the library finds, preselects the main form's
 * current GPS device and enables OK only while an entry is selected.
 */
using System;
using System.Windows.Forms;

using glo2vbo.Bluetooth;

namespace glo2vbo
{
    public partial class GpsPicker : Form
    {
        public GpsPicker(Form1 mainForm)
        {
            InitializeComponent();
            foreach (BluetoothDevice device in BluetoothLibrary.FindDevices(false))
            {
                this.comboBoxGpsDeviceList.Items.Add(device.name);
            }
            // IndexOf gives -1 when the current device is not in the list, which leaves nothing
            // selected and OK disabled.
            this.comboBoxGpsDeviceList.SelectedIndex = this.comboBoxGpsDeviceList.Items.IndexOf(mainForm.GpsDevice);
            this.buttonOK.Enabled = this.comboBoxGpsDeviceList.SelectedIndex != -1;
        }

        private void comboBoxGpsDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps OK in step with the selection after each change by the user.
            this.buttonOK.Enabled = this.comboBoxGpsDeviceList.SelectedIndex != -1;
        }
    }
}
