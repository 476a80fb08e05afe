/*
 * Runs every test body on one background STA thread fed through a queue, with HOME and the XDG
 * variables pointed at a fresh temp folder, and stands in for the user. It clicks controls, waits
 * by pumping messages, reads private Form1 fields by reflection and answers popups. Device writes
 * a recording file and lists it under BTH_DEVICES, where BluetoothLibrary.FindDevices finds it by
 * name; Nmea, Knots, Repeat and Time build those recordings. Errors from the body, dialog handlers
 * or Application.ThreadException are rethrown on the calling thread once all forms are closed.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using glo2vbo.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace glo2vbo.Tests
{
    // Runs each test on one UI thread, with its settings, logs and recordings in a temp HOME, and drives the forms as a user does.
    static class Gui
    {
        /// <summary>
        /// One folder per test process, shared by every test; the assembly attribute runs tests one
        /// at a time because this class, the environment variables and Settings.Default are shared.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "gpstimer-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Test bodies queued for the UI thread, run in order.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Keeps the first error raised in an event handler or a dialog action; later ones are
        /// ignored by the ?? checks.
        /// </summary>
        static Exception dialogError;

        static Gui()
        {
            // These run before any test, so anything resolved from HOME or XDG_* lands inside the
            // temp folder.
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local/share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            // WinForms hands exceptions from event handlers to ThreadException instead of ending
            // the loop, so they are stored here and rethrown by Run.
            Application.ThreadException += (sender, e) => dialogError = dialogError ?? e.Exception;
            // The loop never ends, so the thread is a background thread and does not keep the
            // process alive; WinForms needs the STA apartment.
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    dialogError = null;
                    Form unexpected = null;
                    // A popup seen on one tick and still visible on the next, 2 s later, counts as
                    // unexpected. Popup closes expected ones within about 50 ms.
                    System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 2000 };
                    watchdog.Tick += (sender, e) =>
                    {
                        if (unexpected != null && unexpected.Visible)
                        {
                            dialogError = dialogError ?? new InvalidOperationException("unexpected popup: " + Find(unexpected, "labelMessage").Text);
                            unexpected.Close();
                        }
                        unexpected = Application.OpenForms.OfType<ModalPopup>().FirstOrDefault(x => x.Visible);
                    };
                    watchdog.Start();
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    watchdog.Dispose();
                    // Open forms are closed newest first, including any a test left open.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                        form.Close();
                    // Lets closing handlers and pending messages finish before the next test
                    // starts.
                    Pump(300);
                    done.Set();
                });
                done.Wait();
            }
            // An error from the body takes precedence over one from a handler.
            error = error ?? dialogError;
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Settings as on a first start, logging into a new folder, then the test's own; the main window as Program starts it.
        public static Form1 Start(Action<Settings> setup = null, bool debug = false)
        {
            // Reset first, then a new log folder on each call, so file numbering starts at 0001
            // and no earlier test's settings carry over.
            Settings.Default.Reset();
            Settings.Default.LogFileFolder = Directory.CreateDirectory(Path.Combine(Home, Guid.NewGuid().ToString("N"))).FullName;
            setup?.Invoke(Settings.Default);
            Form1 form = new Form1(debug);
            form.Show();
            // Lets the window's start-up events run before the test reads it.
            Pump(100);
            return form;
        }

        public static void Pump(int milliseconds)
        {
            // Tests run on the UI thread itself, so nothing else pumps messages while a test
            // waits; DoEvents every 10 ms does it here.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The condition is checked before the first wait; after the given number of seconds a
        /// TimeoutException fails the test.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not met");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Acts on the next dialog of type T once it is shown, from inside its modal loop.
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            // Timer ticks are still dispatched inside a ShowDialog loop, which lets the action
            // reach a dialog that blocks the click that opened it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (dialog == null)
                    return;
                // Disposed before acting, so the action runs only once.
                timer.Dispose();
                try
                {
                    act(dialog);
                }
                catch (Exception error)
                {
                    dialogError = dialogError ?? error;
                    // Closing ends the modal loop so that a failed action cannot hang the test.
                    dialog.Close();
                }
            };
            timer.Start();
        }

        // Closes the next popup and returns a function that gives its title and message once it was shown.
        public static Func<string> Popup()
        {
            string seen = null;
            // The captured text is "title: message".
            OnDialog<ModalPopup>(popup => { seen = popup.Text + ": " + Find(popup, "labelMessage").Text; popup.Close(); });
            return () => seen;
        }

        public static Control Find(Form form, string name)
        {
            // Single throws if no control, or more than one, has the name.
            return form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string name)
        {
            Control control = Find(form, name);
            if (control is Button)
                ((Button)control).PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Menu(Form form, string name)
        {
            // Only searches items one level below the top-level menus.
            form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.OfType<ToolStripItem>()).Single(item => item.Name == name).PerformClick();
        }

        public static object Field(Form1 form, string name)
        {
            // The value comes back boxed; callers cast it to the field's type (long, int or
            // datapoint).
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Lists one device whose recording holds the text (Latin-1, so bytes pass as they are); null: a recording that can't be opened.
        public static void Device(string name, string recording)
        {
            string file = Path.Combine(Home, Guid.NewGuid().ToString("N") + ".rec");
            if (recording != null)
                File.WriteAllText(file, recording, Encoding.GetEncoding(28591));
            // This replaces the variable, so only the latest device is listed. With a null
            // recording the path names a file that was never written.
            Environment.SetEnvironmentVariable("BTH_DEVICES", name + "=" + file);
        }

        public static string Time(int sample)
        {
            // For example, Time(31) is "120003.10". The fixed width means ordinal string
            // comparison orders times.
            return DateTime.Today.AddHours(12).AddMilliseconds(100 * sample).ToString("HHmmss.ff", CultureInfo.InvariantCulture);
        }

        // A Garmin GLO recording: a $GPRMC/$GPGGA pair a sample, 100 ms apart from 12:00:00, latitude rising; speeds in knots, NaN for a missing sample.
        public static string Nmea(params double[] knots)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < knots.Length; i++)
            {
                if (double.IsNaN(knots[i]))
                    continue;
                // Latitude minutes grow 0.0001 a sample, so sample 20 gives "4736.5020".
                string position = string.Format(CultureInfo.InvariantCulture, "47{0:00.0000},N,12219.8000,W", 36.5 + i * 0.0001);
                // A NaN sample is skipped but keeps its index, so later samples keep their times.
                // The checksums are a fixed *00.
                text.AppendFormat(CultureInfo.InvariantCulture, "$GPRMC,{0},A,{1},{2:0.00},12.5,100616,,*00\r\n", Time(i), position, knots[i]);
                text.AppendFormat(CultureInfo.InvariantCulture, "$GPGGA,{0},{1},1,9,0.9,100.0,M,-17.3,M,,*00\r\n", Time(i), position);
            }
            return text.ToString();
        }

        public static double[] Knots(params object[] runs)
        {
            // Joins arrays and single numbers in order; for example, Knots(Repeat(0, 2), 5.0)
            // gives {0, 0, 5}.
            return runs.SelectMany(run => run is double[] ? (double[])run : new[] { Convert.ToDouble(run) }).ToArray();
        }

        public static double[] Repeat(double knots, int count)
        {
            return Enumerable.Repeat(knots, count).ToArray();
        }

        public static void Connect(Form1 form)
        {
            Click(form, "buttonConnect");
            WaitFor(() => Find(form, "buttonConnect").Text == "Disconnect");
        }

        public static void Disconnect(Form1 form)
        {
            Click(form, "buttonConnect");
            // This also waits for Enabled, since the button can show "Connect" before it is usable
            // again.
            WaitFor(() => Find(form, "buttonConnect").Text == "Connect" && Find(form, "buttonConnect").Enabled);
        }

        // Connects, logs from Start until the sample at the given time was read, then Stop and Disconnect; returns the files the list gained.
        public static string[] Log(Form1 form, string until)
        {
            ListBox list = (ListBox)Find(form, "listBoxFiles");
            // The count before logging lets the method return only the entries the list gains.
            int before = list.Items.Count;
            Connect(form);
            Click(form, "buttonLog");
            WaitFor(() => (long)Field(form, "logState") == 2);
            // Fixed-width HHmmss.ff times compare correctly as ordinal strings.
            WaitFor(() => string.CompareOrdinal(((datapoint)Field(form, "cursample")).timestamp, until) >= 0);
            Click(form, "buttonLog");
            WaitFor(() => (long)Field(form, "logState") == 0);
            Disconnect(form);
            return list.Items.Cast<string>().Skip(before).ToArray();
        }

        public static string[] DataLines(string vbo)
        {
            string text = File.ReadAllText(vbo);
            // +8 skips "[data]\r\n", and empty entries are dropped so the trailing CRLF yields no
            // blank line.
            return text.Substring(text.IndexOf("[data]\r\n") + 8).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
