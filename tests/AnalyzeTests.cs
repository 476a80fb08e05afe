/*
 * Tests the main window's analyze path against a local HTTP server that a class fixture starts on
 * a free loopback port and puts behind http_proxy. Each test builds the form through Gui helpers
 * and calls the private upload method by reflection. It then checks the .html report written
 * beside the .vbo log, or the error popup and file list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace glo2vbo.Tests
{
    // The perfdb stand-in on a free port, reached through http_proxy as the README's start does.
    public sealed class PerfdbServer : IDisposable
    {
        readonly Process perfdb;

        // A loopback port that nothing listens on.
        public static int FreePort()
        {
            // Port 0 makes the OS pick an unused port; it is read back and the listener stopped,
            // leaving that port with nothing listening.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public PerfdbServer()
        {
            int port = FreePort();
            // Runs the server script with the port as its argument; the working directory is four
            // levels above the test binaries, so the relative script path resolves.
            this.perfdb = Process.Start(new ProcessStartInfo("python3", "stubs/perfdb/perfdb.py " + port)
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."),
                UseShellExecute = false
            });
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // Polls every 100 ms until a connection succeeds or 10 seconds pass; on timeout the
            // constructor returns anyway and the tests meet whatever the port answers.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!Listening(port) && DateTime.Now < end)
                System.Threading.Thread.Sleep(100);
        }

        static bool Listening(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            this.perfdb.Kill();
        }
    }

    /// <summary>
    /// xUnit creates one PerfdbServer before this class's tests and disposes it after them, so
    /// every test shares the server and its proxy setting.
    /// </summary>
    public class AnalyzeTests : IClassFixture<PerfdbServer>
    {
        // What the Analyze button's thread runs; its last step, the shell opening the report, fails under Mono on Linux.
        static void Upload(Form1 form, string file)
        {
            try
            {
                // UploadFile is private, so reflection finds it; Invoke wraps anything it throws
                // in TargetInvocationException, and the filter swallows only a Win32Exception,
                // letting any other failure fail the test.
                typeof(Form1).GetMethod("UploadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });
            }
            catch (TargetInvocationException e) when (e.InnerException is Win32Exception)
            {
            }
        }

        [Fact]
        public void AnalyzeSavesTheReportOfTheLogBesideIt()
        {
            Gui.Run(() =>
            {
                Gui.Device("Garmin GLO #1", Gui.Nmea(Enumerable.Range(0, 40).Select(i => i * 1.0).ToArray()));
                Form1 form = Gui.Start(s => { s.GPSDevice = "Garmin GLO #1"; s.Email = "driver@example.com"; });
                string vbo = Gui.Log(form, Gui.Time(25)).Single();
                string[] lines = Gui.DataLines(vbo);

                // a post that can't reach the server shows its error and saves no report
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // A proxy on a free port with no listener makes the post fail; the finally puts
                // the old proxy back even if Upload throws.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + PerfdbServer.FreePort());
                Func<string> popup = Gui.Popup();
                try
                {
                    Upload(form, vbo);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
                Assert.StartsWith("Error!: ", popup());
                Assert.False(File.Exists(Path.ChangeExtension(vbo, ".html")));

                // With the fixture's proxy restored, this post reaches the server and the report
                // is saved.
                Upload(form, vbo);

                string report = File.ReadAllText(Path.ChangeExtension(vbo, ".html"));
                Assert.Contains("<td>File</td><td>" + vbo + "</td>", report);
                Assert.Contains("<td>Samples</td><td>" + lines.Length + "</td>", report);
                // Top speed is recomputed as the largest fifth space-separated field of the data
                // lines, parsed and printed invariantly with two decimals, so 12.5 would appear as
                // 12.50 km/h.
                Assert.Contains(string.Format(CultureInfo.InvariantCulture, "<td>Top speed</td><td>{0:0.00} km/h</td>", lines.Max(line => double.Parse(line.Split(' ')[4], CultureInfo.InvariantCulture))), report);
                Assert.Contains("<td>E-mail</td><td>driver@example.com</td>", report);
            });
        }

        [Fact]
        public void AnExistingReportIsReusedWithoutAPost()
        {
            Gui.Run(() =>
            {
                Form1 form = Gui.Start();
                string vbo = Path.Combine(form.LogFileFolder, "run0001.vbo");
                // A minimal log with an .html already beside it; unchanged content afterwards
                // shows no new report overwrote it.
                File.WriteAllText(vbo, "[data]\r\n");
                File.WriteAllText(Path.ChangeExtension(vbo, ".html"), "earlier report");

                Upload(form, vbo);

                Assert.Equal("earlier report", File.ReadAllText(Path.ChangeExtension(vbo, ".html")));
            });
        }

        [Fact]
        public void AnalyzingAFileThatIsGoneShowsAnErrorAndDropsIt()
        {
            Gui.Run(() =>
            {
                string gone = Path.Combine(Gui.Home, "gone.vbo");
                Form1 form = Gui.Start(s => s.FileList = new System.Collections.ArrayList { gone });
                ListBox list = (ListBox)Gui.Find(form, "listBoxFiles");
                list.SelectedIndex = 0;
                Func<string> popup = Gui.Popup();

                Gui.Click(form, "buttonListBoxUpload");

                // Pressing the list's upload button on the never-created path shows the
                // missing-file error and removes the entry.
                Assert.Equal("Error!: The file " + gone + " does not exist", popup());
                Assert.Empty(list.Items);
            });
        }
    }
}
