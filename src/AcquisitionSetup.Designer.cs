namespace welroNor
{
    public partial class AcquisitionSetup : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlAcquisition = new System.Windows.Forms.TabControl();
            this.tabPageChannels = new System.Windows.Forms.TabPage();
            this.lblControlledChannel = new System.Windows.Forms.Label();
            this.tctlChannelSettings = new System.Windows.Forms.TabControl();
            this.tabPageInputSignal = new System.Windows.Forms.TabPage();
            this.nudFineGain = new System.Windows.Forms.NumericUpDown();
            this.lblFineGain = new System.Windows.Forms.Label();
            this.nslDCOffset = new welroNor.NumericUpDownSlider();
            this.lblInputImpedance = new System.Windows.Forms.Label();
            this.cmbInputImpedance = new System.Windows.Forms.ComboBox();
            this.cmbPulsePolarity = new System.Windows.Forms.ComboBox();
            this.lblPulsePolarity = new System.Windows.Forms.Label();
            this.cmbDecimation = new System.Windows.Forms.ComboBox();
            this.lblDecimation = new System.Windows.Forms.Label();
            this.cmbInputRange = new System.Windows.Forms.ComboBox();
            this.lblInputRange = new System.Windows.Forms.Label();
            this.lblDCOffset = new System.Windows.Forms.Label();
            this.tabPageTrigger = new System.Windows.Forms.TabPage();
            this.lblFastFilterCorrection = new System.Windows.Forms.Label();
            this.cbxFastFilterCorrection = new System.Windows.Forms.CheckBox();
            this.cmbRCCR2Smoothing = new System.Windows.Forms.ComboBox();
            this.nudTriggerHoldoff = new System.Windows.Forms.NumericUpDown();
            this.nudInputRiseTime = new System.Windows.Forms.NumericUpDown();
            this.lblInputRiseTime = new System.Windows.Forms.Label();
            this.lblTriggerHoldoff = new System.Windows.Forms.Label();
            this.lblRCCR2Smoothing = new System.Windows.Forms.Label();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.nslThreshold = new welroNor.NumericUpDownSlider();
            this.tabPageEnergyFilter = new System.Windows.Forms.TabPage();
            this.cbxBaselineClipping = new System.Windows.Forms.CheckBox();
            this.lblBaseLineMean = new System.Windows.Forms.Label();
            this.cmbBaseLineMean = new System.Windows.Forms.ComboBox();
            this.rdoMan = new System.Windows.Forms.RadioButton();
            this.rdoHiRate = new System.Windows.Forms.RadioButton();
            this.rdoBal = new System.Windows.Forms.RadioButton();
            this.rdoHiRes = new System.Windows.Forms.RadioButton();
            this.nudFlatTopDelay = new System.Windows.Forms.NumericUpDown();
            this.lblFlatTopDelay = new System.Windows.Forms.Label();
            this.nudTrapFlatTop = new System.Windows.Forms.NumericUpDown();
            this.lblTrapFlatTop = new System.Windows.Forms.Label();
            this.nudTrapRiseTime = new System.Windows.Forms.NumericUpDown();
            this.lblTrapRiseTime = new System.Windows.Forms.Label();
            this.nudDecayTime = new System.Windows.Forms.NumericUpDown();
            this.lblDecayTime = new System.Windows.Forms.Label();
            this.panResRateSettings = new System.Windows.Forms.Panel();
            this.nudPeakHoldoff = new System.Windows.Forms.NumericUpDown();
            this.nudBaseLineHoldoff = new System.Windows.Forms.NumericUpDown();
            this.cmbPeakMean = new System.Windows.Forms.ComboBox();
            this.lblPeakHoldoff = new System.Windows.Forms.Label();
            this.lblBaseLineHoldoff = new System.Windows.Forms.Label();
            this.lblPeakMean = new System.Windows.Forms.Label();
            this.tabPageTransistorReset = new System.Windows.Forms.TabPage();
            this.chkTREnable = new System.Windows.Forms.CheckBox();
            this.gbxTRSettings = new System.Windows.Forms.GroupBox();
            this.nudTRHoldoff = new System.Windows.Forms.NumericUpDown();
            this.lblTRHoldoff = new System.Windows.Forms.Label();
            this.nudTRThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblTRThreshold = new System.Windows.Forms.Label();
            this.cbxTRGain = new System.Windows.Forms.ComboBox();
            this.lblTRGain = new System.Windows.Forms.Label();
            this.tabPageHexagon = new System.Windows.Forms.TabPage();
            this.gbeHexTransitorReset = new welroNor.GroupBoxEnableable();
            this.nudHexExtLength = new System.Windows.Forms.NumericUpDown();
            this.lblHexExtLength = new System.Windows.Forms.Label();
            this.nudHexPoleZero = new System.Windows.Forms.NumericUpDown();
            this.lblHexPoleZero = new System.Windows.Forms.Label();
            this.lblHexCoupling = new System.Windows.Forms.Label();
            this.cmbHexCoupling = new System.Windows.Forms.ComboBox();
            this.btnChannelExport = new System.Windows.Forms.Button();
            this.btnChannelImport = new System.Windows.Forms.Button();
            this.tabPageBoard = new System.Windows.Forms.TabPage();
            this.lblControlledBoard = new System.Windows.Forms.Label();
            this.tctlBoardSettings = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.gbxTemperatureCorrection = new welroNor.GroupBoxEnableable();
            this.lblTCBegin = new System.Windows.Forms.Label();
            this.lblTCEnd = new System.Windows.Forms.Label();
            this.nudTCBegin = new System.Windows.Forms.NumericUpDown();
            this.nudTCEnd = new System.Windows.Forms.NumericUpDown();
            this.nudMinEvtsNum = new System.Windows.Forms.NumericUpDown();
            this.lblMinEvtsNum = new System.Windows.Forms.Label();
            this.cmbIOLevel = new System.Windows.Forms.ComboBox();
            this.lblIOLevel = new System.Windows.Forms.Label();
            this.tabPageOutput = new System.Windows.Forms.TabPage();
            this.gbxListModeControls = new welroNor.GroupBoxEnableable();
            this.gbxDumpElements = new System.Windows.Forms.GroupBox();
            this.chkDumpTimeTag = new System.Windows.Forms.CheckBox();
            this.chkDumpEnergy = new System.Windows.Forms.CheckBox();
            this.chkDumpExtras = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbxDirectory = new System.Windows.Forms.TextBox();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbxMode = new System.Windows.Forms.ComboBox();
            this.tbxFilename = new System.Windows.Forms.TextBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.tpgOutputGammaStream = new System.Windows.Forms.TabPage();
            this.cbxGSGPSEnable = new System.Windows.Forms.CheckBox();
            this.cbxGSSaveLists = new System.Windows.Forms.CheckBox();
            this.cbxGSClearHisto = new System.Windows.Forms.CheckBox();
            this.gbxRunSettings = new System.Windows.Forms.GroupBox();
            this.lblGSRunName = new System.Windows.Forms.Label();
            this.lblGSRunPause = new System.Windows.Forms.Label();
            this.nudGSRunPause = new System.Windows.Forms.NumericUpDown();
            this.tbxGSRunName = new System.Windows.Forms.TextBox();
            this.lblGSJobsNumber = new System.Windows.Forms.Label();
            this.lblGSRunDuration = new System.Windows.Forms.Label();
            this.nudGSRunDuration = new System.Windows.Forms.NumericUpDown();
            this.nudGSJobsNumber = new System.Windows.Forms.NumericUpDown();
            this.tabPageOutputHexagon = new System.Windows.Forms.TabPage();
            this.gbeHexagonListMode = new welroNor.GroupBoxEnableable();
            this.gbxSaveOptionsHexagon = new System.Windows.Forms.GroupBox();
            this.cbxHexagonSaveFlags = new System.Windows.Forms.CheckBox();
            this.cbxHexagonSaveFakes = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbHexagonSaveMode = new System.Windows.Forms.ComboBox();
            this.tbxHexagonSaveFilename = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tpgGPIO = new System.Windows.Forms.TabPage();
            this.gbxGPIOTransReset = new System.Windows.Forms.GroupBox();
            this.lblGPIOResetPeriod = new System.Windows.Forms.Label();
            this.lblGPIOResetPeriodUs = new System.Windows.Forms.Label();
            this.nudGPIOResetPeriod = new System.Windows.Forms.NumericUpDown();
            this.lblGPIOResetLen = new System.Windows.Forms.Label();
            this.lblGPIOResetLenUs = new System.Windows.Forms.Label();
            this.nudGPIOResetLength = new System.Windows.Forms.NumericUpDown();
            this.gbxGPIOExternalTrigger = new System.Windows.Forms.GroupBox();
            this.lblGPIOTimeWin = new System.Windows.Forms.Label();
            this.lblGPIOTimeWinUs = new System.Windows.Forms.Label();
            this.nudGPIOTimeWin = new System.Windows.Forms.NumericUpDown();
            this.lblGPIOLogic = new System.Windows.Forms.Label();
            this.cmbGPIOLogic = new System.Windows.Forms.ComboBox();
            this.lblGPIOTriggerControl = new System.Windows.Forms.Label();
            this.cmbGPIOTriggerControl = new System.Windows.Forms.ComboBox();
            this.cbxGPIODACInvert = new System.Windows.Forms.CheckBox();
            this.nudGPIODACOffset = new System.Windows.Forms.NumericUpDown();
            this.lblGPIODACOffset = new System.Windows.Forms.Label();
            this.cmbGPIO1SignalOut = new System.Windows.Forms.ComboBox();
            this.lblGPIO1SignalOut = new System.Windows.Forms.Label();
            this.cmbGPIO2SignalOut = new System.Windows.Forms.ComboBox();
            this.lblGPIO2SignalOut = new System.Windows.Forms.Label();
            this.cmbGPIO2Mode = new System.Windows.Forms.ComboBox();
            this.lblGPIO2Mode = new System.Windows.Forms.Label();
            this.cmbGPIO1Mode = new System.Windows.Forms.ComboBox();
            this.lblGPIO1Mode = new System.Windows.Forms.Label();
            this.tabPageCoincidences = new System.Windows.Forms.TabPage();
            this.ctCoincidence = new welroNor.CoincidenceTable();
            this.lblCoincidenceInvert = new System.Windows.Forms.Label();
            this.nudCoincidenceWindow = new System.Windows.Forms.NumericUpDown();
            this.lblCoincidenceWindow = new System.Windows.Forms.Label();
            this.nudCoincMajExt = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOpExt = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj7 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp7 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj6 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp6 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj5 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp5 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj4 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp4 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj3 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp3 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj2 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp2 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj1 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp1 = new System.Windows.Forms.ComboBox();
            this.nudCoincMaj0 = new System.Windows.Forms.NumericUpDown();
            this.cmbCoincOp0 = new System.Windows.Forms.ComboBox();
            this.chbCoincInvExt = new System.Windows.Forms.CheckBox();
            this.chbCoincInv7 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv6 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv5 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv4 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv3 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv2 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv1 = new System.Windows.Forms.CheckBox();
            this.chbCoincInv0 = new System.Windows.Forms.CheckBox();
            this.tabPageCoincidenceHexagon = new System.Windows.Forms.TabPage();
            this.gbeHexagonCoincidence = new welroNor.GroupBoxEnableable();
            this.gbxHexagonCoincApplyTo = new System.Windows.Forms.GroupBox();
            this.cbxHexagonCoincApplyCh1 = new System.Windows.Forms.CheckBox();
            this.cbxHexagonCoincApplyCh0 = new System.Windows.Forms.CheckBox();
            this.lblHexagonCoincType = new System.Windows.Forms.Label();
            this.cmbHexagonCoincType = new System.Windows.Forms.ComboBox();
            this.lblHexagonCoincLength = new System.Windows.Forms.Label();
            this.nudHexagonCoincLength = new System.Windows.Forms.NumericUpDown();
            this.gbeHexagonExtCh1 = new welroNor.GroupBoxEnableable();
            this.lblHexagonExtShapingCh1 = new System.Windows.Forms.Label();
            this.nudHexagonExtLengthCh1 = new System.Windows.Forms.NumericUpDown();
            this.cmbHexagonPolarityCh1 = new System.Windows.Forms.ComboBox();
            this.cmbHexagonGateVetoCh1 = new System.Windows.Forms.ComboBox();
            this.gbeHexagonExtCh0 = new welroNor.GroupBoxEnableable();
            this.lblHexagonExtShapingCh0 = new System.Windows.Forms.Label();
            this.nudHexagonExtLengthCh0 = new System.Windows.Forms.NumericUpDown();
            this.cmbHexagonPolarityCh0 = new System.Windows.Forms.ComboBox();
            this.cmbHexagonGateVetoCh0 = new System.Windows.Forms.ComboBox();
            this.tabPageGenericWrites = new System.Windows.Forms.TabPage();
            this.btnGWSave = new System.Windows.Forms.Button();
            this.btnGWLoad = new System.Windows.Forms.Button();
            this.grpBoxRegisterManualAccess = new System.Windows.Forms.Panel();
            this.btnGWRemAll = new System.Windows.Forms.Button();
            this.btnGWRemove = new System.Windows.Forms.Button();
            this.btnGWModify = new System.Windows.Forms.Button();
            this.btnGWAdd = new System.Windows.Forms.Button();
            this.dgvGenericWrites = new System.Windows.Forms.DataGridView();
            this.AddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaskColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtGWMask = new System.Windows.Forms.TextBox();
            this.lblGWMask0x = new System.Windows.Forms.Label();
            this.lblGWMask = new System.Windows.Forms.Label();
            this.txtGWData = new System.Windows.Forms.TextBox();
            this.lblGWData0x = new System.Windows.Forms.Label();
            this.lblGWData = new System.Windows.Forms.Label();
            this.txtGWAddress = new System.Windows.Forms.TextBox();
            this.lblGWAddress0x = new System.Windows.Forms.Label();
            this.lblGWAddress = new System.Windows.Forms.Label();
            this.chkEnableGenericWrites = new System.Windows.Forms.CheckBox();
            this.btnBoardExport = new System.Windows.Forms.Button();
            this.btnBoardImport = new System.Windows.Forms.Button();
            this.chkAutoApply = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnResetChannels = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlAcquisition.SuspendLayout();
            this.tabPageChannels.SuspendLayout();
            this.tctlChannelSettings.SuspendLayout();
            this.tabPageInputSignal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFineGain)).BeginInit();
            this.tabPageTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTriggerHoldoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputRiseTime)).BeginInit();
            this.tabPageEnergyFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlatTopDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrapFlatTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrapRiseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecayTime)).BeginInit();
            this.panResRateSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeakHoldoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseLineHoldoff)).BeginInit();
            this.tabPageTransistorReset.SuspendLayout();
            this.gbxTRSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTRHoldoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTRThreshold)).BeginInit();
            this.tabPageHexagon.SuspendLayout();
            this.gbeHexTransitorReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexExtLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexPoleZero)).BeginInit();
            this.tabPageBoard.SuspendLayout();
            this.tctlBoardSettings.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.gbxTemperatureCorrection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinEvtsNum)).BeginInit();
            this.tabPageOutput.SuspendLayout();
            this.gbxListModeControls.SuspendLayout();
            this.gbxDumpElements.SuspendLayout();
            this.tpgOutputGammaStream.SuspendLayout();
            this.gbxRunSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSRunPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSRunDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSJobsNumber)).BeginInit();
            this.tabPageOutputHexagon.SuspendLayout();
            this.gbeHexagonListMode.SuspendLayout();
            this.gbxSaveOptionsHexagon.SuspendLayout();
            this.tpgGPIO.SuspendLayout();
            this.gbxGPIOTransReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOResetPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOResetLength)).BeginInit();
            this.gbxGPIOExternalTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOTimeWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIODACOffset)).BeginInit();
            this.tabPageCoincidences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincidenceWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMajExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj0)).BeginInit();
            this.tabPageCoincidenceHexagon.SuspendLayout();
            this.gbeHexagonCoincidence.SuspendLayout();
            this.gbxHexagonCoincApplyTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonCoincLength)).BeginInit();
            this.gbeHexagonExtCh1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonExtLengthCh1)).BeginInit();
            this.gbeHexagonExtCh0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonExtLengthCh0)).BeginInit();
            this.tabPageGenericWrites.SuspendLayout();
            this.grpBoxRegisterManualAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenericWrites)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAcquisition
            // 
            this.tabControlAcquisition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlAcquisition.Controls.Add(this.tabPageChannels);
            this.tabControlAcquisition.Controls.Add(this.tabPageBoard);
            this.tabControlAcquisition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAcquisition.Location = new System.Drawing.Point(13, 13);
            this.tabControlAcquisition.Name = "tabControlAcquisition";
            this.tabControlAcquisition.SelectedIndex = 0;
            this.tabControlAcquisition.Size = new System.Drawing.Size(386, 351);
            this.tabControlAcquisition.TabIndex = 0;
            // 
            // tabPageChannels
            // 
            this.tabPageChannels.Controls.Add(this.lblControlledChannel);
            this.tabPageChannels.Controls.Add(this.tctlChannelSettings);
            this.tabPageChannels.Controls.Add(this.btnChannelExport);
            this.tabPageChannels.Controls.Add(this.btnChannelImport);
            this.tabPageChannels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageChannels.Location = new System.Drawing.Point(4, 22);
            this.tabPageChannels.Name = "tabPageChannels";
            this.tabPageChannels.Padding = new System.Windows.Forms.Padding(5);
            this.tabPageChannels.Size = new System.Drawing.Size(378, 325);
            this.tabPageChannels.TabIndex = 1;
            this.tabPageChannels.Text = "Channels";
            this.tabPageChannels.UseVisualStyleBackColor = true;
            // 
            // lblControlledChannel
            // 
            this.lblControlledChannel.Location = new System.Drawing.Point(8, 7);
            this.lblControlledChannel.Name = "lblControlledChannel";
            this.lblControlledChannel.Size = new System.Drawing.Size(248, 23);
            this.lblControlledChannel.TabIndex = 9;
            this.lblControlledChannel.Text = "<Controlled Channel>";
            this.lblControlledChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tctlChannelSettings
            // 
            this.tctlChannelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tctlChannelSettings.Controls.Add(this.tabPageInputSignal);
            this.tctlChannelSettings.Controls.Add(this.tabPageTrigger);
            this.tctlChannelSettings.Controls.Add(this.tabPageEnergyFilter);
            this.tctlChannelSettings.Controls.Add(this.tabPageTransistorReset);
            this.tctlChannelSettings.Controls.Add(this.tabPageHexagon);
            this.tctlChannelSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tctlChannelSettings.Location = new System.Drawing.Point(8, 37);
            this.tctlChannelSettings.Name = "tctlChannelSettings";
            this.tctlChannelSettings.SelectedIndex = 0;
            this.tctlChannelSettings.Size = new System.Drawing.Size(356, 280);
            this.tctlChannelSettings.TabIndex = 4;
            // 
            // tabPageInputSignal
            // 
            this.tabPageInputSignal.Controls.Add(this.nudFineGain);
            this.tabPageInputSignal.Controls.Add(this.lblFineGain);
            this.tabPageInputSignal.Controls.Add(this.nslDCOffset);
            this.tabPageInputSignal.Controls.Add(this.lblInputImpedance);
            this.tabPageInputSignal.Controls.Add(this.cmbInputImpedance);
            this.tabPageInputSignal.Controls.Add(this.cmbPulsePolarity);
            this.tabPageInputSignal.Controls.Add(this.lblPulsePolarity);
            this.tabPageInputSignal.Controls.Add(this.cmbDecimation);
            this.tabPageInputSignal.Controls.Add(this.lblDecimation);
            this.tabPageInputSignal.Controls.Add(this.cmbInputRange);
            this.tabPageInputSignal.Controls.Add(this.lblInputRange);
            this.tabPageInputSignal.Controls.Add(this.lblDCOffset);
            this.tabPageInputSignal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageInputSignal.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputSignal.Name = "tabPageInputSignal";
            this.tabPageInputSignal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInputSignal.Size = new System.Drawing.Size(348, 254);
            this.tabPageInputSignal.TabIndex = 0;
            this.tabPageInputSignal.Text = "Input Signal";
            this.tabPageInputSignal.UseVisualStyleBackColor = true;
            // 
            // nudFineGain
            // 
            this.nudFineGain.DecimalPlaces = 4;
            this.nudFineGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudFineGain.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudFineGain.Location = new System.Drawing.Point(185, 71);
            this.nudFineGain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.nudFineGain.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudFineGain.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFineGain.Name = "nudFineGain";
            this.nudFineGain.Size = new System.Drawing.Size(120, 20);
            this.nudFineGain.TabIndex = 62;
            this.nudFineGain.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFineGain.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblFineGain
            // 
            this.lblFineGain.AutoSize = true;
            this.lblFineGain.Location = new System.Drawing.Point(126, 73);
            this.lblFineGain.Name = "lblFineGain";
            this.lblFineGain.Size = new System.Drawing.Size(52, 13);
            this.lblFineGain.TabIndex = 61;
            this.lblFineGain.Text = "Fine Gain";
            // 
            // nslDCOffset
            // 
            this.nslDCOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.nslDCOffset.DecimalPlaces = 2;
            this.nslDCOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nslDCOffset.Location = new System.Drawing.Point(9, 32);
            this.nslDCOffset.Margin = new System.Windows.Forms.Padding(4);
            this.nslDCOffset.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nslDCOffset.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nslDCOffset.Name = "nslDCOffset";
            this.nslDCOffset.Size = new System.Drawing.Size(90, 216);
            this.nslDCOffset.TabIndex = 16;
            this.nslDCOffset.TickFrequency = 10;
            this.nslDCOffset.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.nslDCOffset.UnitsLabel = "%";
            this.nslDCOffset.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nslDCOffset.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblInputImpedance
            // 
            this.lblInputImpedance.AutoSize = true;
            this.lblInputImpedance.Location = new System.Drawing.Point(118, 151);
            this.lblInputImpedance.Name = "lblInputImpedance";
            this.lblInputImpedance.Size = new System.Drawing.Size(60, 13);
            this.lblInputImpedance.TabIndex = 18;
            this.lblInputImpedance.Text = "Impedance";
            this.lblInputImpedance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInputImpedance
            // 
            this.cmbInputImpedance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputImpedance.FormattingEnabled = true;
            this.cmbInputImpedance.Items.AddRange(new object[] {
            "POSITIVE",
            "NEGATIVE"});
            this.cmbInputImpedance.Location = new System.Drawing.Point(184, 148);
            this.cmbInputImpedance.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.cmbInputImpedance.Name = "cmbInputImpedance";
            this.cmbInputImpedance.Size = new System.Drawing.Size(121, 21);
            this.cmbInputImpedance.TabIndex = 17;
            this.cmbInputImpedance.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // cmbPulsePolarity
            // 
            this.cmbPulsePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPulsePolarity.FormattingEnabled = true;
            this.cmbPulsePolarity.Items.AddRange(new object[] {
            "POSITIVE",
            "NEGATIVE"});
            this.cmbPulsePolarity.Location = new System.Drawing.Point(184, 109);
            this.cmbPulsePolarity.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.cmbPulsePolarity.Name = "cmbPulsePolarity";
            this.cmbPulsePolarity.Size = new System.Drawing.Size(121, 21);
            this.cmbPulsePolarity.TabIndex = 11;
            this.cmbPulsePolarity.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblPulsePolarity
            // 
            this.lblPulsePolarity.AutoSize = true;
            this.lblPulsePolarity.Location = new System.Drawing.Point(108, 112);
            this.lblPulsePolarity.Name = "lblPulsePolarity";
            this.lblPulsePolarity.Size = new System.Drawing.Size(70, 13);
            this.lblPulsePolarity.TabIndex = 10;
            this.lblPulsePolarity.Text = "Pulse Polarity";
            this.lblPulsePolarity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDecimation
            // 
            this.cmbDecimation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecimation.FormattingEnabled = true;
            this.cmbDecimation.Location = new System.Drawing.Point(184, 187);
            this.cmbDecimation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.cmbDecimation.Name = "cmbDecimation";
            this.cmbDecimation.Size = new System.Drawing.Size(121, 21);
            this.cmbDecimation.TabIndex = 7;
            this.cmbDecimation.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblDecimation
            // 
            this.lblDecimation.AutoSize = true;
            this.lblDecimation.Location = new System.Drawing.Point(118, 190);
            this.lblDecimation.Name = "lblDecimation";
            this.lblDecimation.Size = new System.Drawing.Size(60, 13);
            this.lblDecimation.TabIndex = 6;
            this.lblDecimation.Text = "Decimation";
            this.lblDecimation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInputRange
            // 
            this.cmbInputRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputRange.FormattingEnabled = true;
            this.cmbInputRange.Location = new System.Drawing.Point(184, 32);
            this.cmbInputRange.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.cmbInputRange.Name = "cmbInputRange";
            this.cmbInputRange.Size = new System.Drawing.Size(121, 21);
            this.cmbInputRange.TabIndex = 5;
            this.cmbInputRange.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblInputRange
            // 
            this.lblInputRange.AutoSize = true;
            this.lblInputRange.Location = new System.Drawing.Point(112, 35);
            this.lblInputRange.Name = "lblInputRange";
            this.lblInputRange.Size = new System.Drawing.Size(66, 13);
            this.lblInputRange.TabIndex = 4;
            this.lblInputRange.Text = "Input Range";
            this.lblInputRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDCOffset
            // 
            this.lblDCOffset.AutoSize = true;
            this.lblDCOffset.Location = new System.Drawing.Point(28, 15);
            this.lblDCOffset.Name = "lblDCOffset";
            this.lblDCOffset.Size = new System.Drawing.Size(53, 13);
            this.lblDCOffset.TabIndex = 0;
            this.lblDCOffset.Text = "DC Offset";
            this.lblDCOffset.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageTrigger
            // 
            this.tabPageTrigger.Controls.Add(this.lblFastFilterCorrection);
            this.tabPageTrigger.Controls.Add(this.cbxFastFilterCorrection);
            this.tabPageTrigger.Controls.Add(this.cmbRCCR2Smoothing);
            this.tabPageTrigger.Controls.Add(this.nudTriggerHoldoff);
            this.tabPageTrigger.Controls.Add(this.nudInputRiseTime);
            this.tabPageTrigger.Controls.Add(this.lblInputRiseTime);
            this.tabPageTrigger.Controls.Add(this.lblTriggerHoldoff);
            this.tabPageTrigger.Controls.Add(this.lblRCCR2Smoothing);
            this.tabPageTrigger.Controls.Add(this.lblThreshold);
            this.tabPageTrigger.Controls.Add(this.nslThreshold);
            this.tabPageTrigger.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageTrigger.Location = new System.Drawing.Point(4, 22);
            this.tabPageTrigger.Name = "tabPageTrigger";
            this.tabPageTrigger.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTrigger.Size = new System.Drawing.Size(348, 254);
            this.tabPageTrigger.TabIndex = 1;
            this.tabPageTrigger.Text = "Trigger";
            this.tabPageTrigger.UseVisualStyleBackColor = true;
            // 
            // lblFastFilterCorrection
            // 
            this.lblFastFilterCorrection.AutoSize = true;
            this.lblFastFilterCorrection.Location = new System.Drawing.Point(127, 163);
            this.lblFastFilterCorrection.Name = "lblFastFilterCorrection";
            this.lblFastFilterCorrection.Size = new System.Drawing.Size(103, 13);
            this.lblFastFilterCorrection.TabIndex = 40;
            this.lblFastFilterCorrection.Text = "Fast Filter Correction";
            // 
            // cbxFastFilterCorrection
            // 
            this.cbxFastFilterCorrection.AutoSize = true;
            this.cbxFastFilterCorrection.Location = new System.Drawing.Point(236, 163);
            this.cbxFastFilterCorrection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.cbxFastFilterCorrection.Name = "cbxFastFilterCorrection";
            this.cbxFastFilterCorrection.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxFastFilterCorrection.Size = new System.Drawing.Size(15, 14);
            this.cbxFastFilterCorrection.TabIndex = 39;
            this.cbxFastFilterCorrection.UseVisualStyleBackColor = true;
            // 
            // cmbRCCR2Smoothing
            // 
            this.cmbRCCR2Smoothing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRCCR2Smoothing.FormattingEnabled = true;
            this.cmbRCCR2Smoothing.Location = new System.Drawing.Point(236, 119);
            this.cmbRCCR2Smoothing.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.cmbRCCR2Smoothing.Name = "cmbRCCR2Smoothing";
            this.cmbRCCR2Smoothing.Size = new System.Drawing.Size(65, 21);
            this.cmbRCCR2Smoothing.TabIndex = 35;
            this.cmbRCCR2Smoothing.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudTriggerHoldoff
            // 
            this.nudTriggerHoldoff.DecimalPlaces = 2;
            this.nudTriggerHoldoff.Increment = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            this.nudTriggerHoldoff.Location = new System.Drawing.Point(236, 76);
            this.nudTriggerHoldoff.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.nudTriggerHoldoff.Maximum = new decimal(new int[] {
            504,
            0,
            0,
            131072});
            this.nudTriggerHoldoff.Name = "nudTriggerHoldoff";
            this.nudTriggerHoldoff.Size = new System.Drawing.Size(65, 20);
            this.nudTriggerHoldoff.TabIndex = 34;
            this.nudTriggerHoldoff.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // nudInputRiseTime
            // 
            this.nudInputRiseTime.DecimalPlaces = 2;
            this.nudInputRiseTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudInputRiseTime.Location = new System.Drawing.Point(236, 33);
            this.nudInputRiseTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.nudInputRiseTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            131072});
            this.nudInputRiseTime.Name = "nudInputRiseTime";
            this.nudInputRiseTime.Size = new System.Drawing.Size(65, 20);
            this.nudInputRiseTime.TabIndex = 33;
            this.nudInputRiseTime.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblInputRiseTime
            // 
            this.lblInputRiseTime.AutoSize = true;
            this.lblInputRiseTime.Location = new System.Drawing.Point(129, 35);
            this.lblInputRiseTime.Name = "lblInputRiseTime";
            this.lblInputRiseTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblInputRiseTime.Size = new System.Drawing.Size(101, 13);
            this.lblInputRiseTime.TabIndex = 24;
            this.lblInputRiseTime.Text = "Input Rise Time (us)";
            this.lblInputRiseTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTriggerHoldoff
            // 
            this.lblTriggerHoldoff.AutoSize = true;
            this.lblTriggerHoldoff.Location = new System.Drawing.Point(131, 80);
            this.lblTriggerHoldoff.Name = "lblTriggerHoldoff";
            this.lblTriggerHoldoff.Size = new System.Drawing.Size(99, 13);
            this.lblTriggerHoldoff.TabIndex = 22;
            this.lblTriggerHoldoff.Text = "Trigger HoldOff (us)";
            this.lblTriggerHoldoff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRCCR2Smoothing
            // 
            this.lblRCCR2Smoothing.AutoSize = true;
            this.lblRCCR2Smoothing.Location = new System.Drawing.Point(131, 123);
            this.lblRCCR2Smoothing.Name = "lblRCCR2Smoothing";
            this.lblRCCR2Smoothing.Size = new System.Drawing.Size(99, 13);
            this.lblRCCR2Smoothing.TabIndex = 20;
            this.lblRCCR2Smoothing.Text = "RC-CR2 Smoothing";
            this.lblRCCR2Smoothing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(27, 15);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(54, 13);
            this.lblThreshold.TabIndex = 16;
            this.lblThreshold.Text = "Threshold";
            // 
            // nslThreshold
            // 
            this.nslThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.nslThreshold.DecimalPlaces = 0;
            this.nslThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nslThreshold.Location = new System.Drawing.Point(9, 32);
            this.nslThreshold.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.nslThreshold.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nslThreshold.Name = "nslThreshold";
            this.nslThreshold.Size = new System.Drawing.Size(90, 216);
            this.nslThreshold.TabIndex = 38;
            this.nslThreshold.TickFrequency = 2000;
            this.nslThreshold.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.nslThreshold.UnitsLabel = "LSB";
            this.nslThreshold.Value = new decimal(new int[] {
            8192,
            0,
            0,
            0});
            this.nslThreshold.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // tabPageEnergyFilter
            // 
            this.tabPageEnergyFilter.Controls.Add(this.cbxBaselineClipping);
            this.tabPageEnergyFilter.Controls.Add(this.lblBaseLineMean);
            this.tabPageEnergyFilter.Controls.Add(this.cmbBaseLineMean);
            this.tabPageEnergyFilter.Controls.Add(this.rdoMan);
            this.tabPageEnergyFilter.Controls.Add(this.rdoHiRate);
            this.tabPageEnergyFilter.Controls.Add(this.rdoBal);
            this.tabPageEnergyFilter.Controls.Add(this.rdoHiRes);
            this.tabPageEnergyFilter.Controls.Add(this.nudFlatTopDelay);
            this.tabPageEnergyFilter.Controls.Add(this.lblFlatTopDelay);
            this.tabPageEnergyFilter.Controls.Add(this.nudTrapFlatTop);
            this.tabPageEnergyFilter.Controls.Add(this.lblTrapFlatTop);
            this.tabPageEnergyFilter.Controls.Add(this.nudTrapRiseTime);
            this.tabPageEnergyFilter.Controls.Add(this.lblTrapRiseTime);
            this.tabPageEnergyFilter.Controls.Add(this.nudDecayTime);
            this.tabPageEnergyFilter.Controls.Add(this.lblDecayTime);
            this.tabPageEnergyFilter.Controls.Add(this.panResRateSettings);
            this.tabPageEnergyFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageEnergyFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageEnergyFilter.Name = "tabPageEnergyFilter";
            this.tabPageEnergyFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnergyFilter.Size = new System.Drawing.Size(348, 254);
            this.tabPageEnergyFilter.TabIndex = 2;
            this.tabPageEnergyFilter.Text = "Energy Filter";
            this.tabPageEnergyFilter.UseVisualStyleBackColor = true;
            // 
            // cbxBaselineClipping
            // 
            this.cbxBaselineClipping.AutoSize = true;
            this.cbxBaselineClipping.Location = new System.Drawing.Point(9, 68);
            this.cbxBaselineClipping.Name = "cbxBaselineClipping";
            this.cbxBaselineClipping.Size = new System.Drawing.Size(86, 17);
            this.cbxBaselineClipping.TabIndex = 61;
            this.cbxBaselineClipping.Text = "Baseline Clip";
            this.cbxBaselineClipping.UseVisualStyleBackColor = true;
            // 
            // lblBaseLineMean
            // 
            this.lblBaseLineMean.AutoSize = true;
            this.lblBaseLineMean.Location = new System.Drawing.Point(9, 3);
            this.lblBaseLineMean.Name = "lblBaseLineMean";
            this.lblBaseLineMean.Size = new System.Drawing.Size(81, 13);
            this.lblBaseLineMean.TabIndex = 59;
            this.lblBaseLineMean.Text = "BaseLine Mean";
            // 
            // cmbBaseLineMean
            // 
            this.cmbBaseLineMean.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseLineMean.FormattingEnabled = true;
            this.cmbBaseLineMean.Location = new System.Drawing.Point(9, 18);
            this.cmbBaseLineMean.Name = "cmbBaseLineMean";
            this.cmbBaseLineMean.Size = new System.Drawing.Size(81, 21);
            this.cmbBaseLineMean.TabIndex = 57;
            this.cmbBaseLineMean.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // rdoMan
            // 
            this.rdoMan.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoMan.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rdoMan.Location = new System.Drawing.Point(211, 98);
            this.rdoMan.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.rdoMan.Name = "rdoMan";
            this.rdoMan.Size = new System.Drawing.Size(38, 23);
            this.rdoMan.TabIndex = 51;
            this.rdoMan.Text = "Man";
            this.rdoMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoMan.UseVisualStyleBackColor = true;
            this.rdoMan.CheckedChanged += new System.EventHandler(this.PreSetsModeCheckedChanged);
            // 
            // rdoHiRate
            // 
            this.rdoHiRate.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoHiRate.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rdoHiRate.Location = new System.Drawing.Point(160, 98);
            this.rdoHiRate.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.rdoHiRate.Name = "rdoHiRate";
            this.rdoHiRate.Size = new System.Drawing.Size(50, 23);
            this.rdoHiRate.TabIndex = 50;
            this.rdoHiRate.Text = "HiRate";
            this.rdoHiRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoHiRate.UseVisualStyleBackColor = true;
            this.rdoHiRate.CheckedChanged += new System.EventHandler(this.PreSetsModeCheckedChanged);
            // 
            // rdoBal
            // 
            this.rdoBal.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoBal.Checked = true;
            this.rdoBal.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rdoBal.Location = new System.Drawing.Point(127, 98);
            this.rdoBal.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.rdoBal.Name = "rdoBal";
            this.rdoBal.Size = new System.Drawing.Size(32, 23);
            this.rdoBal.TabIndex = 49;
            this.rdoBal.TabStop = true;
            this.rdoBal.Text = "Bal";
            this.rdoBal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoBal.UseVisualStyleBackColor = true;
            this.rdoBal.CheckedChanged += new System.EventHandler(this.PreSetsModeCheckedChanged);
            // 
            // rdoHiRes
            // 
            this.rdoHiRes.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoHiRes.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rdoHiRes.Location = new System.Drawing.Point(80, 98);
            this.rdoHiRes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.rdoHiRes.Name = "rdoHiRes";
            this.rdoHiRes.Size = new System.Drawing.Size(46, 23);
            this.rdoHiRes.TabIndex = 48;
            this.rdoHiRes.Text = "HiRes";
            this.rdoHiRes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoHiRes.UseVisualStyleBackColor = true;
            this.rdoHiRes.CheckedChanged += new System.EventHandler(this.PreSetsModeCheckedChanged);
            // 
            // nudFlatTopDelay
            // 
            this.nudFlatTopDelay.DecimalPlaces = 2;
            this.nudFlatTopDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudFlatTopDelay.Location = new System.Drawing.Point(217, 65);
            this.nudFlatTopDelay.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.nudFlatTopDelay.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.nudFlatTopDelay.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudFlatTopDelay.Name = "nudFlatTopDelay";
            this.nudFlatTopDelay.Size = new System.Drawing.Size(95, 20);
            this.nudFlatTopDelay.TabIndex = 46;
            this.nudFlatTopDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudFlatTopDelay.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblFlatTopDelay
            // 
            this.lblFlatTopDelay.AutoSize = true;
            this.lblFlatTopDelay.Location = new System.Drawing.Point(225, 49);
            this.lblFlatTopDelay.Name = "lblFlatTopDelay";
            this.lblFlatTopDelay.Size = new System.Drawing.Size(79, 13);
            this.lblFlatTopDelay.TabIndex = 44;
            this.lblFlatTopDelay.Text = "Peak Delay (%)";
            this.lblFlatTopDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudTrapFlatTop
            // 
            this.nudTrapFlatTop.DecimalPlaces = 2;
            this.nudTrapFlatTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudTrapFlatTop.Location = new System.Drawing.Point(110, 65);
            this.nudTrapFlatTop.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.nudTrapFlatTop.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            131072});
            this.nudTrapFlatTop.Name = "nudTrapFlatTop";
            this.nudTrapFlatTop.Size = new System.Drawing.Size(95, 20);
            this.nudTrapFlatTop.TabIndex = 43;
            this.nudTrapFlatTop.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblTrapFlatTop
            // 
            this.lblTrapFlatTop.AutoSize = true;
            this.lblTrapFlatTop.Location = new System.Drawing.Point(124, 49);
            this.lblTrapFlatTop.Name = "lblTrapFlatTop";
            this.lblTrapFlatTop.Size = new System.Drawing.Size(66, 13);
            this.lblTrapFlatTop.TabIndex = 41;
            this.lblTrapFlatTop.Text = "Flat Top (us)";
            this.lblTrapFlatTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudTrapRiseTime
            // 
            this.nudTrapRiseTime.DecimalPlaces = 2;
            this.nudTrapRiseTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudTrapRiseTime.Location = new System.Drawing.Point(110, 19);
            this.nudTrapRiseTime.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.nudTrapRiseTime.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            131072});
            this.nudTrapRiseTime.Name = "nudTrapRiseTime";
            this.nudTrapRiseTime.Size = new System.Drawing.Size(95, 20);
            this.nudTrapRiseTime.TabIndex = 40;
            this.nudTrapRiseTime.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblTrapRiseTime
            // 
            this.lblTrapRiseTime.AutoSize = true;
            this.lblTrapRiseTime.Location = new System.Drawing.Point(120, 3);
            this.lblTrapRiseTime.Name = "lblTrapRiseTime";
            this.lblTrapRiseTime.Size = new System.Drawing.Size(74, 13);
            this.lblTrapRiseTime.TabIndex = 38;
            this.lblTrapRiseTime.Text = "Rise Time (us)";
            this.lblTrapRiseTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudDecayTime
            // 
            this.nudDecayTime.DecimalPlaces = 2;
            this.nudDecayTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudDecayTime.Location = new System.Drawing.Point(217, 19);
            this.nudDecayTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.nudDecayTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            131072});
            this.nudDecayTime.Name = "nudDecayTime";
            this.nudDecayTime.Size = new System.Drawing.Size(95, 20);
            this.nudDecayTime.TabIndex = 37;
            this.nudDecayTime.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudDecayTime.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblDecayTime
            // 
            this.lblDecayTime.AutoSize = true;
            this.lblDecayTime.Location = new System.Drawing.Point(222, 3);
            this.lblDecayTime.Name = "lblDecayTime";
            this.lblDecayTime.Size = new System.Drawing.Size(84, 13);
            this.lblDecayTime.TabIndex = 35;
            this.lblDecayTime.Text = "Decay Time (us)";
            this.lblDecayTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panResRateSettings
            // 
            this.panResRateSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panResRateSettings.Controls.Add(this.nudPeakHoldoff);
            this.panResRateSettings.Controls.Add(this.nudBaseLineHoldoff);
            this.panResRateSettings.Controls.Add(this.cmbPeakMean);
            this.panResRateSettings.Controls.Add(this.lblPeakHoldoff);
            this.panResRateSettings.Controls.Add(this.lblBaseLineHoldoff);
            this.panResRateSettings.Controls.Add(this.lblPeakMean);
            this.panResRateSettings.Enabled = false;
            this.panResRateSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panResRateSettings.Location = new System.Drawing.Point(12, 109);
            this.panResRateSettings.Name = "panResRateSettings";
            this.panResRateSettings.Size = new System.Drawing.Size(300, 99);
            this.panResRateSettings.TabIndex = 56;
            // 
            // nudPeakHoldoff
            // 
            this.nudPeakHoldoff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudPeakHoldoff.DecimalPlaces = 2;
            this.nudPeakHoldoff.Increment = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            this.nudPeakHoldoff.Location = new System.Drawing.Point(119, 42);
            this.nudPeakHoldoff.Maximum = new decimal(new int[] {
            204,
            0,
            0,
            65536});
            this.nudPeakHoldoff.Name = "nudPeakHoldoff";
            this.nudPeakHoldoff.Size = new System.Drawing.Size(149, 20);
            this.nudPeakHoldoff.TabIndex = 5;
            this.nudPeakHoldoff.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // nudBaseLineHoldoff
            // 
            this.nudBaseLineHoldoff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudBaseLineHoldoff.DecimalPlaces = 2;
            this.nudBaseLineHoldoff.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudBaseLineHoldoff.Location = new System.Drawing.Point(119, 68);
            this.nudBaseLineHoldoff.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            131072});
            this.nudBaseLineHoldoff.Name = "nudBaseLineHoldoff";
            this.nudBaseLineHoldoff.Size = new System.Drawing.Size(149, 20);
            this.nudBaseLineHoldoff.TabIndex = 4;
            this.nudBaseLineHoldoff.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbPeakMean
            // 
            this.cmbPeakMean.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPeakMean.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeakMean.FormattingEnabled = true;
            this.cmbPeakMean.Location = new System.Drawing.Point(119, 15);
            this.cmbPeakMean.Name = "cmbPeakMean";
            this.cmbPeakMean.Size = new System.Drawing.Size(149, 21);
            this.cmbPeakMean.TabIndex = 3;
            this.cmbPeakMean.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblPeakHoldoff
            // 
            this.lblPeakHoldoff.AutoSize = true;
            this.lblPeakHoldoff.Location = new System.Drawing.Point(22, 44);
            this.lblPeakHoldoff.Name = "lblPeakHoldoff";
            this.lblPeakHoldoff.Size = new System.Drawing.Size(91, 13);
            this.lblPeakHoldoff.TabIndex = 2;
            this.lblPeakHoldoff.Text = "Peak HoldOff (us)";
            this.lblPeakHoldoff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBaseLineHoldoff
            // 
            this.lblBaseLineHoldoff.AutoSize = true;
            this.lblBaseLineHoldoff.Location = new System.Drawing.Point(3, 70);
            this.lblBaseLineHoldoff.Name = "lblBaseLineHoldoff";
            this.lblBaseLineHoldoff.Size = new System.Drawing.Size(110, 13);
            this.lblBaseLineHoldoff.TabIndex = 1;
            this.lblBaseLineHoldoff.Text = "BaseLine HoldOff (us)";
            this.lblBaseLineHoldoff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPeakMean
            // 
            this.lblPeakMean.AutoSize = true;
            this.lblPeakMean.Location = new System.Drawing.Point(51, 18);
            this.lblPeakMean.Name = "lblPeakMean";
            this.lblPeakMean.Size = new System.Drawing.Size(62, 13);
            this.lblPeakMean.TabIndex = 0;
            this.lblPeakMean.Text = "Peak Mean";
            this.lblPeakMean.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageTransistorReset
            // 
            this.tabPageTransistorReset.Controls.Add(this.chkTREnable);
            this.tabPageTransistorReset.Controls.Add(this.gbxTRSettings);
            this.tabPageTransistorReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageTransistorReset.Location = new System.Drawing.Point(4, 22);
            this.tabPageTransistorReset.Name = "tabPageTransistorReset";
            this.tabPageTransistorReset.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTransistorReset.Size = new System.Drawing.Size(348, 254);
            this.tabPageTransistorReset.TabIndex = 3;
            this.tabPageTransistorReset.Text = "Tr. Reset";
            this.tabPageTransistorReset.UseVisualStyleBackColor = true;
            // 
            // chkTREnable
            // 
            this.chkTREnable.Location = new System.Drawing.Point(7, 7);
            this.chkTREnable.Name = "chkTREnable";
            this.chkTREnable.Size = new System.Drawing.Size(65, 17);
            this.chkTREnable.TabIndex = 1;
            this.chkTREnable.Text = "Enabled";
            this.chkTREnable.UseVisualStyleBackColor = true;
            this.chkTREnable.CheckedChanged += new System.EventHandler(this.chkTREnable_CheckedChanged);
            // 
            // gbxTRSettings
            // 
            this.gbxTRSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxTRSettings.Controls.Add(this.nudTRHoldoff);
            this.gbxTRSettings.Controls.Add(this.lblTRHoldoff);
            this.gbxTRSettings.Controls.Add(this.nudTRThreshold);
            this.gbxTRSettings.Controls.Add(this.lblTRThreshold);
            this.gbxTRSettings.Controls.Add(this.cbxTRGain);
            this.gbxTRSettings.Controls.Add(this.lblTRGain);
            this.gbxTRSettings.Location = new System.Drawing.Point(7, 30);
            this.gbxTRSettings.Name = "gbxTRSettings";
            this.gbxTRSettings.Size = new System.Drawing.Size(335, 218);
            this.gbxTRSettings.TabIndex = 0;
            this.gbxTRSettings.TabStop = false;
            this.gbxTRSettings.Text = "Transistor Reset Settings";
            // 
            // nudTRHoldoff
            // 
            this.nudTRHoldoff.DecimalPlaces = 2;
            this.nudTRHoldoff.Location = new System.Drawing.Point(138, 123);
            this.nudTRHoldoff.Name = "nudTRHoldoff";
            this.nudTRHoldoff.Size = new System.Drawing.Size(121, 20);
            this.nudTRHoldoff.TabIndex = 5;
            this.nudTRHoldoff.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblTRHoldoff
            // 
            this.lblTRHoldoff.AutoSize = true;
            this.lblTRHoldoff.Location = new System.Drawing.Point(40, 125);
            this.lblTRHoldoff.Name = "lblTRHoldoff";
            this.lblTRHoldoff.Size = new System.Drawing.Size(92, 13);
            this.lblTRHoldoff.TabIndex = 4;
            this.lblTRHoldoff.Text = "Reset Holdoff (us)";
            // 
            // nudTRThreshold
            // 
            this.nudTRThreshold.Location = new System.Drawing.Point(139, 72);
            this.nudTRThreshold.Name = "nudTRThreshold";
            this.nudTRThreshold.Size = new System.Drawing.Size(120, 20);
            this.nudTRThreshold.TabIndex = 3;
            this.nudTRThreshold.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblTRThreshold
            // 
            this.lblTRThreshold.AutoSize = true;
            this.lblTRThreshold.Location = new System.Drawing.Point(18, 74);
            this.lblTRThreshold.Name = "lblTRThreshold";
            this.lblTRThreshold.Size = new System.Drawing.Size(114, 13);
            this.lblTRThreshold.TabIndex = 2;
            this.lblTRThreshold.Text = "Reset Threshold (LSB)";
            // 
            // cbxTRGain
            // 
            this.cbxTRGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTRGain.FormattingEnabled = true;
            this.cbxTRGain.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "6",
            "110"});
            this.cbxTRGain.Location = new System.Drawing.Point(138, 21);
            this.cbxTRGain.Name = "cbxTRGain";
            this.cbxTRGain.Size = new System.Drawing.Size(121, 21);
            this.cbxTRGain.TabIndex = 1;
            this.cbxTRGain.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblTRGain
            // 
            this.lblTRGain.AutoSize = true;
            this.lblTRGain.Location = new System.Drawing.Point(103, 24);
            this.lblTRGain.Name = "lblTRGain";
            this.lblTRGain.Size = new System.Drawing.Size(29, 13);
            this.lblTRGain.TabIndex = 0;
            this.lblTRGain.Text = "Gain";
            // 
            // tabPageHexagon
            // 
            this.tabPageHexagon.Controls.Add(this.gbeHexTransitorReset);
            this.tabPageHexagon.Controls.Add(this.nudHexPoleZero);
            this.tabPageHexagon.Controls.Add(this.lblHexPoleZero);
            this.tabPageHexagon.Controls.Add(this.lblHexCoupling);
            this.tabPageHexagon.Controls.Add(this.cmbHexCoupling);
            this.tabPageHexagon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageHexagon.Location = new System.Drawing.Point(4, 22);
            this.tabPageHexagon.Name = "tabPageHexagon";
            this.tabPageHexagon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHexagon.Size = new System.Drawing.Size(348, 254);
            this.tabPageHexagon.TabIndex = 4;
            this.tabPageHexagon.Text = "Coupling & TRP";
            this.tabPageHexagon.UseVisualStyleBackColor = true;
            // 
            // gbeHexTransitorReset
            // 
            this.gbeHexTransitorReset.Checked = true;
            this.gbeHexTransitorReset.Controls.Add(this.nudHexExtLength);
            this.gbeHexTransitorReset.Controls.Add(this.lblHexExtLength);
            this.gbeHexTransitorReset.Location = new System.Drawing.Point(7, 59);
            this.gbeHexTransitorReset.Name = "gbeHexTransitorReset";
            this.gbeHexTransitorReset.Size = new System.Drawing.Size(335, 54);
            this.gbeHexTransitorReset.TabIndex = 14;
            this.gbeHexTransitorReset.TabStop = false;
            this.gbeHexTransitorReset.Text = "     Transitor Reset";
            this.gbeHexTransitorReset.CheckedChanged += new System.EventHandler(this.gbeHexTransitorReset_CheckedChanged);
            // 
            // nudHexExtLength
            // 
            this.nudHexExtLength.Location = new System.Drawing.Point(150, 19);
            this.nudHexExtLength.Name = "nudHexExtLength";
            this.nudHexExtLength.Size = new System.Drawing.Size(120, 20);
            this.nudHexExtLength.TabIndex = 1;
            this.nudHexExtLength.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblHexExtLength
            // 
            this.lblHexExtLength.AutoSize = true;
            this.lblHexExtLength.Location = new System.Drawing.Point(53, 21);
            this.lblHexExtLength.Name = "lblHexExtLength";
            this.lblHexExtLength.Size = new System.Drawing.Size(91, 13);
            this.lblHexExtLength.TabIndex = 0;
            this.lblHexExtLength.Text = "Reset Length (us)";
            // 
            // nudHexPoleZero
            // 
            this.nudHexPoleZero.DecimalPlaces = 2;
            this.nudHexPoleZero.Location = new System.Drawing.Point(149, 33);
            this.nudHexPoleZero.Name = "nudHexPoleZero";
            this.nudHexPoleZero.Size = new System.Drawing.Size(120, 20);
            this.nudHexPoleZero.TabIndex = 13;
            this.nudHexPoleZero.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblHexPoleZero
            // 
            this.lblHexPoleZero.AutoSize = true;
            this.lblHexPoleZero.Location = new System.Drawing.Point(72, 35);
            this.lblHexPoleZero.Name = "lblHexPoleZero";
            this.lblHexPoleZero.Size = new System.Drawing.Size(70, 13);
            this.lblHexPoleZero.TabIndex = 12;
            this.lblHexPoleZero.Text = "Pole Zero (%)";
            // 
            // lblHexCoupling
            // 
            this.lblHexCoupling.AutoSize = true;
            this.lblHexCoupling.Location = new System.Drawing.Point(94, 9);
            this.lblHexCoupling.Name = "lblHexCoupling";
            this.lblHexCoupling.Size = new System.Drawing.Size(48, 13);
            this.lblHexCoupling.TabIndex = 11;
            this.lblHexCoupling.Text = "Coupling";
            // 
            // cmbHexCoupling
            // 
            this.cmbHexCoupling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexCoupling.FormattingEnabled = true;
            this.cmbHexCoupling.Location = new System.Drawing.Point(148, 6);
            this.cmbHexCoupling.Name = "cmbHexCoupling";
            this.cmbHexCoupling.Size = new System.Drawing.Size(121, 21);
            this.cmbHexCoupling.TabIndex = 10;
            this.cmbHexCoupling.SelectedIndexChanged += new System.EventHandler(this.cmbHexCoupling_SelectedIndexChanged);
            // 
            // btnChannelExport
            // 
            this.btnChannelExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChannelExport.Location = new System.Drawing.Point(319, 7);
            this.btnChannelExport.Name = "btnChannelExport";
            this.btnChannelExport.Size = new System.Drawing.Size(51, 23);
            this.btnChannelExport.TabIndex = 3;
            this.btnChannelExport.Text = "Export";
            this.btnChannelExport.UseVisualStyleBackColor = true;
            this.btnChannelExport.Click += new System.EventHandler(this.btnChannelExport_Click);
            // 
            // btnChannelImport
            // 
            this.btnChannelImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChannelImport.Location = new System.Drawing.Point(264, 7);
            this.btnChannelImport.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.btnChannelImport.Name = "btnChannelImport";
            this.btnChannelImport.Size = new System.Drawing.Size(49, 23);
            this.btnChannelImport.TabIndex = 2;
            this.btnChannelImport.Text = "Import";
            this.btnChannelImport.UseVisualStyleBackColor = true;
            this.btnChannelImport.Click += new System.EventHandler(this.btnChannelImport_Click);
            // 
            // tabPageBoard
            // 
            this.tabPageBoard.Controls.Add(this.lblControlledBoard);
            this.tabPageBoard.Controls.Add(this.tctlBoardSettings);
            this.tabPageBoard.Controls.Add(this.btnBoardExport);
            this.tabPageBoard.Controls.Add(this.btnBoardImport);
            this.tabPageBoard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageBoard.Location = new System.Drawing.Point(4, 22);
            this.tabPageBoard.Name = "tabPageBoard";
            this.tabPageBoard.Padding = new System.Windows.Forms.Padding(5);
            this.tabPageBoard.Size = new System.Drawing.Size(378, 325);
            this.tabPageBoard.TabIndex = 0;
            this.tabPageBoard.Text = "Board";
            this.tabPageBoard.UseVisualStyleBackColor = true;
            // 
            // lblControlledBoard
            // 
            this.lblControlledBoard.Location = new System.Drawing.Point(8, 8);
            this.lblControlledBoard.Name = "lblControlledBoard";
            this.lblControlledBoard.Size = new System.Drawing.Size(207, 23);
            this.lblControlledBoard.TabIndex = 8;
            this.lblControlledBoard.Text = "<Controlled Board>";
            this.lblControlledBoard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tctlBoardSettings
            // 
            this.tctlBoardSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tctlBoardSettings.Controls.Add(this.tabPageGeneral);
            this.tctlBoardSettings.Controls.Add(this.tabPageOutput);
            this.tctlBoardSettings.Controls.Add(this.tpgOutputGammaStream);
            this.tctlBoardSettings.Controls.Add(this.tabPageOutputHexagon);
            this.tctlBoardSettings.Controls.Add(this.tpgGPIO);
            this.tctlBoardSettings.Controls.Add(this.tabPageCoincidences);
            this.tctlBoardSettings.Controls.Add(this.tabPageCoincidenceHexagon);
            this.tctlBoardSettings.Controls.Add(this.tabPageGenericWrites);
            this.tctlBoardSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tctlBoardSettings.Location = new System.Drawing.Point(8, 37);
            this.tctlBoardSettings.Name = "tctlBoardSettings";
            this.tctlBoardSettings.SelectedIndex = 0;
            this.tctlBoardSettings.Size = new System.Drawing.Size(362, 280);
            this.tctlBoardSettings.TabIndex = 7;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.gbxTemperatureCorrection);
            this.tabPageGeneral.Controls.Add(this.nudMinEvtsNum);
            this.tabPageGeneral.Controls.Add(this.lblMinEvtsNum);
            this.tabPageGeneral.Controls.Add(this.cmbIOLevel);
            this.tabPageGeneral.Controls.Add(this.lblIOLevel);
            this.tabPageGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(354, 254);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // gbxTemperatureCorrection
            // 
            this.gbxTemperatureCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxTemperatureCorrection.Checked = true;
            this.gbxTemperatureCorrection.Controls.Add(this.lblTCBegin);
            this.gbxTemperatureCorrection.Controls.Add(this.lblTCEnd);
            this.gbxTemperatureCorrection.Controls.Add(this.nudTCBegin);
            this.gbxTemperatureCorrection.Controls.Add(this.nudTCEnd);
            this.gbxTemperatureCorrection.Location = new System.Drawing.Point(6, 67);
            this.gbxTemperatureCorrection.Name = "gbxTemperatureCorrection";
            this.gbxTemperatureCorrection.Size = new System.Drawing.Size(342, 60);
            this.gbxTemperatureCorrection.TabIndex = 5;
            this.gbxTemperatureCorrection.TabStop = false;
            this.gbxTemperatureCorrection.Text = "     Gain Stabilizer";
            this.gbxTemperatureCorrection.EnabledChanged += new System.EventHandler(this.gbxTemperatureCorrection_EnabledChanged);
            // 
            // lblTCBegin
            // 
            this.lblTCBegin.AutoSize = true;
            this.lblTCBegin.Location = new System.Drawing.Point(18, 23);
            this.lblTCBegin.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblTCBegin.Name = "lblTCBegin";
            this.lblTCBegin.Size = new System.Drawing.Size(65, 13);
            this.lblTCBegin.TabIndex = 1;
            this.lblTCBegin.Text = "Begin (ADC)";
            // 
            // lblTCEnd
            // 
            this.lblTCEnd.AutoSize = true;
            this.lblTCEnd.Location = new System.Drawing.Point(167, 23);
            this.lblTCEnd.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblTCEnd.Name = "lblTCEnd";
            this.lblTCEnd.Size = new System.Drawing.Size(57, 13);
            this.lblTCEnd.TabIndex = 3;
            this.lblTCEnd.Text = "End (ADC)";
            // 
            // nudTCBegin
            // 
            this.nudTCBegin.Location = new System.Drawing.Point(89, 21);
            this.nudTCBegin.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.nudTCBegin.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.nudTCBegin.Name = "nudTCBegin";
            this.nudTCBegin.Size = new System.Drawing.Size(72, 20);
            this.nudTCBegin.TabIndex = 2;
            this.nudTCBegin.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // nudTCEnd
            // 
            this.nudTCEnd.Location = new System.Drawing.Point(230, 21);
            this.nudTCEnd.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.nudTCEnd.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.nudTCEnd.Name = "nudTCEnd";
            this.nudTCEnd.Size = new System.Drawing.Size(72, 20);
            this.nudTCEnd.TabIndex = 4;
            this.nudTCEnd.Value = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.nudTCEnd.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // nudMinEvtsNum
            // 
            this.nudMinEvtsNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nudMinEvtsNum.Location = new System.Drawing.Point(195, 41);
            this.nudMinEvtsNum.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudMinEvtsNum.Name = "nudMinEvtsNum";
            this.nudMinEvtsNum.Size = new System.Drawing.Size(69, 20);
            this.nudMinEvtsNum.TabIndex = 3;
            this.nudMinEvtsNum.Tag = "1";
            this.nudMinEvtsNum.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblMinEvtsNum
            // 
            this.lblMinEvtsNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMinEvtsNum.AutoSize = true;
            this.lblMinEvtsNum.Location = new System.Drawing.Point(86, 43);
            this.lblMinEvtsNum.Name = "lblMinEvtsNum";
            this.lblMinEvtsNum.Size = new System.Drawing.Size(103, 13);
            this.lblMinEvtsNum.TabIndex = 2;
            this.lblMinEvtsNum.Text = "Min. Events Number";
            // 
            // cmbIOLevel
            // 
            this.cmbIOLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbIOLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIOLevel.FormattingEnabled = true;
            this.cmbIOLevel.Location = new System.Drawing.Point(144, 6);
            this.cmbIOLevel.Name = "cmbIOLevel";
            this.cmbIOLevel.Size = new System.Drawing.Size(121, 21);
            this.cmbIOLevel.TabIndex = 1;
            this.cmbIOLevel.Tag = "1";
            this.cmbIOLevel.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblIOLevel
            // 
            this.lblIOLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIOLevel.AutoSize = true;
            this.lblIOLevel.Location = new System.Drawing.Point(86, 9);
            this.lblIOLevel.Name = "lblIOLevel";
            this.lblIOLevel.Size = new System.Drawing.Size(52, 13);
            this.lblIOLevel.TabIndex = 0;
            this.lblIOLevel.Text = "I/O Level";
            // 
            // tabPageOutput
            // 
            this.tabPageOutput.Controls.Add(this.gbxListModeControls);
            this.tabPageOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageOutput.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutput.Name = "tabPageOutput";
            this.tabPageOutput.Size = new System.Drawing.Size(354, 254);
            this.tabPageOutput.TabIndex = 3;
            this.tabPageOutput.Text = "Output";
            this.tabPageOutput.UseVisualStyleBackColor = true;
            // 
            // gbxListModeControls
            // 
            this.gbxListModeControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxListModeControls.Checked = true;
            this.gbxListModeControls.Controls.Add(this.gbxDumpElements);
            this.gbxListModeControls.Controls.Add(this.btnBrowse);
            this.gbxListModeControls.Controls.Add(this.tbxDirectory);
            this.gbxListModeControls.Controls.Add(this.lblDirectory);
            this.gbxListModeControls.Controls.Add(this.lblMode);
            this.gbxListModeControls.Controls.Add(this.cbxMode);
            this.gbxListModeControls.Controls.Add(this.tbxFilename);
            this.gbxListModeControls.Controls.Add(this.lblFilename);
            this.gbxListModeControls.Location = new System.Drawing.Point(5, 5);
            this.gbxListModeControls.Margin = new System.Windows.Forms.Padding(5);
            this.gbxListModeControls.Name = "gbxListModeControls";
            this.gbxListModeControls.Size = new System.Drawing.Size(344, 244);
            this.gbxListModeControls.TabIndex = 58;
            this.gbxListModeControls.TabStop = false;
            this.gbxListModeControls.Text = "      Enable List Mode";
            this.gbxListModeControls.EnabledChanged += new System.EventHandler(this.gbxListModeControls_EnabledChanged);
            // 
            // gbxDumpElements
            // 
            this.gbxDumpElements.Controls.Add(this.chkDumpTimeTag);
            this.gbxDumpElements.Controls.Add(this.chkDumpEnergy);
            this.gbxDumpElements.Controls.Add(this.chkDumpExtras);
            this.gbxDumpElements.Location = new System.Drawing.Point(13, 27);
            this.gbxDumpElements.Name = "gbxDumpElements";
            this.gbxDumpElements.Size = new System.Drawing.Size(205, 48);
            this.gbxDumpElements.TabIndex = 67;
            this.gbxDumpElements.TabStop = false;
            this.gbxDumpElements.Text = "Dump Elements";
            // 
            // chkDumpTimeTag
            // 
            this.chkDumpTimeTag.Location = new System.Drawing.Point(6, 21);
            this.chkDumpTimeTag.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkDumpTimeTag.Name = "chkDumpTimeTag";
            this.chkDumpTimeTag.Size = new System.Drawing.Size(68, 17);
            this.chkDumpTimeTag.TabIndex = 60;
            this.chkDumpTimeTag.Text = "TimeTag";
            this.chkDumpTimeTag.UseVisualStyleBackColor = true;
            this.chkDumpTimeTag.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // chkDumpEnergy
            // 
            this.chkDumpEnergy.Location = new System.Drawing.Point(80, 21);
            this.chkDumpEnergy.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkDumpEnergy.Name = "chkDumpEnergy";
            this.chkDumpEnergy.Size = new System.Drawing.Size(59, 17);
            this.chkDumpEnergy.TabIndex = 61;
            this.chkDumpEnergy.Text = "Energy";
            this.chkDumpEnergy.UseVisualStyleBackColor = true;
            this.chkDumpEnergy.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // chkDumpExtras
            // 
            this.chkDumpExtras.Location = new System.Drawing.Point(145, 21);
            this.chkDumpExtras.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkDumpExtras.Name = "chkDumpExtras";
            this.chkDumpExtras.Size = new System.Drawing.Size(55, 17);
            this.chkDumpExtras.TabIndex = 62;
            this.chkDumpExtras.Text = "Extras";
            this.chkDumpExtras.UseVisualStyleBackColor = true;
            this.chkDumpExtras.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(309, 80);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(29, 23);
            this.btnBrowse.TabIndex = 66;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbxDirectory
            // 
            this.tbxDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxDirectory.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxDirectory.Location = new System.Drawing.Point(75, 81);
            this.tbxDirectory.Name = "tbxDirectory";
            this.tbxDirectory.Size = new System.Drawing.Size(228, 21);
            this.tbxDirectory.TabIndex = 65;
            this.tbxDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxGeneric_KeyDown);
            this.tbxDirectory.Leave += new System.EventHandler(this.tbxGeneric_Leave);
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirectory.Location = new System.Drawing.Point(11, 84);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(58, 15);
            this.lblDirectory.TabIndex = 64;
            this.lblDirectory.Text = "Directory:";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(247, 30);
            this.lblMode.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(37, 13);
            this.lblMode.TabIndex = 59;
            this.lblMode.Text = "Mode:";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxMode
            // 
            this.cbxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMode.FormattingEnabled = true;
            this.cbxMode.Location = new System.Drawing.Point(224, 46);
            this.cbxMode.Name = "cbxMode";
            this.cbxMode.Size = new System.Drawing.Size(83, 21);
            this.cbxMode.TabIndex = 58;
            this.cbxMode.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // tbxFilename
            // 
            this.tbxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxFilename.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxFilename.Location = new System.Drawing.Point(75, 109);
            this.tbxFilename.Name = "tbxFilename";
            this.tbxFilename.Size = new System.Drawing.Size(263, 21);
            this.tbxFilename.TabIndex = 57;
            this.tbxFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxGeneric_KeyDown);
            this.tbxFilename.Leave += new System.EventHandler(this.tbxGeneric_Leave);
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilename.Location = new System.Drawing.Point(7, 112);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(62, 15);
            this.lblFilename.TabIndex = 56;
            this.lblFilename.Text = "Filename:";
            // 
            // tpgOutputGammaStream
            // 
            this.tpgOutputGammaStream.Controls.Add(this.cbxGSGPSEnable);
            this.tpgOutputGammaStream.Controls.Add(this.cbxGSSaveLists);
            this.tpgOutputGammaStream.Controls.Add(this.cbxGSClearHisto);
            this.tpgOutputGammaStream.Controls.Add(this.gbxRunSettings);
            this.tpgOutputGammaStream.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpgOutputGammaStream.Location = new System.Drawing.Point(4, 22);
            this.tpgOutputGammaStream.Name = "tpgOutputGammaStream";
            this.tpgOutputGammaStream.Padding = new System.Windows.Forms.Padding(3);
            this.tpgOutputGammaStream.Size = new System.Drawing.Size(354, 254);
            this.tpgOutputGammaStream.TabIndex = 5;
            this.tpgOutputGammaStream.Text = "Output";
            this.tpgOutputGammaStream.UseVisualStyleBackColor = true;
            // 
            // cbxGSGPSEnable
            // 
            this.cbxGSGPSEnable.AutoSize = true;
            this.cbxGSGPSEnable.Location = new System.Drawing.Point(213, 96);
            this.cbxGSGPSEnable.Name = "cbxGSGPSEnable";
            this.cbxGSGPSEnable.Size = new System.Drawing.Size(84, 17);
            this.cbxGSGPSEnable.TabIndex = 11;
            this.cbxGSGPSEnable.Text = "GPS Enable";
            this.cbxGSGPSEnable.UseVisualStyleBackColor = true;
            this.cbxGSGPSEnable.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // cbxGSSaveLists
            // 
            this.cbxGSSaveLists.AutoSize = true;
            this.cbxGSSaveLists.Location = new System.Drawing.Point(131, 96);
            this.cbxGSSaveLists.Name = "cbxGSSaveLists";
            this.cbxGSSaveLists.Size = new System.Drawing.Size(75, 17);
            this.cbxGSSaveLists.TabIndex = 10;
            this.cbxGSSaveLists.Text = "Save Lists";
            this.cbxGSSaveLists.UseVisualStyleBackColor = true;
            this.cbxGSSaveLists.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // cbxGSClearHisto
            // 
            this.cbxGSClearHisto.AutoSize = true;
            this.cbxGSClearHisto.Location = new System.Drawing.Point(19, 96);
            this.cbxGSClearHisto.Name = "cbxGSClearHisto";
            this.cbxGSClearHisto.Size = new System.Drawing.Size(105, 17);
            this.cbxGSClearHisto.TabIndex = 9;
            this.cbxGSClearHisto.Text = "Clear Histograms";
            this.cbxGSClearHisto.UseVisualStyleBackColor = true;
            this.cbxGSClearHisto.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // gbxRunSettings
            // 
            this.gbxRunSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxRunSettings.Controls.Add(this.lblGSRunName);
            this.gbxRunSettings.Controls.Add(this.lblGSRunPause);
            this.gbxRunSettings.Controls.Add(this.nudGSRunPause);
            this.gbxRunSettings.Controls.Add(this.tbxGSRunName);
            this.gbxRunSettings.Controls.Add(this.lblGSJobsNumber);
            this.gbxRunSettings.Controls.Add(this.lblGSRunDuration);
            this.gbxRunSettings.Controls.Add(this.nudGSRunDuration);
            this.gbxRunSettings.Controls.Add(this.nudGSJobsNumber);
            this.gbxRunSettings.Location = new System.Drawing.Point(6, 6);
            this.gbxRunSettings.Name = "gbxRunSettings";
            this.gbxRunSettings.Size = new System.Drawing.Size(342, 84);
            this.gbxRunSettings.TabIndex = 8;
            this.gbxRunSettings.TabStop = false;
            this.gbxRunSettings.Text = "Run Settings";
            // 
            // lblGSRunName
            // 
            this.lblGSRunName.AutoSize = true;
            this.lblGSRunName.Location = new System.Drawing.Point(10, 22);
            this.lblGSRunName.Name = "lblGSRunName";
            this.lblGSRunName.Size = new System.Drawing.Size(35, 13);
            this.lblGSRunName.TabIndex = 1;
            this.lblGSRunName.Text = "Name";
            // 
            // lblGSRunPause
            // 
            this.lblGSRunPause.AutoSize = true;
            this.lblGSRunPause.Location = new System.Drawing.Point(230, 47);
            this.lblGSRunPause.Name = "lblGSRunPause";
            this.lblGSRunPause.Size = new System.Drawing.Size(51, 13);
            this.lblGSRunPause.TabIndex = 7;
            this.lblGSRunPause.Text = "Pause (s)";
            // 
            // nudGSRunPause
            // 
            this.nudGSRunPause.Location = new System.Drawing.Point(282, 45);
            this.nudGSRunPause.Name = "nudGSRunPause";
            this.nudGSRunPause.Size = new System.Drawing.Size(46, 20);
            this.nudGSRunPause.TabIndex = 6;
            this.nudGSRunPause.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // tbxGSRunName
            // 
            this.tbxGSRunName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxGSRunName.Location = new System.Drawing.Point(51, 19);
            this.tbxGSRunName.Name = "tbxGSRunName";
            this.tbxGSRunName.Size = new System.Drawing.Size(277, 20);
            this.tbxGSRunName.TabIndex = 0;
            this.tbxGSRunName.Leave += new System.EventHandler(this.tbxGeneric_Leave);
            // 
            // lblGSJobsNumber
            // 
            this.lblGSJobsNumber.AutoSize = true;
            this.lblGSJobsNumber.Location = new System.Drawing.Point(2, 47);
            this.lblGSJobsNumber.Name = "lblGSJobsNumber";
            this.lblGSJobsNumber.Size = new System.Drawing.Size(43, 13);
            this.lblGSJobsNumber.TabIndex = 3;
            this.lblGSJobsNumber.Text = "Cycle #";
            // 
            // lblGSRunDuration
            // 
            this.lblGSRunDuration.AutoSize = true;
            this.lblGSRunDuration.Location = new System.Drawing.Point(107, 47);
            this.lblGSRunDuration.Name = "lblGSRunDuration";
            this.lblGSRunDuration.Size = new System.Drawing.Size(61, 13);
            this.lblGSRunDuration.TabIndex = 5;
            this.lblGSRunDuration.Text = "Duration (s)";
            // 
            // nudGSRunDuration
            // 
            this.nudGSRunDuration.Location = new System.Drawing.Point(174, 45);
            this.nudGSRunDuration.Name = "nudGSRunDuration";
            this.nudGSRunDuration.Size = new System.Drawing.Size(50, 20);
            this.nudGSRunDuration.TabIndex = 4;
            this.nudGSRunDuration.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // nudGSJobsNumber
            // 
            this.nudGSJobsNumber.Location = new System.Drawing.Point(51, 45);
            this.nudGSJobsNumber.Name = "nudGSJobsNumber";
            this.nudGSJobsNumber.Size = new System.Drawing.Size(50, 20);
            this.nudGSJobsNumber.TabIndex = 2;
            this.nudGSJobsNumber.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // tabPageOutputHexagon
            // 
            this.tabPageOutputHexagon.Controls.Add(this.gbeHexagonListMode);
            this.tabPageOutputHexagon.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputHexagon.Name = "tabPageOutputHexagon";
            this.tabPageOutputHexagon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOutputHexagon.Size = new System.Drawing.Size(354, 254);
            this.tabPageOutputHexagon.TabIndex = 7;
            this.tabPageOutputHexagon.Text = "Output";
            this.tabPageOutputHexagon.UseVisualStyleBackColor = true;
            // 
            // gbeHexagonListMode
            // 
            this.gbeHexagonListMode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbeHexagonListMode.Checked = true;
            this.gbeHexagonListMode.Controls.Add(this.gbxSaveOptionsHexagon);
            this.gbeHexagonListMode.Controls.Add(this.label3);
            this.gbeHexagonListMode.Controls.Add(this.cmbHexagonSaveMode);
            this.gbeHexagonListMode.Controls.Add(this.tbxHexagonSaveFilename);
            this.gbeHexagonListMode.Controls.Add(this.label4);
            this.gbeHexagonListMode.Location = new System.Drawing.Point(8, 8);
            this.gbeHexagonListMode.Margin = new System.Windows.Forms.Padding(5);
            this.gbeHexagonListMode.Name = "gbeHexagonListMode";
            this.gbeHexagonListMode.Size = new System.Drawing.Size(338, 238);
            this.gbeHexagonListMode.TabIndex = 60;
            this.gbeHexagonListMode.TabStop = false;
            this.gbeHexagonListMode.Text = "      Enable List Mode";
            // 
            // gbxSaveOptionsHexagon
            // 
            this.gbxSaveOptionsHexagon.Controls.Add(this.cbxHexagonSaveFlags);
            this.gbxSaveOptionsHexagon.Controls.Add(this.cbxHexagonSaveFakes);
            this.gbxSaveOptionsHexagon.Location = new System.Drawing.Point(13, 20);
            this.gbxSaveOptionsHexagon.Name = "gbxSaveOptionsHexagon";
            this.gbxSaveOptionsHexagon.Size = new System.Drawing.Size(192, 46);
            this.gbxSaveOptionsHexagon.TabIndex = 62;
            this.gbxSaveOptionsHexagon.TabStop = false;
            this.gbxSaveOptionsHexagon.Text = "Save Options";
            // 
            // cbxHexagonSaveFlags
            // 
            this.cbxHexagonSaveFlags.AutoSize = true;
            this.cbxHexagonSaveFlags.Location = new System.Drawing.Point(6, 21);
            this.cbxHexagonSaveFlags.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbxHexagonSaveFlags.Name = "cbxHexagonSaveFlags";
            this.cbxHexagonSaveFlags.Size = new System.Drawing.Size(79, 17);
            this.cbxHexagonSaveFlags.TabIndex = 60;
            this.cbxHexagonSaveFlags.Text = "Save Flags";
            this.cbxHexagonSaveFlags.UseVisualStyleBackColor = true;
            // 
            // cbxHexagonSaveFakes
            // 
            this.cbxHexagonSaveFakes.AutoSize = true;
            this.cbxHexagonSaveFakes.Location = new System.Drawing.Point(91, 21);
            this.cbxHexagonSaveFakes.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbxHexagonSaveFakes.Name = "cbxHexagonSaveFakes";
            this.cbxHexagonSaveFakes.Size = new System.Drawing.Size(83, 17);
            this.cbxHexagonSaveFakes.TabIndex = 61;
            this.cbxHexagonSaveFakes.Text = "Save Fakes";
            this.cbxHexagonSaveFakes.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(243, 23);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 59;
            this.label3.Text = "Mode:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbHexagonSaveMode
            // 
            this.cmbHexagonSaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonSaveMode.FormattingEnabled = true;
            this.cmbHexagonSaveMode.Location = new System.Drawing.Point(220, 39);
            this.cmbHexagonSaveMode.Name = "cmbHexagonSaveMode";
            this.cmbHexagonSaveMode.Size = new System.Drawing.Size(83, 21);
            this.cmbHexagonSaveMode.TabIndex = 58;
            // 
            // tbxHexagonSaveFilename
            // 
            this.tbxHexagonSaveFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxHexagonSaveFilename.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxHexagonSaveFilename.Location = new System.Drawing.Point(79, 72);
            this.tbxHexagonSaveFilename.Name = "tbxHexagonSaveFilename";
            this.tbxHexagonSaveFilename.Size = new System.Drawing.Size(218, 21);
            this.tbxHexagonSaveFilename.TabIndex = 57;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 15);
            this.label4.TabIndex = 56;
            this.label4.Text = "Filename:";
            // 
            // tpgGPIO
            // 
            this.tpgGPIO.Controls.Add(this.gbxGPIOTransReset);
            this.tpgGPIO.Controls.Add(this.gbxGPIOExternalTrigger);
            this.tpgGPIO.Controls.Add(this.cbxGPIODACInvert);
            this.tpgGPIO.Controls.Add(this.nudGPIODACOffset);
            this.tpgGPIO.Controls.Add(this.lblGPIODACOffset);
            this.tpgGPIO.Controls.Add(this.cmbGPIO1SignalOut);
            this.tpgGPIO.Controls.Add(this.lblGPIO1SignalOut);
            this.tpgGPIO.Controls.Add(this.cmbGPIO2SignalOut);
            this.tpgGPIO.Controls.Add(this.lblGPIO2SignalOut);
            this.tpgGPIO.Controls.Add(this.cmbGPIO2Mode);
            this.tpgGPIO.Controls.Add(this.lblGPIO2Mode);
            this.tpgGPIO.Controls.Add(this.cmbGPIO1Mode);
            this.tpgGPIO.Controls.Add(this.lblGPIO1Mode);
            this.tpgGPIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpgGPIO.Location = new System.Drawing.Point(4, 22);
            this.tpgGPIO.Name = "tpgGPIO";
            this.tpgGPIO.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGPIO.Size = new System.Drawing.Size(354, 254);
            this.tpgGPIO.TabIndex = 4;
            this.tpgGPIO.Text = "GPIO";
            this.tpgGPIO.UseVisualStyleBackColor = true;
            // 
            // gbxGPIOTransReset
            // 
            this.gbxGPIOTransReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxGPIOTransReset.Controls.Add(this.lblGPIOResetPeriod);
            this.gbxGPIOTransReset.Controls.Add(this.lblGPIOResetPeriodUs);
            this.gbxGPIOTransReset.Controls.Add(this.nudGPIOResetPeriod);
            this.gbxGPIOTransReset.Controls.Add(this.lblGPIOResetLen);
            this.gbxGPIOTransReset.Controls.Add(this.lblGPIOResetLenUs);
            this.gbxGPIOTransReset.Controls.Add(this.nudGPIOResetLength);
            this.gbxGPIOTransReset.Location = new System.Drawing.Point(6, 88);
            this.gbxGPIOTransReset.Name = "gbxGPIOTransReset";
            this.gbxGPIOTransReset.Size = new System.Drawing.Size(323, 58);
            this.gbxGPIOTransReset.TabIndex = 20;
            this.gbxGPIOTransReset.TabStop = false;
            this.gbxGPIOTransReset.Text = "Reset Out Parameters";
            // 
            // lblGPIOResetPeriod
            // 
            this.lblGPIOResetPeriod.AutoSize = true;
            this.lblGPIOResetPeriod.Location = new System.Drawing.Point(161, 21);
            this.lblGPIOResetPeriod.Name = "lblGPIOResetPeriod";
            this.lblGPIOResetPeriod.Size = new System.Drawing.Size(68, 13);
            this.lblGPIOResetPeriod.TabIndex = 21;
            this.lblGPIOResetPeriod.Text = "Reset Period";
            // 
            // lblGPIOResetPeriodUs
            // 
            this.lblGPIOResetPeriodUs.AutoSize = true;
            this.lblGPIOResetPeriodUs.Location = new System.Drawing.Point(296, 21);
            this.lblGPIOResetPeriodUs.Name = "lblGPIOResetPeriodUs";
            this.lblGPIOResetPeriodUs.Size = new System.Drawing.Size(18, 13);
            this.lblGPIOResetPeriodUs.TabIndex = 20;
            this.lblGPIOResetPeriodUs.Text = "us";
            // 
            // nudGPIOResetPeriod
            // 
            this.nudGPIOResetPeriod.DecimalPlaces = 2;
            this.nudGPIOResetPeriod.Location = new System.Drawing.Point(235, 19);
            this.nudGPIOResetPeriod.Name = "nudGPIOResetPeriod";
            this.nudGPIOResetPeriod.Size = new System.Drawing.Size(55, 20);
            this.nudGPIOResetPeriod.TabIndex = 19;
            this.nudGPIOResetPeriod.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblGPIOResetLen
            // 
            this.lblGPIOResetLen.AutoSize = true;
            this.lblGPIOResetLen.Location = new System.Drawing.Point(8, 21);
            this.lblGPIOResetLen.Name = "lblGPIOResetLen";
            this.lblGPIOResetLen.Size = new System.Drawing.Size(59, 13);
            this.lblGPIOResetLen.TabIndex = 18;
            this.lblGPIOResetLen.Text = "Reset Len.";
            // 
            // lblGPIOResetLenUs
            // 
            this.lblGPIOResetLenUs.AutoSize = true;
            this.lblGPIOResetLenUs.Location = new System.Drawing.Point(134, 21);
            this.lblGPIOResetLenUs.Name = "lblGPIOResetLenUs";
            this.lblGPIOResetLenUs.Size = new System.Drawing.Size(18, 13);
            this.lblGPIOResetLenUs.TabIndex = 17;
            this.lblGPIOResetLenUs.Text = "us";
            // 
            // nudGPIOResetLength
            // 
            this.nudGPIOResetLength.DecimalPlaces = 2;
            this.nudGPIOResetLength.Location = new System.Drawing.Point(73, 19);
            this.nudGPIOResetLength.Name = "nudGPIOResetLength";
            this.nudGPIOResetLength.Size = new System.Drawing.Size(55, 20);
            this.nudGPIOResetLength.TabIndex = 16;
            this.nudGPIOResetLength.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // gbxGPIOExternalTrigger
            // 
            this.gbxGPIOExternalTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxGPIOExternalTrigger.Controls.Add(this.lblGPIOTimeWin);
            this.gbxGPIOExternalTrigger.Controls.Add(this.lblGPIOTimeWinUs);
            this.gbxGPIOExternalTrigger.Controls.Add(this.nudGPIOTimeWin);
            this.gbxGPIOExternalTrigger.Controls.Add(this.lblGPIOLogic);
            this.gbxGPIOExternalTrigger.Controls.Add(this.cmbGPIOLogic);
            this.gbxGPIOExternalTrigger.Controls.Add(this.lblGPIOTriggerControl);
            this.gbxGPIOExternalTrigger.Controls.Add(this.cmbGPIOTriggerControl);
            this.gbxGPIOExternalTrigger.Location = new System.Drawing.Point(6, 152);
            this.gbxGPIOExternalTrigger.MinimumSize = new System.Drawing.Size(323, 76);
            this.gbxGPIOExternalTrigger.Name = "gbxGPIOExternalTrigger";
            this.gbxGPIOExternalTrigger.Size = new System.Drawing.Size(323, 85);
            this.gbxGPIOExternalTrigger.TabIndex = 19;
            this.gbxGPIOExternalTrigger.TabStop = false;
            this.gbxGPIOExternalTrigger.Text = "External Trigger Parameters";
            // 
            // lblGPIOTimeWin
            // 
            this.lblGPIOTimeWin.AutoSize = true;
            this.lblGPIOTimeWin.Location = new System.Drawing.Point(13, 48);
            this.lblGPIOTimeWin.Name = "lblGPIOTimeWin";
            this.lblGPIOTimeWin.Size = new System.Drawing.Size(55, 13);
            this.lblGPIOTimeWin.TabIndex = 6;
            this.lblGPIOTimeWin.Text = "Time Win.";
            // 
            // lblGPIOTimeWinUs
            // 
            this.lblGPIOTimeWinUs.AutoSize = true;
            this.lblGPIOTimeWinUs.Location = new System.Drawing.Point(136, 48);
            this.lblGPIOTimeWinUs.Name = "lblGPIOTimeWinUs";
            this.lblGPIOTimeWinUs.Size = new System.Drawing.Size(18, 13);
            this.lblGPIOTimeWinUs.TabIndex = 5;
            this.lblGPIOTimeWinUs.Text = "us";
            // 
            // nudGPIOTimeWin
            // 
            this.nudGPIOTimeWin.DecimalPlaces = 2;
            this.nudGPIOTimeWin.Location = new System.Drawing.Point(74, 46);
            this.nudGPIOTimeWin.Name = "nudGPIOTimeWin";
            this.nudGPIOTimeWin.Size = new System.Drawing.Size(55, 20);
            this.nudGPIOTimeWin.TabIndex = 4;
            this.nudGPIOTimeWin.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblGPIOLogic
            // 
            this.lblGPIOLogic.AutoSize = true;
            this.lblGPIOLogic.Location = new System.Drawing.Point(176, 22);
            this.lblGPIOLogic.Name = "lblGPIOLogic";
            this.lblGPIOLogic.Size = new System.Drawing.Size(50, 13);
            this.lblGPIOLogic.TabIndex = 3;
            this.lblGPIOLogic.Text = "GPI logic";
            // 
            // cmbGPIOLogic
            // 
            this.cmbGPIOLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIOLogic.FormattingEnabled = true;
            this.cmbGPIOLogic.Location = new System.Drawing.Point(232, 19);
            this.cmbGPIOLogic.Name = "cmbGPIOLogic";
            this.cmbGPIOLogic.Size = new System.Drawing.Size(85, 21);
            this.cmbGPIOLogic.TabIndex = 2;
            this.cmbGPIOLogic.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblGPIOTriggerControl
            // 
            this.lblGPIOTriggerControl.AutoSize = true;
            this.lblGPIOTriggerControl.Location = new System.Drawing.Point(21, 22);
            this.lblGPIOTriggerControl.Name = "lblGPIOTriggerControl";
            this.lblGPIOTriggerControl.Size = new System.Drawing.Size(47, 13);
            this.lblGPIOTriggerControl.TabIndex = 1;
            this.lblGPIOTriggerControl.Text = "TRG ctrl";
            // 
            // cmbGPIOTriggerControl
            // 
            this.cmbGPIOTriggerControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIOTriggerControl.FormattingEnabled = true;
            this.cmbGPIOTriggerControl.Location = new System.Drawing.Point(74, 19);
            this.cmbGPIOTriggerControl.Name = "cmbGPIOTriggerControl";
            this.cmbGPIOTriggerControl.Size = new System.Drawing.Size(79, 21);
            this.cmbGPIOTriggerControl.TabIndex = 0;
            this.cmbGPIOTriggerControl.SelectedIndexChanged += new System.EventHandler(this.cmbGPIOTriggerControl_SelectedIndexChanged);
            // 
            // cbxGPIODACInvert
            // 
            this.cbxGPIODACInvert.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxGPIODACInvert.Location = new System.Drawing.Point(178, 62);
            this.cbxGPIODACInvert.Name = "cbxGPIODACInvert";
            this.cbxGPIODACInvert.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbxGPIODACInvert.Size = new System.Drawing.Size(60, 20);
            this.cbxGPIODACInvert.TabIndex = 12;
            this.cbxGPIODACInvert.Text = "Invert";
            this.cbxGPIODACInvert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxGPIODACInvert.UseVisualStyleBackColor = true;
            this.cbxGPIODACInvert.CheckedChanged += new System.EventHandler(this.chkGeneral_CheckedChanged);
            // 
            // nudGPIODACOffset
            // 
            this.nudGPIODACOffset.Location = new System.Drawing.Point(276, 62);
            this.nudGPIODACOffset.Name = "nudGPIODACOffset";
            this.nudGPIODACOffset.Size = new System.Drawing.Size(53, 20);
            this.nudGPIODACOffset.TabIndex = 11;
            this.nudGPIODACOffset.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblGPIODACOffset
            // 
            this.lblGPIODACOffset.AutoSize = true;
            this.lblGPIODACOffset.Location = new System.Drawing.Point(244, 64);
            this.lblGPIODACOffset.Name = "lblGPIODACOffset";
            this.lblGPIODACOffset.Size = new System.Drawing.Size(26, 13);
            this.lblGPIODACOffset.TabIndex = 10;
            this.lblGPIODACOffset.Text = "Offs";
            // 
            // cmbGPIO1SignalOut
            // 
            this.cmbGPIO1SignalOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIO1SignalOut.FormattingEnabled = true;
            this.cmbGPIO1SignalOut.Location = new System.Drawing.Point(81, 33);
            this.cmbGPIO1SignalOut.Name = "cmbGPIO1SignalOut";
            this.cmbGPIO1SignalOut.Size = new System.Drawing.Size(79, 21);
            this.cmbGPIO1SignalOut.TabIndex = 9;
            this.cmbGPIO1SignalOut.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // lblGPIO1SignalOut
            // 
            this.lblGPIO1SignalOut.AutoSize = true;
            this.lblGPIO1SignalOut.Location = new System.Drawing.Point(7, 36);
            this.lblGPIO1SignalOut.Name = "lblGPIO1SignalOut";
            this.lblGPIO1SignalOut.Size = new System.Drawing.Size(68, 13);
            this.lblGPIO1SignalOut.TabIndex = 8;
            this.lblGPIO1SignalOut.Text = "Signal1 OUT";
            // 
            // cmbGPIO2SignalOut
            // 
            this.cmbGPIO2SignalOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIO2SignalOut.FormattingEnabled = true;
            this.cmbGPIO2SignalOut.Location = new System.Drawing.Point(250, 33);
            this.cmbGPIO2SignalOut.Name = "cmbGPIO2SignalOut";
            this.cmbGPIO2SignalOut.Size = new System.Drawing.Size(79, 21);
            this.cmbGPIO2SignalOut.TabIndex = 7;
            this.cmbGPIO2SignalOut.SelectedIndexChanged += new System.EventHandler(this.cmbGPIO2SignalOut_SelectedIndexChanged);
            // 
            // lblGPIO2SignalOut
            // 
            this.lblGPIO2SignalOut.AutoSize = true;
            this.lblGPIO2SignalOut.Location = new System.Drawing.Point(176, 36);
            this.lblGPIO2SignalOut.Name = "lblGPIO2SignalOut";
            this.lblGPIO2SignalOut.Size = new System.Drawing.Size(68, 13);
            this.lblGPIO2SignalOut.TabIndex = 6;
            this.lblGPIO2SignalOut.Text = "Signal2 OUT";
            // 
            // cmbGPIO2Mode
            // 
            this.cmbGPIO2Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIO2Mode.FormattingEnabled = true;
            this.cmbGPIO2Mode.Location = new System.Drawing.Point(250, 6);
            this.cmbGPIO2Mode.Name = "cmbGPIO2Mode";
            this.cmbGPIO2Mode.Size = new System.Drawing.Size(79, 21);
            this.cmbGPIO2Mode.TabIndex = 3;
            this.cmbGPIO2Mode.SelectedIndexChanged += new System.EventHandler(this.cmbGPIOXMode_SelectedIndexChanged);
            // 
            // lblGPIO2Mode
            // 
            this.lblGPIO2Mode.AutoSize = true;
            this.lblGPIO2Mode.Location = new System.Drawing.Point(175, 9);
            this.lblGPIO2Mode.Name = "lblGPIO2Mode";
            this.lblGPIO2Mode.Size = new System.Drawing.Size(69, 13);
            this.lblGPIO2Mode.TabIndex = 2;
            this.lblGPIO2Mode.Text = "GPIO2 Mode";
            // 
            // cmbGPIO1Mode
            // 
            this.cmbGPIO1Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPIO1Mode.FormattingEnabled = true;
            this.cmbGPIO1Mode.Location = new System.Drawing.Point(81, 6);
            this.cmbGPIO1Mode.Name = "cmbGPIO1Mode";
            this.cmbGPIO1Mode.Size = new System.Drawing.Size(79, 21);
            this.cmbGPIO1Mode.TabIndex = 1;
            this.cmbGPIO1Mode.SelectedIndexChanged += new System.EventHandler(this.cmbGPIOXMode_SelectedIndexChanged);
            // 
            // lblGPIO1Mode
            // 
            this.lblGPIO1Mode.AutoSize = true;
            this.lblGPIO1Mode.Location = new System.Drawing.Point(6, 9);
            this.lblGPIO1Mode.Name = "lblGPIO1Mode";
            this.lblGPIO1Mode.Size = new System.Drawing.Size(69, 13);
            this.lblGPIO1Mode.TabIndex = 0;
            this.lblGPIO1Mode.Text = "GPIO1 Mode";
            // 
            // tabPageCoincidences
            // 
            this.tabPageCoincidences.Controls.Add(this.ctCoincidence);
            this.tabPageCoincidences.Controls.Add(this.lblCoincidenceInvert);
            this.tabPageCoincidences.Controls.Add(this.nudCoincidenceWindow);
            this.tabPageCoincidences.Controls.Add(this.lblCoincidenceWindow);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMajExt);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOpExt);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj7);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp7);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj6);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp6);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj5);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp5);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj4);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp4);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj3);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp3);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj2);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp2);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj1);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp1);
            this.tabPageCoincidences.Controls.Add(this.nudCoincMaj0);
            this.tabPageCoincidences.Controls.Add(this.cmbCoincOp0);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInvExt);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv7);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv6);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv5);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv4);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv3);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv2);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv1);
            this.tabPageCoincidences.Controls.Add(this.chbCoincInv0);
            this.tabPageCoincidences.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageCoincidences.Location = new System.Drawing.Point(4, 22);
            this.tabPageCoincidences.Name = "tabPageCoincidences";
            this.tabPageCoincidences.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCoincidences.Size = new System.Drawing.Size(354, 254);
            this.tabPageCoincidences.TabIndex = 1;
            this.tabPageCoincidences.Text = "Coincidences";
            this.tabPageCoincidences.UseVisualStyleBackColor = true;
            // 
            // ctCoincidence
            // 
            this.ctCoincidence.CellSize = 19;
            this.ctCoincidence.ChannelMask = ((uint)(1u));
            this.ctCoincidence.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctCoincidence.Location = new System.Drawing.Point(6, 47);
            this.ctCoincidence.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ctCoincidence.Name = "ctCoincidence";
            this.ctCoincidence.NumChannels = -2;
            this.ctCoincidence.ShowExtChannel = true;
            this.ctCoincidence.Size = new System.Drawing.Size(20, 1);
            this.ctCoincidence.TabIndex = 131;
            this.ctCoincidence.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ctCoincidence_CellClick);
            // 
            // lblCoincidenceInvert
            // 
            this.lblCoincidenceInvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoincidenceInvert.Location = new System.Drawing.Point(204, 28);
            this.lblCoincidenceInvert.Name = "lblCoincidenceInvert";
            this.lblCoincidenceInvert.Size = new System.Drawing.Size(27, 13);
            this.lblCoincidenceInvert.TabIndex = 130;
            this.lblCoincidenceInvert.Text = "INV";
            // 
            // nudCoincidenceWindow
            // 
            this.nudCoincidenceWindow.DecimalPlaces = 2;
            this.nudCoincidenceWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincidenceWindow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudCoincidenceWindow.Location = new System.Drawing.Point(98, 25);
            this.nudCoincidenceWindow.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            131072});
            this.nudCoincidenceWindow.Name = "nudCoincidenceWindow";
            this.nudCoincidenceWindow.Size = new System.Drawing.Size(99, 19);
            this.nudCoincidenceWindow.TabIndex = 128;
            this.nudCoincidenceWindow.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // lblCoincidenceWindow
            // 
            this.lblCoincidenceWindow.Location = new System.Drawing.Point(7, 27);
            this.lblCoincidenceWindow.Name = "lblCoincidenceWindow";
            this.lblCoincidenceWindow.Size = new System.Drawing.Size(85, 13);
            this.lblCoincidenceWindow.TabIndex = 127;
            this.lblCoincidenceWindow.Text = "Coinc. Win. (us):";
            // 
            // nudCoincMajExt
            // 
            this.nudCoincMajExt.Enabled = false;
            this.nudCoincMajExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMajExt.Location = new System.Drawing.Point(297, 218);
            this.nudCoincMajExt.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMajExt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMajExt.Name = "nudCoincMajExt";
            this.nudCoincMajExt.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMajExt.TabIndex = 126;
            this.nudCoincMajExt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMajExt.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOpExt
            // 
            this.cmbCoincOpExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOpExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOpExt.FormattingEnabled = true;
            this.cmbCoincOpExt.Location = new System.Drawing.Point(237, 218);
            this.cmbCoincOpExt.Name = "cmbCoincOpExt";
            this.cmbCoincOpExt.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOpExt.TabIndex = 125;
            this.cmbCoincOpExt.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj7
            // 
            this.nudCoincMaj7.Enabled = false;
            this.nudCoincMaj7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj7.Location = new System.Drawing.Point(297, 199);
            this.nudCoincMaj7.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj7.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj7.Name = "nudCoincMaj7";
            this.nudCoincMaj7.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj7.TabIndex = 124;
            this.nudCoincMaj7.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj7.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp7
            // 
            this.cmbCoincOp7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp7.FormattingEnabled = true;
            this.cmbCoincOp7.Location = new System.Drawing.Point(237, 199);
            this.cmbCoincOp7.Name = "cmbCoincOp7";
            this.cmbCoincOp7.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp7.TabIndex = 123;
            this.cmbCoincOp7.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj6
            // 
            this.nudCoincMaj6.Enabled = false;
            this.nudCoincMaj6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj6.Location = new System.Drawing.Point(297, 180);
            this.nudCoincMaj6.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj6.Name = "nudCoincMaj6";
            this.nudCoincMaj6.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj6.TabIndex = 122;
            this.nudCoincMaj6.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj6.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp6
            // 
            this.cmbCoincOp6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp6.FormattingEnabled = true;
            this.cmbCoincOp6.Location = new System.Drawing.Point(237, 180);
            this.cmbCoincOp6.Name = "cmbCoincOp6";
            this.cmbCoincOp6.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp6.TabIndex = 121;
            this.cmbCoincOp6.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj5
            // 
            this.nudCoincMaj5.Enabled = false;
            this.nudCoincMaj5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj5.Location = new System.Drawing.Point(297, 161);
            this.nudCoincMaj5.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj5.Name = "nudCoincMaj5";
            this.nudCoincMaj5.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj5.TabIndex = 120;
            this.nudCoincMaj5.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj5.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp5
            // 
            this.cmbCoincOp5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp5.FormattingEnabled = true;
            this.cmbCoincOp5.Location = new System.Drawing.Point(237, 161);
            this.cmbCoincOp5.Name = "cmbCoincOp5";
            this.cmbCoincOp5.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp5.TabIndex = 119;
            this.cmbCoincOp5.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj4
            // 
            this.nudCoincMaj4.Enabled = false;
            this.nudCoincMaj4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj4.Location = new System.Drawing.Point(297, 142);
            this.nudCoincMaj4.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj4.Name = "nudCoincMaj4";
            this.nudCoincMaj4.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj4.TabIndex = 118;
            this.nudCoincMaj4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj4.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp4
            // 
            this.cmbCoincOp4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp4.FormattingEnabled = true;
            this.cmbCoincOp4.Location = new System.Drawing.Point(237, 142);
            this.cmbCoincOp4.Name = "cmbCoincOp4";
            this.cmbCoincOp4.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp4.TabIndex = 117;
            this.cmbCoincOp4.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj3
            // 
            this.nudCoincMaj3.Enabled = false;
            this.nudCoincMaj3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj3.Location = new System.Drawing.Point(297, 123);
            this.nudCoincMaj3.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj3.Name = "nudCoincMaj3";
            this.nudCoincMaj3.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj3.TabIndex = 116;
            this.nudCoincMaj3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj3.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp3
            // 
            this.cmbCoincOp3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp3.FormattingEnabled = true;
            this.cmbCoincOp3.Location = new System.Drawing.Point(237, 123);
            this.cmbCoincOp3.Name = "cmbCoincOp3";
            this.cmbCoincOp3.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp3.TabIndex = 115;
            this.cmbCoincOp3.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj2
            // 
            this.nudCoincMaj2.Enabled = false;
            this.nudCoincMaj2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj2.Location = new System.Drawing.Point(297, 104);
            this.nudCoincMaj2.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj2.Name = "nudCoincMaj2";
            this.nudCoincMaj2.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj2.TabIndex = 114;
            this.nudCoincMaj2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj2.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp2
            // 
            this.cmbCoincOp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp2.FormattingEnabled = true;
            this.cmbCoincOp2.Location = new System.Drawing.Point(237, 104);
            this.cmbCoincOp2.Name = "cmbCoincOp2";
            this.cmbCoincOp2.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp2.TabIndex = 113;
            this.cmbCoincOp2.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj1
            // 
            this.nudCoincMaj1.Enabled = false;
            this.nudCoincMaj1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj1.Location = new System.Drawing.Point(297, 85);
            this.nudCoincMaj1.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj1.Name = "nudCoincMaj1";
            this.nudCoincMaj1.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj1.TabIndex = 112;
            this.nudCoincMaj1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj1.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp1
            // 
            this.cmbCoincOp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp1.FormattingEnabled = true;
            this.cmbCoincOp1.Location = new System.Drawing.Point(237, 85);
            this.cmbCoincOp1.Name = "cmbCoincOp1";
            this.cmbCoincOp1.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp1.TabIndex = 111;
            this.cmbCoincOp1.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // nudCoincMaj0
            // 
            this.nudCoincMaj0.Enabled = false;
            this.nudCoincMaj0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCoincMaj0.Location = new System.Drawing.Point(297, 66);
            this.nudCoincMaj0.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudCoincMaj0.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj0.Name = "nudCoincMaj0";
            this.nudCoincMaj0.Size = new System.Drawing.Size(39, 20);
            this.nudCoincMaj0.TabIndex = 110;
            this.nudCoincMaj0.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCoincMaj0.ValueChanged += new System.EventHandler(this.nudGeneral_ValueChanged);
            // 
            // cmbCoincOp0
            // 
            this.cmbCoincOp0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoincOp0.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCoincOp0.FormattingEnabled = true;
            this.cmbCoincOp0.Location = new System.Drawing.Point(237, 66);
            this.cmbCoincOp0.Name = "cmbCoincOp0";
            this.cmbCoincOp0.Size = new System.Drawing.Size(54, 20);
            this.cmbCoincOp0.TabIndex = 109;
            this.cmbCoincOp0.SelectedIndexChanged += new System.EventHandler(this.cmbGeneral_SelectedIndexChanged);
            // 
            // chbCoincInvExt
            // 
            this.chbCoincInvExt.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInvExt.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInvExt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInvExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInvExt.Location = new System.Drawing.Point(202, 218);
            this.chbCoincInvExt.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInvExt.Name = "chbCoincInvExt";
            this.chbCoincInvExt.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInvExt.TabIndex = 108;
            this.chbCoincInvExt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInvExt.UseVisualStyleBackColor = true;
            this.chbCoincInvExt.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv7
            // 
            this.chbCoincInv7.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv7.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv7.Location = new System.Drawing.Point(202, 199);
            this.chbCoincInv7.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv7.Name = "chbCoincInv7";
            this.chbCoincInv7.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv7.TabIndex = 107;
            this.chbCoincInv7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv7.UseVisualStyleBackColor = true;
            this.chbCoincInv7.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv6
            // 
            this.chbCoincInv6.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv6.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv6.Location = new System.Drawing.Point(202, 180);
            this.chbCoincInv6.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv6.Name = "chbCoincInv6";
            this.chbCoincInv6.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv6.TabIndex = 106;
            this.chbCoincInv6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv6.UseVisualStyleBackColor = true;
            this.chbCoincInv6.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv5
            // 
            this.chbCoincInv5.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv5.Location = new System.Drawing.Point(202, 161);
            this.chbCoincInv5.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv5.Name = "chbCoincInv5";
            this.chbCoincInv5.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv5.TabIndex = 105;
            this.chbCoincInv5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv5.UseVisualStyleBackColor = true;
            this.chbCoincInv5.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv4
            // 
            this.chbCoincInv4.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv4.Location = new System.Drawing.Point(202, 142);
            this.chbCoincInv4.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv4.Name = "chbCoincInv4";
            this.chbCoincInv4.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv4.TabIndex = 104;
            this.chbCoincInv4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv4.UseVisualStyleBackColor = true;
            this.chbCoincInv4.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv3
            // 
            this.chbCoincInv3.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv3.Location = new System.Drawing.Point(202, 123);
            this.chbCoincInv3.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv3.Name = "chbCoincInv3";
            this.chbCoincInv3.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv3.TabIndex = 103;
            this.chbCoincInv3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv3.UseVisualStyleBackColor = true;
            this.chbCoincInv3.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv2
            // 
            this.chbCoincInv2.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv2.Location = new System.Drawing.Point(202, 104);
            this.chbCoincInv2.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv2.Name = "chbCoincInv2";
            this.chbCoincInv2.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv2.TabIndex = 102;
            this.chbCoincInv2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv2.UseVisualStyleBackColor = true;
            this.chbCoincInv2.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv1
            // 
            this.chbCoincInv1.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv1.Location = new System.Drawing.Point(202, 85);
            this.chbCoincInv1.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv1.Name = "chbCoincInv1";
            this.chbCoincInv1.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv1.TabIndex = 101;
            this.chbCoincInv1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv1.UseVisualStyleBackColor = true;
            this.chbCoincInv1.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // chbCoincInv0
            // 
            this.chbCoincInv0.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbCoincInv0.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.chbCoincInv0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCoincInv0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbCoincInv0.Location = new System.Drawing.Point(202, 66);
            this.chbCoincInv0.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.chbCoincInv0.Name = "chbCoincInv0";
            this.chbCoincInv0.Size = new System.Drawing.Size(31, 20);
            this.chbCoincInv0.TabIndex = 100;
            this.chbCoincInv0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbCoincInv0.UseVisualStyleBackColor = true;
            this.chbCoincInv0.CheckStateChanged += new System.EventHandler(this.InvTBCheckStateChanged);
            // 
            // tabPageCoincidenceHexagon
            // 
            this.tabPageCoincidenceHexagon.Controls.Add(this.gbeHexagonCoincidence);
            this.tabPageCoincidenceHexagon.Controls.Add(this.gbeHexagonExtCh1);
            this.tabPageCoincidenceHexagon.Controls.Add(this.gbeHexagonExtCh0);
            this.tabPageCoincidenceHexagon.Location = new System.Drawing.Point(4, 22);
            this.tabPageCoincidenceHexagon.Name = "tabPageCoincidenceHexagon";
            this.tabPageCoincidenceHexagon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCoincidenceHexagon.Size = new System.Drawing.Size(354, 254);
            this.tabPageCoincidenceHexagon.TabIndex = 6;
            this.tabPageCoincidenceHexagon.Text = "Coincidence";
            this.tabPageCoincidenceHexagon.UseVisualStyleBackColor = true;
            // 
            // gbeHexagonCoincidence
            // 
            this.gbeHexagonCoincidence.Checked = true;
            this.gbeHexagonCoincidence.Controls.Add(this.gbxHexagonCoincApplyTo);
            this.gbeHexagonCoincidence.Controls.Add(this.lblHexagonCoincType);
            this.gbeHexagonCoincidence.Controls.Add(this.cmbHexagonCoincType);
            this.gbeHexagonCoincidence.Controls.Add(this.lblHexagonCoincLength);
            this.gbeHexagonCoincidence.Controls.Add(this.nudHexagonCoincLength);
            this.gbeHexagonCoincidence.Location = new System.Drawing.Point(7, 120);
            this.gbeHexagonCoincidence.Name = "gbeHexagonCoincidence";
            this.gbeHexagonCoincidence.Size = new System.Drawing.Size(310, 128);
            this.gbeHexagonCoincidence.TabIndex = 8;
            this.gbeHexagonCoincidence.TabStop = false;
            this.gbeHexagonCoincidence.Text = "    Coincidence";
            // 
            // gbxHexagonCoincApplyTo
            // 
            this.gbxHexagonCoincApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxHexagonCoincApplyTo.Controls.Add(this.cbxHexagonCoincApplyCh1);
            this.gbxHexagonCoincApplyTo.Controls.Add(this.cbxHexagonCoincApplyCh0);
            this.gbxHexagonCoincApplyTo.Location = new System.Drawing.Point(6, 74);
            this.gbxHexagonCoincApplyTo.Name = "gbxHexagonCoincApplyTo";
            this.gbxHexagonCoincApplyTo.Size = new System.Drawing.Size(298, 47);
            this.gbxHexagonCoincApplyTo.TabIndex = 4;
            this.gbxHexagonCoincApplyTo.TabStop = false;
            this.gbxHexagonCoincApplyTo.Text = "Apply to";
            // 
            // cbxHexagonCoincApplyCh1
            // 
            this.cbxHexagonCoincApplyCh1.AutoSize = true;
            this.cbxHexagonCoincApplyCh1.Location = new System.Drawing.Point(87, 20);
            this.cbxHexagonCoincApplyCh1.Name = "cbxHexagonCoincApplyCh1";
            this.cbxHexagonCoincApplyCh1.Size = new System.Drawing.Size(74, 17);
            this.cbxHexagonCoincApplyCh1.TabIndex = 1;
            this.cbxHexagonCoincApplyCh1.Text = "Channel 1";
            this.cbxHexagonCoincApplyCh1.UseVisualStyleBackColor = true;
            // 
            // cbxHexagonCoincApplyCh0
            // 
            this.cbxHexagonCoincApplyCh0.AutoSize = true;
            this.cbxHexagonCoincApplyCh0.Location = new System.Drawing.Point(7, 20);
            this.cbxHexagonCoincApplyCh0.Name = "cbxHexagonCoincApplyCh0";
            this.cbxHexagonCoincApplyCh0.Size = new System.Drawing.Size(74, 17);
            this.cbxHexagonCoincApplyCh0.TabIndex = 0;
            this.cbxHexagonCoincApplyCh0.Text = "Channel 0";
            this.cbxHexagonCoincApplyCh0.UseVisualStyleBackColor = true;
            // 
            // lblHexagonCoincType
            // 
            this.lblHexagonCoincType.AutoSize = true;
            this.lblHexagonCoincType.Location = new System.Drawing.Point(8, 50);
            this.lblHexagonCoincType.Name = "lblHexagonCoincType";
            this.lblHexagonCoincType.Size = new System.Drawing.Size(93, 13);
            this.lblHexagonCoincType.TabIndex = 3;
            this.lblHexagonCoincType.Text = "Coincidence Type";
            // 
            // cmbHexagonCoincType
            // 
            this.cmbHexagonCoincType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHexagonCoincType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonCoincType.FormattingEnabled = true;
            this.cmbHexagonCoincType.Location = new System.Drawing.Point(114, 47);
            this.cmbHexagonCoincType.Name = "cmbHexagonCoincType";
            this.cmbHexagonCoincType.Size = new System.Drawing.Size(190, 21);
            this.cmbHexagonCoincType.TabIndex = 2;
            // 
            // lblHexagonCoincLength
            // 
            this.lblHexagonCoincLength.AutoSize = true;
            this.lblHexagonCoincLength.Location = new System.Drawing.Point(6, 22);
            this.lblHexagonCoincLength.Name = "lblHexagonCoincLength";
            this.lblHexagonCoincLength.Size = new System.Drawing.Size(102, 13);
            this.lblHexagonCoincLength.TabIndex = 1;
            this.lblHexagonCoincLength.Text = "Window Length (us)";
            // 
            // nudHexagonCoincLength
            // 
            this.nudHexagonCoincLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudHexagonCoincLength.DecimalPlaces = 2;
            this.nudHexagonCoincLength.Location = new System.Drawing.Point(114, 20);
            this.nudHexagonCoincLength.Name = "nudHexagonCoincLength";
            this.nudHexagonCoincLength.Size = new System.Drawing.Size(190, 20);
            this.nudHexagonCoincLength.TabIndex = 0;
            // 
            // gbeHexagonExtCh1
            // 
            this.gbeHexagonExtCh1.Checked = true;
            this.gbeHexagonExtCh1.Controls.Add(this.lblHexagonExtShapingCh1);
            this.gbeHexagonExtCh1.Controls.Add(this.nudHexagonExtLengthCh1);
            this.gbeHexagonExtCh1.Controls.Add(this.cmbHexagonPolarityCh1);
            this.gbeHexagonExtCh1.Controls.Add(this.cmbHexagonGateVetoCh1);
            this.gbeHexagonExtCh1.Location = new System.Drawing.Point(165, 7);
            this.gbeHexagonExtCh1.Name = "gbeHexagonExtCh1";
            this.gbeHexagonExtCh1.Size = new System.Drawing.Size(152, 107);
            this.gbeHexagonExtCh1.TabIndex = 5;
            this.gbeHexagonExtCh1.TabStop = false;
            this.gbeHexagonExtCh1.Text = "    Ext CH 1";
            // 
            // lblHexagonExtShapingCh1
            // 
            this.lblHexagonExtShapingCh1.AutoSize = true;
            this.lblHexagonExtShapingCh1.Location = new System.Drawing.Point(6, 76);
            this.lblHexagonExtShapingCh1.Name = "lblHexagonExtShapingCh1";
            this.lblHexagonExtShapingCh1.Size = new System.Drawing.Size(60, 13);
            this.lblHexagonExtShapingCh1.TabIndex = 3;
            this.lblHexagonExtShapingCh1.Text = "Length (us)";
            // 
            // nudHexagonExtLengthCh1
            // 
            this.nudHexagonExtLengthCh1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudHexagonExtLengthCh1.DecimalPlaces = 2;
            this.nudHexagonExtLengthCh1.Location = new System.Drawing.Point(72, 74);
            this.nudHexagonExtLengthCh1.Name = "nudHexagonExtLengthCh1";
            this.nudHexagonExtLengthCh1.Size = new System.Drawing.Size(74, 20);
            this.nudHexagonExtLengthCh1.TabIndex = 2;
            // 
            // cmbHexagonPolarityCh1
            // 
            this.cmbHexagonPolarityCh1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHexagonPolarityCh1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonPolarityCh1.FormattingEnabled = true;
            this.cmbHexagonPolarityCh1.Location = new System.Drawing.Point(7, 47);
            this.cmbHexagonPolarityCh1.Name = "cmbHexagonPolarityCh1";
            this.cmbHexagonPolarityCh1.Size = new System.Drawing.Size(139, 21);
            this.cmbHexagonPolarityCh1.TabIndex = 1;
            // 
            // cmbHexagonGateVetoCh1
            // 
            this.cmbHexagonGateVetoCh1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHexagonGateVetoCh1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonGateVetoCh1.FormattingEnabled = true;
            this.cmbHexagonGateVetoCh1.Location = new System.Drawing.Point(7, 20);
            this.cmbHexagonGateVetoCh1.Name = "cmbHexagonGateVetoCh1";
            this.cmbHexagonGateVetoCh1.Size = new System.Drawing.Size(139, 21);
            this.cmbHexagonGateVetoCh1.TabIndex = 0;
            // 
            // gbeHexagonExtCh0
            // 
            this.gbeHexagonExtCh0.Checked = true;
            this.gbeHexagonExtCh0.Controls.Add(this.lblHexagonExtShapingCh0);
            this.gbeHexagonExtCh0.Controls.Add(this.nudHexagonExtLengthCh0);
            this.gbeHexagonExtCh0.Controls.Add(this.cmbHexagonPolarityCh0);
            this.gbeHexagonExtCh0.Controls.Add(this.cmbHexagonGateVetoCh0);
            this.gbeHexagonExtCh0.Location = new System.Drawing.Point(7, 7);
            this.gbeHexagonExtCh0.Name = "gbeHexagonExtCh0";
            this.gbeHexagonExtCh0.Size = new System.Drawing.Size(152, 107);
            this.gbeHexagonExtCh0.TabIndex = 0;
            this.gbeHexagonExtCh0.TabStop = false;
            this.gbeHexagonExtCh0.Text = "    Ext CH 0";
            // 
            // lblHexagonExtShapingCh0
            // 
            this.lblHexagonExtShapingCh0.AutoSize = true;
            this.lblHexagonExtShapingCh0.Location = new System.Drawing.Point(6, 76);
            this.lblHexagonExtShapingCh0.Name = "lblHexagonExtShapingCh0";
            this.lblHexagonExtShapingCh0.Size = new System.Drawing.Size(60, 13);
            this.lblHexagonExtShapingCh0.TabIndex = 3;
            this.lblHexagonExtShapingCh0.Text = "Length (us)";
            // 
            // nudHexagonExtLengthCh0
            // 
            this.nudHexagonExtLengthCh0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudHexagonExtLengthCh0.DecimalPlaces = 2;
            this.nudHexagonExtLengthCh0.Location = new System.Drawing.Point(72, 74);
            this.nudHexagonExtLengthCh0.Name = "nudHexagonExtLengthCh0";
            this.nudHexagonExtLengthCh0.Size = new System.Drawing.Size(74, 20);
            this.nudHexagonExtLengthCh0.TabIndex = 2;
            // 
            // cmbHexagonPolarityCh0
            // 
            this.cmbHexagonPolarityCh0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHexagonPolarityCh0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonPolarityCh0.FormattingEnabled = true;
            this.cmbHexagonPolarityCh0.Location = new System.Drawing.Point(7, 47);
            this.cmbHexagonPolarityCh0.Name = "cmbHexagonPolarityCh0";
            this.cmbHexagonPolarityCh0.Size = new System.Drawing.Size(139, 21);
            this.cmbHexagonPolarityCh0.TabIndex = 1;
            // 
            // cmbHexagonGateVetoCh0
            // 
            this.cmbHexagonGateVetoCh0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHexagonGateVetoCh0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHexagonGateVetoCh0.FormattingEnabled = true;
            this.cmbHexagonGateVetoCh0.Location = new System.Drawing.Point(7, 20);
            this.cmbHexagonGateVetoCh0.Name = "cmbHexagonGateVetoCh0";
            this.cmbHexagonGateVetoCh0.Size = new System.Drawing.Size(139, 21);
            this.cmbHexagonGateVetoCh0.TabIndex = 0;
            // 
            // tabPageGenericWrites
            // 
            this.tabPageGenericWrites.Controls.Add(this.btnGWSave);
            this.tabPageGenericWrites.Controls.Add(this.btnGWLoad);
            this.tabPageGenericWrites.Controls.Add(this.grpBoxRegisterManualAccess);
            this.tabPageGenericWrites.Controls.Add(this.chkEnableGenericWrites);
            this.tabPageGenericWrites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageGenericWrites.Location = new System.Drawing.Point(4, 22);
            this.tabPageGenericWrites.Name = "tabPageGenericWrites";
            this.tabPageGenericWrites.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGenericWrites.Size = new System.Drawing.Size(354, 254);
            this.tabPageGenericWrites.TabIndex = 2;
            this.tabPageGenericWrites.Text = "Generic Writes";
            this.tabPageGenericWrites.UseVisualStyleBackColor = true;
            // 
            // btnGWSave
            // 
            this.btnGWSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWSave.Location = new System.Drawing.Point(297, 5);
            this.btnGWSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGWSave.Name = "btnGWSave";
            this.btnGWSave.Size = new System.Drawing.Size(51, 23);
            this.btnGWSave.TabIndex = 17;
            this.btnGWSave.Text = "Save";
            this.btnGWSave.UseVisualStyleBackColor = true;
            this.btnGWSave.Click += new System.EventHandler(this.btnGWSave_Click);
            // 
            // btnGWLoad
            // 
            this.btnGWLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWLoad.Location = new System.Drawing.Point(240, 5);
            this.btnGWLoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGWLoad.Name = "btnGWLoad";
            this.btnGWLoad.Size = new System.Drawing.Size(51, 23);
            this.btnGWLoad.TabIndex = 16;
            this.btnGWLoad.Text = "Load";
            this.btnGWLoad.UseVisualStyleBackColor = true;
            this.btnGWLoad.Click += new System.EventHandler(this.btnGWLoad_Click);
            // 
            // grpBoxRegisterManualAccess
            // 
            this.grpBoxRegisterManualAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxRegisterManualAccess.Controls.Add(this.btnGWRemAll);
            this.grpBoxRegisterManualAccess.Controls.Add(this.btnGWRemove);
            this.grpBoxRegisterManualAccess.Controls.Add(this.btnGWModify);
            this.grpBoxRegisterManualAccess.Controls.Add(this.btnGWAdd);
            this.grpBoxRegisterManualAccess.Controls.Add(this.dgvGenericWrites);
            this.grpBoxRegisterManualAccess.Controls.Add(this.txtGWMask);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWMask0x);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWMask);
            this.grpBoxRegisterManualAccess.Controls.Add(this.txtGWData);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWData0x);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWData);
            this.grpBoxRegisterManualAccess.Controls.Add(this.txtGWAddress);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWAddress0x);
            this.grpBoxRegisterManualAccess.Controls.Add(this.lblGWAddress);
            this.grpBoxRegisterManualAccess.Enabled = false;
            this.grpBoxRegisterManualAccess.Location = new System.Drawing.Point(6, 33);
            this.grpBoxRegisterManualAccess.Name = "grpBoxRegisterManualAccess";
            this.grpBoxRegisterManualAccess.Size = new System.Drawing.Size(342, 215);
            this.grpBoxRegisterManualAccess.TabIndex = 15;
            // 
            // btnGWRemAll
            // 
            this.btnGWRemAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWRemAll.Location = new System.Drawing.Point(284, 138);
            this.btnGWRemAll.Name = "btnGWRemAll";
            this.btnGWRemAll.Size = new System.Drawing.Size(55, 23);
            this.btnGWRemAll.TabIndex = 27;
            this.btnGWRemAll.Text = "Rem. All";
            this.btnGWRemAll.UseVisualStyleBackColor = true;
            this.btnGWRemAll.Click += new System.EventHandler(this.GWRemAllClicked);
            // 
            // btnGWRemove
            // 
            this.btnGWRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWRemove.Location = new System.Drawing.Point(284, 109);
            this.btnGWRemove.Name = "btnGWRemove";
            this.btnGWRemove.Size = new System.Drawing.Size(55, 23);
            this.btnGWRemove.TabIndex = 26;
            this.btnGWRemove.Text = "Remove";
            this.btnGWRemove.UseVisualStyleBackColor = true;
            this.btnGWRemove.Click += new System.EventHandler(this.GWRemoveClicked);
            // 
            // btnGWModify
            // 
            this.btnGWModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWModify.Location = new System.Drawing.Point(284, 80);
            this.btnGWModify.Name = "btnGWModify";
            this.btnGWModify.Size = new System.Drawing.Size(55, 23);
            this.btnGWModify.TabIndex = 25;
            this.btnGWModify.Text = "Modify";
            this.btnGWModify.UseVisualStyleBackColor = true;
            this.btnGWModify.Click += new System.EventHandler(this.GWModifyClicked);
            // 
            // btnGWAdd
            // 
            this.btnGWAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGWAdd.Location = new System.Drawing.Point(284, 51);
            this.btnGWAdd.Name = "btnGWAdd";
            this.btnGWAdd.Size = new System.Drawing.Size(55, 23);
            this.btnGWAdd.TabIndex = 24;
            this.btnGWAdd.Text = "Add";
            this.btnGWAdd.UseVisualStyleBackColor = true;
            this.btnGWAdd.Click += new System.EventHandler(this.GWAddClicked);
            // 
            // dgvGenericWrites
            // 
            this.dgvGenericWrites.AllowUserToAddRows = false;
            this.dgvGenericWrites.AllowUserToDeleteRows = false;
            this.dgvGenericWrites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGenericWrites.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGenericWrites.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGenericWrites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGenericWrites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AddressColumn,
            this.DataColumn,
            this.MaskColumn});
            this.dgvGenericWrites.Location = new System.Drawing.Point(0, 51);
            this.dgvGenericWrites.MultiSelect = false;
            this.dgvGenericWrites.Name = "dgvGenericWrites";
            this.dgvGenericWrites.ReadOnly = true;
            this.dgvGenericWrites.RowHeadersVisible = false;
            this.dgvGenericWrites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGenericWrites.Size = new System.Drawing.Size(278, 161);
            this.dgvGenericWrites.TabIndex = 23;
            this.dgvGenericWrites.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GWRowClicked);
            this.dgvGenericWrites.SelectionChanged += new System.EventHandler(this.GWRowClicked);
            // 
            // AddressColumn
            // 
            this.AddressColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AddressColumn.HeaderText = "Address";
            this.AddressColumn.Name = "AddressColumn";
            this.AddressColumn.ReadOnly = true;
            this.AddressColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DataColumn
            // 
            this.DataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // MaskColumn
            // 
            this.MaskColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MaskColumn.HeaderText = "Mask";
            this.MaskColumn.Name = "MaskColumn";
            this.MaskColumn.ReadOnly = true;
            this.MaskColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // txtGWMask
            // 
            this.txtGWMask.Location = new System.Drawing.Point(202, 25);
            this.txtGWMask.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
            this.txtGWMask.Name = "txtGWMask";
            this.txtGWMask.Size = new System.Drawing.Size(60, 20);
            this.txtGWMask.TabIndex = 22;
            this.txtGWMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGW_KeyPress);
            // 
            // lblGWMask0x
            // 
            this.lblGWMask0x.Location = new System.Drawing.Point(180, 28);
            this.lblGWMask0x.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblGWMask0x.Name = "lblGWMask0x";
            this.lblGWMask0x.Size = new System.Drawing.Size(22, 20);
            this.lblGWMask0x.TabIndex = 21;
            this.lblGWMask0x.Text = "0 x";
            // 
            // lblGWMask
            // 
            this.lblGWMask.AutoSize = true;
            this.lblGWMask.Location = new System.Drawing.Point(199, 9);
            this.lblGWMask.Margin = new System.Windows.Forms.Padding(5, 3, 5, 0);
            this.lblGWMask.Name = "lblGWMask";
            this.lblGWMask.Size = new System.Drawing.Size(58, 13);
            this.lblGWMask.TabIndex = 20;
            this.lblGWMask.Text = "GW Mask:";
            this.lblGWMask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGWData
            // 
            this.txtGWData.Location = new System.Drawing.Point(113, 25);
            this.txtGWData.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
            this.txtGWData.Name = "txtGWData";
            this.txtGWData.Size = new System.Drawing.Size(60, 20);
            this.txtGWData.TabIndex = 19;
            this.txtGWData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGW_KeyPress);
            // 
            // lblGWData0x
            // 
            this.lblGWData0x.Location = new System.Drawing.Point(91, 28);
            this.lblGWData0x.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblGWData0x.Name = "lblGWData0x";
            this.lblGWData0x.Size = new System.Drawing.Size(22, 20);
            this.lblGWData0x.TabIndex = 18;
            this.lblGWData0x.Text = "0 x";
            // 
            // lblGWData
            // 
            this.lblGWData.AutoSize = true;
            this.lblGWData.Location = new System.Drawing.Point(110, 9);
            this.lblGWData.Margin = new System.Windows.Forms.Padding(5, 3, 5, 0);
            this.lblGWData.Name = "lblGWData";
            this.lblGWData.Size = new System.Drawing.Size(55, 13);
            this.lblGWData.TabIndex = 17;
            this.lblGWData.Text = "GW Data:";
            this.lblGWData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGWAddress
            // 
            this.txtGWAddress.Location = new System.Drawing.Point(24, 25);
            this.txtGWAddress.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
            this.txtGWAddress.Name = "txtGWAddress";
            this.txtGWAddress.Size = new System.Drawing.Size(60, 20);
            this.txtGWAddress.TabIndex = 16;
            this.txtGWAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGW_KeyPress);
            // 
            // lblGWAddress0x
            // 
            this.lblGWAddress0x.Location = new System.Drawing.Point(2, 28);
            this.lblGWAddress0x.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblGWAddress0x.Name = "lblGWAddress0x";
            this.lblGWAddress0x.Size = new System.Drawing.Size(22, 20);
            this.lblGWAddress0x.TabIndex = 15;
            this.lblGWAddress0x.Text = "0 x";
            // 
            // lblGWAddress
            // 
            this.lblGWAddress.AutoSize = true;
            this.lblGWAddress.Location = new System.Drawing.Point(14, 9);
            this.lblGWAddress.Margin = new System.Windows.Forms.Padding(5, 3, 5, 0);
            this.lblGWAddress.Name = "lblGWAddress";
            this.lblGWAddress.Size = new System.Drawing.Size(70, 13);
            this.lblGWAddress.TabIndex = 14;
            this.lblGWAddress.Text = "GW Address:";
            this.lblGWAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkEnableGenericWrites
            // 
            this.chkEnableGenericWrites.AutoSize = true;
            this.chkEnableGenericWrites.Location = new System.Drawing.Point(6, 9);
            this.chkEnableGenericWrites.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkEnableGenericWrites.Name = "chkEnableGenericWrites";
            this.chkEnableGenericWrites.Size = new System.Drawing.Size(132, 17);
            this.chkEnableGenericWrites.TabIndex = 14;
            this.chkEnableGenericWrites.Text = "Enable Generic Writes";
            this.chkEnableGenericWrites.UseVisualStyleBackColor = true;
            this.chkEnableGenericWrites.CheckedChanged += new System.EventHandler(this.chkEnableGenericWrites_CheckedChanged);
            // 
            // btnBoardExport
            // 
            this.btnBoardExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBoardExport.Location = new System.Drawing.Point(304, 8);
            this.btnBoardExport.Name = "btnBoardExport";
            this.btnBoardExport.Size = new System.Drawing.Size(66, 23);
            this.btnBoardExport.TabIndex = 6;
            this.btnBoardExport.Text = "Export";
            this.btnBoardExport.UseVisualStyleBackColor = true;
            this.btnBoardExport.Click += new System.EventHandler(this.btnBoardExport_Click);
            // 
            // btnBoardImport
            // 
            this.btnBoardImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBoardImport.Location = new System.Drawing.Point(228, 8);
            this.btnBoardImport.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnBoardImport.Name = "btnBoardImport";
            this.btnBoardImport.Size = new System.Drawing.Size(70, 23);
            this.btnBoardImport.TabIndex = 5;
            this.btnBoardImport.Text = "Import";
            this.btnBoardImport.UseVisualStyleBackColor = true;
            this.btnBoardImport.Click += new System.EventHandler(this.btnBoardImport_Click);
            // 
            // chkAutoApply
            // 
            this.chkAutoApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoApply.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoApply.Location = new System.Drawing.Point(13, 371);
            this.chkAutoApply.Name = "chkAutoApply";
            this.chkAutoApply.Size = new System.Drawing.Size(68, 23);
            this.chkAutoApply.TabIndex = 5;
            this.chkAutoApply.Text = "Auto Apply";
            this.chkAutoApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkAutoApply.UseVisualStyleBackColor = true;
            this.chkAutoApply.CheckedChanged += new System.EventHandler(this.chkAutoApply_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(239, 371);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(158, 371);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(320, 371);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnResetChannels
            // 
            this.btnResetChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetChannels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResetChannels.Image = global::welroNor.Properties.Resources.ACQS_Reset;
            this.btnResetChannels.Location = new System.Drawing.Point(87, 370);
            this.btnResetChannels.Name = "btnResetChannels";
            this.btnResetChannels.Size = new System.Drawing.Size(24, 24);
            this.btnResetChannels.TabIndex = 10;
            this.btnResetChannels.UseVisualStyleBackColor = true;
            this.btnResetChannels.Click += new System.EventHandler(this.btnResetChannels_Click);
            this.btnResetChannels.MouseHover += new System.EventHandler(this.btnResetChannels_MouseHover);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Address";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Data";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Mask";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AcquisitionSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(406, 387);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(416, 399);
            this.Controls.Add(this.tabControlAcquisition);
            this.Controls.Add(this.chkAutoApply);
            this.Controls.Add(this.btnResetChannels);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AcquisitionSetup";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Acquisition Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AcquisitionSetup_FormClosing);
            this.Load += new System.EventHandler(this.AcquisitionSetup_Load);
            this.tabControlAcquisition.ResumeLayout(false);
            this.tabPageChannels.ResumeLayout(false);
            this.tctlChannelSettings.ResumeLayout(false);
            this.tabPageInputSignal.ResumeLayout(false);
            this.tabPageInputSignal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFineGain)).EndInit();
            this.tabPageTrigger.ResumeLayout(false);
            this.tabPageTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTriggerHoldoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputRiseTime)).EndInit();
            this.tabPageEnergyFilter.ResumeLayout(false);
            this.tabPageEnergyFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlatTopDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrapFlatTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrapRiseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecayTime)).EndInit();
            this.panResRateSettings.ResumeLayout(false);
            this.panResRateSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeakHoldoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseLineHoldoff)).EndInit();
            this.tabPageTransistorReset.ResumeLayout(false);
            this.gbxTRSettings.ResumeLayout(false);
            this.gbxTRSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTRHoldoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTRThreshold)).EndInit();
            this.tabPageHexagon.ResumeLayout(false);
            this.tabPageHexagon.PerformLayout();
            this.gbeHexTransitorReset.ResumeLayout(false);
            this.gbeHexTransitorReset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexExtLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexPoleZero)).EndInit();
            this.tabPageBoard.ResumeLayout(false);
            this.tctlBoardSettings.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.gbxTemperatureCorrection.ResumeLayout(false);
            this.gbxTemperatureCorrection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinEvtsNum)).EndInit();
            this.tabPageOutput.ResumeLayout(false);
            this.tabPageOutput.PerformLayout();
            this.gbxListModeControls.ResumeLayout(false);
            this.gbxListModeControls.PerformLayout();
            this.gbxDumpElements.ResumeLayout(false);
            this.tpgOutputGammaStream.ResumeLayout(false);
            this.tpgOutputGammaStream.PerformLayout();
            this.gbxRunSettings.ResumeLayout(false);
            this.gbxRunSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSRunPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSRunDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSJobsNumber)).EndInit();
            this.tabPageOutputHexagon.ResumeLayout(false);
            this.tabPageOutputHexagon.PerformLayout();
            this.gbeHexagonListMode.ResumeLayout(false);
            this.gbeHexagonListMode.PerformLayout();
            this.gbxSaveOptionsHexagon.ResumeLayout(false);
            this.gbxSaveOptionsHexagon.PerformLayout();
            this.tpgGPIO.ResumeLayout(false);
            this.tpgGPIO.PerformLayout();
            this.gbxGPIOTransReset.ResumeLayout(false);
            this.gbxGPIOTransReset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOResetPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOResetLength)).EndInit();
            this.gbxGPIOExternalTrigger.ResumeLayout(false);
            this.gbxGPIOExternalTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIOTimeWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPIODACOffset)).EndInit();
            this.tabPageCoincidences.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincidenceWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMajExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCoincMaj0)).EndInit();
            this.tabPageCoincidenceHexagon.ResumeLayout(false);
            this.tabPageCoincidenceHexagon.PerformLayout();
            this.gbeHexagonCoincidence.ResumeLayout(false);
            this.gbeHexagonCoincidence.PerformLayout();
            this.gbxHexagonCoincApplyTo.ResumeLayout(false);
            this.gbxHexagonCoincApplyTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonCoincLength)).EndInit();
            this.gbeHexagonExtCh1.ResumeLayout(false);
            this.gbeHexagonExtCh1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonExtLengthCh1)).EndInit();
            this.gbeHexagonExtCh0.ResumeLayout(false);
            this.gbeHexagonExtCh0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHexagonExtLengthCh0)).EndInit();
            this.tabPageGenericWrites.ResumeLayout(false);
            this.tabPageGenericWrites.PerformLayout();
            this.grpBoxRegisterManualAccess.ResumeLayout(false);
            this.grpBoxRegisterManualAccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenericWrites)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
