/*
 * Tests that open the Configure, Select GPS and About dialogs from the main window and act on them
 * through Gui helpers. Configure registers a handler for the next dialog, then clicks the menu
 * item, so the handler runs while the modal dialog shows and the call returns once it closes.
 * Results are checked in the form's labels, properties, timings and Settings.Default, with speeds
 * stored in kph and shown converted under mph.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using glo2vbo.Properties;

namespace glo2vbo.Tests
{
    public class DialogTests
    {
        static void Set(Form dialog, string name, string text)
        {
            Gui.Find(dialog, name).Text = text;
        }

        /// <summary>
        /// The cast throws if the named control is not a CheckBox.
        /// </summary>
        static void Check(Form dialog, string name)
        {
            ((CheckBox)Gui.Find(dialog, name)).Checked = true;
        }

        // Opens Options > Configure..., acts on the dialog, and returns once it closed.
        static void Configure(Form1 form, Action<ConfigureDialog> act)
        {
            // Registration must come first: the menu click opens the dialog modally and does not
            // return until it has closed.
            Gui.OnDialog(act);
            Gui.Menu(form, "configureToolStripMenuItem");
        }

        [Fact]
        public void ConfigureStoresIntoTheWindowAndSettingsInKphAndShowsMphConverted()
        {
            Gui.Run(() =>
            {
                Form1 form = Gui.Start();
                string folder = Directory.CreateDirectory(Path.Combine(Gui.Home, "logs")).FullName;
                Configure(form, dialog =>
                {
                    ComboBox units = (ComboBox)Gui.Find(dialog, "comboBoxSpeedUnits");
                    // Selects by item text; if KPH were missing, IndexOf would give -1 and clear
                    // the selection.
                    units.SelectedIndex = units.Items.IndexOf("KPH");
                    Set(dialog, "textBoxKeepSpeed", "80");
                    Set(dialog, "textBoxKeepAccel", "10");
                    Set(dialog, "textBoxEmail", "driver@example.com");
                    Check(dialog, "checkBoxTiming1");
                    Set(dialog, "textBoxTiming1Start", "0");
                    Set(dialog, "textBoxTiming1End", "100");
                    Check(dialog, "checkBoxTiming3");
                    Set(dialog, "textBoxTiming3Start", "60");
                    Set(dialog, "textBoxTiming3End", "120");
                    Set(dialog, "textBoxLogFolder", folder);
                    Gui.Click(dialog, "buttonConfigureOK");
                });

                Assert.Equal("0-100", Gui.Find(form, "labelTiming1Range").Text);
                // Timing 2 was left unchecked, so it gets no range text, while checked timings
                // show start-end.
                Assert.Equal("", Gui.Find(form, "labelTiming2Range").Text);
                Assert.Equal("60-120", Gui.Find(form, "labelTiming3Range").Text);
                Assert.Equal("0.0 kph", Gui.Find(form, "labelSpeed").Text);
                // Start and stop speeds of all four timings in order; the unchecked ones hold 0
                // and 0.
                Assert.Equal(new[] { 0.0, 100, 0, 0, 60, 120, 0, 0 }, form.timings.SelectMany(t => new[] { t.startSpeed, t.stopSpeed }));
                Assert.Equal((int)SpeedUnits.Kph, Settings.Default.SpeedUnits);
                Assert.Equal(80, Settings.Default.KeepSpeed);
                Assert.Equal(10, Settings.Default.KeepAccel);
                Assert.Equal("driver@example.com", Settings.Default.Email);
                Assert.Equal(folder, Settings.Default.LogFileFolder);

                // Elapsed times are set before a Configure that edits only timing 3's end: timing
                // 1 keeps 4.2 while timing 3 is reset to 0.
                form.timings[0].elapsed = 4.2;
                form.timings[2].elapsed = 7.5;
                Configure(form, dialog =>
                {
                    Set(dialog, "textBoxTiming3End", "130");
                    Gui.Click(dialog, "buttonConfigureOK");
                });
                Assert.Equal(4.2, form.timings[0].elapsed);
                Assert.Equal(0, form.timings[2].elapsed);

                // With units at Mph the dialog converts the stored kph values: 80 / 1.60934 shows
                // as 49.71 and 100 / 1.60934 as 62.1.
                form.SpeedUnits = SpeedUnits.Mph;
                Configure(form, dialog =>
                {
                    Assert.Equal("MPH", ((ComboBox)Gui.Find(dialog, "comboBoxSpeedUnits")).SelectedItem);
                    Assert.Equal("49.71", Gui.Find(dialog, "textBoxKeepSpeed").Text);
                    Assert.Equal("62.1", Gui.Find(dialog, "textBoxTiming1End").Text);
                    Set(dialog, "textBoxKeepSpeed", "50");
                    Gui.Click(dialog, "buttonConfigureOK");
                });
                // A typed mph value is stored in kph: 50 × 1.60934 = 80.467, compared to six
                // decimal places.
                Assert.Equal(50 * 1.60934, Settings.Default.KeepSpeed, 6);
                // Timing 1 was not edited, so its stored stop stays 100 kph, while its label shows
                // the mph figure, 62.
                Assert.Equal(100, form.timings[0].stopSpeed);
                Assert.Equal("0-62", Gui.Find(form, "labelTiming1Range").Text);
                Assert.Equal("0.0 mph", Gui.Find(form, "labelSpeed").Text);
            });
        }

        [Fact]
        public void ConfigureChecksEachFieldAndCancelChangesNothing()
        {
            Gui.Run(() =>
            {
                Form1 form = Gui.Start(s => { s.Email = "driver@example.com"; s.KeepSpeed = 80; });
                string folder = form.LogFileFolder;
                string[] errors = new string[4];
                bool stayedOpen = true;
                Configure(form, dialog =>
                {
                    // Each row names a field, a value that must make OK fail, and a valid value
                    // restored before the next row.
                    string[][] cases =
                    {
                        new[] { "textBoxLogFolder", Path.Combine(folder, "missing"), folder },
                        new[] { "textBoxKeepSpeed", "fast", "10" },
                        new[] { "textBoxEmail", "driver@", "someone@example.com" },
                        new[] { "textBoxTiming1End", "0", "100" },
                    };
                    // Timing 1 is enabled with start 0 so that an end of 0 trips the
                    // stop-above-start check.
                    Check(dialog, "checkBoxTiming1");
                    Set(dialog, "textBoxTiming1Start", "0");
                    // Each failed OK in its own turn, the modal loop running between them, as a user's clicks come.
                    int i = 0;
                    System.Windows.Forms.Timer next = new System.Windows.Forms.Timer { Interval = 300 };
                    // Puts in the bad value, clicks OK, waits until the popup has a message,
                    // records it under the row's index and arms the timer.
                    Action fail = () =>
                    {
                        Set(dialog, cases[i][0], cases[i][1]);
                        Func<string> popup = Gui.Popup();
                        Gui.Click(dialog, "buttonConfigureOK");
                        Gui.WaitFor(() => popup() != null);
                        errors[i] = popup();
                        next.Start();
                    };
                    next.Tick += (sender, e) =>
                    {
                        next.Stop();
                        // stayedOpen latches false once the dialog is found closed after a failing
                        // OK, and the remaining rows are then skipped.
                        stayedOpen &= dialog.Visible;
                        if (!stayedOpen)
                            return;
                        // The valid value goes back first so later rows fail only on their own
                        // field; after the last row, OK is clicked with every field valid, closing
                        // the dialog.
                        Set(dialog, cases[i][0], cases[i][2]);
                        if (++i < cases.Length)
                            fail();
                        else
                            Gui.Click(dialog, "buttonConfigureOK");
                    };
                    fail();
                });

                Assert.True(stayedOpen);
                Assert.StartsWith("Error!: " + Path.Combine(folder, "missing") + " is not a valid folder!", errors[0]);
                Assert.StartsWith("Error!: Invalid minimum keep speed", errors[1]);
                Assert.StartsWith("Error!: Invalid e-mail address", errors[2]);
                Assert.StartsWith("Error!: Stop speed #1 must be greater than start speed #1", errors[3]);
                // Units are mph here, so the restored 10 is stored as 10 × 1.60934 kph and timing
                // 1's end of 100 as 160.934 kph, still labelled 0-100.
                Assert.Equal("someone@example.com", form.Email);
                Assert.Equal(10 * 1.60934, form.KeepSpeed, 6);
                Assert.Equal("0-100", Gui.Find(form, "labelTiming1Range").Text);

                // Cancel after editing email and timing 1 must leave email, units, folder, stored
                // stop speed and label as they were.
                Configure(form, dialog =>
                {
                    Set(dialog, "textBoxEmail", "other@example.com");
                    Set(dialog, "textBoxTiming1End", "60");
                    Gui.Click(dialog, "buttonConfigureCancel");
                });
                Assert.Equal("someone@example.com", form.Email);
                Assert.Equal(SpeedUnits.Mph, form.SpeedUnits);
                Assert.Equal(folder, form.LogFileFolder);
                Assert.Equal(100 * 1.60934, form.timings[0].stopSpeed, 6);
                Assert.Equal("0-100", Gui.Find(form, "labelTiming1Range").Text);
            });
        }

        [Fact]
        public void SelectGpsListsTheDevicesAndTheChosenOneEnablesConnect()
        {
            Gui.Run(() =>
            {
                // Device names come from BTH_DEVICES here: two name=value entries separated by
                // ';', expected back in the picker as names in the same order.
                Environment.SetEnvironmentVariable("BTH_DEVICES", "Garmin GLO #1=none;VBSport 2=none");
                Form1 form = Gui.Start();
                Assert.False(Gui.Find(form, "buttonConnect").Enabled);
                object[] listed = null;
                Configure(form, dialog =>
                {
                    // Registered inside the Configure handler, before the Select GPS click that
                    // opens the picker modally over the dialog.
                    Gui.OnDialog<GpsPicker>(picker =>
                    {
                        listed = picker.comboBoxGpsDeviceList.Items.Cast<object>().ToArray();
                        picker.comboBoxGpsDeviceList.SelectedItem = "VBSport 2";
                        Gui.Click(picker, "buttonOK");
                    });
                    Gui.Click(dialog, "buttonSelectGPS");
                    Assert.Equal("VBSport 2", Gui.Find(dialog, "textBoxGPS").Text);
                    // The form's GpsDevice is already updated when the picker closes;
                    // Settings.Default.GPSDevice is checked only after OK.
                    Assert.Equal("VBSport 2", form.GpsDevice);
                    Gui.Click(dialog, "buttonConfigureOK");
                });

                Assert.Equal(new object[] { "Garmin GLO #1", "VBSport 2" }, listed);
                Assert.Equal("VBSport 2", Settings.Default.GPSDevice);
                Assert.True(Gui.Find(form, "buttonConnect").Enabled);
            });
        }

        [Fact]
        public void AboutShowsTheAssemblysProductVersionCopyrightAndCompany()
        {
            Gui.Run(() =>
            {
                Form1 form = Gui.Start();
                string[] shown = null;
                Gui.OnDialog<AboutBox>(about =>
                {
                    shown = new[] { "labelProductName", "labelVersion", "labelCopyright", "labelCompanyName" }.Select(name => Gui.Find(about, name).Text).ToArray();
                    about.Close();
                });
                Gui.Menu(form, "aboutToolStripMenuItem");

                Assert.Equal(new[] { "gpstimer", "Version 1.0.0.0", "Copyright © 2016", "glo2vbo" }, shown);
            });
        }
    }
}
