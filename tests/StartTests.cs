using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using glo2vbo.Bluetooth;

namespace glo2vbo.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSavedSettingsAndFindsTheListedDevice()
        {
            Gui.Run(() =>
            {
                Gui.Device("Garmin GLO #1b7f", Gui.Nmea(0));
                Form1 form = Gui.Start(s =>
                {
                    s.VboFile = "track";
                    s.MinSpeed = "1.5";
                    s.GPSDevice = "Garmin GLO #1b7f";
                    s.SpeedUnits = (int)SpeedUnits.Kph;
                    s.Timing1End = 100;
                    s.FileList = new ArrayList { "old.vbo" };
                });

                Assert.Equal("track", Gui.Find(form, "textBoxFilename").Text);
                Assert.Equal("1.5", Gui.Find(form, "textBoxZeroSpeed").Text);
                Assert.True(Gui.Find(form, "buttonConnect").Enabled);
                Assert.Equal(new object[] { "old.vbo" }, ((ListBox)Gui.Find(form, "listBoxFiles")).Items.Cast<object>());
                Assert.Equal("0-100", Gui.Find(form, "labelTiming1Range").Text);
                Assert.Equal("0.0 kph", Gui.Find(form, "labelSpeed").Text);
                Assert.Equal("", Gui.Find(form, "labelDebug").Text);
                Assert.Equal(new[] { "Garmin GLO #1b7f" }, BluetoothLibrary.FindDevices(true).Select(d => d.name));
            });
        }
    }
}
