namespace glo2vbo
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelAlt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSats = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonLog = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelDebug = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.listBoxFiles = new System.Windows.Forms.ListBox();
            this.buttonListBoxUpload = new System.Windows.Forms.Button();
            this.buttonListBoxDelete = new System.Windows.Forms.Button();
            this.labelTiming1Range = new System.Windows.Forms.Label();
            this.labelTiming1Result = new System.Windows.Forms.Label();
            this.labelTiming2Result = new System.Windows.Forms.Label();
            this.labelTiming2Range = new System.Windows.Forms.Label();
            this.labelTiming3Result = new System.Windows.Forms.Label();
            this.labelTiming3Range = new System.Windows.Forms.Label();
            this.labelTiming4Result = new System.Windows.Forms.Label();
            this.labelTiming4Range = new System.Windows.Forms.Label();
            this.checkBoxAutoNewFile = new System.Windows.Forms.CheckBox();
            this.checkBoxNMEA = new System.Windows.Forms.CheckBox();
            this.textBoxZeroSpeed = new System.Windows.Forms.TextBox();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.labelAccel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Speed:";
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpeed.Location = new System.Drawing.Point(104, 111);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(35, 24);
            this.labelSpeed.TabIndex = 1;
            this.labelSpeed.Text = "0.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(51, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Alt:";
            // 
            // labelAlt
            // 
            this.labelAlt.AutoSize = true;
            this.labelAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlt.Location = new System.Drawing.Point(104, 159);
            this.labelAlt.Name = "labelAlt";
            this.labelAlt.Size = new System.Drawing.Size(35, 24);
            this.labelAlt.TabIndex = 3;
            this.labelAlt.Text = "0.0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(37, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sats:";
            // 
            // labelSats
            // 
            this.labelSats.AutoSize = true;
            this.labelSats.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSats.Location = new System.Drawing.Point(105, 181);
            this.labelSats.Name = "labelSats";
            this.labelSats.Size = new System.Drawing.Size(20, 24);
            this.labelSats.TabIndex = 5;
            this.labelSats.Text = "0";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Enabled = false;
            this.buttonConnect.Location = new System.Drawing.Point(12, 27);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 8;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(236, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Log Name:";
            // 
            // buttonLog
            // 
            this.buttonLog.Enabled = false;
            this.buttonLog.Location = new System.Drawing.Point(428, 60);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(75, 23);
            this.buttonLog.TabIndex = 11;
            this.buttonLog.Text = "Start";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(547, 24);
            this.menuStrip1.TabIndex = 14;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.ShortcutKeyDisplayString = "Alt+C";
            this.configureToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.configureToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.configureToolStripMenuItem.Text = "Configure...";
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.aboutToolStripMenuItem.Text = "About gpstimer";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // labelDebug
            // 
            this.labelDebug.AutoSize = true;
            this.labelDebug.Location = new System.Drawing.Point(9, 62);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.Size = new System.Drawing.Size(49, 13);
            this.labelDebug.TabIndex = 15;
            this.labelDebug.Text = " [debug] ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(234, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 24);
            this.label6.TabIndex = 17;
            this.label6.Text = "0 Cal:";
            // 
            // listBoxFiles
            // 
            this.listBoxFiles.FormattingEnabled = true;
            this.listBoxFiles.Location = new System.Drawing.Point(241, 181);
            this.listBoxFiles.Name = "listBoxFiles";
            this.listBoxFiles.Size = new System.Drawing.Size(263, 121);
            this.listBoxFiles.TabIndex = 20;
            this.listBoxFiles.SelectedIndexChanged += new System.EventHandler(this.listBoxFiles_SelectedIndexChanged);
            // 
            // buttonListBoxUpload
            // 
            this.buttonListBoxUpload.Enabled = false;
            this.buttonListBoxUpload.Location = new System.Drawing.Point(241, 312);
            this.buttonListBoxUpload.Name = "buttonListBoxUpload";
            this.buttonListBoxUpload.Size = new System.Drawing.Size(75, 23);
            this.buttonListBoxUpload.TabIndex = 21;
            this.buttonListBoxUpload.Text = "Analyze";
            this.buttonListBoxUpload.UseVisualStyleBackColor = true;
            this.buttonListBoxUpload.Click += new System.EventHandler(this.buttonListBoxUpload_Click);
            // 
            // buttonListBoxDelete
            // 
            this.buttonListBoxDelete.Enabled = false;
            this.buttonListBoxDelete.Location = new System.Drawing.Point(322, 312);
            this.buttonListBoxDelete.Name = "buttonListBoxDelete";
            this.buttonListBoxDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonListBoxDelete.TabIndex = 22;
            this.buttonListBoxDelete.Text = "Delete";
            this.buttonListBoxDelete.UseVisualStyleBackColor = true;
            this.buttonListBoxDelete.Click += new System.EventHandler(this.buttonListBoxDelete_Click);
            // 
            // labelTiming1Range
            // 
            this.labelTiming1Range.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming1Range.Location = new System.Drawing.Point(19, 239);
            this.labelTiming1Range.Name = "labelTiming1Range";
            this.labelTiming1Range.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTiming1Range.Size = new System.Drawing.Size(71, 17);
            this.labelTiming1Range.TabIndex = 23;
            this.labelTiming1Range.Text = "test";
            // 
            // labelTiming1Result
            // 
            this.labelTiming1Result.AutoSize = true;
            this.labelTiming1Result.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming1Result.Location = new System.Drawing.Point(106, 239);
            this.labelTiming1Result.Name = "labelTiming1Result";
            this.labelTiming1Result.Size = new System.Drawing.Size(43, 17);
            this.labelTiming1Result.TabIndex = 24;
            this.labelTiming1Result.Text = "result";
            this.labelTiming1Result.Click += new System.EventHandler(this.labelTiming1Result_Click);
            // 
            // labelTiming2Result
            // 
            this.labelTiming2Result.AutoSize = true;
            this.labelTiming2Result.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming2Result.Location = new System.Drawing.Point(106, 256);
            this.labelTiming2Result.Name = "labelTiming2Result";
            this.labelTiming2Result.Size = new System.Drawing.Size(43, 17);
            this.labelTiming2Result.TabIndex = 26;
            this.labelTiming2Result.Text = "result";
            this.labelTiming2Result.Click += new System.EventHandler(this.labelTiming2Result_Click);
            // 
            // labelTiming2Range
            // 
            this.labelTiming2Range.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming2Range.Location = new System.Drawing.Point(19, 256);
            this.labelTiming2Range.Name = "labelTiming2Range";
            this.labelTiming2Range.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTiming2Range.Size = new System.Drawing.Size(71, 17);
            this.labelTiming2Range.TabIndex = 25;
            this.labelTiming2Range.Text = "test";
            // 
            // labelTiming3Result
            // 
            this.labelTiming3Result.AutoSize = true;
            this.labelTiming3Result.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming3Result.Location = new System.Drawing.Point(106, 273);
            this.labelTiming3Result.Name = "labelTiming3Result";
            this.labelTiming3Result.Size = new System.Drawing.Size(43, 17);
            this.labelTiming3Result.TabIndex = 28;
            this.labelTiming3Result.Text = "result";
            this.labelTiming3Result.Click += new System.EventHandler(this.labelTiming3Result_Click);
            // 
            // labelTiming3Range
            // 
            this.labelTiming3Range.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming3Range.Location = new System.Drawing.Point(19, 273);
            this.labelTiming3Range.Name = "labelTiming3Range";
            this.labelTiming3Range.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTiming3Range.Size = new System.Drawing.Size(71, 17);
            this.labelTiming3Range.TabIndex = 27;
            this.labelTiming3Range.Text = "test";
            // 
            // labelTiming4Result
            // 
            this.labelTiming4Result.AutoSize = true;
            this.labelTiming4Result.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming4Result.Location = new System.Drawing.Point(106, 290);
            this.labelTiming4Result.Name = "labelTiming4Result";
            this.labelTiming4Result.Size = new System.Drawing.Size(43, 17);
            this.labelTiming4Result.TabIndex = 30;
            this.labelTiming4Result.Text = "result";
            this.labelTiming4Result.Click += new System.EventHandler(this.labelTiming4Result_Click);
            // 
            // labelTiming4Range
            // 
            this.labelTiming4Range.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTiming4Range.Location = new System.Drawing.Point(19, 290);
            this.labelTiming4Range.Name = "labelTiming4Range";
            this.labelTiming4Range.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTiming4Range.Size = new System.Drawing.Size(71, 17);
            this.labelTiming4Range.TabIndex = 29;
            this.labelTiming4Range.Text = "test";
            // 
            // checkBoxAutoNewFile
            // 
            this.checkBoxAutoNewFile.AutoSize = true;
            this.checkBoxAutoNewFile.Checked = global::glo2vbo.Properties.Settings.Default.AutoFile;
            this.checkBoxAutoNewFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::glo2vbo.Properties.Settings.Default, "AutoFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxAutoNewFile.Location = new System.Drawing.Point(358, 27);
            this.checkBoxAutoNewFile.Name = "checkBoxAutoNewFile";
            this.checkBoxAutoNewFile.Size = new System.Drawing.Size(113, 17);
            this.checkBoxAutoNewFile.TabIndex = 19;
            this.checkBoxAutoNewFile.Text = "Auto File Advance";
            this.checkBoxAutoNewFile.UseVisualStyleBackColor = true;
            this.checkBoxAutoNewFile.CheckedChanged += new System.EventHandler(this.checkBoxAutoNewFile_CheckedChanged);
            // 
            // checkBoxNMEA
            // 
            this.checkBoxNMEA.AutoSize = true;
            this.checkBoxNMEA.Checked = global::glo2vbo.Properties.Settings.Default.NMEA;
            this.checkBoxNMEA.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::glo2vbo.Properties.Settings.Default, "NMEA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxNMEA.Location = new System.Drawing.Point(241, 27);
            this.checkBoxNMEA.Name = "checkBoxNMEA";
            this.checkBoxNMEA.Size = new System.Drawing.Size(111, 17);
            this.checkBoxNMEA.TabIndex = 18;
            this.checkBoxNMEA.Text = "Save NMEA Data";
            this.checkBoxNMEA.UseVisualStyleBackColor = true;
            this.checkBoxNMEA.CheckedChanged += new System.EventHandler(this.checkBoxNMEA_CheckedChanged);
            // 
            // textBoxZeroSpeed
            // 
            this.textBoxZeroSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::glo2vbo.Properties.Settings.Default, "MinSpeed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxZeroSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxZeroSpeed.Location = new System.Drawing.Point(301, 108);
            this.textBoxZeroSpeed.Name = "textBoxZeroSpeed";
            this.textBoxZeroSpeed.Size = new System.Drawing.Size(100, 29);
            this.textBoxZeroSpeed.TabIndex = 16;
            this.textBoxZeroSpeed.Text = global::glo2vbo.Properties.Settings.Default.MinSpeed;
            this.textBoxZeroSpeed.TextChanged += new System.EventHandler(this.textBoxZeroSpeed_TextChanged);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::glo2vbo.Properties.Settings.Default, "VboFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxFilename.Location = new System.Drawing.Point(301, 62);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(121, 20);
            this.textBoxFilename.TabIndex = 13;
            this.textBoxFilename.Text = global::glo2vbo.Properties.Settings.Default.VboFile;
            // 
            // labelAccel
            // 
            this.labelAccel.AutoSize = true;
            this.labelAccel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAccel.Location = new System.Drawing.Point(104, 135);
            this.labelAccel.Name = "labelAccel";
            this.labelAccel.Size = new System.Drawing.Size(35, 24);
            this.labelAccel.TabIndex = 32;
            this.labelAccel.Text = "0.0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(24, 135);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 24);
            this.label7.TabIndex = 31;
            this.label7.Text = "Accel:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 376);
            this.Controls.Add(this.labelAccel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelTiming4Result);
            this.Controls.Add(this.labelTiming4Range);
            this.Controls.Add(this.labelTiming3Result);
            this.Controls.Add(this.labelTiming3Range);
            this.Controls.Add(this.labelTiming2Result);
            this.Controls.Add(this.labelTiming2Range);
            this.Controls.Add(this.labelTiming1Result);
            this.Controls.Add(this.labelTiming1Range);
            this.Controls.Add(this.buttonListBoxDelete);
            this.Controls.Add(this.buttonListBoxUpload);
            this.Controls.Add(this.listBoxFiles);
            this.Controls.Add(this.checkBoxAutoNewFile);
            this.Controls.Add(this.checkBoxNMEA);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxZeroSpeed);
            this.Controls.Add(this.labelDebug);
            this.Controls.Add(this.textBoxFilename);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonLog);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.labelSats);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelAlt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelSpeed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "gpstimer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelAlt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelSats;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.TextBox textBoxFilename;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.TextBox textBoxZeroSpeed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxNMEA;
        private System.Windows.Forms.CheckBox checkBoxAutoNewFile;
        private System.Windows.Forms.ListBox listBoxFiles;
        private System.Windows.Forms.Button buttonListBoxUpload;
        private System.Windows.Forms.Button buttonListBoxDelete;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.Label labelTiming1Range;
        private System.Windows.Forms.Label labelTiming1Result;
        private System.Windows.Forms.Label labelTiming2Result;
        private System.Windows.Forms.Label labelTiming2Range;
        private System.Windows.Forms.Label labelTiming3Result;
        private System.Windows.Forms.Label labelTiming3Range;
        private System.Windows.Forms.Label labelTiming4Result;
        private System.Windows.Forms.Label labelTiming4Range;
        private System.Windows.Forms.Label labelAccel;
        private System.Windows.Forms.Label label7;
    }
}
