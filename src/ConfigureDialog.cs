/*
 * Edits the settings held on a Form1 instance: speed units, minimum keep speed and acceleration,
 * GPS device, up to four timing speed ranges, log folder and e-mail. The constructor reads speeds
 * from mainForm, where they are stored in KPH, and converts them to the display units; the Load
 * handler then fills in the folder and e-mail. The OK handler validates every field inside one try
 * block and writes back to mainForm only after all checks pass, converting display units back to
 * KPH. GPS selection is the exception: it writes to mainForm as soon as a device is picked, so
 * Cancel does not undo it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace glo2vbo {
    public partial class ConfigureDialog : Form {
        /// <summary>
        /// Both the source and the destination of every setting; the dialog reads and assigns its
        /// properties and its timings array directly.
        /// </summary>
        private Form1 mainForm;

        /// <summary>
        /// InitializeComponent has to run before any control is touched, since it creates all of
        /// them.
        /// </summary>
        public ConfigureDialog(Form1 mainForm) {
            this.mainForm = mainForm;
            InitializeComponent();

            // Stored speeds are KPH, so the KPH branch shows them unchanged and the MPH branch
            // scales by 0.621371.
            if (mainForm.SpeedUnits == SpeedUnits.Kph) {
                comboBoxSpeedUnits.SelectedIndex = comboBoxSpeedUnits.Items.IndexOf("KPH");
                labelMinKeepSpeed.Text = "Min Keep Speed (KPH):";
                labelMinKeepAccel.Text = "Min Keep Accel (KPH/sec):";
                textBoxKeepSpeed.Text = string.Format("{0:F2}", mainForm.KeepSpeed);
                textBoxKeepAccel.Text = string.Format("{0:F2}", mainForm.KeepAccel);
            } else {
                comboBoxSpeedUnits.SelectedIndex = comboBoxSpeedUnits.Items.IndexOf("MPH");
                labelMinKeepSpeed.Text = "Min Keep Speed (MPH):";
                labelMinKeepAccel.Text = "Min Keep Accel (MPH/sec):";
                // Example: a stored keep speed of 16.0934 KPH is shown as "10.00" MPH.
                textBoxKeepSpeed.Text = string.Format("{0:F2}", mainForm.KeepSpeed * 0.621371);
                textBoxKeepAccel.Text = string.Format("{0:F2}", mainForm.KeepAccel * 0.621371);
            }
            textBoxGPS.Text = mainForm.GpsDevice;
            // Configure Timing boxes.
            if (mainForm.timings[0].startSpeed != mainForm.timings[0].stopSpeed) {
                // Equal start and stop speeds mark an unused slot, which leaves its checkbox
                // unchecked and its boxes disabled as the designer set them.
                checkBoxTiming1.Checked = true;
                textBoxTiming1Start.Enabled = true;
                // Timings use one decimal (F1); e.g. a stored 96.56 KPH in MPH mode shows "60.0".
                // The OK handler rebuilds this exact string to tell whether the user changed the
                // slot.
                textBoxTiming1Start.Text = string.Format("{0:F1}", mainForm.timings[0].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
                textBoxTiming1End.Enabled = true; 
                textBoxTiming1End.Text = string.Format("{0:F1}", mainForm.timings[0].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
            }
            // Same as slot one, for timings index 1; slots 3 and 4 below follow the same pattern
            // with indexes 2 and 3.
            if (mainForm.timings[1].startSpeed != mainForm.timings[1].stopSpeed) {
                checkBoxTiming2.Checked = true;
                textBoxTiming2Start.Enabled = true;
                textBoxTiming2Start.Text = string.Format("{0:F1}", mainForm.timings[1].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
                textBoxTiming2End.Enabled = true;
                textBoxTiming2End.Text = string.Format("{0:F1}", mainForm.timings[1].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
            }
            if (mainForm.timings[2].startSpeed != mainForm.timings[2].stopSpeed) {
                checkBoxTiming3.Checked = true;
                textBoxTiming3Start.Enabled = true;
                textBoxTiming3Start.Text = string.Format("{0:F1}", mainForm.timings[2].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
                textBoxTiming3End.Enabled = true;
                textBoxTiming3End.Text = string.Format("{0:F1}", mainForm.timings[2].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
            }
            if (mainForm.timings[3].startSpeed != mainForm.timings[3].stopSpeed) {
                checkBoxTiming4.Checked = true;
                textBoxTiming4Start.Enabled = true;
                textBoxTiming4Start.Text = string.Format("{0:F1}", mainForm.timings[3].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
                textBoxTiming4End.Enabled = true;
                textBoxTiming4End.Text = string.Format("{0:F1}", mainForm.timings[3].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371));
            }
        }

        /// <summary>
        /// Only an OK result from the folder browser replaces the text; cancelling the browser
        /// keeps the current folder.
        /// </summary>
        private void buttonLogFileFolderBrowse_Click(object sender, EventArgs e) {
            if (folderBrowserDialogLogFiles.ShowDialog() == DialogResult.OK) {
                textBoxLogFolder.Text = folderBrowserDialogLogFiles.SelectedPath;
            }
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor, and fills the two fields that
        /// are not set there.
        /// </summary>
        private void ConfigureDialog_Load(object sender, EventArgs e) {
            textBoxLogFolder.Text = mainForm.LogFileFolder;
            textBoxEmail.Text = mainForm.Email;
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the dialog closes only when this
        /// handler assigns DialogResult.OK. err is reassigned before each check so the catch block
        /// reports the step that failed.
        /// </summary>
        private void buttonConfigureOK_Click(object sender, EventArgs e) {
            // If anything goes wrong here, resume showing configuration menu.
            string err = "Unknown error!";
            try {
                // Ensure that log file directory is valid.
                err = String.Format("{0} is not a valid folder!", textBoxLogFolder.Text);
                // GetAttributes throws for a missing or empty path, and a path that exists but is
                // a file is turned into an exception below, so both cases end in the catch with
                // the folder message.
                FileAttributes attr = File.GetAttributes(textBoxLogFolder.Text);
                if (!((attr & FileAttributes.Directory) == FileAttributes.Directory)) {
                    throw new DirectoryNotFoundException();
                }
            
                // Ensure minimum keep speed and keep accel are valid numbers, if they are specified.
                double keepSpeed = 0.0, keepAccel = 0.0;
                // A blank box leaves the value at 0.0; non-blank text must parse with the current
                // culture.
                if (textBoxKeepSpeed.Text != "" && !double.TryParse(textBoxKeepSpeed.Text, out keepSpeed)) {
                    err = "Invalid minimum keep speed";
                    throw new ArgumentException();
                }
                if (textBoxKeepAccel.Text != "" && !double.TryParse(textBoxKeepAccel.Text, out keepAccel)) {
                    err = "Invalid minimum keep acceleration";
                    throw new ArgumentException();
                }
                // Ensure that e-mail address either matches a valid format or that the box is blank.
                if (textBoxEmail.Text != "" && !Regex.IsMatch(textBoxEmail.Text, "^(?(\")(\"[^\"]+?\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9]{2,24}))$", RegexOptions.IgnoreCase)) {
                    // Reached only for non-blank text that fails the pattern; a blank e-mail is
                    // accepted.
                    err = "Invalid e-mail address";
                    throw new ArgumentException();
                }
                // Ensure timing elements are valid numbers if they are checked.
                double number1, number2;
                // Each checked slot needs two non-negative numbers with stop strictly above start;
                // e.g. 0 to 60 passes, while 60 to 60 fails, which keeps a saved slot from looking
                // unused to the constructor.
                if (checkBoxTiming1.Checked) {
                    if (!double.TryParse(textBoxTiming1Start.Text, out number1) || number1 < 0.0) {
                        err = "Invalid timing #1 start speed";
                        throw new ArgumentException();
                    }
                    if (!double.TryParse(textBoxTiming1End.Text, out number2) || number2 < 0.0) {
                        err = "Invalid timing #1 stop speed";
                        throw new ArgumentException();
                    }
                    if (number2 <= number1) {
                        err = "Stop speed #1 must be greater than start speed #1";
                        throw new ArgumentException();
                    }
                }
                if (checkBoxTiming2.Checked) {
                    if (!double.TryParse(textBoxTiming2Start.Text, out number1) || number1 < 0.0) {
                        err = "Invalid timing #2 start speed";
                        throw new ArgumentException();
                    }
                    if (!double.TryParse(textBoxTiming2End.Text, out number2) || number2 < 0.0) {
                        err = "Invalid timing #2 stop speed";
                        throw new ArgumentException();
                    }
                    if (number2 <= number1) {
                        err = "Stop speed #2 must be greater than start speed #2";
                        throw new ArgumentException();
                    }
                }

                if (checkBoxTiming3.Checked) {
                    if (!double.TryParse(textBoxTiming3Start.Text, out number1) || number1 < 0.0) {
                        err = "Invalid timing #3 start speed";
                        throw new ArgumentException();
                    }
                    if (!double.TryParse(textBoxTiming3End.Text, out number2) || number2 < 0.0) {
                        err = "Invalid timing #3 stop speed";
                        throw new ArgumentException();
                    }
                    if (number2 <= number1) {
                        err = "Stop speed #3 must be greater than start speed #3";
                        throw new ArgumentException();
                    }
                }

                if (checkBoxTiming4.Checked) {
                    if (!double.TryParse(textBoxTiming4Start.Text, out number1) || number1 < 0.0) {
                        err = "Invalid timing #4 start speed";
                        throw new ArgumentException();
                    }
                    if (!double.TryParse(textBoxTiming4End.Text, out number2) || number2 < 0.0) {
                        err = "Invalid timing #4 stop speed";
                        throw new ArgumentException();
                    }
                    if (number2 <= number1) {
                        err = "Stop speed #4 must be greater than start speed #4";
                        throw new ArgumentException();
                    }
                }

                // Update main form's paramauters, if everything went well.
                // Stor speeds always in KPH in mainForm (in case we ever want to write an English-style GLO file).
                if (comboBoxSpeedUnits.SelectedIndex == comboBoxSpeedUnits.Items.IndexOf("KPH")) {
                    // The KPH choice stores the typed values as they are.
                    mainForm.SpeedUnits = SpeedUnits.Kph;
                    mainForm.KeepSpeed = keepSpeed;
                    mainForm.KeepAccel = keepAccel;
                } else {
                    // The MPH choice converts to KPH, e.g. 10 MPH becomes 16.0934. SpeedUnits is
                    // assigned before the timings are built, so the conversions below follow the
                    // units chosen here.
                    mainForm.SpeedUnits = SpeedUnits.Mph;
                    mainForm.KeepSpeed = keepSpeed * 1.60934;
                    mainForm.KeepAccel = keepAccel * 1.60934;
                }
                // A new array of four; any slot whose checkbox is unchecked keeps the default
                // value of timing.
                timing[] timings = new timing[4];
                // Only save timings if they changed, so elapsed will carry over if user doesn't change anything.
                if (checkBoxTiming1.Checked) {
                    // double.Parse sees the same text that already passed TryParse in the
                    // validation above.
                    timings[0] = new timing { startSpeed = (double.Parse(textBoxTiming1Start.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)), stopSpeed = (double.Parse(textBoxTiming1End.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)) };
                    // If both boxes still show exactly what the constructor would display for the
                    // stored slot, the stored timing is kept instead of the re-parsed one.
                    // Example: stored 96.56 KPH shows "60.0" MPH, and re-parsing would give
                    // 96.5604, so reuse keeps the stored value and whatever else that object
                    // carries.
                    if (textBoxTiming1Start.Text == string.Format("{0:F1}", mainForm.timings[0].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371)) && textBoxTiming1End.Text == string.Format("{0:F1}", mainForm.timings[0].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371))) {
                        timings[0] = mainForm.timings[0];
                    }
                }
                if (checkBoxTiming2.Checked) {
                    // Same build-then-reuse step as slot one, for index 1.
                    timings[1] = new timing { startSpeed = (double.Parse(textBoxTiming2Start.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)), stopSpeed = (double.Parse(textBoxTiming2End.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)) };
                    if (textBoxTiming2Start.Text == string.Format("{0:F1}", mainForm.timings[1].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371)) && textBoxTiming2End.Text == string.Format("{0:F1}", mainForm.timings[1].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371))) {
                        timings[1] = mainForm.timings[1];
                    }
                }
                if (checkBoxTiming3.Checked) {
                    // Same build-then-reuse step, for index 2.
                    timings[2] = new timing { startSpeed = (double.Parse(textBoxTiming3Start.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)), stopSpeed = (double.Parse(textBoxTiming3End.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)) };
                    if (textBoxTiming3Start.Text == string.Format("{0:F1}", mainForm.timings[2].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371)) && textBoxTiming3End.Text == string.Format("{0:F1}", mainForm.timings[2].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371))) {
                        timings[2] = mainForm.timings[2];
                    }
                }
                if (checkBoxTiming4.Checked) {
                    // Same build-then-reuse step, for index 3.
                    timings[3] = new timing { startSpeed = (double.Parse(textBoxTiming4Start.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)), stopSpeed = (double.Parse(textBoxTiming4End.Text) * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 1.60934)) };
                    if (textBoxTiming4Start.Text == string.Format("{0:F1}", mainForm.timings[3].startSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371)) && textBoxTiming4End.Text == string.Format("{0:F1}", mainForm.timings[3].stopSpeed * (mainForm.SpeedUnits == SpeedUnits.Kph ? 1.0 : 0.621371))) {
                        timings[3] = mainForm.timings[3];
                    }
                }
                // Replaces the whole array, so unchecked slots are cleared in mainForm.
                mainForm.timings = timings;
                // The folder and e-mail are saved only now, after every check has passed.
                mainForm.LogFileFolder = textBoxLogFolder.Text;
                mainForm.Email = textBoxEmail.Text;
                // Assigning DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            } catch (Exception err2) {
                // None keeps the dialog open so the user can correct the field; the popup shows
                // the step message plus the exception text.
                this.DialogResult = DialogResult.None;
                using (ModalPopup mp = new ModalPopup("Error!", err + "\n(" + err2.Message + ")")) {
                    mp.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The picker receives mainForm and is disposed after use; a result other than OK leaves
        /// the device unchanged.
        /// </summary>
        private void buttonSelectGPS_Click(object sender, EventArgs e) {
            // Use GpsPicker form to find GPS.
            using (GpsPicker picker = new GpsPicker(mainForm)) {
                if (picker.ShowDialog() == DialogResult.OK) {
                    // mainForm is updated here directly, not in the OK handler.
                    mainForm.GpsDevice = (string)picker.comboBoxGpsDeviceList.SelectedItem;
                    textBoxGPS.Text = mainForm.GpsDevice;
                }
            }
        }

        /// <summary>
        /// Enables both boxes when checked; unchecking also empties them, so re-checking starts
        /// blank and validation then requires new values.
        /// </summary>
        private void checkBoxTiming1_CheckedChanged(object sender, EventArgs e) {
            textBoxTiming1Start.Enabled = textBoxTiming1End.Enabled = (checkBoxTiming1.Checked);
            if (!checkBoxTiming1.Checked) {
                textBoxTiming1Start.Text = textBoxTiming1End.Text = "";
            }
        }

        /// <summary>
        /// Same enable-and-clear behaviour for slot two.
        /// </summary>
        private void checkBoxTiming2_CheckedChanged(object sender, EventArgs e) {
            textBoxTiming2Start.Enabled = textBoxTiming2End.Enabled = (checkBoxTiming2.Checked);
            if (!checkBoxTiming2.Checked) {
                textBoxTiming2Start.Text = textBoxTiming2End.Text = "";
            }
        }

        /// <summary>
        /// Same enable-and-clear behaviour for slot three.
        /// </summary>
        private void checkBoxTiming3_CheckedChanged(object sender, EventArgs e) {
            textBoxTiming3Start.Enabled = textBoxTiming3End.Enabled = (checkBoxTiming3.Checked);
            if (!checkBoxTiming3.Checked) {
                textBoxTiming3Start.Text = textBoxTiming3End.Text = "";
            }
        }

        /// <summary>
        /// Same enable-and-clear behaviour for slot four.
        /// </summary>
        private void checkBoxTiming4_CheckedChanged(object sender, EventArgs e) {
            textBoxTiming4Start.Enabled = textBoxTiming4End.Enabled = (checkBoxTiming4.Checked);
            if (!checkBoxTiming4.Checked) {
                textBoxTiming4Start.Text = textBoxTiming4End.Text = "";
            }
        }
    }
}
