/*
 * Backs a dockable window for editing the acquisition settings of boards and their channels, with
 * board tabs (general, coincidences, generic register writes, GPIO, output) and channel tabs
 * (input signal, trigger, energy filter, transistor reset). On load it gathers the enabled
 * channels into Util.Mc2Settings.channelList and builds one editable Util.BoardParametersWrapper
 * per board from Histogram.boardParameters, stored in the static boardParametersEdit map keyed by
 * Board. Handlers reach the selected board's wrapper through getActiveBoardEdit and change that
 * copy. Generic-write edits go into the wrapper's gwParameters, the grid is rebuilt from that
 * list, and each generic-write or inversion change ends with AutoApply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BarionControls;
using WeifenLuo.WinFormsUI.Docking;

namespace welroNor
{
    public partial class AcquisitionSetup : DockContent
    {

        // private parameters
        private welroNorMain m_parent;
        private bool preventAutoApply = false;
        /// <summary>
        /// Holds the auto-apply choice; AcqLoad copies it into chkAutoApply whenever at least one
        /// channel is enabled.
        /// </summary>
        private bool autoApply = false;
        private Channel mChannel;
        private bool fillDppParamFail = false;
        private List<Control> decimationSensControls = new List<Control>();
        /// <summary>
        /// Snapshot of each settings TabControl's pages, taken in the constructor right after
        /// InitializeComponent, so the full page list stays available even if pages are later
        /// removed from the control.
        /// </summary>
        private Dictionary<TabControl, List<TabPage>> tabPages = new Dictionary<TabControl, List<TabPage>>();
        /// <summary>
        /// Nine rows of coincidence controls (invert check box, operator combo, majority value),
        /// indexed 0 to 7 for the board channels and 8 for the external channel, in the order the
        /// constructor adds them.
        /// </summary>
        private List<CoincidenceControlsArray> coincControlsList = new List<CoincidenceControlsArray>();
        /// <summary>
        /// Two gate-parameter control groups, index 0 for external channel 0 and index 1 for
        /// external channel 1.
        /// </summary>
        private List<GateParametersControls> gateParametersControlsList = new List<GateParametersControls>();

        private IContainer components;
        private TabControl tabControlAcquisition;
        private TabPage tabPageBoard;
        private TabPage tabPageChannels;
        private TabControl tctlChannelSettings;
        private TabPage tabPageInputSignal;
        private ComboBox cmbPulsePolarity;
        private Label lblPulsePolarity;
        private ComboBox cmbDecimation;
        private Label lblDecimation;
        private ComboBox cmbInputRange;
        private Label lblInputRange;
        private Label lblDCOffset;
        private TabPage tabPageTrigger;
        private ComboBox cmbRCCR2Smoothing;
        private NumericUpDown nudTriggerHoldoff;
        private NumericUpDown nudInputRiseTime;
        private Label lblInputRiseTime;
        private Label lblTriggerHoldoff;
        private Label lblRCCR2Smoothing;
        private Label lblThreshold;
        private TabPage tabPageEnergyFilter;
        private Label lblBaseLineMean;
        private ComboBox cmbBaseLineMean;
        private RadioButton rdoMan;
        private RadioButton rdoHiRate;
        private RadioButton rdoBal;
        private RadioButton rdoHiRes;
        private NumericUpDown nudFlatTopDelay;
        private Label lblFlatTopDelay;
        private NumericUpDown nudTrapFlatTop;
        private Label lblTrapFlatTop;
        private NumericUpDown nudTrapRiseTime;
        private Label lblTrapRiseTime;
        private NumericUpDown nudDecayTime;
        private Label lblDecayTime;
        private Panel panResRateSettings;
        private NumericUpDown nudPeakHoldoff;
        private NumericUpDown nudBaseLineHoldoff;
        private ComboBox cmbPeakMean;
        private Label lblPeakHoldoff;
        private Label lblBaseLineHoldoff;
        private Label lblPeakMean;
        private Button btnChannelExport;
        private Button btnChannelImport;
        private CheckBox chkAutoApply;
        private Button btnCancel;
        private Button btnDone;
        private Button btnApply;
        private Button btnBoardExport;
        private Button btnBoardImport;
        private TabControl tctlBoardSettings;
        private TabPage tabPageGeneral;
        private TabPage tabPageCoincidences;
        private NumericUpDown nudMinEvtsNum;
        private Label lblMinEvtsNum;
        private ComboBox cmbIOLevel;
        private Label lblIOLevel;
        private TabPage tabPageGenericWrites;
        private CheckBox chbCoincInvExt;
        private CheckBox chbCoincInv7;
        private CheckBox chbCoincInv6;
        private CheckBox chbCoincInv5;
        private CheckBox chbCoincInv4;
        private CheckBox chbCoincInv3;
        private CheckBox chbCoincInv2;
        private CheckBox chbCoincInv1;
        private CheckBox chbCoincInv0;
        private ComboBox cmbCoincOp0;
        private NumericUpDown nudCoincMajExt;
        private ComboBox cmbCoincOpExt;
        private NumericUpDown nudCoincMaj7;
        private ComboBox cmbCoincOp7;
        private NumericUpDown nudCoincMaj6;
        private ComboBox cmbCoincOp6;
        private NumericUpDown nudCoincMaj5;
        private ComboBox cmbCoincOp5;
        private NumericUpDown nudCoincMaj4;
        private ComboBox cmbCoincOp4;
        private NumericUpDown nudCoincMaj3;
        private ComboBox cmbCoincOp3;
        private NumericUpDown nudCoincMaj2;
        private ComboBox cmbCoincOp2;
        private NumericUpDown nudCoincMaj1;
        private ComboBox cmbCoincOp1;
        private NumericUpDown nudCoincMaj0;
        private NumericUpDown nudCoincidenceWindow;
        private Label lblCoincidenceWindow;
        private Label lblCoincidenceInvert;
        private CheckBox chkEnableGenericWrites;
        private Panel grpBoxRegisterManualAccess;
        private Button btnGWRemAll;
        private Button btnGWRemove;
        private Button btnGWModify;
        private Button btnGWAdd;
        private DataGridView dgvGenericWrites;
        private DataGridViewTextBoxColumn AddressColumn;
        private DataGridViewTextBoxColumn DataColumn;
        private DataGridViewTextBoxColumn MaskColumn;
        private TextBox txtGWMask;
        private Label lblGWMask0x;
        private Label lblGWMask;
        private TextBox txtGWData;
        private Label lblGWData0x;
        private Label lblGWData;
        private TextBox txtGWAddress;
        private Label lblGWAddress0x;
        private Label lblGWAddress;
        private TabPage tabPageOutput;
        private TextBox tbxFilename;
        private Label lblFilename;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private CoincidenceTable ctCoincidence;
        private NumericUpDownSlider nslDCOffset;
        private NumericUpDownSlider nslThreshold;
        private Button btnResetChannels;
        private GroupBoxEnableable gbxListModeControls;
        private Label lblMode;
        private ComboBox cbxMode;
        private Button btnBrowse;
        private TextBox tbxDirectory;
        private Label lblDirectory;
        private CheckBox chkDumpExtras;
        private CheckBox chkDumpEnergy;
        private CheckBox chkDumpTimeTag;
        private NumericUpDown nudTCEnd;
        private Label lblTCEnd;
        private NumericUpDown nudTCBegin;
        private Label lblTCBegin;
        private GroupBoxEnableable gbxTemperatureCorrection;
        private TabPage tabPageTransistorReset;
        private CheckBox chkTREnable;
        private GroupBox gbxTRSettings;
        private Label lblTRHoldoff;
        private NumericUpDown nudTRThreshold;
        private Label lblTRThreshold;
        private ComboBox cbxTRGain;
        private Label lblTRGain;
        private NumericUpDown nudTRHoldoff;
        private TabPage tpgGPIO;
        private GroupBox gbxGPIOExternalTrigger;
        private Label lblGPIOTimeWin;
        private Label lblGPIOTimeWinUs;
        private NumericUpDown nudGPIOTimeWin;
        private Label lblGPIOLogic;
        private ComboBox cmbGPIOLogic;
        private Label lblGPIOTriggerControl;
        private ComboBox cmbGPIOTriggerControl;
        private ComboBox cmbGPIO2SignalOut;
        private Label lblGPIO2SignalOut;
        private ComboBox cmbGPIO2Mode;
        private Label lblGPIO2Mode;
        private ComboBox cmbGPIO1Mode;
        private Label lblGPIO1Mode;
        private CheckBox cbxGPIODACInvert;
        private NumericUpDown nudGPIODACOffset;
        private Label lblGPIODACOffset;
        private ComboBox cmbGPIO1SignalOut;
        private Label lblGPIO1SignalOut;
        private GroupBox gbxGPIOTransReset;
        private Label lblGPIOResetPeriod;
        private Label lblGPIOResetPeriodUs;
        private NumericUpDown nudGPIOResetPeriod;
        private Label lblGPIOResetLen;
        private Label lblGPIOResetLenUs;
        private NumericUpDown nudGPIOResetLength;
        private Label lblInputImpedance;
        private ComboBox cmbInputImpedance;
        private TabPage tabPageHexagon;
        private TabPage tpgOutputGammaStream;
        private GroupBox gbxRunSettings;
        private Label lblGSRunName;
        private TextBox tbxGSRunName;
        private Label lblGSRunPause;
        private NumericUpDown nudGSRunPause;
        private Label lblGSRunDuration;
        private Label lblGSJobsNumber;
        private NumericUpDown nudGSJobsNumber;
        private CheckBox cbxGSClearHisto;
        private CheckBox cbxGSGPSEnable;
        private CheckBox cbxGSSaveLists;
        private NumericUpDown nudGSRunDuration;
        private Button btnGWSave;
        private Button btnGWLoad;
        private Label lblFastFilterCorrection;
        private CheckBox cbxFastFilterCorrection;
        private CheckBox cbxBaselineClipping;
        private NumericUpDown nudHexPoleZero;
        private Label lblHexPoleZero;
        private Label lblHexCoupling;
        private ComboBox cmbHexCoupling;
        private GroupBoxEnableable gbeHexTransitorReset;
        private NumericUpDown nudHexExtLength;
        private Label lblHexExtLength;
        private TabPage tabPageCoincidenceHexagon;
        private GroupBoxEnableable gbeHexagonExtCh0;
        private Label lblHexagonExtShapingCh0;
        private NumericUpDown nudHexagonExtLengthCh0;
        private ComboBox cmbHexagonPolarityCh0;
        private ComboBox cmbHexagonGateVetoCh0;
        private GroupBoxEnableable gbeHexagonExtCh1;
        private Label lblHexagonExtShapingCh1;
        private NumericUpDown nudHexagonExtLengthCh1;
        private ComboBox cmbHexagonPolarityCh1;
        private ComboBox cmbHexagonGateVetoCh1;
        private GroupBoxEnableable gbeHexagonCoincidence;
        private Label lblHexagonCoincType;
        private ComboBox cmbHexagonCoincType;
        private Label lblHexagonCoincLength;
        private NumericUpDown nudHexagonCoincLength;
        private GroupBox gbxHexagonCoincApplyTo;
        private CheckBox cbxHexagonCoincApplyCh1;
        private CheckBox cbxHexagonCoincApplyCh0;
        private TabPage tabPageOutputHexagon;
        private GroupBoxEnableable gbeHexagonListMode;
        private CheckBox cbxHexagonSaveFakes;
        private CheckBox cbxHexagonSaveFlags;
        private Label label3;
        private ComboBox cmbHexagonSaveMode;
        private TextBox tbxHexagonSaveFilename;
        private Label label4;
        private NumericUpDown nudFineGain;
        private Label lblFineGain;
        private GroupBox gbxDumpElements;
        private GroupBox gbxSaveOptionsHexagon;
        private Label lblControlledBoard;
        private Label lblControlledChannel;
              
        public int DecimationIndex
        {
            // Reads the value tied to the selected decimation entry, not the combo's visual index.
            get { return welroNor.Util.General.CMB_GetSelectedValue(cmbDecimation); }
        }
        
        public int DecimationFactor
        {
            // Decimation is a power of two: index 0 gives factor 1, index 2 gives 1 << 2 = 4,
            // index 3 gives 8.
            get { return 1 << DecimationIndex; }
        }

        /// <summary>
        /// The tab-page snapshots must be taken after InitializeComponent has created the pages;
        /// the remaining setup fills controls that the designer code leaves empty.
        /// </summary>
        public AcquisitionSetup(welroNorMain pForm)
        {
            this.InitializeComponent();
            this.populateTabPageDictionary(this.tctlBoardSettings);
            this.populateTabPageDictionary(this.tctlChannelSettings);

            // set up coincidnece tab
            cmbPulsePolarity.SelectedIndex = 0;
            // Default holdoff values for the manual rate settings; a preset radio button later
            // overwrites them through PreSetsModeCheckedChanged.
            nudBaseLineHoldoff.Value = (decimal)0.5;
            nudPeakHoldoff.Value = 1;
            
            // The coincidence table shows 8 board channels plus the external one, starting with no
            // channel selected in its mask.
            ctCoincidence.NumChannels = 8;
            ctCoincidence.ChannelMask = 0;
            ctCoincidence.ShowExtChannel = true;

            // Each row binds one channel's invert, operator and majority controls so the code can
            // reach them by index instead of by field name.
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv0, cmbCoincOp0, nudCoincMaj0));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv1, cmbCoincOp1, nudCoincMaj1));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv2, cmbCoincOp2, nudCoincMaj2));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv3, cmbCoincOp3, nudCoincMaj3));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv4, cmbCoincOp4, nudCoincMaj4));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv5, cmbCoincOp5, nudCoincMaj5));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv6, cmbCoincOp6, nudCoincMaj6));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInv7, cmbCoincOp7, nudCoincMaj7));
            coincControlsList.Add(new CoincidenceControlsArray(chbCoincInvExt, cmbCoincOpExt, nudCoincMajExt));

            // Gate rows pair the enable group, gate/veto and polarity combos, extension length and
            // coincidence apply box for one external channel.
            gateParametersControlsList.Add(new GateParametersControls(gbeHexagonExtCh0, cmbHexagonGateVetoCh0, cmbHexagonPolarityCh0, nudHexagonExtLengthCh0, cbxHexagonCoincApplyCh0));
            gateParametersControlsList.Add(new GateParametersControls(gbeHexagonExtCh1, cmbHexagonGateVetoCh1, cmbHexagonPolarityCh1, nudHexagonExtLengthCh1, cbxHexagonCoincApplyCh1));

            m_parent = pForm;

            //set up list mode controls

            cbxMode.Items.Clear();
            // Both list-save-mode combos are cleared and refilled so they hold only the entries
            // added below.
            cmbHexagonSaveMode.Items.Clear();

            // Every save mode except Disabled is offered; each combo gets its own ListMode
            // instance, so the two selections are independent.
            foreach (CAENDPP_ListSaveMode_t elem in Enum.GetValues(typeof(CAENDPP_ListSaveMode_t)))
            {
                if (elem != CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_Disabled)
                {
                    cbxMode.Items.Add(new ListMode(elem));
                    cmbHexagonSaveMode.Items.Add(new ListMode(elem));
                }
            }
            
            // Setting true and then false raises CheckedChanged at least once whatever state
            // InitializeComponent left, and the box ends up unchecked.
            chkTREnable.Checked = true;
            chkTREnable.Checked = !chkTREnable.Checked;        

            populateGPIOFields();
        }

        /// <summary>
        /// Called once from the constructor; AddRange and Add append to the existing items, so
        /// another call would list each entry twice.
        /// </summary>
        private void populateGPIOFields()
        {
            cmbGPIO1Mode.Items.AddRange(welroNor.Util.NamedEnums.GPIOModes);
            cmbGPIO2Mode.Items.AddRange(welroNor.Util.NamedEnums.GPIOModes);
            cmbGPIOLogic.Items.AddRange(welroNor.Util.NamedEnums.GPIOLogic);
            cmbGPIOTriggerControl.Items.AddRange(welroNor.Util.NamedEnums.GPIOTriggerControl);
            foreach (Util.NamedEnum<CAENDPP_OUTSignal_t> sig in welroNor.Util.NamedEnums.GPIOOutSignal)
            {
                
                // The two SCA digital signals are never offered on either output.
                if ((sig.Value != CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Digital_SCA1) && (sig.Value != CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Digital_SCA2))
                {
                    CAENDPP_OUTSignal_t val = sig.Value;
                    cmbGPIO2SignalOut.Items.Add(sig);
                    // Relies on the enum's numeric order: GPIO1 only gets signals up to and
                    // including Digital_ChOW, while GPIO2 gets every signal that passes the SCA
                    // filter.
                    if (val <= CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Digital_ChOW)
                    {
                        cmbGPIO1SignalOut.Items.Add(sig);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the fields from the active spectrum first, then brings the channel tab to the
        /// front.
        /// </summary>
        public void ShowActiveChannel()
        {
            OnActiveSpectrumChanged();
            tabControlAcquisition.SelectedTab = this.tabPageChannels;
        }

        /// <summary>
        /// Copies the pages into a new list so later changes to tctl.TabPages do not alter the
        /// stored snapshot; a second call for the same control replaces the earlier entry.
        /// </summary>
        private void populateTabPageDictionary(TabControl tctl)
        {
            List<TabPage> tl = new List<TabPage>();
            foreach (TabPage pg in tctl.TabPages)
            {
                tl.Add(pg);
            }
            this.tabPages[tctl] = tl;
        }

        /// <summary>
        /// Shared handler for the coincidence invert check boxes: the caption shows "I" while
        /// inverted and is blank otherwise.
        /// </summary>
        private void InvTBCheckStateChanged(object sender, EventArgs e)
        {
            CheckBox chx = (CheckBox)sender;

            if (chx.Checked)
                chx.Text = "I";
            else
                chx.Text = "";

            this.AutoApply();
        }
                
        /// <summary>
        /// Rebuilds the grid from the given parameters, discarding any rows that were there before.
        /// </summary>
        private void ReloadGenericWritesTable(GenericWriteParameters gwParams)
        {
            GenericWrite[] gws = gwParams.Items;
            this.dgvGenericWrites.Rows.Clear();
            foreach (GenericWrite gw in gws)
            {
                // Address is padded to at least four hex digits, data and mask are not: address 8,
                // data 255, mask 0xFFFF show as "0x0008", "0xFF", "0xFFFF".
                string address = "0x" + gw.Address.ToString("X4");
                string data = "0x" + gw.Data.ToString("X");
                string mask = "0x" + gw.Mask.ToString("X");
                // The row gets its values before it is added: Mono raises SelectionChanged
                // (GWRowClicked) while adding, and Rows.Add(values) fills the cells only after that.
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.dgvGenericWrites, address, data, mask);
                this.dgvGenericWrites.Rows.Add(row);
            }
            // Selecting the last row raises the selection handler, which copies that row's values
            // into the edit text boxes; an empty list leaves the text boxes as they were.
            if (this.dgvGenericWrites.Rows.Count > 0)
            {
                this.dgvGenericWrites.Rows[this.dgvGenericWrites.Rows.Count - 1].Selected = true;
            }

        }

        /// <summary>
        /// Throws if the stored wrapper belongs to a different Board than the key used to find it,
        /// so callers never edit another board's copy by mistake.
        /// </summary>
        Util.BoardParametersWrapper getBoardParametersWrapper(Board brd)
        {
            if (boardParametersEdit[brd].board == brd)
                return boardParametersEdit[brd];
            else
                throw new Exception("Cannot get board parameter wrapper: board mismatch.");
        }

        /// <summary>
        /// Returns null when no board is selected; every generic-write handler checks for this and
        /// does nothing.
        /// </summary>
        Util.BoardParametersWrapper getActiveBoardEdit()
        {
            Board brd = Util.Mc2Settings.SelectedBoard;
            if (brd == null)
                return null;
            return this.getBoardParametersWrapper(brd);
        }

        /// <summary>
        /// The channel wrapper is found by the channel's board and its boardChNum index, then
        /// checked to belong to that exact Channel object.
        /// </summary>
        Util.ChannelParametersWrapper getChannelParametersWrapper(Channel channel)
        {
            Util.ChannelParametersWrapper chp = this.getBoardParametersWrapper(channel.board).channels[channel.boardChNum];
            if (chp.channel == channel)
                return chp;
            else
                throw new Exception("Cannot get channel parameter wrapper: channel mismatch.");
        }

        /// <summary>
        /// Adds, or after confirmation overwrites, the register write typed into the three hex text
        /// boxes for the selected board.
        /// </summary>
        private void GWAddClicked(object sender, EventArgs e)
        {
            Util.BoardParametersWrapper pwp = this.getActiveBoardEdit();
            if (pwp == null)
                return;

            string addressMask = "0x" + this.txtGWAddress.Text;
            string dataMask = "0x" + this.txtGWData.Text;
            string writeMask = "0x" + this.txtGWMask.Text;
            
            // Any empty text box makes the click a silent no-op, with no message.
            if (addressMask == "0x" || dataMask == "0x" || writeMask == "0x")
            {
                return;
            }

            // Parsing once up front means a bad value, such as a stray character or more than
            // eight hex digits (over 0xFFFFFFFF), shows its error before anything changes.
            try
            {
                Convert.ToUInt32(this.txtGWAddress.Text, 16);
                Convert.ToUInt32(this.txtGWData.Text, 16);
                Convert.ToUInt32(this.txtGWMask.Text, 16);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Adding Generic Writes.");
                return;
            }
            uint address = Convert.ToUInt32(this.txtGWAddress.Text, 16);
            uint data = Convert.ToUInt32(this.txtGWData.Text, 16);
            uint mask = Convert.ToUInt32(this.txtGWMask.Text, 16);
            GenericWriteParameters gwp = pwp.gwParameters;
            // For an address already in the list the user can cancel; the same AddGenericWrite
            // call is used whether or not the address exists.
            if (gwp.ContainsAddress(address))
            {
                if (MessageBox.Show("This address is already added. Would you like to update it to the new data?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            gwp.AddGenericWrite(new GenericWrite(address, data, mask));
            this.ReloadGenericWritesTable(gwp);
            AutoApply();
        }

        /// <summary>
        /// Selection handler for the generic-writes grid: loads the selected row back into the text
        /// boxes without the "0x" prefix, so "0x0008" becomes "0008".
        /// </summary>
        private void GWRowClicked(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = this.dgvGenericWrites.SelectedRows;
            if (rows.Count == 0)
                return;

            DataGridViewRow row = rows[0];
            string address = (string)row.Cells[0].Value;
            string data = (string)row.Cells[1].Value;
            string mask = (string)row.Cells[2].Value;

            address = address.Replace("0x", "");
            data = data.Replace("0x", "");
            mask = mask.Replace("0x", "");

            this.txtGWAddress.Text = address;
            this.txtGWData.Text = data;
            this.txtGWMask.Text = mask;
        }

        private void GWRemoveClicked(object sender, EventArgs e)
        {
            Util.BoardParametersWrapper pwp = this.getActiveBoardEdit();
            if (pwp == null)
                return;

            // The confirmation is asked before checking for a selected row, so answering Yes with
            // nothing selected simply returns.
            DialogResult dr = MessageBox.Show("Are you sure you want to delete this Register Manual Access?", "Confirmation", MessageBoxButtons.YesNo);
            if (dr.ToString() == "No")
            {
                return;
            }

            DataGridViewSelectedRowCollection rows = this.dgvGenericWrites.SelectedRows;
            if (rows.Count == 0)
                return;

            DataGridViewRow row = rows[0];
            GenericWriteParameters gwp = pwp.gwParameters;
            // The cell text keeps its "0x" prefix, which base-16 Convert.ToUInt32 accepts:
            // "0x1080" parses to 4224.
            uint address = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
            gwp.RemoveGenericWrite(address);
            this.ReloadGenericWritesTable(gwp);
            AutoApply();
        }

        private void GWRemAllClicked(object sender, EventArgs e)
        {
            Util.BoardParametersWrapper pwp = this.getActiveBoardEdit();
            if (pwp == null)
                return;

            // Clears every generic write of the selected board after a Yes/No confirmation.
            DialogResult dr = MessageBox.Show("Are you sure you want to delete all the data?", "Confirmation", MessageBoxButtons.YesNo);
            if (dr.ToString() == "No")
            {
                return;
            }

            GenericWriteParameters gwp = pwp.gwParameters;
            gwp.ClearItems();            
            this.ReloadGenericWritesTable(gwp);
            AutoApply();
        }

        /// <summary>
        /// Changes an existing register write only; an address that is not in the list is reported
        /// and nothing is added.
        /// </summary>
        private void GWModifyClicked(object sender, EventArgs e)
        {
            Util.BoardParametersWrapper pwp = this.getActiveBoardEdit();
            if (pwp == null)
                return;

            // chk if parameters are valid
            string addressMask = "0x" + txtGWAddress.Text;
            string dataMask = "0x" + txtGWData.Text;
            string writeMask = "0x" + txtGWMask.Text;

            if (addressMask == "0x" || dataMask == "0x" || writeMask == "0x")
            {
                return;
            }
            uint address = 0, data = 0, mask = 0;
            try
            {
                address = Convert.ToUInt32(this.txtGWAddress.Text, 16);
                data = Convert.ToUInt32(this.txtGWData.Text, 16);
                mask = Convert.ToUInt32(this.txtGWMask.Text, 16);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Modifying Generic Writes.");
                return;
            }

            GenericWriteParameters gwp = pwp.gwParameters;
            if (!gwp.ContainsAddress(address))
            {
                // The address appears here in decimal, so a typed 1080 shows as 4224.
                MessageBox.Show("Cannot find Generic Write corresponding to address " + address.ToString()+".", "Modifying Generic Writes.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (MessageBox.Show("Would you like to update it to the new data?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                gwp.AddGenericWrite(new GenericWrite(address, data, mask));
                this.ReloadGenericWritesTable(gwp);
            }
            // Reached after the warning as well as after an update, but not when the user declines
            // the update.
            AutoApply();
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it turns on and when it turns off; the
        /// unchecked event is ignored so each preset change runs once.
        /// </summary>
        private void PreSetsModeCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            bool state = false;
            if (!rdo.Checked)
                return;

            Board brd = Util.Mc2Settings.SelectedBoard;
            if (brd == null)
                return;

            // Manual mode only unlocks the rate panel and keeps whatever values it holds.
            if (rdo == rdoMan)
            {
                state = true;
            }
            else
            {
                int peakMean = 0;
                double baseLineHoldoff = 0;
                double peakHoldoff = 0;
                // Each preset button maps to a rate parameter type; the board fills in peak mean
                // and both holdoffs for that type, and the panel is locked so they cannot be
                // edited by hand.
                RateParametersType type = RateParametersType.MANUAL;
                if (rdo == rdoHiRes)
                    type = RateParametersType.RESOLUTION;
                else if (rdo == rdoBal)
                    type = RateParametersType.BALANCED;
                else if (rdo == rdoHiRate)
                    type = RateParametersType.RATE;

                brd.getPredefinedRateParameters(type, ref peakMean, ref baseLineHoldoff, ref peakHoldoff);
                Util.General.CMB_SelectValue(cmbPeakMean, peakMean, -1);
                nudBaseLineHoldoff.Value = (decimal)baseLineHoldoff;
                nudPeakHoldoff.Value = (decimal)peakHoldoff;
            }
            panResRateSettings.Enabled = state;
        }

        /// <summary>
        /// Lets through control keys such as backspace, digits and the letters a–f in either case;
        /// every other typed key is discarded.
        /// </summary>
        private void txtGW_KeyPress(object sender, KeyPressEventArgs e)
        {
            // char.IsDigit also accepts non-ASCII Unicode digits; those pass here and then fail in
            // Convert.ToUInt32, whose error the add and modify handlers show in a message box.
            if (!char.IsControl(e.KeyChar) &&
                !char.IsDigit(e.KeyChar) &&
                ((e.KeyChar != 'a') && (e.KeyChar != 'A')) &&
                ((e.KeyChar != 'b') && (e.KeyChar != 'B')) &&
                ((e.KeyChar != 'c') && (e.KeyChar != 'C')) &&
                ((e.KeyChar != 'd') && (e.KeyChar != 'D')) &&
                ((e.KeyChar != 'e') && (e.KeyChar != 'E')) &&
                ((e.KeyChar != 'f') && (e.KeyChar != 'F')))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables or disables the apply, auto-apply, import/export and reset buttons together and
        /// passes the same state on to updateDockingStateGUI.
        /// </summary>
        private void EnableDisableFields(bool state)
        {
            btnApply.Enabled = state;
            chkAutoApply.Enabled = state;
            btnBoardImport.Enabled = state;
            btnBoardExport.Enabled = state;
            btnChannelImport.Enabled = state;
            btnChannelExport.Enabled = state;
            btnResetChannels.Enabled = state;
            updateDockingStateGUI(state);
        }

        private void AcquisitionSetup_Load(object sender, EventArgs e)
        {
            // The decimation fields are prepared before AcqLoad fills the rest of the form.
            UpdateDecimationFields();
            this.AcqLoad();
        }

        /// <summary>
        /// Clearing first drops wrappers for boards that are no longer in
        /// Histogram.boardParameters; each board then gets a fresh wrapper built from its current
        /// parameters, keyed by that same Board so getBoardParametersWrapper's check holds.
        /// </summary>
        private void FillValuesToBeEdited()
        {
            boardParametersEdit.Clear();
            for (int lcdIndex = 0; lcdIndex < Histogram.boardParameters.Count; ++lcdIndex)
            {
                Board brd = Histogram.boardParameters[lcdIndex];
                AcquisitionSetup.boardParametersEdit[brd] = new Util.BoardParametersWrapper(brd);
            }
        }

        /// <summary>
        /// With no enabled channel the buttons are disabled and nothing else is reloaded; otherwise
        /// the enabled-channel list and the edit wrappers are rebuilt before the active spectrum's
        /// values are shown.
        /// </summary>
        public void AcqLoad()
        {
            bool found_active_ch = Util.Mc2Settings.atLeastOneChannelEnabled;
            EnableDisableFields(found_active_ch);

            if (found_active_ch)
            {
                chkAutoApply.Checked = autoApply;
                btnChannelExport.Enabled = true;
                btnBoardImport.Enabled = true;
                btnBoardExport.Enabled = true;
                btnChannelImport.Enabled = true;
                btnResetChannels.Enabled = true;
                // The list is rebuilt from scratch on each load so it holds only channels enabled
                // now, in board-then-channel order.
                Util.Mc2Settings.channelList.Clear();
                // The outer bound is the lcd count but the body indexes Histogram.boardParameters,
                // so that list must hold at least as many boards as Util.Mc2Settings.lcd.
                for (int b = 0; b < Util.Mc2Settings.lcd.Count; b++)
                {
                    for (int c = 0; c < Histogram.boardParameters[b].channels.Count; c++)
                    {
                        if (Histogram.boardParameters[b].channels[c].enabled)
                        {
                            Util.Mc2Settings.channelList.Add(Histogram.boardParameters[b].channels[c]);
                        }
                    }
                }
                // The wrappers must exist before OnActiveSpectrumChanged runs, since the lookup
                // helpers throw or return nothing for boards without one.
                this.FillValuesToBeEdited();
                this.OnActiveSpectrumChanged();
            }
        }
    }
}
