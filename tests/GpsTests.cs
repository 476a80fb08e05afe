/*
 * Drives the main window against recorded GPS streams and checks what it shows and what it logs.
 * Each test lists one device whose recording Gui builds, starts Form1 with fresh settings, and
 * connects or logs through the real buttons. It then reads labels, private fields and the written
 * .vbo and .nmea files. Recordings hold one sample every 100 ms from 12:00:00, so Gui.Time(n)
 * gives the time of sample n, and log lines are matched on the nine-character time that starts at
 * column 4. Vbspt encodes the same samples as binary VBSport messages, so the two device paths can
 * be compared line for line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace glo2vbo.Tests
{
    public class GpsTests
    {
        [Fact]
        public void ConnectShowsLiveDataInTheChosenUnitsAndDisconnectResetsIt()
        {
            Gui.Run(() =>
            {
                // 50 knots held for 60 samples reads 57.54 mph (50 × 1.15078) and 92.60 kph (50 ×
                // 1.852). The recording's 100 m altitude reads 328 ft.
                Gui.Device("Garmin GLO #1", Gui.Nmea(Gui.Repeat(50, 60)));
                // debug: true fills labelDebug; StartTests shows it empty without debug.
                Form1 form = Gui.Start(s => s.GPSDevice = "Garmin GLO #1", debug: true);

                Gui.Connect(form);
                // Samples arrive on the GPS thread, so the speed is polled until it appears before
                // the other labels are read.
                Gui.WaitFor(() => Gui.Find(form, "labelSpeed").Text == "57.54 mph");
                // The speed never changes, so acceleration stays at zero.
                Assert.Equal("0.00 mph/s", Gui.Find(form, "labelAccel").Text);
                Assert.Equal("328 ft", Gui.Find(form, "labelAlt").Text);
                Assert.Equal("9", Gui.Find(form, "labelSats").Text);
                // A rate with one decimal, followed by three counts that all stay 0 for this
                // gapless recording.
                Gui.WaitFor(() => Regex.IsMatch(Gui.Find(form, "labelDebug").Text, @"^\d+\.\d b/s, 0 s, 0 i, 0 d$"));
                // After Disconnect every label falls back to zero in the current units.
                Gui.Disconnect(form);
                Assert.Equal("0.0 mph", Gui.Find(form, "labelSpeed").Text);
                Assert.Equal("0 ft", Gui.Find(form, "labelAlt").Text);
                Assert.Equal("0", Gui.Find(form, "labelSats").Text);

                // Units are changed while disconnected; the next connect must show kph and metres.
                form.SpeedUnits = SpeedUnits.Kph;
                Gui.Connect(form);
                Gui.WaitFor(() => Gui.Find(form, "labelSpeed").Text == "92.60 kph");
                Assert.Equal("0.00 kph/s", Gui.Find(form, "labelAccel").Text);
                Assert.Equal("100 m", Gui.Find(form, "labelAlt").Text);
                Gui.Disconnect(form);
                Assert.Equal("0.0 kph", Gui.Find(form, "labelSpeed").Text);
            });
        }

        [Fact]
        public void VBSportMessagesAreLoggedAsTheEqualNmea()
        {
            Gui.Run(() =>
            {
                // Speed climbs 0.25 knots a sample, so no two samples share a speed and a line
                // matched by time must come from the same sample.
                double[] knots = Enumerable.Range(0, 60).Select(i => 20.0 + i * 0.25).ToArray();
                // Height is raised to 1609.3 m to match the 160930 that every VBSport message
                // carries.
                Gui.Device("Garmin GLO #1", Gui.Nmea(knots).Replace(",100.0,M,", ",1609.3,M,"));
                Form1 form = Gui.Start(s => s.GPSDevice = "Garmin GLO #1");
                // The NMEA log up to sample 40 is the reference the VBSport log is compared with.
                string[] nmea = Gui.DataLines(Gui.Log(form, Gui.Time(40)).Single());

                Gui.Device("VBSport 1", Vbspt(knots));
                // Setting the device while disconnected makes the next Log connect to the VBSport
                // recording.
                form.GpsDevice = "VBSport 1";
                // the GPS thread under a culture with a decimal comma still reads and writes NMEA and VBO numbers with a point
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
                string[] vbspt;
                try
                {
                    vbspt = Gui.DataLines(Gui.Log(form, Gui.Time(40)).Single());
                }
                finally
                {
                    // This is reset in finally so that a failing log does not leave the
                    // decimal-comma culture on threads of later tests.
                    CultureInfo.DefaultThreadCurrentCulture = null;
                }

                // The two logs need not start at the same sample, so only lines whose time appears
                // in both are compared.
                string[] both = vbspt.Where(line => nmea.Any(other => other.Substring(4, 9) == line.Substring(4, 9))).ToArray();
                Assert.True(both.Length >= 20);
                Assert.All(both, line => Assert.Contains(line, nmea));
                // For sample 30: latitude 47 × 60 + 36.503 = 2856.503 minutes, 27.5 knots × 1.852
                // = 50.93 km/h, and height 160930 / 100 = 1609.30 m.
                Assert.Contains("009 120003.00 +02856.503000 +07339.800000 050.93 012.50 +1609.30", vbspt);
            });
        }

        // The recording as a VBOX Sport sends it: 58-byte $VBSPT$ messages, big-endian fields.
        static string Vbspt(double[] knots)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < knots.Length; i++)
            {
                // Bytes 8 to 16 and 36 to 57 are left at zero.
                byte[] message = new byte[58];
                Encoding.ASCII.GetBytes("$VBSPT$,").CopyTo(message, 0);
                Put(message, 17, 1, 9);
                // Time is in hundredths of a second since midnight: 4320000 is 12 h, and each
                // sample adds 10, which is 100 ms. Sample 30 gives 4320300, which is 12:00:03.00.
                Put(message, 18, 3, 4320000 + i * 10);
                // Latitude is in minutes × 100000. Sample 30 gives 2856.503 × 100000 = 285650300.
                Put(message, 21, 4, (long)Math.Round((47 * 60 + 36.5 + i * 0.0001) * 100000));
                // Longitude 122°19.8′ is 7339.8 minutes, on the same scale as latitude.
                Put(message, 25, 4, (122 * 60 + 19.8) * 100000);
                // Speed is in hundredths of a knot, so 27.5 knots becomes 2750.
                Put(message, 29, 2, Math.Round(knots[i] * 100));
                // A heading of 12.50 degrees, in hundredths.
                Put(message, 31, 2, 1250);
                // A height of 1609.30 m, in hundredths.
                Put(message, 33, 3, 160930);
                // Code page 28591 maps each byte 0–255 to the character of the same value, and
                // Device writes the text back with it, so the bytes pass through unchanged.
                text.Append(Encoding.GetEncoding(28591).GetString(message));
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes the value big-endian, most significant byte first. For example, Put(m, 29, 2,
        /// 2750) writes 0x0A then 0xBE (10 × 256 + 190). The long cast drops any fraction, and bits
        /// beyond length bytes are lost in the byte cast.
        /// </summary>
        static void Put(byte[] message, int offset, int length, double value)
        {
            for (int b = 0; b < length; b++)
                message[offset + b] = (byte)((long)value >> (8 * (length - 1 - b)));
        }

        [Fact]
        public void LogWritesTheVboAndNmeaFilesAndListsThem()
        {
            Gui.Run(() =>
            {
                // Speed rises 0.5 knots a sample.
                Gui.Device("Garmin GLO #1", Gui.Nmea(Enumerable.Range(0, 60).Select(i => i * 0.5).ToArray()));
                // VboFile is the file name prefix, and NMEA also writes the received sentences to
                // a .nmea file beside the .vbo.
                Form1 form = Gui.Start(s => { s.GPSDevice = "Garmin GLO #1"; s.VboFile = "drive"; s.NMEA = true; });
                string folder = form.LogFileFolder;

                string vbo = Gui.Log(form, Gui.Time(40)).Single();

                // A fresh log folder makes the numbering start at 0001.
                Assert.Equal(Path.Combine(folder, "drive0001.vbo"), vbo);
                string text = File.ReadAllText(vbo);
                Assert.StartsWith("File created on ", text);
                Assert.Contains("\r\n\r\n\r\n[header]\r\nsatellites\r\ntime\r\nlatitude\r\nlongitude\r\nvelocity kmh\r\nheading\r\nheight\r\n\r\n\r\n[comments]\r\nCreated by gpstimer v" + AboutBox.AssemblyVersion + " Windows\r\n", text);
                Assert.Contains("\r\n\r\n\r\n[column names]\r\nsats\r\ntime\r\nlat\r\nlong\r\nvelocity\r\nheading\r\nheight\r\n\r\n\r\n[data]\r\n", text);
                string[] lines = Gui.DataLines(vbo);
                // Every line has 9 satellites, the rising latitude, a fixed longitude, heading
                // 12.50 and height 100.
                Assert.All(lines, line => Assert.Matches(@"^009 \d{6}\.\d\d \+\d{5}\.\d{6} \+07339\.800000 \d{3}\.\d\d 012\.50 \+0100\.00$", line));
                // Sample 20 is 10 knots, which is 18.52 km/h, at latitude 2856.502.
                Assert.Contains("009 120002.00 +02856.502000 +07339.800000 018.52 012.50 +0100.00", lines);
                // No sample time is written twice.
                Assert.Equal(lines.Length, lines.Select(line => line.Substring(4, 9)).Distinct().Count());
                // Checks that the tail of the recording text for samples 0 to 20 appears unchanged
                // in the .nmea file.
                Assert.Contains(Gui.Nmea(Enumerable.Range(0, 21).Select(i => i * 0.5).ToArray()).Substring(20 * 136), File.ReadAllText(Path.Combine(folder, "drive0001.nmea")));

                // A second log from the same window takes the next number.
                Assert.Equal(new[] { Path.Combine(folder, "drive0002.vbo") }, Gui.Log(form, Gui.Time(30)));

                // Disconnect while logging closes and lists the log as Stop does
                Gui.Connect(form);
                Gui.Click(form, "buttonLog");
                // logState 2 is the state Log waits for after Start; 0 is the state after Stop.
                Gui.WaitFor(() => (long)Gui.Field(form, "logState") == 2);
                // Once sample 20 has been read, sample 19 must already be in the log, which is
                // checked on the last line of the test.
                Gui.WaitFor(() => string.CompareOrdinal(((datapoint)Gui.Field(form, "cursample")).timestamp, Gui.Time(20)) >= 0);
                // Logging is ended by Disconnect alone, without pressing Stop.
                Gui.Disconnect(form);
                Assert.Equal(0, (long)Gui.Field(form, "logState"));
                string last = ((ListBox)Gui.Find(form, "listBoxFiles")).Items.Cast<string>().Last();
                Assert.Equal(Path.Combine(folder, "drive0003.vbo"), last);
                Assert.Contains(Gui.DataLines(last), line => line.Substring(4, 9) == Gui.Time(19));
            });
        }

        [Fact]
        public void OneOrTwoMissingSamplesAreInterpolatedALongerGapIsCountedAsDrops()
        {
            Gui.Run(() =>
            {
                double[] knots = Gui.Repeat(20, 70);
                // The gaps are one sample (20), two samples (30, 31) and four samples (40 to 43).
                knots[20] = knots[30] = knots[31] = knots[40] = knots[41] = knots[42] = knots[43] = double.NaN;
                Gui.Device("Garmin GLO #1", Gui.Nmea(knots));
                Form1 form = Gui.Start(s => s.GPSDevice = "Garmin GLO #1");

                string[] lines = Gui.DataLines(Gui.Log(form, Gui.Time(55)).Single());

                // Sample 20 is not in the recording but is still logged, at 20 knots = 37.04 km/h.
                Assert.Contains("009 120002.00 +02856.502000 +07339.800000 037.04 012.50 +0100.00", lines);
                Assert.Contains(lines, line => line.StartsWith("009 120003.00 "));
                Assert.Contains(lines, line => line.StartsWith("009 120003.10 "));
                Assert.DoesNotContain(lines, line => string.CompareOrdinal(line.Substring(4, 9), Gui.Time(40)) >= 0 && string.CompareOrdinal(line.Substring(4, 9), Gui.Time(43)) <= 0);
                Assert.Contains(lines, line => line.StartsWith("009 120004.40 "));
                // 3 is the 1 + 2 samples filled in; the four missing samples 40 to 43 are counted
                // as drops instead.
                Assert.Equal(3, (int)Gui.Field(form, "interps"));
                Assert.Equal(4, (int)Gui.Field(form, "drops"));
            });
        }

        [Fact]
        public void AutoFileAdvanceRewindsASlowRunAndStartsANewFileAfterAKeptOne()
        {
            Gui.Run(() =>
            {
                // By sample: 0–9 at 5 knots, 10–19 stopped, 20–29 at 5 knots, 30–44 rising from 7
                // to 35 knots in 2-knot steps, 45–54 stopped, 55–84 at 5 knots.
                double[] knots = Gui.Knots(Gui.Repeat(5, 10), Gui.Repeat(0, 10), Gui.Repeat(5, 10),
                    Enumerable.Range(1, 15).Select(i => 5.0 + i * 2).ToArray(), Gui.Repeat(0, 10), Gui.Repeat(5, 30));
                Gui.Device("Garmin GLO #1", Gui.Nmea(knots));
                Form1 form = Gui.Start(s => { s.GPSDevice = "Garmin GLO #1"; s.AutoFile = true; s.KeepSpeed = 50; s.KeepAccel = 5; });
                string folder = form.LogFileFolder;

                string[] files = Gui.Log(form, Gui.Time(70));

                Assert.Equal(new[] { Path.Combine(folder, "run0001.vbo"), Path.Combine(folder, "run0002.vbo") }, files);
                string[] first = Gui.DataLines(files[0]);
                // The kept file runs from sample 21 to sample 55, so the slow stretch of samples
                // 0–9 is not in it.
                Assert.Equal(Gui.Time(21), first.First().Substring(4, 9));
                Assert.Equal(Gui.Time(55), first.Last().Substring(4, 9));
                // A single [data] marker means the file holds one header and one data section.
                Assert.Single(Regex.Matches(File.ReadAllText(files[0]), @"\[data\]").Cast<Match>());
                string[] second = Gui.DataLines(files[1]);
                // The next file begins at sample 54, so it repeats the last two samples of the
                // first file.
                Assert.Equal(new[] { Gui.Time(54), Gui.Time(55), Gui.Time(56) }, second.Take(3).Select(line => line.Substring(4, 9)));
            });
        }

        [Fact]
        public void SpeedsUnderTheZeroCalibrationAreLoggedAsZero()
        {
            Gui.Run(() =>
            {
                // 25 samples at 1.5 knots, then 25 at 2 knots.
                Gui.Device("Garmin GLO #1", Gui.Nmea(Gui.Knots(Gui.Repeat(1.5, 25), Gui.Repeat(2, 25))));
                Form1 form = Gui.Start(s => { s.GPSDevice = "Garmin GLO #1"; s.MinSpeed = "2"; });

                string[] lines = Gui.DataLines(Gui.Log(form, Gui.Time(40)).Single());

                // Sample 20, at 1.5 knots, falls under MinSpeed 2 and is logged as 000.00.
                Assert.Contains(lines, line => line.StartsWith("009 120002.00 +02856.502000 +07339.800000 000.00 "));
                // Sample 30, at 2 knots, is not under the threshold and is logged as 3.70 km/h.
                Assert.Contains(lines, line => line.StartsWith("009 120003.00 +02856.503000 +07339.800000 003.70 "));
            });
        }

        [Fact]
        public void TimingsShowTheInterpolatedTimeAndSelectTheirLog()
        {
            Gui.Run(() =>
            {
                // Stopped for samples 0–14; from sample 15 to 49, sample n runs at 2 × (n − 14)
                // knots; then 70 knots.
                Gui.Device("Garmin GLO #1", Gui.Nmea(Gui.Knots(Gui.Repeat(0, 15), Enumerable.Range(1, 35).Select(i => i * 2.0).ToArray(), Gui.Repeat(70, 20))));
                // The end is set as 60 × 1.60934, and in the default units the range label reads
                // "0-60".
                Form1 form = Gui.Start(s => { s.GPSDevice = "Garmin GLO #1"; s.Timing1Start = 0; s.Timing1End = 60 * 1.60934; });

                string vbo = Gui.Log(form, Gui.Time(60)).Single();

                Assert.Equal("0-60", Gui.Find(form, "labelTiming1Range").Text);
                Assert.Equal("2.61", Gui.Find(form, "labelTiming1Result").Text);
                // 60 mph is about 52.14 knots, which lies 0.069 of the way from sample 40 (52
                // knots) to sample 41 (54 knots). That is 4.0069 s, minus the 1.4 s of sample 14,
                // the last one at 0 knots, giving 2.6069.
                Assert.Equal(2.6069, form.timings[0].elapsed, 3);
                ((ListBox)Gui.Find(form, "listBoxFiles")).SelectedIndex = -1;
                Gui.Click(form, "labelTiming1Result");
                Assert.Equal(vbo, ((ListBox)Gui.Find(form, "listBoxFiles")).SelectedItem);
            });
        }

        [Fact]
        public void ConnectErrorsShowAPopupAndResetTheWindow()
        {
            Gui.Run(() =>
            {
                // Only #1 is listed, so choosing #2 cannot be found.
                Gui.Device("Garmin GLO #1", Gui.Nmea(0));
                Form1 form = Gui.Start(s => s.GPSDevice = "Garmin GLO #2");
                Assert.Equal("Error!: Selected device was not found.", ConnectFails(form));

                // A null recording leaves the listed file unwritten.
                Gui.Device("Garmin GLO #3", null);
                form.GpsDevice = "Garmin GLO #3";
                Assert.Equal("Error!: Unable to connect to bluetooth device.", ConnectFails(form));

                // Five samples and then the recording ends, so reads stop arriving.
                Gui.Device("Garmin GLO #4", Gui.Nmea(Gui.Repeat(10, 5)));
                form.GpsDevice = "Garmin GLO #4";
                Assert.Equal("Error!: Read from GPS timed out, try power cycling it.", ConnectFails(form));

                Gui.Device("VBSport 5", Vbspt(Gui.Repeat(10, 5)));
                form.GpsDevice = "VBSport 5";
                Assert.Equal("Error!: Read from GPS timed out, try power cycling it.", ConnectFails(form));
            });
        }

        /// <summary>
        /// The popup handler is armed before the click, because the popup can be shown modally from
        /// inside the click itself. The method then checks that the window went back to its
        /// disconnected state.
        /// </summary>
        static string ConnectFails(Form1 form)
        {
            Func<string> popup = Gui.Popup();
            Gui.Click(form, "buttonConnect");
            Gui.WaitFor(() => popup() != null);
            Assert.Equal("Connect", Gui.Find(form, "buttonConnect").Text);
            Assert.True(Gui.Find(form, "buttonConnect").Enabled);
            Assert.False(Gui.Find(form, "buttonLog").Enabled);
            return popup();
        }
    }
}
