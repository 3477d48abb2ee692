namespace welroNor
{
    partial class Signals
    {
        /// <summary>
        /// Componenti necessarie alla finestra di progettazione.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MC2ZedGraph zgSignal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpBoxWaveformandPreTriggerLength;
        private System.Windows.Forms.Label lblControlledChannel;
        private System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Shares its click handler with the Apply button, and its text "Done" is what makes that
        /// handler close the window. It is shown only when floating.
        /// </summary>
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.CheckBox chkAutoApply;
        private System.Windows.Forms.GroupBox grpBoxAnalogTrace2;
        private System.Windows.Forms.ListBox lstAnalogTrace2;
        private System.Windows.Forms.ComboBox cmbDigitalTrace2;
        private System.Windows.Forms.GroupBox grpBoxAnalogTrace1;
        private System.Windows.Forms.ListBox lstAnalogTrace1;
        private System.Windows.Forms.ComboBox cmbDigitalTrace1;
        /// <summary>
        /// Exposed through AutoTriggerModeEnabled.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxAutoTrigger;
        private System.Windows.Forms.Label lblLong;
        private System.Windows.Forms.Label lblShort;
        /// <summary>
        /// Position is an index from 0 to its designer Maximum of 3. It is converted to and from
        /// nanoseconds using that Maximum.
        /// </summary>
        private System.Windows.Forms.TrackBar trbRecordLength;
        /// <summary>
        /// Designer maxima are replaced at run time by the spectrum bin limit in
        /// FillEnergySkimParameters.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudEnergySkimLLD;
        private System.Windows.Forms.NumericUpDown nudEnergySkimULD;
        private System.Windows.Forms.ComboBox cmbMonOutProbe;
        private System.Windows.Forms.Label lblMonOutProbe;
        /// <summary>
        /// Checking it prompts a warning, and cancelling unchecks it.
        /// </summary>
        private GroupBoxEnableable gbeMonOutSettings;
        private System.Windows.Forms.Label lblDigitalTrace2;
        private System.Windows.Forms.Label lblDigitalTrace1;
        private System.Windows.Forms.GroupBox gbxDigitalTraces;
        private GroupBoxEnableable gbeEnergySkim;
        private System.Windows.Forms.Label lblEnergySkimULD;
        private System.Windows.Forms.Label lblEnergySkimLLD;
        private GroupBoxEnableable gbeCursors;

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbxDigitalTraces = new System.Windows.Forms.GroupBox();
            this.lblDigitalTrace1 = new System.Windows.Forms.Label();
            this.lblDigitalTrace2 = new System.Windows.Forms.Label();
            this.cmbDigitalTrace2 = new System.Windows.Forms.ComboBox();
            this.cmbDigitalTrace1 = new System.Windows.Forms.ComboBox();
            this.cbxAutoTrigger = new System.Windows.Forms.CheckBox();
            this.grpBoxWaveformandPreTriggerLength = new System.Windows.Forms.GroupBox();
            this.lblLong = new System.Windows.Forms.Label();
            this.lblShort = new System.Windows.Forms.Label();
            this.trbRecordLength = new System.Windows.Forms.TrackBar();
            this.lblControlledChannel = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.chkAutoApply = new System.Windows.Forms.CheckBox();
            this.grpBoxAnalogTrace2 = new System.Windows.Forms.GroupBox();
            this.lstAnalogTrace2 = new System.Windows.Forms.ListBox();
            this.grpBoxAnalogTrace1 = new System.Windows.Forms.GroupBox();
            this.lstAnalogTrace1 = new System.Windows.Forms.ListBox();
            this.gbeCursors = new welroNor.GroupBoxEnableable();
            this.lblCursorsHeightD = new System.Windows.Forms.Label();
            this.lblCursorsTimeD = new System.Windows.Forms.Label();
            this.lblCursorsHeight2 = new System.Windows.Forms.Label();
            this.lblCursorsTime2 = new System.Windows.Forms.Label();
            this.lblCursorsHeight1 = new System.Windows.Forms.Label();
            this.lblCursorsTime1 = new System.Windows.Forms.Label();
            this.cmbCursorTrace2 = new System.Windows.Forms.ComboBox();
            this.lblCursorsDelta = new System.Windows.Forms.Label();
            this.lblCursorsCursor2 = new System.Windows.Forms.Label();
            this.cmbCursorTrace1 = new System.Windows.Forms.ComboBox();
            this.lblCursorsHeight = new System.Windows.Forms.Label();
            this.lblCursorsTime = new System.Windows.Forms.Label();
            this.lblCursorsTrace = new System.Windows.Forms.Label();
            this.lblCursorsCursor1 = new System.Windows.Forms.Label();
            this.gbeEnergySkim = new GroupBoxEnableable();
            this.lblEnergySkimULD = new System.Windows.Forms.Label();
            this.lblEnergySkimLLD = new System.Windows.Forms.Label();
            this.nudEnergySkimLLD = new System.Windows.Forms.NumericUpDown();
            this.nudEnergySkimULD = new System.Windows.Forms.NumericUpDown();
            this.gbeMonOutSettings = new welroNor.GroupBoxEnableable();
            this.cmbMonOutProbe = new System.Windows.Forms.ComboBox();
            this.lblMonOutProbe = new System.Windows.Forms.Label();
            this.zgSignal = new welroNor.MC2ZedGraph();
            this.panel1.SuspendLayout();
            this.gbxDigitalTraces.SuspendLayout();
            this.grpBoxWaveformandPreTriggerLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbRecordLength)).BeginInit();
            this.grpBoxAnalogTrace2.SuspendLayout();
            this.grpBoxAnalogTrace1.SuspendLayout();
            this.gbeCursors.SuspendLayout();
            this.gbeEnergySkim.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergySkimLLD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergySkimULD)).BeginInit();
            this.gbeMonOutSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.gbeCursors);
            this.panel1.Controls.Add(this.gbeEnergySkim);
            this.panel1.Controls.Add(this.gbeMonOutSettings);
            this.panel1.Controls.Add(this.gbxDigitalTraces);
            this.panel1.Controls.Add(this.cbxAutoTrigger);
            this.panel1.Controls.Add(this.grpBoxWaveformandPreTriggerLength);
            this.panel1.Controls.Add(this.lblControlledChannel);
            this.panel1.Controls.Add(this.btnApply);
            this.panel1.Controls.Add(this.btnDone);
            this.panel1.Controls.Add(this.chkAutoApply);
            this.panel1.Controls.Add(this.grpBoxAnalogTrace2);
            this.panel1.Controls.Add(this.grpBoxAnalogTrace1);
            this.panel1.Location = new System.Drawing.Point(755, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(261, 672);
            this.panel1.TabIndex = 5;
            // 
            // gbxDigitalTraces
            // 
            this.gbxDigitalTraces.Controls.Add(this.lblDigitalTrace1);
            this.gbxDigitalTraces.Controls.Add(this.lblDigitalTrace2);
            this.gbxDigitalTraces.Controls.Add(this.cmbDigitalTrace2);
            this.gbxDigitalTraces.Controls.Add(this.cmbDigitalTrace1);
            this.gbxDigitalTraces.Location = new System.Drawing.Point(6, 163);
            this.gbxDigitalTraces.Name = "gbxDigitalTraces";
            this.gbxDigitalTraces.Size = new System.Drawing.Size(248, 68);
            this.gbxDigitalTraces.TabIndex = 46;
            this.gbxDigitalTraces.TabStop = false;
            this.gbxDigitalTraces.Text = "Digital Traces";
            // 
            // lblDigitalTrace1
            // 
            this.lblDigitalTrace1.AutoSize = true;
            this.lblDigitalTrace1.Location = new System.Drawing.Point(25, 21);
            this.lblDigitalTrace1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblDigitalTrace1.Name = "lblDigitalTrace1";
            this.lblDigitalTrace1.Size = new System.Drawing.Size(76, 13);
            this.lblDigitalTrace1.TabIndex = 43;
            this.lblDigitalTrace1.Text = "Digital Trace 1";
            // 
            // lblDigitalTrace2
            // 
            this.lblDigitalTrace2.AutoSize = true;
            this.lblDigitalTrace2.Location = new System.Drawing.Point(146, 21);
            this.lblDigitalTrace2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblDigitalTrace2.Name = "lblDigitalTrace2";
            this.lblDigitalTrace2.Size = new System.Drawing.Size(76, 13);
            this.lblDigitalTrace2.TabIndex = 44;
            this.lblDigitalTrace2.Text = "Digital Trace 2";
            // 
            // cmbDigitalTrace2
            // 
            this.cmbDigitalTrace2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDigitalTrace2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDigitalTrace2.FormattingEnabled = true;
            this.cmbDigitalTrace2.Location = new System.Drawing.Point(127, 37);
            this.cmbDigitalTrace2.Name = "cmbDigitalTrace2";
            this.cmbDigitalTrace2.Size = new System.Drawing.Size(115, 21);
            this.cmbDigitalTrace2.TabIndex = 0;
            this.cmbDigitalTrace2.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // cmbDigitalTrace1
            // 
            this.cmbDigitalTrace1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDigitalTrace1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDigitalTrace1.FormattingEnabled = true;
            this.cmbDigitalTrace1.Location = new System.Drawing.Point(6, 37);
            this.cmbDigitalTrace1.Name = "cmbDigitalTrace1";
            this.cmbDigitalTrace1.Size = new System.Drawing.Size(115, 21);
            this.cmbDigitalTrace1.TabIndex = 0;
            this.cmbDigitalTrace1.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // cbxAutoTrigger
            // 
            this.cbxAutoTrigger.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxAutoTrigger.AutoSize = true;
            this.cbxAutoTrigger.Location = new System.Drawing.Point(181, 5);
            this.cbxAutoTrigger.Name = "cbxAutoTrigger";
            this.cbxAutoTrigger.Size = new System.Drawing.Size(73, 23);
            this.cbxAutoTrigger.TabIndex = 34;
            this.cbxAutoTrigger.Text = "AUTO TRG";
            this.cbxAutoTrigger.UseVisualStyleBackColor = true;
            // 
            // grpBoxWaveformandPreTriggerLength
            // 
            this.grpBoxWaveformandPreTriggerLength.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxWaveformandPreTriggerLength.Controls.Add(this.lblLong);
            this.grpBoxWaveformandPreTriggerLength.Controls.Add(this.lblShort);
            this.grpBoxWaveformandPreTriggerLength.Controls.Add(this.trbRecordLength);
            this.grpBoxWaveformandPreTriggerLength.Location = new System.Drawing.Point(6, 237);
            this.grpBoxWaveformandPreTriggerLength.Name = "grpBoxWaveformandPreTriggerLength";
            this.grpBoxWaveformandPreTriggerLength.Size = new System.Drawing.Size(248, 77);
            this.grpBoxWaveformandPreTriggerLength.TabIndex = 25;
            this.grpBoxWaveformandPreTriggerLength.TabStop = false;
            this.grpBoxWaveformandPreTriggerLength.Text = "Waveform and PreTrigger Length";
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.Location = new System.Drawing.Point(211, 58);
            this.lblLong.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblLong.Name = "lblLong";
            this.lblLong.Size = new System.Drawing.Size(31, 13);
            this.lblLong.TabIndex = 4;
            this.lblLong.Text = "Long";
            // 
            // lblShort
            // 
            this.lblShort.AutoSize = true;
            this.lblShort.Location = new System.Drawing.Point(6, 58);
            this.lblShort.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblShort.Name = "lblShort";
            this.lblShort.Size = new System.Drawing.Size(32, 13);
            this.lblShort.TabIndex = 3;
            this.lblShort.Text = "Short";
            // 
            // trbRecordLength
            // 
            this.trbRecordLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbRecordLength.AutoSize = false;
            this.trbRecordLength.LargeChange = 1;
            this.trbRecordLength.Location = new System.Drawing.Point(6, 19);
            this.trbRecordLength.Maximum = 3;
            this.trbRecordLength.Name = "trbRecordLength";
            this.trbRecordLength.Size = new System.Drawing.Size(236, 36);
            this.trbRecordLength.TabIndex = 2;
            this.trbRecordLength.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trbRecordLength.Value = 2;
            this.trbRecordLength.ValueChanged += new System.EventHandler(this.trbRecordLength_ValueChanged);
            // 
            // lblControlledChannel
            // 
            this.lblControlledChannel.Location = new System.Drawing.Point(6, 5);
            this.lblControlledChannel.Name = "lblControlledChannel";
            this.lblControlledChannel.Size = new System.Drawing.Size(169, 23);
            this.lblControlledChannel.TabIndex = 32;
            this.lblControlledChannel.Text = "<Controlled CH>";
            this.lblControlledChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(201, 563);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(53, 23);
            this.btnApply.TabIndex = 29;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(143, 563);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(52, 23);
            this.btnDone.TabIndex = 28;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // chkAutoApply
            // 
            this.chkAutoApply.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoApply.Location = new System.Drawing.Point(6, 563);
            this.chkAutoApply.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.chkAutoApply.Name = "chkAutoApply";
            this.chkAutoApply.Size = new System.Drawing.Size(69, 23);
            this.chkAutoApply.TabIndex = 26;
            this.chkAutoApply.Text = "Auto Apply";
            this.chkAutoApply.UseVisualStyleBackColor = true;
            this.chkAutoApply.CheckedChanged += new System.EventHandler(this.chkAutoApply_CheckedChanged);
            // 
            // grpBoxAnalogTrace2
            // 
            this.grpBoxAnalogTrace2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpBoxAnalogTrace2.Controls.Add(this.lstAnalogTrace2);
            this.grpBoxAnalogTrace2.Location = new System.Drawing.Point(133, 34);
            this.grpBoxAnalogTrace2.Name = "grpBoxAnalogTrace2";
            this.grpBoxAnalogTrace2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpBoxAnalogTrace2.Size = new System.Drawing.Size(121, 123);
            this.grpBoxAnalogTrace2.TabIndex = 22;
            this.grpBoxAnalogTrace2.TabStop = false;
            this.grpBoxAnalogTrace2.Text = "Analog 2";
            // 
            // lstAnalogTrace2
            // 
            this.lstAnalogTrace2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAnalogTrace2.FormattingEnabled = true;
            this.lstAnalogTrace2.Location = new System.Drawing.Point(3, 16);
            this.lstAnalogTrace2.Name = "lstAnalogTrace2";
            this.lstAnalogTrace2.Size = new System.Drawing.Size(115, 104);
            this.lstAnalogTrace2.TabIndex = 3;
            this.lstAnalogTrace2.SelectedIndexChanged += new System.EventHandler(this.lstGeneral_SelectedIndexChanged);
            // 
            // grpBoxAnalogTrace1
            // 
            this.grpBoxAnalogTrace1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpBoxAnalogTrace1.Controls.Add(this.lstAnalogTrace1);
            this.grpBoxAnalogTrace1.Location = new System.Drawing.Point(6, 34);
            this.grpBoxAnalogTrace1.Name = "grpBoxAnalogTrace1";
            this.grpBoxAnalogTrace1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpBoxAnalogTrace1.Size = new System.Drawing.Size(121, 123);
            this.grpBoxAnalogTrace1.TabIndex = 21;
            this.grpBoxAnalogTrace1.TabStop = false;
            this.grpBoxAnalogTrace1.Text = "Analog 1";
            // 
            // lstAnalogTrace1
            // 
            this.lstAnalogTrace1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAnalogTrace1.FormattingEnabled = true;
            this.lstAnalogTrace1.Location = new System.Drawing.Point(3, 16);
            this.lstAnalogTrace1.Name = "lstAnalogTrace1";
            this.lstAnalogTrace1.Size = new System.Drawing.Size(115, 104);
            this.lstAnalogTrace1.TabIndex = 1;
            this.lstAnalogTrace1.SelectedIndexChanged += new System.EventHandler(this.lstGeneral_SelectedIndexChanged);
            // 
            // gbeCursors
            // 
            this.gbeCursors.Checked = true;
            this.gbeCursors.Controls.Add(this.lblCursorsHeightD);
            this.gbeCursors.Controls.Add(this.lblCursorsTimeD);
            this.gbeCursors.Controls.Add(this.lblCursorsHeight2);
            this.gbeCursors.Controls.Add(this.lblCursorsTime2);
            this.gbeCursors.Controls.Add(this.lblCursorsHeight1);
            this.gbeCursors.Controls.Add(this.lblCursorsTime1);
            this.gbeCursors.Controls.Add(this.cmbCursorTrace2);
            this.gbeCursors.Controls.Add(this.lblCursorsDelta);
            this.gbeCursors.Controls.Add(this.lblCursorsCursor2);
            this.gbeCursors.Controls.Add(this.cmbCursorTrace1);
            this.gbeCursors.Controls.Add(this.lblCursorsHeight);
            this.gbeCursors.Controls.Add(this.lblCursorsTime);
            this.gbeCursors.Controls.Add(this.lblCursorsTrace);
            this.gbeCursors.Controls.Add(this.lblCursorsCursor1);
            this.gbeCursors.Location = new System.Drawing.Point(6, 440);
            this.gbeCursors.Name = "gbeCursors";
            this.gbeCursors.Size = new System.Drawing.Size(248, 117);
            this.gbeCursors.TabIndex = 50;
            this.gbeCursors.TabStop = false;
            this.gbeCursors.Text = "     Cursors";
            // 
            // lblCursorsHeightD
            // 
            this.lblCursorsHeightD.Location = new System.Drawing.Point(175, 91);
            this.lblCursorsHeightD.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsHeightD.Name = "lblCursorsHeightD";
            this.lblCursorsHeightD.Size = new System.Drawing.Size(54, 20);
            this.lblCursorsHeightD.TabIndex = 17;
            this.lblCursorsHeightD.Text = "0";
            this.lblCursorsHeightD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsTimeD
            // 
            this.lblCursorsTimeD.Location = new System.Drawing.Point(130, 91);
            this.lblCursorsTimeD.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsTimeD.Name = "lblCursorsTimeD";
            this.lblCursorsTimeD.Size = new System.Drawing.Size(38, 20);
            this.lblCursorsTimeD.TabIndex = 16;
            this.lblCursorsTimeD.Text = "0";
            this.lblCursorsTimeD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsHeight2
            // 
            this.lblCursorsHeight2.ForeColor = System.Drawing.Color.Green;
            this.lblCursorsHeight2.Location = new System.Drawing.Point(175, 64);
            this.lblCursorsHeight2.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsHeight2.Name = "lblCursorsHeight2";
            this.lblCursorsHeight2.Size = new System.Drawing.Size(54, 21);
            this.lblCursorsHeight2.TabIndex = 15;
            this.lblCursorsHeight2.Text = "0";
            this.lblCursorsHeight2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsTime2
            // 
            this.lblCursorsTime2.ForeColor = System.Drawing.Color.Green;
            this.lblCursorsTime2.Location = new System.Drawing.Point(130, 64);
            this.lblCursorsTime2.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsTime2.Name = "lblCursorsTime2";
            this.lblCursorsTime2.Size = new System.Drawing.Size(38, 21);
            this.lblCursorsTime2.TabIndex = 14;
            this.lblCursorsTime2.Text = "0";
            this.lblCursorsTime2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsHeight1
            // 
            this.lblCursorsHeight1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblCursorsHeight1.Location = new System.Drawing.Point(174, 37);
            this.lblCursorsHeight1.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsHeight1.Name = "lblCursorsHeight1";
            this.lblCursorsHeight1.Size = new System.Drawing.Size(55, 21);
            this.lblCursorsHeight1.TabIndex = 13;
            this.lblCursorsHeight1.Text = "0";
            this.lblCursorsHeight1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsTime1
            // 
            this.lblCursorsTime1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblCursorsTime1.Location = new System.Drawing.Point(130, 37);
            this.lblCursorsTime1.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsTime1.Name = "lblCursorsTime1";
            this.lblCursorsTime1.Size = new System.Drawing.Size(38, 21);
            this.lblCursorsTime1.TabIndex = 12;
            this.lblCursorsTime1.Text = "0";
            this.lblCursorsTime1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCursorTrace2
            // 
            this.cmbCursorTrace2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCursorTrace2.FormattingEnabled = true;
            this.cmbCursorTrace2.Items.AddRange(new object[] {
            "Analog 1",
            "Analog 2",
            "Digital 1",
            "Digital 2"});
            this.cmbCursorTrace2.Location = new System.Drawing.Point(58, 64);
            this.cmbCursorTrace2.Name = "cmbCursorTrace2";
            this.cmbCursorTrace2.Size = new System.Drawing.Size(66, 21);
            this.cmbCursorTrace2.TabIndex = 11;
            // 
            // lblCursorsDelta
            // 
            this.lblCursorsDelta.Location = new System.Drawing.Point(6, 91);
            this.lblCursorsDelta.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsDelta.Name = "lblCursorsDelta";
            this.lblCursorsDelta.Size = new System.Drawing.Size(46, 20);
            this.lblCursorsDelta.TabIndex = 10;
            this.lblCursorsDelta.Text = "Delta";
            this.lblCursorsDelta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCursorsCursor2
            // 
            this.lblCursorsCursor2.ForeColor = System.Drawing.Color.Green;
            this.lblCursorsCursor2.Location = new System.Drawing.Point(6, 64);
            this.lblCursorsCursor2.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsCursor2.Name = "lblCursorsCursor2";
            this.lblCursorsCursor2.Size = new System.Drawing.Size(46, 21);
            this.lblCursorsCursor2.TabIndex = 9;
            this.lblCursorsCursor2.Text = "Cursor 2";
            this.lblCursorsCursor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCursorTrace1
            // 
            this.cmbCursorTrace1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCursorTrace1.FormattingEnabled = true;
            this.cmbCursorTrace1.Items.AddRange(new object[] {
            "Analog 1",
            "Analog 2",
            "Digital 1",
            "Digital 2"});
            this.cmbCursorTrace1.Location = new System.Drawing.Point(58, 37);
            this.cmbCursorTrace1.Name = "cmbCursorTrace1";
            this.cmbCursorTrace1.Size = new System.Drawing.Size(66, 21);
            this.cmbCursorTrace1.TabIndex = 8;
            // 
            // lblCursorsHeight
            // 
            this.lblCursorsHeight.Location = new System.Drawing.Point(174, 16);
            this.lblCursorsHeight.Name = "lblCursorsHeight";
            this.lblCursorsHeight.Size = new System.Drawing.Size(55, 13);
            this.lblCursorsHeight.TabIndex = 6;
            this.lblCursorsHeight.Text = "Height (%)";
            this.lblCursorsHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsTime
            // 
            this.lblCursorsTime.Location = new System.Drawing.Point(130, 16);
            this.lblCursorsTime.Name = "lblCursorsTime";
            this.lblCursorsTime.Size = new System.Drawing.Size(38, 13);
            this.lblCursorsTime.TabIndex = 5;
            this.lblCursorsTime.Text = "Time (us)";
            this.lblCursorsTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsTrace
            // 
            this.lblCursorsTrace.Location = new System.Drawing.Point(58, 16);
            this.lblCursorsTrace.Name = "lblCursorsTrace";
            this.lblCursorsTrace.Size = new System.Drawing.Size(66, 13);
            this.lblCursorsTrace.TabIndex = 4;
            this.lblCursorsTrace.Text = "Trace";
            this.lblCursorsTrace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCursorsCursor1
            // 
            this.lblCursorsCursor1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblCursorsCursor1.Location = new System.Drawing.Point(6, 37);
            this.lblCursorsCursor1.Margin = new System.Windows.Forms.Padding(3);
            this.lblCursorsCursor1.Name = "lblCursorsCursor1";
            this.lblCursorsCursor1.Size = new System.Drawing.Size(46, 21);
            this.lblCursorsCursor1.TabIndex = 0;
            this.lblCursorsCursor1.Text = "Cursor 1";
            this.lblCursorsCursor1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbeEnergySkim
            // 
            this.gbeEnergySkim.Checked = true;
            this.gbeEnergySkim.Controls.Add(this.lblEnergySkimULD);
            this.gbeEnergySkim.Controls.Add(this.lblEnergySkimLLD);
            this.gbeEnergySkim.Controls.Add(this.nudEnergySkimLLD);
            this.gbeEnergySkim.Controls.Add(this.nudEnergySkimULD);
            this.gbeEnergySkim.Location = new System.Drawing.Point(6, 381);
            this.gbeEnergySkim.Name = "gbeEnergySkim";
            this.gbeEnergySkim.Size = new System.Drawing.Size(248, 52);
            this.gbeEnergySkim.TabIndex = 47;
            this.gbeEnergySkim.TabStop = false;
            this.gbeEnergySkim.Text = "     Energy Skim (ADC Channels)";
            this.gbeEnergySkim.CheckedChanged += new System.EventHandler(this.gbeEnergySkim_CheckedChanged);
            // 
            // lblEnergySkimULD
            // 
            this.lblEnergySkimULD.AutoSize = true;
            this.lblEnergySkimULD.Location = new System.Drawing.Point(126, 21);
            this.lblEnergySkimULD.Name = "lblEnergySkimULD";
            this.lblEnergySkimULD.Size = new System.Drawing.Size(29, 13);
            this.lblEnergySkimULD.TabIndex = 40;
            this.lblEnergySkimULD.Text = "ULD";
            // 
            // lblEnergySkimLLD
            // 
            this.lblEnergySkimLLD.AutoSize = true;
            this.lblEnergySkimLLD.Location = new System.Drawing.Point(6, 21);
            this.lblEnergySkimLLD.Name = "lblEnergySkimLLD";
            this.lblEnergySkimLLD.Size = new System.Drawing.Size(27, 13);
            this.lblEnergySkimLLD.TabIndex = 39;
            this.lblEnergySkimLLD.Text = "LLD";
            // 
            // nudEnergySkimLLD
            // 
            this.nudEnergySkimLLD.Location = new System.Drawing.Point(39, 19);
            this.nudEnergySkimLLD.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.nudEnergySkimLLD.Name = "nudEnergySkimLLD";
            this.nudEnergySkimLLD.Size = new System.Drawing.Size(81, 20);
            this.nudEnergySkimLLD.TabIndex = 36;
            this.nudEnergySkimLLD.ValueChanged += new System.EventHandler(this.nudGeneric_ValueChanged);
            // 
            // nudEnergySkimULD
            // 
            this.nudEnergySkimULD.Location = new System.Drawing.Point(161, 19);
            this.nudEnergySkimULD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudEnergySkimULD.Name = "nudEnergySkimULD";
            this.nudEnergySkimULD.Size = new System.Drawing.Size(81, 20);
            this.nudEnergySkimULD.TabIndex = 38;
            this.nudEnergySkimULD.ValueChanged += new System.EventHandler(this.nudGeneric_ValueChanged);
            // 
            // gbeMonOutSettings
            // 
            this.gbeMonOutSettings.Checked = false;
            this.gbeMonOutSettings.Controls.Add(this.cmbMonOutProbe);
            this.gbeMonOutSettings.Controls.Add(this.lblMonOutProbe);
            this.gbeMonOutSettings.Location = new System.Drawing.Point(6, 320);
            this.gbeMonOutSettings.Name = "gbeMonOutSettings";
            this.gbeMonOutSettings.Size = new System.Drawing.Size(248, 55);
            this.gbeMonOutSettings.TabIndex = 41;
            this.gbeMonOutSettings.TabStop = false;
            this.gbeMonOutSettings.Text = "     Enable Mon. Out";
            this.gbeMonOutSettings.CheckedChanged += new System.EventHandler(this.gbeMonOutSettings_CheckedChanged);
            // 
            // cmbMonOutProbe
            // 
            this.cmbMonOutProbe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonOutProbe.FormattingEnabled = true;
            this.cmbMonOutProbe.Location = new System.Drawing.Point(77, 19);
            this.cmbMonOutProbe.Name = "cmbMonOutProbe";
            this.cmbMonOutProbe.Size = new System.Drawing.Size(133, 21);
            this.cmbMonOutProbe.TabIndex = 39;
            // 
            // lblMonOutProbe
            // 
            this.lblMonOutProbe.AutoSize = true;
            this.lblMonOutProbe.Location = new System.Drawing.Point(34, 22);
            this.lblMonOutProbe.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblMonOutProbe.Name = "lblMonOutProbe";
            this.lblMonOutProbe.Size = new System.Drawing.Size(35, 13);
            this.lblMonOutProbe.TabIndex = 40;
            this.lblMonOutProbe.Text = "Probe";
            // 
            // zgSignal
            // 
            this.zgSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zgSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.zgSignal.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zgSignal.IsSynchronizeXAxes = true;
            this.zgSignal.IsSynchronizeYAxes = true;
            this.zgSignal.IsZoomOnMouseCenter = true;
            this.zgSignal.Location = new System.Drawing.Point(0, 0);
            this.zgSignal.Margin = new System.Windows.Forms.Padding(0);
            this.zgSignal.Name = "zgSignal";
            this.zgSignal.PanButtons = System.Windows.Forms.MouseButtons.None;
            this.zgSignal.PanButtons2 = System.Windows.Forms.MouseButtons.None;
            this.zgSignal.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zgSignal.ScrollGrace = 0;
            this.zgSignal.ScrollMaxX = 0;
            this.zgSignal.ScrollMaxY = 0;
            this.zgSignal.ScrollMaxY2 = 0;
            this.zgSignal.ScrollMinX = 0;
            this.zgSignal.ScrollMinY = 0;
            this.zgSignal.ScrollMinY2 = 0;
            this.zgSignal.SelectModifierKeys = System.Windows.Forms.Keys.None;
            this.zgSignal.Size = new System.Drawing.Size(755, 672);
            this.zgSignal.TabIndex = 4;
            this.zgSignal.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zgSignal_ContextMenuBuilder);
            this.zgSignal.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zgSignal_MouseDownEvent);
            this.zgSignal.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.zgSignal_PreviewKeyDown);
            // 
            // Signals
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.ClientSize = new System.Drawing.Size(1016, 672);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.zgSignal);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Signals";
            this.Tag = "Main Spectrum.htm";
            this.Text = "Signals";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Signals_FormClosing);
            this.Load += new System.EventHandler(this.Signals_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Signals_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbxDigitalTraces.ResumeLayout(false);
            this.gbxDigitalTraces.PerformLayout();
            this.grpBoxWaveformandPreTriggerLength.ResumeLayout(false);
            this.grpBoxWaveformandPreTriggerLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbRecordLength)).EndInit();
            this.grpBoxAnalogTrace2.ResumeLayout(false);
            this.grpBoxAnalogTrace1.ResumeLayout(false);
            this.gbeCursors.ResumeLayout(false);
            this.gbeEnergySkim.ResumeLayout(false);
            this.gbeEnergySkim.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergySkimLLD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergySkimULD)).EndInit();
            this.gbeMonOutSettings.ResumeLayout(false);
            this.gbeMonOutSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCursorsHeight;
        private System.Windows.Forms.Label lblCursorsTime;
        private System.Windows.Forms.Label lblCursorsTrace;
        private System.Windows.Forms.Label lblCursorsCursor1;
        /// <summary>
        /// Item order Analog 1 to Digital 2 must match curve indexes 2 to 5, since the selected
        /// index is stored as the cursor's trace position.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCursorTrace1;
        private System.Windows.Forms.Label lblCursorsDelta;
        private System.Windows.Forms.ComboBox cmbCursorTrace2;
        private System.Windows.Forms.Label lblCursorsHeight2;
        private System.Windows.Forms.Label lblCursorsTime2;
        private System.Windows.Forms.Label lblCursorsHeight1;
        private System.Windows.Forms.Label lblCursorsTime1;
        private System.Windows.Forms.Label lblCursorsHeightD;
        private System.Windows.Forms.Label lblCursorsTimeD;
        private System.Windows.Forms.Label lblCursorsCursor2;


    }
}
