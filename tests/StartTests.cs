/*
 * Checks what the window shows at start-up and how the file list behaves. Settings seeded through
 * Gui.Start, or saved by closing an earlier window, must appear in the next window's controls. The
 * list's Delete and Upload buttons follow the selection.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using glo2vbo.Bluetooth;
using glo2vbo.Properties;

namespace glo2vbo.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSavedSettingsAndFindsTheListedDevice()
        {
            Gui.Run(() =>
            {
                // A device ID with a suffix; it must be found by its whole name.
                Gui.Device("Garmin GLO #1b7f", Gui.Nmea(0));
                Form1 form = Gui.Start(s =>
                {
                    s.VboFile = "track";
                    s.MinSpeed = "1.5";
                    s.GPSDevice = "Garmin GLO #1b7f";
                    // Settings hold the units as an int.
                    s.SpeedUnits = (int)SpeedUnits.Kph;
                    s.Timing1End = 100;
                    s.FileList = new ArrayList { "old.vbo" };
                });

                Assert.Equal("track", Gui.Find(form, "textBoxFilename").Text);
                Assert.Equal("1.5", Gui.Find(form, "textBoxZeroSpeed").Text);
                Assert.True(Gui.Find(form, "buttonConnect").Enabled);
                Assert.Equal(new object[] { "old.vbo" }, ((ListBox)Gui.Find(form, "listBoxFiles")).Items.Cast<object>());
                // Timing1End 100 shown in kph units reads "0-100".
                Assert.Equal("0-100", Gui.Find(form, "labelTiming1Range").Text);
                Assert.Equal("0.0 kph", Gui.Find(form, "labelSpeed").Text);
                // Without debug, labelDebug stays empty.
                Assert.Equal("", Gui.Find(form, "labelDebug").Text);
                // FindDevices(true) returns exactly the one device listed in BTH_DEVICES.
                Assert.Equal(new[] { "Garmin GLO #1b7f" }, BluetoothLibrary.FindDevices(true).Select(d => d.name));
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedFileFromDiskAndListAndNeedsASelection()
        {
            Gui.Run(() =>
            {
                string[] files = { Path.Combine(Gui.Home, "a.vbo"), Path.Combine(Gui.Home, "b.vbo") };
                Form1 form = Gui.Start(s => s.FileList = new ArrayList(files));
                // The files are created after start-up; the list comes from the saved FileList,
                // not from the folder.
                foreach (string file in files)
                    File.WriteAllText(file, "");
                ListBox list = (ListBox)Gui.Find(form, "listBoxFiles");
                // With nothing selected, both buttons are disabled.
                Assert.False(Gui.Find(form, "buttonListBoxUpload").Enabled);
                Assert.False(Gui.Find(form, "buttonListBoxDelete").Enabled);

                list.SelectedIndex = 0;
                Assert.True(Gui.Find(form, "buttonListBoxUpload").Enabled);
                Gui.Click(form, "buttonListBoxDelete");

                // Only the selected file is removed from disk.
                Assert.False(File.Exists(files[0]));
                Assert.True(File.Exists(files[1]));
                Assert.Equal(new object[] { files[1] }, list.Items.Cast<object>());
                // After the delete nothing is selected, so Delete is disabled again.
                Assert.False(Gui.Find(form, "buttonListBoxDelete").Enabled);
            });
        }

        [Fact]
        public void ClosingSavesTheSettingsThatTheNextStartShows()
        {
            Gui.Run(() =>
            {
                // Starts from reset settings and changes them only through form properties and
                // controls.
                Form1 form = Gui.Start();
                form.SpeedUnits = SpeedUnits.Kph;
                form.GpsDevice = "Garmin GLO #1";
                form.Email = "driver@example.com";
                form.LogFileFolder = Gui.Home;
                form.timings[1].startSpeed = 50;
                form.timings[1].stopSpeed = 150;
                ((ListBox)Gui.Find(form, "listBoxFiles")).Items.Add("run0001.vbo");
                Gui.Find(form, "textBoxFilename").Text = "track";
                Gui.Find(form, "textBoxZeroSpeed").Text = "2.5";
                ((CheckBox)Gui.Find(form, "checkBoxNMEA")).Checked = true;
                ((CheckBox)Gui.Find(form, "checkBoxAutoNewFile")).Checked = true;
                form.Close();
                // Close saves the settings, and Reload rereads them from storage, so the next
                // window sees only what was saved.
                Settings.Default.Reload();

                // The window is built directly rather than through Gui.Start, which would reset
                // the saved settings.
                form = new Form1(false);
                form.Show();
                Assert.Equal(SpeedUnits.Kph, form.SpeedUnits);
                Assert.Equal("Garmin GLO #1", form.GpsDevice);
                Assert.Equal("driver@example.com", form.Email);
                Assert.Equal(Gui.Home, form.LogFileFolder);
                Assert.Equal("50-150", Gui.Find(form, "labelTiming2Range").Text);
                Assert.Equal(new object[] { "run0001.vbo" }, ((ListBox)Gui.Find(form, "listBoxFiles")).Items.Cast<object>());
                Assert.Equal("track", Gui.Find(form, "textBoxFilename").Text);
                Assert.Equal("2.5", Gui.Find(form, "textBoxZeroSpeed").Text);
                Assert.True(((CheckBox)Gui.Find(form, "checkBoxNMEA")).Checked);
                Assert.True(((CheckBox)Gui.Find(form, "checkBoxAutoNewFile")).Checked);
            });
        }
    }
}
