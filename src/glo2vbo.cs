/*
 * Reads NMEA sentences from a Bluetooth GPS on a worker thread and turns them into fixed-rate
 * samples. It writes those samples to numbered .vbo log files, with optional raw .nmea copies, and
 * times up to four speed ranges. The UI thread and the reader thread coordinate through the
 * logState counter: Start/Stop clicks only advance it, and the reader thread opens the header,
 * writes samples and closes files as it sees each state. Each RMC sentence starts a sample and the
 * GGA sentence with the same timestamp completes it, and only then is it logged. Gaps of 200–300
 * ms are filled with interpolated 100 ms samples. Settings-backed properties load lazily and write
 * every change back to the application settings.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Net;

using glo2vbo.Bluetooth;
using System.Linq;


namespace glo2vbo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Name of the Bluetooth device to connect to, loaded from settings on first read and
        /// written back to settings on every set.
        /// </summary>
        public string GpsDevice
        {
            get 
            {
                if (this.gpsDevice == null)
                {
                    this.gpsDevice = Properties.Settings.Default.GPSDevice;
                }
                return this.gpsDevice;
            }
            set 
            {
                // A different name invalidates the cached device found by discovery, so the next
                // connection searches for the new name instead of reusing the old address.
                if (value != this.gpsDevice)
                    this.gpsDeviceAddress = null;
                this.gpsDevice = value;
                Properties.Settings.Default.GPSDevice = this.gpsDevice;
            }
        }

        /// <summary>
        /// Folder for new log files, loaded on first read; the cached value is written back on
        /// every set.
        /// </summary>
        public string LogFileFolder
        {
            get
            {
                if (this.logFileFolder == null)
                {
                    // An empty setting falls back to the user's Personal folder, and that choice
                    // is stored so later runs read it directly.
                    if (Properties.Settings.Default.LogFileFolder == "")
                    {
                        this.logFileFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        Properties.Settings.Default.LogFileFolder = this.logFileFolder;
                    }
                    else
                    {
                        this.logFileFolder = Properties.Settings.Default.LogFileFolder;
                    }
                }
                return this.logFileFolder;
            }
            set
            {
                this.logFileFolder = value;
                Properties.Settings.Default.LogFileFolder = this.logFileFolder;
            }
        }

        /// <summary>
        /// Display units, cached in this.units; an uninitialized setting is replaced by Mph and
        /// saved on first read.
        /// </summary>
        public SpeedUnits SpeedUnits
        {
            get 
            {
                if (this.units == SpeedUnits.Unintialized)
                {
                    if (Properties.Settings.Default.SpeedUnits == (int)SpeedUnits.Unintialized)
                    {
                        this.units = SpeedUnits.Mph;
                        Properties.Settings.Default.SpeedUnits = (int)this.units;
                    }
                    else
                        this.units = (SpeedUnits)Properties.Settings.Default.SpeedUnits;
                }
                return this.units; 
            }
            set 
            { 
                this.units = value;
                Properties.Settings.Default.SpeedUnits = (int)this.units;
            }
        }

        /// <summary>
        /// Minimum speed a sample must reach, together with KeepAccel, for the current log to be
        /// kept rather than rewound. A cached 0.0 counts as not loaded, so it is re-read from
        /// settings until a nonzero value is found.
        /// </summary>
        public double KeepSpeed
        {
            get
            {
                if (this.keepSpeed == 0.0 && Properties.Settings.Default.KeepSpeed != 0.0)
                {
                    this.keepSpeed = Properties.Settings.Default.KeepSpeed;
                }
                return this.keepSpeed;
            }
            set
            {
                this.keepSpeed = value;
                Properties.Settings.Default.KeepSpeed = this.keepSpeed;
            }
        }

        /// <summary>
        /// Minimum acceleration paired with KeepSpeed for keeping a log; it uses the same lazy
        /// load, where 0.0 means not loaded yet.
        /// </summary>
        public double KeepAccel
        {
            get
            {
                if (this.keepAccel == 0.0 && Properties.Settings.Default.KeepAccel != 0.0)
                {
                    this.keepAccel = Properties.Settings.Default.KeepAccel;
                }
                return this.keepAccel;
            }
            set
            {
                this.keepAccel = value;
                Properties.Settings.Default.KeepAccel = this.keepAccel;
            }
        }

        /// <summary>
        /// Address sent in the emailAddress form field by UploadFile; it is loaded from settings on
        /// first read.
        /// </summary>
        public string Email
        {
            get
            {
                if (this.email == null)
                {
                    this.email = Properties.Settings.Default.Email;
                }
                return this.email;
            }
            set
            {
                this.email = value;
                Properties.Settings.Default.Email = this.email;
            }
        }

        /// <summary>
        /// Open log and NMEA streams. CreateNextLogFile creates them on the UI thread at Start.
        /// After that the reader thread writes, rewinds, replaces and closes them.
        /// </summary>
        FileStream logFile, nmeaFile;
        /// <summary>
        /// logState: 0 idle, 1 file created and waiting for a header, 2 logging, 3 stop requested.
        /// logIdx is the last number used in a log file name. Both are shared between threads
        /// through Interlocked.
        /// </summary>
        long logState, logIdx;
        /// <summary>
        /// cursample is built from an RMC sentence and completed by the matching GGA one.
        /// prevsample is the previous cursample and is used for acceleration, gap filling and the
        /// zero-speed test.
        /// </summary>
        datapoint prevsample, cursample;
        /// <summary>
        /// samples, interps and drops feed only the debug label; zerocount counts consecutive
        /// zero-speed samples for auto file advance.
        /// </summary>
        int samples, drops, interps, zerocount;
        bool debug;
        /// <summary>
        /// Cleared by Disconnect or form closing; the reader loop checks it before and after each
        /// read and exits when it is false.
        /// </summary>
        volatile bool stayConnected;
        /// <summary>
        /// Time of the last UI refresh, used to limit display updates to about two per second.
        /// </summary>
        DateTime lastUpdate = DateTime.UtcNow;
        /// <summary>
        /// Bytes received since the last UI refresh, used for the debug bytes-per-second figure.
        /// </summary>
        int datacount;
        /// <summary>
        /// minspeed is in kph, and speeds at or below it are recorded as zero. prevSpeed, along
        /// with prevTime, is the previous point given to CheckTimings.
        /// </summary>
        double minspeed, prevSpeed;
        DateTime prevTime = DateTime.MinValue;
        /// <summary>
        /// Copies of checkbox states, updated by their change handlers, so the reader thread reads
        /// fields instead of controls.
        /// </summary>
        bool saveNMEA, autoNewFile, keepfile;
        /// <summary>
        /// Result of device discovery, reused across connections until GpsDevice changes.
        /// </summary>
        BluetoothDevice gpsDeviceAddress;
        /// <summary>
        /// Four timing slots with start and stop speeds in kph; a slot whose start equals its stop
        /// is disabled.
        /// </summary>
        public timing[] timings;
        string gpsDevice, logFileFolder;
        SpeedUnits units;
        double keepSpeed, keepAccel;
        string email;

        /// <summary>
        /// Builds the controls, then loads minimum speed, checkbox mirrors, timing ranges and the
        /// saved file list, and sets the unit-specific placeholder labels.
        /// </summary>
        public Form1(bool debug)
        {
            this.debug = debug;
            InitializeComponent();
            // Runs after InitializeComponent because it parses the text box, whose text comes from
            // the MinSpeed setting.
            this.UpdateMinSpeed();
            this.saveNMEA = this.checkBoxNMEA.Checked;
            this.autoNewFile = this.checkBoxAutoNewFile.Checked;
            // All four slots are filled from the Timing1..Timing4 settings; Form1_FormClosing
            // saves them back in the same order.
            timings = new timing[4];
            this.timings[0].startSpeed = Properties.Settings.Default.Timing1Start;
            this.timings[0].stopSpeed = Properties.Settings.Default.Timing1End;

            this.timings[1].startSpeed = Properties.Settings.Default.Timing2Start;
            this.timings[1].stopSpeed = Properties.Settings.Default.Timing2End;

            this.timings[2].startSpeed = Properties.Settings.Default.Timing3Start;
            this.timings[2].stopSpeed = Properties.Settings.Default.Timing3End;

            this.timings[3].startSpeed = Properties.Settings.Default.Timing4Start;
            this.timings[3].stopSpeed = Properties.Settings.Default.Timing4End;
            // Restores the list of log files saved by Form1_FormClosing.
            this.listBoxFiles.Items.AddRange(Properties.Settings.Default.FileList.ToArray());
            // Connect stays disabled until a device name is configured.
            if (this.GpsDevice != "")
                this.buttonConnect.Enabled = true;
            if (this.SpeedUnits == SpeedUnits.Kph)
            {
                this.labelSpeed.Text = "0.0 kph";
                this.labelAccel.Text = "0.0 kph/s";
                this.labelAlt.Text = "0.0 m";
            }
            else
            {
                this.labelSpeed.Text = "0.0 mph";
                this.labelAccel.Text = "0.0 mph/s";
                this.labelAlt.Text = "0.0 ft";
            }
            this.labelDebug.Text = "";
            // Shows the range labels for enabled slots and blanks disabled ones.
            UpdateTimingsDisplays();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The Bluetooth library is initialized once, when the form loads, before Connect can
            // start a reader thread.
            BluetoothLibrary.Initialize();
        }

        delegate void SetTextCallback(Label label, string text);

        /// <summary>
        /// Sets a label's text from any thread; calls from the reader thread are marshalled to the
        /// UI thread.
        /// </summary>
        private void SetText(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                // Invoke is synchronous, so the reader thread waits until the UI thread has
                // applied the text.
                this.Invoke(d, new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }
        }

        delegate void ClosePortCallback();
        delegate void AddItemCallback(ListBox listBox, object item);

        /// <summary>
        /// Adds a closed log file's name to the list box from either thread.
        /// </summary>
        private void AddItem(ListBox listBox, object item)
        {
            if (listBox.InvokeRequired)
            {
                AddItemCallback d = new AddItemCallback(AddItem);
                this.Invoke(d, new object[] { listBox, item });
            }
            else
            {
                listBox.Items.Add(item);
            }
        }

        delegate void SelectFileCallback(ListBox listBox, string file);
        
        /// <summary>
        /// Selects a file name in the list box from either thread; a null or empty name does
        /// nothing.
        /// </summary>
        private void SelectFile(ListBox listBox, string file)
        {
            if (file == null || file == "")
                return;

            if (listBox.InvokeRequired)
            {
                SelectFileCallback d = new SelectFileCallback(SelectFile);
                this.Invoke(d, new object[] { listBox, file });
            }
            else
            {
                // A name no longer in the list gives -1, which clears the selection.
                int foundIndex = listBox.Items.IndexOf(file);
                listBox.SelectedIndex = foundIndex;
            }
        }

        /// <summary>
        /// Formats a coordinate in total minutes with an explicit sign. For example, 2887.038
        /// becomes "+02887.038000"; negative values get their minus sign from the format itself.
        /// </summary>
        private string FormatLatLon(double val)
        {
            string s = "";

            if (val >= 0)
                s += "+";

            s += String.Format(CultureInfo.InvariantCulture, "{0:00000.000000}", val);
            return s;
        }

        /// <summary>
        /// Formats altitude with an explicit sign; 12.5 becomes "+0012.50" and -3 becomes
        /// "-0003.00".
        /// </summary>
        private string FormatAlt(double val)
        {
            string s = "";

            if (val >= 0)
                s += "+";

            s += String.Format(CultureInfo.InvariantCulture, "{0:0000.00}", val);
            return s;
        }

        /// <summary>
        /// Creates the next free numbered .vbo file, plus a .nmea file when saving NMEA, and
        /// returns true on success and false on any exception.
        /// </summary>
        private bool CreateNextLogFile()
        {
            bool error = true;
            try
            {
                bool found = false;
                string filename = "";
                while (!found)
                {
                    // logIdx keeps counting across calls, so the first file is
                    // <folder>\<name>0001.vbo and existing names are skipped upward.
                    filename = LogFileFolder + "\\" + textBoxFilename.Text + String.Format("{0:D4}", Interlocked.Increment(ref logIdx)) + ".vbo";
                    if (!File.Exists(filename))
                        break;
                    // Existing files with every number up to 1000 end the search with an
                    // exception, which makes the method return false.
                    if (Interlocked.Read(ref logIdx) == 1000)
                    {
                        // force file name length overflow exception
                        throw new InvalidOperationException();
                    }
                }
                logFile = File.Create(filename);
                // The .nmea file shares the log's name with its 4-character ".vbo" extension
                // replaced.
                if (saveNMEA)
                    nmeaFile = File.Create(filename.Substring(0,filename.Length - 4) + ".nmea");
            }
            catch (Exception)
            {
                // Any failure, from a bad folder to the search limit, is reported only by
                // returning false; the caller does not see the exception.
                error = false;
            }
            return error;
        }

        /// <summary>
        /// Writes the VBO header sections to the start of logFile. It is used when logging begins,
        /// after a rewind and after an auto file advance.
        /// </summary>
        private void InitLogFile()
        {
            DateTime now = System.DateTime.Now;
            // The creation date is written day/month/year, and the header declares seven columns
            // that match OutputSample's field order.
            string header = String.Format("File created on {0:D2}/{1:D2}/{2:D4} @ {3:D2}:{4:D2}\r\n\r\n\r\n" + 
                "[header]\r\nsatellites\r\ntime\r\nlatitude\r\nlongitude\r\nvelocity kmh\r\nheading\r\nheight\r\n\r\n\r\n[comments]\r\nCreated by " +
                "{5} v{6} Windows\r\n{7}" + 
                "\r\n\r\n\r\n[column names]\r\nsats\r\ntime\r\nlat\r\nlong\r\nvelocity\r\nheading\r\nheight\r\n\r\n\r\n[data]\r\n",
                    now.Day, now.Month, now.Year, now.Hour, now.Minute,
                    AboutBox.AssemblyProduct, AboutBox.AssemblyVersion, AboutBox.AssemblyCopyright + " " + AboutBox.AssemblyCompany);
            // The character count is used as the byte count, which holds because ASCII encodes one
            // byte per character.
            logFile.Write(Encoding.ASCII.GetBytes(header), 0, header.Length);
            logFile.Flush();
        }

        /// <summary>
        /// Linear interpolation at pos out of range; for example, val1 10, val2 20, pos 100 and
        /// range 200 give 15.
        /// </summary>
        private double Interpolate(double val1, double val2, double pos, double range)
        {
            return val1 + ((val2 - val1) * (pos / range));
        }

        /// <summary>
        /// Forces an NMEA time to exactly two fraction digits. "123519" becomes "123519.00",
        /// "123519.5" becomes "123519.50" and "123519.123" becomes "123519.12". This lets RMC and
        /// GGA times be compared and parsed with the "HHmmss.ff" format.
        /// </summary>
        private string NormalizeTimestampString(string time)
        {
            string rv;
            if (time.Contains('.'))
            {
                // Counts the digits after the dot; a trailing dot gives 0 and gets "00" appended.
                int fracLength = time.Substring(time.IndexOf('.')).Length - 1;
                if (fracLength == 0)
                    rv = time + "00";
                else if (fracLength == 1)
                    rv = time + "0";
                else if (fracLength == 2)
                    rv = time;
                else
                    rv = time.Substring(0, time.Length - (fracLength-2));
            }
            else
            {
                rv = time + ".00";
            }
            return rv;
        }

        /// <summary>
        /// Appends one VBO data row to logFile: satellites, time, latitude, longitude, speed in
        /// kph, heading and height.
        /// </summary>
        private void OutputSample(datapoint sample)
        {
            // Rebuilds the time as hhmmss plus two centisecond digits. For example, "123519.25"
            // gives fraction 0.25 × 100 = 25 and outputs "123519.25".
            string s = String.Format(CultureInfo.InvariantCulture, "{0:D3} {1}.{2:D2} {3} {4} {5:000.00} {6:000.00} {7}\r\n", sample.satellites,
                sample.timestamp.Substring(0, 6),
                (sample.timestamp.Contains('.')) ? (int)Math.Round(double.Parse(sample.timestamp.Substring(6), CultureInfo.InvariantCulture) * 100) : 0,
                FormatLatLon(sample.latitude), FormatLatLon(sample.longitude), sample.speed, sample.heading, FormatAlt(sample.altitude));
            logFile.Write(Encoding.ASCII.GetBytes(s), 0, s.Length);
        }

        /// <summary>
        /// Closes the log (and NMEA file), lists it, clears the sample pair and timing history, and
        /// returns logState to 0.
        /// </summary>
        private void CloseLogFile()
        {
            logFile.Close();
            // logFile.Name stays readable after Close, so it can still be listed before the field
            // is cleared.
            AddItem(listBoxFiles, logFile.Name);
            logFile = null;
            if (nmeaFile != null)
            {
                nmeaFile.Close();
                nmeaFile = null;
            }
            // Clearing both samples stops the next log from computing acceleration or gaps against
            // data from this one.
            cursample = prevsample = null;
            this.ResetTimings();
            Interlocked.Exchange(ref logState, 0);
        }

        /// <summary>
        /// Clears the previous point so the next CheckTimings call only primes history and cannot
        /// detect a crossing across a file boundary.
        /// </summary>
        private void ResetTimings()
        {
            this.prevSpeed = 0.0;
            this.prevTime = DateTime.MinValue;
        }

        /// <summary>
        /// Refreshes range and result labels for all four slots. Ranges are stored in kph and
        /// converted with 0.621371 for mph display, so 100 kph shows as "62".
        /// </summary>
        public void UpdateTimingsDisplays()
        {
            // Equal start and stop speeds mark a disabled slot, whose labels are blanked.
            if (timings[0].startSpeed != timings[0].stopSpeed)
            {
                if (this.SpeedUnits == SpeedUnits.Kph)
                    SetText(labelTiming1Range, String.Format("{0:F0}-{1:F0}", timings[0].startSpeed, timings[0].stopSpeed));
                else
                    SetText(labelTiming1Range, String.Format("{0:F0}-{1:F0}", timings[0].startSpeed * 0.621371, timings[0].stopSpeed * 0.621371));
                // Shows the last accepted elapsed time in seconds with two decimals, regardless of
                // units.
                SetText(labelTiming1Result, String.Format("{0:F2}", timings[0].elapsed));
            }
            else
            {
                SetText(labelTiming1Range, "");
                SetText(labelTiming1Result, "");
            }

            if (timings[1].startSpeed != timings[1].stopSpeed)
            {
                if (this.SpeedUnits == SpeedUnits.Kph)
                    SetText(labelTiming2Range, String.Format("{0:F0}-{1:F0}", timings[1].startSpeed, timings[1].stopSpeed));
                else
                    SetText(labelTiming2Range, String.Format("{0:F0}-{1:F0}", timings[1].startSpeed * 0.621371, timings[1].stopSpeed * 0.621371));
                SetText(labelTiming2Result, String.Format("{0:F2}", timings[1].elapsed));
            }
            else
            {
                SetText(labelTiming2Range, "");
                SetText(labelTiming2Result, "");
            }

            if (timings[2].startSpeed != timings[2].stopSpeed)
            {
                if (this.SpeedUnits == SpeedUnits.Kph)
                    SetText(labelTiming3Range, String.Format("{0:F0}-{1:F0}", timings[2].startSpeed, timings[2].stopSpeed));
                else
                    SetText(labelTiming3Range, String.Format("{0:F0}-{1:F0}", timings[2].startSpeed * 0.621371, timings[2].stopSpeed * 0.621371));
                SetText(labelTiming3Result, String.Format("{0:F2}", timings[2].elapsed));
            }
            else
            {
                SetText(labelTiming3Range, "");
                SetText(labelTiming3Result, "");
            }

            if (timings[3].startSpeed != timings[3].stopSpeed)
            {
                if (this.SpeedUnits == SpeedUnits.Kph)
                    SetText(labelTiming4Range, String.Format("{0:F0}-{1:F0}", timings[3].startSpeed, timings[3].stopSpeed));
                else
                    SetText(labelTiming4Range, String.Format("{0:F0}-{1:F0}", timings[3].startSpeed * 0.621371, timings[3].stopSpeed * 0.621371));
                SetText(labelTiming4Result, String.Format("{0:F2}", timings[3].elapsed));
            }
            else
            {
                SetText(labelTiming4Range, "");
                SetText(labelTiming4Result, "");
            }
        }

        /// <summary>
        /// Detects upward crossings of each slot's start and stop speeds between the previous point
        /// and this sample. Crossing times are found by linear interpolation, and an accepted run
        /// is stored with the current log name.
        /// </summary>
        private void CheckTimings(datapoint sample, DateTime time)
        {
            // The first call after a reset only records history, because there is no earlier point
            // to measure a crossing from.
            if (prevTime != DateTime.MinValue)
            {
                for (int i = 0; i < 4; ++i)
                {
                    if (timings[i].startSpeed != timings[i].stopSpeed)
                    {
                        // A start crossing needs the previous speed at or below the start speed
                        // and this speed above it; falling through the start speed does not count.
                        if (prevSpeed <= timings[i].startSpeed && sample.speed > timings[i].startSpeed)
                        {
                            double timeDiff = time.Subtract(prevTime).TotalSeconds;
                            // For example, 90 kph at t and 110 kph 0.1 s later with start 100 give
                            // an offset of 0.1 × (10 / 20) = 0.05 s after t.
                            double timeOffset = this.Interpolate(0, timeDiff, timings[i].startSpeed - prevSpeed, sample.speed - prevSpeed);
                            timings[i].startTime = prevTime.AddSeconds(timeOffset);
                            timings[i].endTime = DateTime.MinValue;
                        }
                        // A stop crossing counts only after a start has been recorded. When a
                        // large step crosses both speeds, the start is set first and the stop is
                        // then measured in the same call.
                        if (timings[i].startTime != DateTime.MinValue && prevSpeed <= timings[i].stopSpeed && sample.speed > timings[i].stopSpeed)
                        {
                            double timeDiff = time.Subtract(prevTime).TotalSeconds;
                            double timeOffset = this.Interpolate(0, timeDiff, timings[i].stopSpeed - prevSpeed, sample.speed - prevSpeed);
                            timings[i].endTime = prevTime.AddSeconds(timeOffset);
                            double elapsedTime = timings[i].endTime.Subtract(timings[i].startTime).TotalSeconds;
                            // Runs longer than 60 s, or negative ones, are discarded without
                            // changing the shown result.
                            if (elapsedTime <= 60.0 && elapsedTime >= 0)
                            {
                                timings[i].elapsed = elapsedTime;
                                timings[i].file = logFile.Name;
                            }
                            // Clears the start and end times so the next run must cross the start
                            // speed again.
                            timings[i].startTime = timings[i].endTime = DateTime.MinValue;
                        }
                    }
                }
            }
            prevSpeed = sample.speed;
            prevTime = time;
        }

        // separate thread to read data from GPS, this wants a callback to do the UI update that's not tied to the data the GPS provides really
        // it updates the speed display and the log file, but only the UI thread can actually affect the UI
        private void GPSReaderThread(Object parameter)
        {
            // Holds a message for the error popup; it is set before throwing so the message
            // describes the failure instead of the generic exception text.
            string errMsg = null;
            // Reader thread body: connects to the configured device, then reads NMEA data until
            // stayConnected is cleared or an error occurs.
            BluetoothLibrary gps = new BluetoothLibrary();

            bool exception = false;  // set to true in the exception catch, so we don't hide an error in the finally block

            try
            {
                // Discovery runs only when no cached device exists, which happens on first connect
                // or after GpsDevice changes.
                if (this.gpsDeviceAddress == null)
                {
                    BluetoothDevice[] devs = BluetoothLibrary.FindDevices(true);
                    // SingleOrDefault throws if two discovered devices share the name, and that
                    // case ends in the error popup.
                    var dev = devs.Where(x => x.name == this.GpsDevice).SingleOrDefault();
                    if (dev == null)
                    {
                        errMsg = "Selected device was not found.";
                        throw new InvalidOperationException();  // cause a jump to the popup exception code
                    }
                    this.gpsDeviceAddress = dev;
                }

                // the GPS unit uses the SPP service... this could be configurable too if needed...
                this.gpsDeviceAddress.address.serviceClassId = BluetoothDefs.SerialPortServiceClass_UUID;

                // Both a failed connect and an invalid socket end the thread through the error
                // popup.
                if (!gps.Connect(this.gpsDeviceAddress) || !gps.SocketValid())
                {
                    errMsg = "Unable to connect to bluetooth device.";
                    throw new InvalidOperationException();
                }

                // Connect becomes Disconnect and logging is allowed only after the link is up.
                this.Invoke(new Action(() => { this.buttonConnect.Text = "Disconnect"; this.buttonConnect.Enabled = true; this.buttonLog.Enabled = true; }));

                // Each pass reads one chunk, handles stop requests and the NMEA copy, then parses
                // RMC and GGA lines from it.
                while (stayConnected)
                {
                    string msg = null;

                    // I can't get the ReceiveTimeout to be working, so this is my proof-loofing the Read NEVER returning
                    try
                    {
                        msg = gps.ReadNMEA();
                    }
                    catch (Exception)
                    {
                        errMsg = "Read from GPS timed out, try power cycling it.";
                        throw;
                    }

                    // Re-checks after the blocking read, so a disconnect during the read discards
                    // the data instead of logging it.
                    if (!stayConnected)
                        break;

                    // if the message is null, there's no data to read...
                    if (msg == null)
                    {
                        // No data: wait 200 ms before polling again instead of spinning.
                        Thread.Sleep(200);
                        continue;
                    }

                    // Counted before parsing so the debug rate includes every byte received.
                    datacount += msg.Length;

                    // if the log is being closed
                    if (Interlocked.Read(ref logState) == 3)
                    {
                        // State 3 is set by Stop; closing here keeps all file closing on this
                        // thread, which also writes the file.
                        this.CloseLogFile();
                    }
                    // if the log is open and we're saving out NMEA data
                    if (Interlocked.Read(ref logState) == 2 && nmeaFile != null)
                    {
                        // Raw chunks are copied only while logging (state 2), so nothing is saved
                        // while the header is still pending.
                        nmeaFile.Write(Encoding.ASCII.GetBytes(msg), 0, msg.Length);
                    }
                    // A chunk can hold several sentences; each line is checked separately, and a
                    // sentence cut across chunks will not match.
                    string[] lines = msg.Split('\n');
                    foreach (string block in lines)
                    {
                        if (block.StartsWith("$GPRMC"))   // RMC is recommended minimum data
                        {
                            // parse RMC for data:
                            string[] fields = block.Split(',');
                            // field 2 is 'A' when the fix is active, field 7 is the speed over ground
                            if (fields[2] != "A" || fields[7] == "")
                            {
                                continue;
                            }
                            // A valid RMC makes the last sample previous and starts a new one;
                            // only active fixes with a speed reach this point.
                            prevsample = cursample;
                            if (Interlocked.Read(ref logState) == 2)
                            {
                                ++samples;
                            }
                            cursample = new datapoint();
                            cursample.timestamp = NormalizeTimestampString(fields[1]);
                            // NMEA speed is in knots and is stored in kph; for example, 10 knots
                            // becomes 18.52 kph.
                            double speed = double.Parse(fields[7], CultureInfo.InvariantCulture) * 1.852;
                            // Speeds at or below the zero-speed setting are stored as exactly 0,
                            // which the zero counting and auto file advance rely on.
                            if (speed <= this.minspeed)
                                speed = 0;
                            cursample.speed = speed;
                            // Acceleration in kph/s treats consecutive RMC samples as 0.1 s apart;
                            // going from 50 to 51 kph gives 10 kph/s.
                            if (prevsample != null)
                                cursample.accel = (cursample.speed - prevsample.speed) / 0.1;
                            else
                                cursample.accel = 0;
                            // ddmm.mmmm is turned into total minutes. For example, "4807.038"
                            // splits at the dot into "48" and "07.038", giving 7.038 + 48 × 60 =
                            // 2887.038.
                            int offset = fields[3].IndexOf('.');
                            cursample.latitude = double.Parse(fields[3].Substring(offset - 2), CultureInfo.InvariantCulture) + double.Parse(fields[3].Substring(0, offset - 2), CultureInfo.InvariantCulture) * 60.0;
                            if (fields[4] == "S")
                                cursample.latitude *= -1;
                            offset = fields[5].IndexOf('.');
                            cursample.longitude = double.Parse(fields[5].Substring(offset - 2), CultureInfo.InvariantCulture) + double.Parse(fields[5].Substring(0, offset - 2), CultureInfo.InvariantCulture) * 60.0;
                            // East longitudes are negated, so west values are positive in the log.
                            if (fields[6] == "E")
                                cursample.longitude *= -1;
                            // An empty course field is recorded as heading 0.
                            cursample.heading = fields[8] == "" ? 0 : double.Parse(fields[8], CultureInfo.InvariantCulture);
                        }
                        else if (block.StartsWith("$GPGGA"))  // GPS Fix data
                        {
                            // parse GGA for data; time, lat, lon, # of sats, height:
                            string[] fields = block.Split(',');
                            // skip when there's no fix or the timestamp doesn't match the current RMC sample
                            if (cursample == null || fields[6] == "0" || !cursample.timestamp.Equals(NormalizeTimestampString(fields[1])))
                                continue;
                            // Altitude and satellite count are filled only from a GGA line whose
                            // time matches the current RMC sample; empty fields keep the defaults.
                            if (fields[9] != "")
                                cursample.altitude = double.Parse(fields[9], CultureInfo.InvariantCulture);
                            if (fields[7] != "")
                                cursample.satellites = int.Parse(fields[7]);

                            // if log file needs to be prepared
                            if (Interlocked.Read(ref logState) == 1)
                            {
                                // The header is written on the first complete sample after Start,
                                // and the per-file keep and zero-count state is reset with it.
                                InitLogFile();
                                this.zerocount = 0;
                                this.keepfile = false;

                                // Moves from 1 to 2, so this same sample is logged by the block
                                // below.
                                Interlocked.Increment(ref logState);
                            }
                            // if log file is open and all of our data is there
                            if (Interlocked.Read(ref logState) == 2)
                            {
                                // The normalized timestamp always has the "HHmmss.ff" shape, so
                                // ParseExact gets the format it expects.
                                DateTime curTime = DateTime.ParseExact(cursample.timestamp, "HHmmss.ff", CultureInfo.InvariantCulture);
                                if (prevsample != null)
                                {
                                    DateTime prevTime = DateTime.ParseExact(prevsample.timestamp, "HHmmss.ff", CultureInfo.InvariantCulture);
                                    int prevSecs = prevTime.Hour * 3600 + prevTime.Minute * 60 + prevTime.Second;
                                    int curSecs = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second;
                                    int diff = 0;
                                    // Handles the midnight rollover. For example, previous
                                    // 235959.90 and current 000000.10 give 0 seconds, which
                                    // becomes 86400, and then diff = 0 × 1000 + (1000 + 100 − 900)
                                    // = 200 ms.
                                    if (curSecs < prevSecs)
                                        curSecs += 86400;
                                    if (curSecs == prevSecs)
                                    {
                                        diff = curTime.Millisecond - prevTime.Millisecond;
                                    }
                                    else if (curSecs > prevSecs)
                                    {
                                        // Counts whole seconds between the samples plus the
                                        // millisecond carry; 120000.80 to 120001.10 gives 0 +
                                        // (1000 + 100 − 800) = 300 ms.
                                        diff = ((curSecs - 1) - prevSecs) * 1000 + (1000 + curTime.Millisecond - prevTime.Millisecond);
                                    }
                                    // A 200 ms gap gets one filler at +100 ms and a 300 ms gap
                                    // gets two at +100 and +200, each with every field
                                    // interpolated linearly.
                                    if (diff >= 200 && diff <= 300)
                                    {
                                        for (int x = 100; x < diff; x += 100)
                                        {
                                            datapoint interp = new datapoint();

                                            interp.altitude = Interpolate(prevsample.altitude, cursample.altitude, x, diff);
                                            interp.heading = Interpolate(prevsample.heading, cursample.heading, x, diff);
                                            interp.latitude = Interpolate(prevsample.latitude, cursample.latitude, x, diff);
                                            interp.longitude = Interpolate(prevsample.longitude, cursample.longitude, x, diff);
                                            interp.altitude = Interpolate(prevsample.altitude, cursample.altitude, x, diff);
                                            interp.speed = Interpolate(prevsample.speed, cursample.speed, x, diff);
                                            interp.accel = Interpolate(prevsample.accel, cursample.accel, x, diff);
                                            // sats is a special case, the lower count of the two records is used
                                            interp.satellites = Math.Min(cursample.satellites, prevsample.satellites);
                                            // Filler times are built from the previous sample's
                                            // parsed time, so they have the same "HHmmss.ff" shape
                                            // as real samples.
                                            DateTime ndt = prevTime.AddMilliseconds(x);
                                            interp.timestamp = ndt.ToString("HHmmss.ff");
                                            // Fillers go through timing checks and output before
                                            // the real sample, so the rows and crossings stay in
                                            // time order.
                                            this.CheckTimings(interp, ndt);
                                            this.OutputSample(interp);
                                            ++interps;
                                        }
                                    }
                                    else if (diff >= 400)
                                    {
                                        // Gaps of 400 ms or more are counted as lost samples, not
                                        // filled: 500 ms counts (500 − 100) / 100 = 4; 310–390 ms
                                        // is neither filled nor counted.
                                        this.drops += (diff - 100) / 100;
                                    }
                                }
                                // The real sample is timed and written after any fillers.
                                this.CheckTimings(cursample, curTime);
                                this.OutputSample(cursample);
                                // Any sample meeting both keep thresholds marks the current file
                                // worth keeping when the next stop-and-go cycle arrives.
                                if (cursample.speed >= this.KeepSpeed && cursample.accel >= this.KeepAccel)
                                {
                                    this.keepfile = true;
                                }
                                // Consecutive zero-speed samples are counted; the first moving
                                // sample after them decides whether the file advances.
                                if (cursample.speed == 0)
                                {
                                    ++this.zerocount;
                                }
                                else
                                {
                                    // threshold pass: previous sample was zero, 5 or more 0s in this series of 0s, and auto-switch to next file enabled
                                    if (prevsample != null && prevsample.speed == 0.0 && zerocount >= 5 && autoNewFile)
                                    {
                                        if (!this.keepfile)
                                        {
                                            // can just rewind the current file
                                            logFile.SetLength(0);
                                            // After a truncate the header must be written again,
                                            // and timing history is cleared so no crossing spans
                                            // the discarded data.
                                            this.InitLogFile();
                                            this.ResetTimings();
                                            if (nmeaFile != null)
                                                nmeaFile.SetLength(0);
                                        }
                                        else
                                        {
                                            // need to close the current file and open a new one
                                            this.logFile.Close();
                                            // The finished file is listed before its reference is
                                            // dropped.
                                            this.AddItem(this.listBoxFiles, logFile.Name);
                                            this.logFile = null;
                                            if (nmeaFile != null)
                                            {
                                                nmeaFile.Close();
                                                this.nmeaFile = null;
                                            }
                                            // A failure to create the next file ends the
                                            // connection through the error popup instead of
                                            // logging with no file.
                                            if (CreateNextLogFile())
                                            {
                                                this.InitLogFile();
                                                this.keepfile = false;
                                                this.ResetTimings();

                                                // dup the last two samples over to the new file to make the transition seamless
                                                DateTime ndt = DateTime.ParseExact(prevsample.timestamp, "HHmmss.ff", CultureInfo.InvariantCulture);
                                                // The last zero sample and the first moving one are
                                                // written again into the new file, and are timed
                                                // against the reset history, so the new file starts
                                                // at standstill.
                                                this.CheckTimings(prevsample, ndt);
                                                this.OutputSample(prevsample);
                                                ndt = DateTime.ParseExact(cursample.timestamp, "HHmmss.ff", CultureInfo.InvariantCulture);
                                                this.CheckTimings(cursample, ndt);
                                                this.OutputSample(cursample);
                                            }
                                            else
                                            {
                                                errMsg = "Unable to auto-create next set of log files";
                                                throw new InvalidOperationException();
                                            }
                                        }
                                    }
                                    // Any moving sample ends the zero run, whether or not a file
                                    // change happened.
                                    zerocount = 0;
                                }
                            }
                            // UI labels refresh at most once per 0.5 s of UTC time, however fast
                            // sentences arrive.
                            DateTime right_now = DateTime.UtcNow;
                            if (right_now.CompareTo(lastUpdate.AddSeconds(0.5)) > 0)
                            {
                                TimeSpan time = new TimeSpan(0);
                                if (debug)
                                {
                                    // The interval is measured only in debug mode, because only
                                    // the debug rate uses it.
                                    time = right_now.Subtract(lastUpdate);
                                }
                                lastUpdate = right_now;
                                // update UI
                                if (this.SpeedUnits == SpeedUnits.Kph)
                                {
                                    SetText(labelSpeed, String.Format("{0:0.00} kph", cursample.speed));
                                    SetText(labelAccel, String.Format("{0:0.00} kph/s", cursample.accel));
                                    SetText(labelAlt, String.Format("{0:0} m", cursample.altitude));
                                    SetText(labelSats, String.Format("{0}", cursample.satellites));
                                }
                                else
                                {
                                    // Internal kph values are converted for display: speed and
                                    // acceleration by 0.621371 and altitude from metres by
                                    // 3.28084.
                                    SetText(labelSpeed, String.Format("{0:0.00} mph", cursample.speed * 0.621371));
                                    SetText(labelAccel, String.Format("{0:0.00} mph/s", cursample.accel * 0.621371));
                                    SetText(labelAlt, String.Format("{0:0} ft", cursample.altitude * 3.28084));
                                    SetText(labelSats, String.Format("{0}", cursample.satellites));
                                }
                                this.UpdateTimingsDisplays();
                                if (debug)
                                {
                                    // Shows bytes per second since the last refresh plus the total
                                    // sample, filler and drop counts.
                                    SetText(labelDebug, String.Format("{0:F1} b/s, {1} s, {2} i, {3} d", (datacount / time.TotalSeconds), samples, interps, drops));
                                }
                                // Resets the byte count so the next rate covers only the next
                                // interval.
                                datacount = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // errMsg set before a throw takes priority; otherwise the exception's own message
                // is shown.
                exception = true;
                if (errMsg == null)
                    errMsg = err.Message;
            }
            finally
            {
                // The link is closed on every exit path, both normal disconnect and error.
                if (gps != null)
                    gps.Close();
                try
                {
                    // a log still open when the link ends is closed as Stop does
                    if (logFile != null)
                        this.CloseLogFile();
                    // Forces idle state even if no file was open, so the next Start begins from 0.
                    Interlocked.Exchange(ref logState, 0);
                    // Restores the disconnected UI state and, after an error, shows the message on
                    // the UI thread.
                    this.Invoke(new Action(() =>
                    {
                        buttonConnect.Enabled = true;
                        buttonConnect.Text = "Connect";
                        this.configureToolStripMenuItem.Enabled = true;
                        buttonLog.Enabled = false;
                        buttonLog.Text = "Start";
                        textBoxZeroSpeed.Enabled = true;
                        checkBoxNMEA.Enabled = true;
                        checkBoxAutoNewFile.Enabled = true;
                        if (this.SpeedUnits == SpeedUnits.Kph)
                        {
                            labelSpeed.Text = "0.0 kph";
                            labelAccel.Text = "0.0 kph/s";
                            labelAlt.Text = "0 m";
                        }
                        else
                        {
                            labelSpeed.Text = "0.0 mph";
                            labelAccel.Text = "0.0 mph/s";
                            labelAlt.Text = "0 ft";
                        }
                        labelSats.Text = "0";
                        if (exception)
                        {
                            using (ModalPopup popup = new ModalPopup("Error!", errMsg))
                            {
                                popup.ShowDialog();
                            }
                        }
                    })
                    );
                }
                catch (Exception)
                {
                    // ignore these during exit...
                }
            }
        }

        /// <summary>
        /// Connect starts a new reader thread; Disconnect only clears stayConnected, and the
        /// thread's finally block re-enables the buttons once it exits.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // I could check the scope here, but whatever... allow for less restrictive use if needed
            if (buttonConnect.Text == "Connect")
            {
                buttonConnect.Enabled = false;
                this.configureToolStripMenuItem.Enabled = false;
                // Set before the thread starts so its loop begins running immediately.
                stayConnected = true;
                Thread thread = new Thread(GPSReaderThread);
                thread.Start();
            }
            else
            {
                buttonConnect.Enabled = false;
                buttonLog.Enabled = false;
                // Both buttons stay disabled until the reader thread notices the flag and finishes
                // cleanup.
                stayConnected = false;
            }
        }

        /// <summary>
        /// Start and Stop only advance logState; the reader thread writes the header when it sees 1
        /// and closes the file when it sees 3.
        /// </summary>
        private void buttonLog_Click(object sender, EventArgs e)
        {
            long currentState = Interlocked.Read(ref logState);
            switch (currentState)
            {
                case 0:
                    {
                        // If no file can be created the state stays 0 and the button still reads
                        // Start.
                        if (!CreateNextLogFile())
                        {
                            break;
                        }
                        buttonLog.Text = "Stop";
                        textBoxZeroSpeed.Enabled = false;
                        checkBoxNMEA.Enabled = false;
                        checkBoxAutoNewFile.Enabled = false;
                        // State 1 makes the reader write the header on its next complete sample.
                        Interlocked.Increment(ref logState);
                    }
                    break;
                case 2:
                    {
                        // Stop is accepted only in state 2; clicks in states 1 or 3 fall through
                        // and do nothing.
                        Interlocked.Increment(ref logState);
                        buttonLog.Text = "Start";
                        textBoxZeroSpeed.Enabled = true;
                        checkBoxNMEA.Enabled = true;
                        checkBoxAutoNewFile.Enabled = true;
                    }
                    break;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox ab = new AboutBox())
            {
                ab.ShowDialog();
            }
        }

        /// <summary>
        /// Signals any reader thread to stop, then saves timing ranges, the file list and all bound
        /// settings.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.stayConnected = false;

            Properties.Settings.Default.Timing1Start = this.timings[0].startSpeed;
            Properties.Settings.Default.Timing1End = this.timings[0].stopSpeed;

            Properties.Settings.Default.Timing2Start = this.timings[1].startSpeed;
            Properties.Settings.Default.Timing2End = this.timings[1].stopSpeed;

            Properties.Settings.Default.Timing3Start = this.timings[2].startSpeed;
            Properties.Settings.Default.Timing3End = this.timings[2].stopSpeed;

            Properties.Settings.Default.Timing4Start = this.timings[3].startSpeed;
            Properties.Settings.Default.Timing4End = this.timings[3].stopSpeed;

            // The list is saved as plain items and restored by the constructor.
            Properties.Settings.Default.FileList = new System.Collections.ArrayList( this.listBoxFiles.Items );

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Converts the zero-speed text, read as mph, to kph. For example, "5" gives 5 × 1.60934 ≈
        /// 8.05 kph; unparseable text gives 0, so only speeds at or below 0 are zeroed.
        /// </summary>
        private void UpdateMinSpeed()
        {
            double speedInMph;
            if (Double.TryParse(textBoxZeroSpeed.Text, out speedInMph))
            {
                minspeed = speedInMph * 1.60934;
            }
            else
            {
                minspeed = 0;
            }
        }

        private void textBoxZeroSpeed_TextChanged(object sender, EventArgs e)
        {
            this.UpdateMinSpeed();
        }

        /// <summary>
        /// Mirrored for the reader thread; the checkbox is disabled while logging, so the value
        /// cannot change in the middle of a log.
        /// </summary>
        private void checkBoxNMEA_CheckedChanged(object sender, EventArgs e)
        {
            this.saveNMEA = checkBoxNMEA.Checked;
        }

        private void checkBoxAutoNewFile_CheckedChanged(object sender, EventArgs e)
        {
            this.autoNewFile = checkBoxAutoNewFile.Checked;
        }

        /// <summary>
        /// Analyze and Delete are enabled only while a file is selected.
        /// </summary>
        private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxFiles.SelectedIndex != -1)
            {
                buttonListBoxUpload.Enabled = true;
                buttonListBoxDelete.Enabled = true;
            }
            else
            {
                buttonListBoxUpload.Enabled = false;
                buttonListBoxDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the selected log from disk, if it still exists, and from the list.
        /// </summary>
        private void buttonListBoxDelete_Click(object sender, EventArgs e)
        {
            if (listBoxFiles.SelectedIndex != -1)
            {
                // items list is directly sync'd with prop list from reload
                string fileName = (string)listBoxFiles.SelectedItem;
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                listBoxFiles.Items.RemoveAt(listBoxFiles.SelectedIndex);
            }
        }

        /// <summary>
        /// Runs on a worker thread: posts the selected .vbo log as a multipart form, saves the HTML
        /// reply next to the log, then opens it.
        /// </summary>
        private void UploadFile(Object data)
        {
            // submit and parse 
            string fileName = (string)data;

            // check for file existing at top, if we have, skip the post request BLOCKING call

            string analysisFile = fileName.Replace(".vbo", ".html");
            // Any error message is shown in a popup through the UI thread at the end.
            string errMsg = null;
            // An existing .html analysis is reused, so the upload runs only once per log file.
            if (!File.Exists(analysisFile))
            {
                try
                {
                    // multipart post & write the html response
                    bool calibrate = true;
                    string TemplateId = "YOUR_TEMPLATE_ID";
                    string Email = this.Email;
                    const string PostUrl = "http://www.vboxtools.com/perfdb_submit.php"; // POST destination
                    WebRequest webRequest = WebRequest.Create(PostUrl);
                    // The boundary uses the current tick count, so it differs between requests.
                    string postDataBoundary = "----PostBoundary" + string.Format("{0}", DateTime.Now.Ticks);
                    webRequest.Method = "POST";
                    webRequest.ContentType = "multipart/form-data; boundary=" + postDataBoundary;
                    using (Stream requestStream = webRequest.GetRequestStream())
                    {
                        StreamWriter requestWriter = new StreamWriter(requestStream);

                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        // The form field carries the full local path as the filename.
                        requestWriter.Write("Content-Disposition: form-data; name=\"vbFile\"; filename=\"{0}\"\r\n", fileName);
                        requestWriter.Write("Content-Type: application/octet-stream\r\n\r\n");

                        // The whole log is read into memory and written as the part body.
                        requestWriter.Write(File.ReadAllText(fileName));
                        requestWriter.Write("\r\n");
                        if (calibrate)
                        {
                            requestWriter.Write("--" + postDataBoundary + "\r\n");
                            requestWriter.Write("Content-Disposition: form-data; name=\"accelTests\"\r\n\r\n1\r\n");
                        }
                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        requestWriter.Write("Content-Disposition: form-data; name=\"MAX_FILE_SIZE\"\r\n\r\n10000000\r\n");
                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        requestWriter.Write("Content-Disposition: form-data; name=\"emailName\"\r\n\r\n\r\n");
                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        requestWriter.Write("Content-Disposition: form-data; name=\"emailAddress\"\r\n\r\n" + Email + "\r\n");
                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        requestWriter.Write("Content-Disposition: form-data; name=\"templateID\"\r\n\r\n" + TemplateId + "\r\n");
                        requestWriter.Write("--" + postDataBoundary + "\r\n");
                        requestWriter.Write("Content-Disposition: form-data; name=\"anon\"\r\n\r\n0\r\n");
                        requestWriter.Write("--" + postDataBoundary + "--\r\n");

                        requestWriter.Flush();

                    }
                    // Blocks this worker thread until the server replies; the UI stays responsive.
                    WebResponse webResponse = webRequest.GetResponse();
                    string response = null;

                    using (Stream requestStream = webResponse.GetResponseStream())
                    {
                        StreamReader responseReader = new StreamReader(requestStream);
                        response = responseReader.ReadToEnd();
                    }
                    // The reply is saved as-is, and the saved file is the one opened at the end.
                    File.WriteAllText(analysisFile, response);
                }
                catch (Exception err)
                {
                    // a failed post shows its error, as the GPS thread does, instead of ending the program
                    errMsg = err.Message;
                }
            }

            // Restores the cursor and Analyze button on the UI thread and reports any error before
            // the method continues.
            this.Invoke(new Action(() =>
            {
                this.Cursor = Cursors.Default;
                buttonListBoxUpload.Enabled = true;
                if (errMsg != null)
                {
                    using (ModalPopup popup = new ModalPopup("Error!", errMsg))
                    {
                        popup.ShowDialog();
                    }
                }
            })
            );
            // The saved HTML opens with the system's default handler only when no error occurred.
            if (errMsg == null)
                System.Diagnostics.Process.Start(analysisFile);
        }

        /// <summary>
        /// Starts the upload thread for an existing file; a missing file is reported and dropped
        /// from the list instead.
        /// </summary>
        private void buttonListBoxUpload_Click(object sender, EventArgs e)
        {
            if (listBoxFiles.SelectedIndex != -1)
            {
                string fileName = (string)listBoxFiles.SelectedItem;
                if (File.Exists(fileName))
                {
                    buttonListBoxUpload.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    Thread thread = new Thread(UploadFile);
                    thread.Start(fileName);
                }
                else
                {
                    ModalPopup popup = new ModalPopup("Error!", String.Format("The file {0} does not exist", fileName));
                    popup.ShowDialog();
                    listBoxFiles.Items.RemoveAt(listBoxFiles.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Opens the configuration dialog; on OK it updates Connect, the unit labels and the timing
        /// labels to match the new settings.
        /// </summary>
        private void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ConfigureDialog cd = new ConfigureDialog(this))
            {
                if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Connect stays usable only while a device name is set.
                    this.buttonConnect.Enabled = this.GpsDevice != "";
                    if (this.SpeedUnits == SpeedUnits.Kph)
                    {
                        this.labelSpeed.Text = "0.0 kph";
                        this.labelAlt.Text = "0.0 m";
                    }
                    else
                    {
                        this.labelSpeed.Text = "0.0 mph";
                        this.labelAlt.Text = "0.0 ft";
                    }
                    this.UpdateTimingsDisplays();
                }
            }
        }

        /// <summary>
        /// Clicking a result selects the log in which that timing was last accepted, if it is still
        /// listed.
        /// </summary>
        private void labelTiming1Result_Click(object sender, EventArgs e)
        {
            this.SelectFile(listBoxFiles, timings[0].file);
        }

        private void labelTiming2Result_Click(object sender, EventArgs e)
        {
            this.SelectFile(listBoxFiles, timings[1].file);
        }

        private void labelTiming3Result_Click(object sender, EventArgs e)
        {
            this.SelectFile(listBoxFiles, timings[2].file);
        }

        private void labelTiming4Result_Click(object sender, EventArgs e)
        {
            this.SelectFile(listBoxFiles, timings[3].file);
        }
    }
}
