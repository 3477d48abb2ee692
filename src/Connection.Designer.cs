namespace welroNor
{
    partial class Connection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pibConnectionStatus = new System.Windows.Forms.PictureBox();
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.barionButton1 = new BarionControls.BarionButton();
            this.btnConnect = new BarionControls.BarionButton();
            this.pibCAEN = new System.Windows.Forms.PictureBox();
            this.cmbDeviceFamily = new System.Windows.Forms.ComboBox();
            this.lblDeviceFamily = new System.Windows.Forms.Label();
            this.gbxBoardInfos = new System.Windows.Forms.GroupBox();
            this.tlpBoardInfos = new System.Windows.Forms.TableLayoutPanel();
            this.lblLicenseValue = new System.Windows.Forms.Label();
            this.lblChannelsValue = new System.Windows.Forms.Label();
            this.lblROC_FirmwareRelValue = new System.Windows.Forms.Label();
            this.lblSerialNumberValue = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblROC_FirmwareRel = new System.Windows.Forms.Label();
            this.lblAMC_FirmwareRel = new System.Windows.Forms.Label();
            this.lblChannels = new System.Windows.Forms.Label();
            this.lblModelName = new System.Windows.Forms.Label();
            this.lblModelNameValue = new System.Windows.Forms.Label();
            this.lblAMC_FirmwareRelValue = new System.Windows.Forms.Label();
            this.gbxParameters = new System.Windows.Forms.GroupBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pibConnectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pibCAEN)).BeginInit();
            this.gbxBoardInfos.SuspendLayout();
            this.tlpBoardInfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (2)))), ((int) (((byte) (151)))), ((int) (((byte) (217)))));
            this.panel1.Controls.Add(this.pibConnectionStatus);
            this.panel1.Controls.Add(this.lblConnectionStatus);
            this.panel1.Controls.Add(this.barionButton1);
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 329);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 36);
            this.panel1.TabIndex = 3;
            // 
            // pibConnectionStatus
            // 
            this.pibConnectionStatus.Image = global::welroNor.Properties.Resources.HV_LED_OFF;
            this.pibConnectionStatus.Location = new System.Drawing.Point(0, 0);
            this.pibConnectionStatus.Name = "pibConnectionStatus";
            this.pibConnectionStatus.Size = new System.Drawing.Size(36, 36);
            this.pibConnectionStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pibConnectionStatus.TabIndex = 5;
            this.pibConnectionStatus.TabStop = false;
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.AutoSize = true;
            this.lblConnectionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblConnectionStatus.Location = new System.Drawing.Point(42, 10);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(94, 15);
            this.lblConnectionStatus.TabIndex = 4;
            this.lblConnectionStatus.Text = "Disconnected";
            // 
            // barionButton1
            // 
            this.barionButton1.barionColor1 = System.Drawing.Color.LightBlue;
            this.barionButton1.barionColor2 = System.Drawing.Color.DarkBlue;
            this.barionButton1.barionTransparent1 = 50;
            this.barionButton1.barionTransparent2 = 50;
            this.barionButton1.Location = new System.Drawing.Point(342, 7);
            this.barionButton1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.barionButton1.Name = "barionButton1";
            this.barionButton1.Size = new System.Drawing.Size(75, 22);
            this.barionButton1.TabIndex = 3;
            this.barionButton1.Text = "Close";
            this.barionButton1.UseVisualStyleBackColor = true;
            this.barionButton1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.barionColor1 = System.Drawing.Color.LightBlue;
            this.btnConnect.barionColor2 = System.Drawing.Color.DarkBlue;
            this.btnConnect.barionTransparent1 = 50;
            this.btnConnect.barionTransparent2 = 50;
            this.btnConnect.Location = new System.Drawing.Point(261, 7);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 22);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pibCAEN
            // 
            this.pibCAEN.Dock = System.Windows.Forms.DockStyle.Top;
            this.pibCAEN.Image = global::welroNor.Properties.Resources.CAENBanner;
            this.pibCAEN.ImageLocation = "";
            this.pibCAEN.Location = new System.Drawing.Point(0, 0);
            this.pibCAEN.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this.pibCAEN.MaximumSize = new System.Drawing.Size(99999, 82);
            this.pibCAEN.Name = "pibCAEN";
            this.pibCAEN.Size = new System.Drawing.Size(429, 82);
            this.pibCAEN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pibCAEN.TabIndex = 2;
            this.pibCAEN.TabStop = false;
            // 
            // cmbDeviceFamily
            // 
            this.cmbDeviceFamily.BackColor = System.Drawing.Color.White;
            this.cmbDeviceFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceFamily.FormattingEnabled = true;
            this.cmbDeviceFamily.Location = new System.Drawing.Point(119, 92);
            this.cmbDeviceFamily.Name = "cmbDeviceFamily";
            this.cmbDeviceFamily.Size = new System.Drawing.Size(118, 21);
            this.cmbDeviceFamily.TabIndex = 16;
            this.cmbDeviceFamily.SelectedIndexChanged += new System.EventHandler(this.cmbBoard_SelectedIndexChanged);
            // 
            // lblDeviceFamily
            // 
            this.lblDeviceFamily.AutoSize = true;
            this.lblDeviceFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblDeviceFamily.Location = new System.Drawing.Point(13, 93);
            this.lblDeviceFamily.Name = "lblDeviceFamily";
            this.lblDeviceFamily.Size = new System.Drawing.Size(100, 15);
            this.lblDeviceFamily.TabIndex = 15;
            this.lblDeviceFamily.Text = "Device Family:";
            // 
            // gbxBoardInfos
            // 
            this.gbxBoardInfos.Controls.Add(this.tlpBoardInfos);
            this.gbxBoardInfos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gbxBoardInfos.Location = new System.Drawing.Point(12, 216);
            this.gbxBoardInfos.Name = "gbxBoardInfos";
            this.gbxBoardInfos.Size = new System.Drawing.Size(405, 102);
            this.gbxBoardInfos.TabIndex = 20;
            this.gbxBoardInfos.TabStop = false;
            this.gbxBoardInfos.Text = "Board Infos";
            // 
            // tlpBoardInfos
            // 
            this.tlpBoardInfos.ColumnCount = 4;
            this.tlpBoardInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tlpBoardInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tlpBoardInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tlpBoardInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tlpBoardInfos.Controls.Add(this.lblLicenseValue, 3, 2);
            this.tlpBoardInfos.Controls.Add(this.lblChannelsValue, 1, 2);
            this.tlpBoardInfos.Controls.Add(this.lblROC_FirmwareRelValue, 3, 1);
            this.tlpBoardInfos.Controls.Add(this.lblSerialNumberValue, 1, 1);
            this.tlpBoardInfos.Controls.Add(this.lblLicense, 2, 2);
            this.tlpBoardInfos.Controls.Add(this.lblSerialNumber, 0, 1);
            this.tlpBoardInfos.Controls.Add(this.lblROC_FirmwareRel, 2, 1);
            this.tlpBoardInfos.Controls.Add(this.lblAMC_FirmwareRel, 2, 0);
            this.tlpBoardInfos.Controls.Add(this.lblChannels, 0, 2);
            this.tlpBoardInfos.Controls.Add(this.lblModelName, 0, 0);
            this.tlpBoardInfos.Controls.Add(this.lblModelNameValue, 1, 0);
            this.tlpBoardInfos.Controls.Add(this.lblAMC_FirmwareRelValue, 3, 0);
            this.tlpBoardInfos.Location = new System.Drawing.Point(4, 16);
            this.tlpBoardInfos.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBoardInfos.Name = "tlpBoardInfos";
            this.tlpBoardInfos.RowCount = 3;
            this.tlpBoardInfos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.05660604F));
            this.tlpBoardInfos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.94339F));
            this.tlpBoardInfos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpBoardInfos.Size = new System.Drawing.Size(398, 78);
            this.tlpBoardInfos.TabIndex = 20;
            // 
            // lblLicenseValue
            // 
            this.lblLicenseValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblLicenseValue.AutoSize = true;
            this.lblLicenseValue.Location = new System.Drawing.Point(252, 58);
            this.lblLicenseValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblLicenseValue.Name = "lblLicenseValue";
            this.lblLicenseValue.Size = new System.Drawing.Size(143, 15);
            this.lblLicenseValue.TabIndex = 25;
            this.lblLicenseValue.Text = "label6";
            this.lblLicenseValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannelsValue
            // 
            this.lblChannelsValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblChannelsValue.AutoSize = true;
            this.lblChannelsValue.Location = new System.Drawing.Point(70, 58);
            this.lblChannelsValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblChannelsValue.Name = "lblChannelsValue";
            this.lblChannelsValue.Size = new System.Drawing.Size(77, 15);
            this.lblChannelsValue.TabIndex = 24;
            this.lblChannelsValue.Text = "label5";
            this.lblChannelsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblROC_FirmwareRelValue
            // 
            this.lblROC_FirmwareRelValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblROC_FirmwareRelValue.AutoSize = true;
            this.lblROC_FirmwareRelValue.Location = new System.Drawing.Point(252, 31);
            this.lblROC_FirmwareRelValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblROC_FirmwareRelValue.Name = "lblROC_FirmwareRelValue";
            this.lblROC_FirmwareRelValue.Size = new System.Drawing.Size(143, 17);
            this.lblROC_FirmwareRelValue.TabIndex = 23;
            this.lblROC_FirmwareRelValue.Text = "label4";
            this.lblROC_FirmwareRelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerialNumberValue
            // 
            this.lblSerialNumberValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblSerialNumberValue.AutoSize = true;
            this.lblSerialNumberValue.Location = new System.Drawing.Point(70, 31);
            this.lblSerialNumberValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblSerialNumberValue.Name = "lblSerialNumberValue";
            this.lblSerialNumberValue.Size = new System.Drawing.Size(77, 17);
            this.lblSerialNumberValue.TabIndex = 22;
            this.lblSerialNumberValue.Text = "label3";
            this.lblSerialNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLicense
            // 
            this.lblLicense.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblLicense.AutoSize = true;
            this.lblLicense.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblLicense.ForeColor = System.Drawing.Color.Black;
            this.lblLicense.Location = new System.Drawing.Point(153, 58);
            this.lblLicense.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(93, 15);
            this.lblLicense.TabIndex = 19;
            this.lblLicense.Text = "License:";
            this.lblLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.lblSerialNumber.Location = new System.Drawing.Point(3, 31);
            this.lblSerialNumber.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(61, 17);
            this.lblSerialNumber.TabIndex = 17;
            this.lblSerialNumber.Text = "Serial:";
            this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblROC_FirmwareRel
            // 
            this.lblROC_FirmwareRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblROC_FirmwareRel.AutoSize = true;
            this.lblROC_FirmwareRel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblROC_FirmwareRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblROC_FirmwareRel.ForeColor = System.Drawing.Color.Black;
            this.lblROC_FirmwareRel.Location = new System.Drawing.Point(153, 31);
            this.lblROC_FirmwareRel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblROC_FirmwareRel.Name = "lblROC_FirmwareRel";
            this.lblROC_FirmwareRel.Size = new System.Drawing.Size(93, 17);
            this.lblROC_FirmwareRel.TabIndex = 15;
            this.lblROC_FirmwareRel.Text = "ROC Firmware:";
            this.lblROC_FirmwareRel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAMC_FirmwareRel
            // 
            this.lblAMC_FirmwareRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAMC_FirmwareRel.AutoSize = true;
            this.lblAMC_FirmwareRel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblAMC_FirmwareRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblAMC_FirmwareRel.ForeColor = System.Drawing.Color.Black;
            this.lblAMC_FirmwareRel.Location = new System.Drawing.Point(153, 5);
            this.lblAMC_FirmwareRel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblAMC_FirmwareRel.Name = "lblAMC_FirmwareRel";
            this.lblAMC_FirmwareRel.Size = new System.Drawing.Size(93, 16);
            this.lblAMC_FirmwareRel.TabIndex = 16;
            this.lblAMC_FirmwareRel.Text = "AMC Firmware:";
            this.lblAMC_FirmwareRel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblChannels
            // 
            this.lblChannels.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblChannels.AutoSize = true;
            this.lblChannels.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblChannels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblChannels.ForeColor = System.Drawing.Color.Black;
            this.lblChannels.Location = new System.Drawing.Point(3, 58);
            this.lblChannels.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblChannels.Name = "lblChannels";
            this.lblChannels.Size = new System.Drawing.Size(61, 15);
            this.lblChannels.TabIndex = 18;
            this.lblChannels.Text = "Channels:";
            this.lblChannels.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModelName
            // 
            this.lblModelName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblModelName.AutoSize = true;
            this.lblModelName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblModelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblModelName.ForeColor = System.Drawing.Color.Black;
            this.lblModelName.Location = new System.Drawing.Point(3, 5);
            this.lblModelName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblModelName.Size = new System.Drawing.Size(61, 16);
            this.lblModelName.TabIndex = 14;
            this.lblModelName.Text = "Model:";
            this.lblModelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModelNameValue
            // 
            this.lblModelNameValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblModelNameValue.AutoSize = true;
            this.lblModelNameValue.Location = new System.Drawing.Point(70, 5);
            this.lblModelNameValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblModelNameValue.Name = "lblModelNameValue";
            this.lblModelNameValue.Size = new System.Drawing.Size(77, 16);
            this.lblModelNameValue.TabIndex = 20;
            this.lblModelNameValue.Text = "label1";
            this.lblModelNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAMC_FirmwareRelValue
            // 
            this.lblAMC_FirmwareRelValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAMC_FirmwareRelValue.AutoSize = true;
            this.lblAMC_FirmwareRelValue.Location = new System.Drawing.Point(252, 5);
            this.lblAMC_FirmwareRelValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblAMC_FirmwareRelValue.Name = "lblAMC_FirmwareRelValue";
            this.lblAMC_FirmwareRelValue.Size = new System.Drawing.Size(143, 16);
            this.lblAMC_FirmwareRelValue.TabIndex = 21;
            this.lblAMC_FirmwareRelValue.Text = "label2";
            this.lblAMC_FirmwareRelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxParameters
            // 
            this.gbxParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gbxParameters.Location = new System.Drawing.Point(12, 119);
            this.gbxParameters.Name = "gbxParameters";
            this.gbxParameters.Size = new System.Drawing.Size(405, 91);
            this.gbxParameters.TabIndex = 21;
            this.gbxParameters.TabStop = false;
            this.gbxParameters.Text = "Parameters";
            // 
            // cmbType
            // 
            this.cmbType.BackColor = System.Drawing.Color.White;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(332, 92);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(85, 21);
            this.cmbType.TabIndex = 17;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblType.Location = new System.Drawing.Point(243, 93);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(83, 15);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "Connection:";
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(429, 365);
            this.ControlBox = false;
            this.Controls.Add(this.gbxParameters);
            this.Controls.Add(this.gbxBoardInfos);
            this.Controls.Add(this.cmbDeviceFamily);
            this.Controls.Add(this.lblDeviceFamily);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pibCAEN);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblType);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Connection";
            this.Text = "Device Connection";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pibConnectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pibCAEN)).EndInit();
            this.gbxBoardInfos.ResumeLayout(false);
            this.tlpBoardInfos.ResumeLayout(false);
            this.tlpBoardInfos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.PictureBox pibCAEN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbDeviceFamily;
        private System.Windows.Forms.Label lblDeviceFamily;
        private BarionControls.BarionButton btnConnect;
        private BarionControls.BarionButton barionButton1;
        private System.Windows.Forms.GroupBox gbxBoardInfos;
        private System.Windows.Forms.GroupBox gbxParameters;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblConnectionStatus;
        private System.Windows.Forms.PictureBox pibConnectionStatus;
        private System.Windows.Forms.TableLayoutPanel tlpBoardInfos;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblROC_FirmwareRel;
        private System.Windows.Forms.Label lblAMC_FirmwareRel;
        private System.Windows.Forms.Label lblChannels;
        private System.Windows.Forms.Label lblModelName;
        private System.Windows.Forms.Label lblLicenseValue;
        private System.Windows.Forms.Label lblChannelsValue;
        private System.Windows.Forms.Label lblROC_FirmwareRelValue;
        private System.Windows.Forms.Label lblSerialNumberValue;
        private System.Windows.Forms.Label lblModelNameValue;
        private System.Windows.Forms.Label lblAMC_FirmwareRelValue;
    }
}
