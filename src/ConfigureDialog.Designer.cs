namespace glo2vbo {
    partial class ConfigureDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.folderBrowserDialogLogFiles = new System.Windows.Forms.FolderBrowserDialog();
            this.textBoxLogFolder = new System.Windows.Forms.TextBox();
            this.buttonLogFileFolderBrowse = new System.Windows.Forms.Button();
            this.buttonConfigureOK = new System.Windows.Forms.Button();
            this.buttonConfigureCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKeepSpeed = new System.Windows.Forms.TextBox();
            this.labelMinKeepSpeed = new System.Windows.Forms.Label();
            this.comboBoxSpeedUnits = new System.Windows.Forms.ComboBox();
            this.labelMinKeepAccel = new System.Windows.Forms.Label();
            this.textBoxKeepAccel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxGPS = new System.Windows.Forms.TextBox();
            this.buttonSelectGPS = new System.Windows.Forms.Button();
            this.checkBoxTiming1 = new System.Windows.Forms.CheckBox();
            this.textBoxTiming1Start = new System.Windows.Forms.TextBox();
            this.textBoxTiming1End = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxTiming2End = new System.Windows.Forms.TextBox();
            this.textBoxTiming2Start = new System.Windows.Forms.TextBox();
            this.checkBoxTiming2 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxTiming3End = new System.Windows.Forms.TextBox();
            this.textBoxTiming3Start = new System.Windows.Forms.TextBox();
            this.checkBoxTiming3 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxTiming4End = new System.Windows.Forms.TextBox();
            this.textBoxTiming4Start = new System.Windows.Forms.TextBox();
            this.checkBoxTiming4 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // folderBrowserDialogLogFiles
            // 
            this.folderBrowserDialogLogFiles.Description = "Select Logging Folder";
            // 
            // textBoxLogFolder
            // 
            this.textBoxLogFolder.Location = new System.Drawing.Point(17, 265);
            this.textBoxLogFolder.Name = "textBoxLogFolder";
            this.textBoxLogFolder.Size = new System.Drawing.Size(326, 20);
            this.textBoxLogFolder.TabIndex = 16;
            // 
            // buttonLogFileFolderBrowse
            // 
            this.buttonLogFileFolderBrowse.Location = new System.Drawing.Point(349, 265);
            this.buttonLogFileFolderBrowse.Name = "buttonLogFileFolderBrowse";
            this.buttonLogFileFolderBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonLogFileFolderBrowse.TabIndex = 17;
            this.buttonLogFileFolderBrowse.Text = "Browse";
            this.buttonLogFileFolderBrowse.UseVisualStyleBackColor = true;
            this.buttonLogFileFolderBrowse.Click += new System.EventHandler(this.buttonLogFileFolderBrowse_Click);
            // 
            // buttonConfigureOK
            // 
            this.buttonConfigureOK.Location = new System.Drawing.Point(286, 383);
            this.buttonConfigureOK.Name = "buttonConfigureOK";
            this.buttonConfigureOK.Size = new System.Drawing.Size(75, 23);
            this.buttonConfigureOK.TabIndex = 19;
            this.buttonConfigureOK.Text = "OK";
            this.buttonConfigureOK.UseVisualStyleBackColor = true;
            this.buttonConfigureOK.Click += new System.EventHandler(this.buttonConfigureOK_Click);
            // 
            // buttonConfigureCancel
            // 
            this.buttonConfigureCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonConfigureCancel.Location = new System.Drawing.Point(367, 383);
            this.buttonConfigureCancel.Name = "buttonConfigureCancel";
            this.buttonConfigureCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonConfigureCancel.TabIndex = 20;
            this.buttonConfigureCancel.Text = "Cancel";
            this.buttonConfigureCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Logging Folder:";
            // 
            // textBoxKeepSpeed
            // 
            this.textBoxKeepSpeed.Location = new System.Drawing.Point(84, 78);
            this.textBoxKeepSpeed.Name = "textBoxKeepSpeed";
            this.textBoxKeepSpeed.Size = new System.Drawing.Size(118, 20);
            this.textBoxKeepSpeed.TabIndex = 2;
            // 
            // labelMinKeepSpeed
            // 
            this.labelMinKeepSpeed.AutoSize = true;
            this.labelMinKeepSpeed.Location = new System.Drawing.Point(81, 62);
            this.labelMinKeepSpeed.Name = "labelMinKeepSpeed";
            this.labelMinKeepSpeed.Size = new System.Drawing.Size(89, 13);
            this.labelMinKeepSpeed.TabIndex = 6;
            this.labelMinKeepSpeed.Text = "Min Keep Speed:";
            // 
            // comboBoxSpeedUnits
            // 
            this.comboBoxSpeedUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeedUnits.FormattingEnabled = true;
            this.comboBoxSpeedUnits.Items.AddRange(new object[] {
            "MPH",
            "KPH"});
            this.comboBoxSpeedUnits.Location = new System.Drawing.Point(15, 77);
            this.comboBoxSpeedUnits.Name = "comboBoxSpeedUnits";
            this.comboBoxSpeedUnits.Size = new System.Drawing.Size(53, 21);
            this.comboBoxSpeedUnits.TabIndex = 1;
            // 
            // labelMinKeepAccel
            // 
            this.labelMinKeepAccel.AutoSize = true;
            this.labelMinKeepAccel.Location = new System.Drawing.Point(220, 63);
            this.labelMinKeepAccel.Name = "labelMinKeepAccel";
            this.labelMinKeepAccel.Size = new System.Drawing.Size(85, 13);
            this.labelMinKeepAccel.TabIndex = 9;
            this.labelMinKeepAccel.Text = "Min Keep Accel:";
            // 
            // textBoxKeepAccel
            // 
            this.textBoxKeepAccel.Location = new System.Drawing.Point(223, 79);
            this.textBoxKeepAccel.Name = "textBoxKeepAccel";
            this.textBoxKeepAccel.Size = new System.Drawing.Size(118, 20);
            this.textBoxKeepAccel.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Units:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 312);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(247, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Email for vboxtools.com reports (blank to not send):";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(17, 328);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(326, 20);
            this.textBoxEmail.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "GPS Device:";
            // 
            // textBoxGPS
            // 
            this.textBoxGPS.Enabled = false;
            this.textBoxGPS.Location = new System.Drawing.Point(15, 30);
            this.textBoxGPS.Name = "textBoxGPS";
            this.textBoxGPS.Size = new System.Drawing.Size(118, 20);
            this.textBoxGPS.TabIndex = 0;
            this.textBoxGPS.TabStop = false;
            // 
            // buttonSelectGPS
            // 
            this.buttonSelectGPS.Location = new System.Drawing.Point(139, 28);
            this.buttonSelectGPS.Name = "buttonSelectGPS";
            this.buttonSelectGPS.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectGPS.TabIndex = 0;
            this.buttonSelectGPS.Text = "Select...";
            this.buttonSelectGPS.UseVisualStyleBackColor = true;
            this.buttonSelectGPS.Click += new System.EventHandler(this.buttonSelectGPS_Click);
            // 
            // checkBoxTiming1
            // 
            this.checkBoxTiming1.AutoSize = true;
            this.checkBoxTiming1.Location = new System.Drawing.Point(17, 133);
            this.checkBoxTiming1.Name = "checkBoxTiming1";
            this.checkBoxTiming1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTiming1.TabIndex = 4;
            this.checkBoxTiming1.UseVisualStyleBackColor = true;
            this.checkBoxTiming1.CheckedChanged += new System.EventHandler(this.checkBoxTiming1_CheckedChanged);
            // 
            // textBoxTiming1Start
            // 
            this.textBoxTiming1Start.Enabled = false;
            this.textBoxTiming1Start.Location = new System.Drawing.Point(38, 130);
            this.textBoxTiming1Start.Name = "textBoxTiming1Start";
            this.textBoxTiming1Start.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming1Start.TabIndex = 5;
            // 
            // textBoxTiming1End
            // 
            this.textBoxTiming1End.Enabled = false;
            this.textBoxTiming1End.Location = new System.Drawing.Point(122, 130);
            this.textBoxTiming1End.Name = "textBoxTiming1End";
            this.textBoxTiming1End.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming1End.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(100, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "to";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 114);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Local Timings:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(100, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "to";
            // 
            // textBoxTiming2End
            // 
            this.textBoxTiming2End.Enabled = false;
            this.textBoxTiming2End.Location = new System.Drawing.Point(122, 156);
            this.textBoxTiming2End.Name = "textBoxTiming2End";
            this.textBoxTiming2End.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming2End.TabIndex = 9;
            // 
            // textBoxTiming2Start
            // 
            this.textBoxTiming2Start.Enabled = false;
            this.textBoxTiming2Start.Location = new System.Drawing.Point(38, 156);
            this.textBoxTiming2Start.Name = "textBoxTiming2Start";
            this.textBoxTiming2Start.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming2Start.TabIndex = 8;
            // 
            // checkBoxTiming2
            // 
            this.checkBoxTiming2.AutoSize = true;
            this.checkBoxTiming2.Location = new System.Drawing.Point(17, 159);
            this.checkBoxTiming2.Name = "checkBoxTiming2";
            this.checkBoxTiming2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTiming2.TabIndex = 7;
            this.checkBoxTiming2.UseVisualStyleBackColor = true;
            this.checkBoxTiming2.CheckedChanged += new System.EventHandler(this.checkBoxTiming2_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(100, 185);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "to";
            // 
            // textBoxTiming3End
            // 
            this.textBoxTiming3End.Enabled = false;
            this.textBoxTiming3End.Location = new System.Drawing.Point(122, 182);
            this.textBoxTiming3End.Name = "textBoxTiming3End";
            this.textBoxTiming3End.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming3End.TabIndex = 12;
            // 
            // textBoxTiming3Start
            // 
            this.textBoxTiming3Start.Enabled = false;
            this.textBoxTiming3Start.Location = new System.Drawing.Point(38, 182);
            this.textBoxTiming3Start.Name = "textBoxTiming3Start";
            this.textBoxTiming3Start.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming3Start.TabIndex = 11;
            // 
            // checkBoxTiming3
            // 
            this.checkBoxTiming3.AutoSize = true;
            this.checkBoxTiming3.Location = new System.Drawing.Point(17, 185);
            this.checkBoxTiming3.Name = "checkBoxTiming3";
            this.checkBoxTiming3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTiming3.TabIndex = 10;
            this.checkBoxTiming3.UseVisualStyleBackColor = true;
            this.checkBoxTiming3.CheckedChanged += new System.EventHandler(this.checkBoxTiming3_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(100, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "to";
            // 
            // textBoxTiming4End
            // 
            this.textBoxTiming4End.Enabled = false;
            this.textBoxTiming4End.Location = new System.Drawing.Point(122, 208);
            this.textBoxTiming4End.Name = "textBoxTiming4End";
            this.textBoxTiming4End.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming4End.TabIndex = 15;
            // 
            // textBoxTiming4Start
            // 
            this.textBoxTiming4Start.Enabled = false;
            this.textBoxTiming4Start.Location = new System.Drawing.Point(38, 208);
            this.textBoxTiming4Start.Name = "textBoxTiming4Start";
            this.textBoxTiming4Start.Size = new System.Drawing.Size(56, 20);
            this.textBoxTiming4Start.TabIndex = 14;
            // 
            // checkBoxTiming4
            // 
            this.checkBoxTiming4.AutoSize = true;
            this.checkBoxTiming4.Location = new System.Drawing.Point(17, 211);
            this.checkBoxTiming4.Name = "checkBoxTiming4";
            this.checkBoxTiming4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTiming4.TabIndex = 13;
            this.checkBoxTiming4.UseVisualStyleBackColor = true;
            this.checkBoxTiming4.CheckedChanged += new System.EventHandler(this.checkBoxTiming4_CheckedChanged);
            // 
            // ConfigureDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 418);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBoxTiming4End);
            this.Controls.Add(this.textBoxTiming4Start);
            this.Controls.Add(this.checkBoxTiming4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxTiming3End);
            this.Controls.Add(this.textBoxTiming3Start);
            this.Controls.Add(this.checkBoxTiming3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxTiming2End);
            this.Controls.Add(this.textBoxTiming2Start);
            this.Controls.Add(this.checkBoxTiming2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTiming1End);
            this.Controls.Add(this.textBoxTiming1Start);
            this.Controls.Add(this.checkBoxTiming1);
            this.Controls.Add(this.buttonSelectGPS);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxGPS);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxSpeedUnits);
            this.Controls.Add(this.labelMinKeepAccel);
            this.Controls.Add(this.textBoxKeepAccel);
            this.Controls.Add(this.labelMinKeepSpeed);
            this.Controls.Add(this.textBoxKeepSpeed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonConfigureCancel);
            this.Controls.Add(this.buttonConfigureOK);
            this.Controls.Add(this.buttonLogFileFolderBrowse);
            this.Controls.Add(this.textBoxLogFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.ConfigureDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogLogFiles;
        private System.Windows.Forms.Button buttonLogFileFolderBrowse;
        private System.Windows.Forms.Button buttonConfigureOK;
        private System.Windows.Forms.Button buttonConfigureCancel;
        public System.Windows.Forms.TextBox textBoxLogFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxKeepSpeed;
        private System.Windows.Forms.Label labelMinKeepSpeed;
        private System.Windows.Forms.ComboBox comboBoxSpeedUnits;
        private System.Windows.Forms.Label labelMinKeepAccel;
        private System.Windows.Forms.TextBox textBoxKeepAccel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxGPS;
        private System.Windows.Forms.Button buttonSelectGPS;
        private System.Windows.Forms.CheckBox checkBoxTiming1;
        private System.Windows.Forms.TextBox textBoxTiming1Start;
        private System.Windows.Forms.TextBox textBoxTiming1End;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxTiming2End;
        private System.Windows.Forms.TextBox textBoxTiming2Start;
        private System.Windows.Forms.CheckBox checkBoxTiming2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxTiming3End;
        private System.Windows.Forms.TextBox textBoxTiming3Start;
        private System.Windows.Forms.CheckBox checkBoxTiming3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxTiming4End;
        private System.Windows.Forms.TextBox textBoxTiming4Start;
        private System.Windows.Forms.CheckBox checkBoxTiming4;
    }
}
