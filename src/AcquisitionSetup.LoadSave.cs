/*
 * Copies the values shown in the acquisition settings form into per-board and per-channel
 * parameter wrappers, then applies them to connected boards or writes them to settings files.
 * LoaddppParameters and LoadAllParameters read the controls into the wrappers, choosing branches
 * by which tab pages are present. ConfirmEditedValues runs both for the selected channel and board
 * and then pushes every edited wrapper into its board with SetValuesToBoardClass. btnDone_Click
 * confirms first, then sends each board's parameters to its device, saves them and restarts
 * acquisition and waveform display. The load and save handlers move channel settings through .ccs
 * XML files and board settings through .cbs XML files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BarionControls;
using welroNor.Util;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Xml;

namespace welroNor
{
    /// <summary>
    /// Form that shows the setting menu for MC2-Analyzer software.
    /// It receives a parameter class from the main program which
    /// it fills in displays and returns to main program after done.
    /// This form is not capable of reading/writing registers by itself.
    /// </summary>
    public partial class AcquisitionSetup : DockContent
    {
        /// <summary>
        /// Load DPP settings from user interface to parameter structure
        /// </summary>
        public void LoaddppParameters(Channel CH)
        {
            // A null channel leaves every wrapper untouched.
            if(CH == null)
                return;

            Board Brd = CH.board;
            // Values are written into the edit wrapper for this channel. They reach the board only
            // when ConfirmEditedValues calls SetValuesToBoardClass.
            DppParameters parameters = getChannelParametersWrapper(CH).dppParameters;
            // digital parameters
            parameters.M = nudDecayTime.Value;
            parameters.m = nudTrapFlatTop.Value;
            parameters.k = nudTrapRiseTime.Value;
            parameters.ftd = nudFlatTopDelay.Value;
            // The combo box stores an int for each item, and it is stored here as a decimal like
            // the other fields.
            parameters.a = (decimal)General.CMB_GetSelectedValue(cmbRCCR2Smoothing);
            parameters.b = nudInputRiseTime.Value;
            parameters.thr = nslThreshold.Value;
            int tempInt = General.CMB_GetSelectedValue(cmbBaseLineMean);
            parameters.nsbl = (decimal)tempInt;
            parameters.nspk = (decimal)General.CMB_GetSelectedValue(cmbPeakMean);
            parameters.pkho = nudPeakHoldoff.Value;
            parameters.blho = nudBaseLineHoldoff.Value;
            // Whatever the form shows, this field is always written as zero.
            parameters.otrej = 0;
            parameters.trgho = nudTriggerHoldoff.Value;
            parameters.enf = nudFineGain.Value;
            // analog parameters
            parameters.decimation = (decimal)General.CMB_GetSelectedValue(cmbDecimation);
            parameters.DCoffset = nslDCOffset.Value;
            parameters.PulsePolarity = General.PulsePolarity(cmbPulsePolarity.SelectedIndex);
            parameters.InputImpedance =
                (CAENDPP_InputImpedance_t) General.CMB_GetSelectedValue(cmbInputImpedance);

            // Boards without input range support get the UNKN value, so the range combo box is not
            // read for them.
            if (Brd.SupportsInputRange)
            {
                parameters.InputRange = ((InputRange) cmbInputRange.SelectedItem).ToDPPInputRange();
            }
            else
            {
                parameters.InputRange = CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN;
            }

            // Transistor Rest Parameters
            if (tctlChannelSettings.Controls.Contains(tabPageTransistorReset))
            {
                // Analog
                parameters.transistorResetParameters.Enabled = chkTREnable.Checked;
                // The int cast drops any fraction before the value is stored as a decimal, so 12.7
                // becomes 12.
                parameters.transistorResetParameters.Threshold = (decimal)((int)nudTRThreshold.Value);
                parameters.transistorResetParameters.Length = nudTRHoldoff.Value;
                parameters.transistorResetParameters.ResetDetectionMode =
                    CAENDPP_ResetDetectionMode_t.CAENDPP_ResetDetectionMode_Internal;
                // The transistor reset source depends on which tab page is present: the transistor
                // reset tab, the Hexagon tab, or neither. Neither means reset is disabled with
                // zero length and threshold.
                parameters.TRGain = cbxTRGain.SelectedIndex;
            }
            else if (tctlChannelSettings.Controls.Contains(tabPageHexagon))
            {
                // On the Hexagon page only the enable flag and length come from the form.
                // Threshold and gain are forced to zero.
                parameters.transistorResetParameters.Enabled = gbeHexTransitorReset.Checked;
                parameters.transistorResetParameters.Length = nudHexExtLength.Value;
                parameters.transistorResetParameters.Threshold = 0;
                parameters.transistorResetParameters.ResetDetectionMode =
                    CAENDPP_ResetDetectionMode_t.
                        CAENDPP_ResetDetectionMode_Both; // Always both for Hexagon boards.
                parameters.TRGain = 0; // Hardware does not support it in Hexagon boards
            }
            else
            {
                // With neither tab present, every reset field gets a fixed default, so no stale
                // values from another board type carry over.
                parameters.transistorResetParameters.Enabled = false;
                parameters.transistorResetParameters.Length = 0;
                parameters.transistorResetParameters.Threshold = 0;
                parameters.transistorResetParameters.ResetDetectionMode =
                    CAENDPP_ResetDetectionMode_t.CAENDPP_ResetDetectionMode_Internal;
                parameters.TRGain = 0;
            }
            // These four fields are read on every path, whichever tab pages are shown.
            parameters.BaselineClipEnabled = cbxBaselineClipping.Checked;
            parameters.FastTriggerCorrectionEnabled = cbxFastFilterCorrection.Checked;
            parameters.ACPoleZero = nudHexPoleZero.Value;
            parameters.InputCoupling = (CAENDPP_INCoupling_t) General.CMB_GetSelectedValue(cmbHexCoupling);
        }

        /// <summary>
        /// Fills the board's edit wrapper from the board-level controls. A section is read only
        /// when its tab page is in tctlBoardSettings, and sections whose tab is missing keep their
        /// earlier wrapper values, except the list and generic write sections, which are always
        /// rewritten.
        /// </summary>
        public void LoadAllParameters(Board BRD)
        {
            // A null board leaves every wrapper untouched.
            if(BRD == null)
                return;

            BoardParametersWrapper bpWrapper = getBoardParametersWrapper(BRD);
            bool boardTabExists = tctlBoardSettings.Controls.Contains(tabPageGeneral);

            HardcodedParameters hp = bpWrapper.hardcodedParameters;
            // Acquisition mode is copied from the board's current parameters, not from any
            // control.
            hp.acqMode = BRD.hardcodedParameters.acqMode;
            if(boardTabExists)
            {
                hp.EventAggr = nudMinEvtsNum.Value;
                hp.IOlev = (CAENDPP_IOLevel_t) (cmbIOLevel.SelectedItem as ComboboxItem).Value;
            }

            // Hexagon coincidences:
            if(tctlBoardSettings.Controls.Contains(tabPageCoincidenceHexagon))
            {
                // initialize gate pars
                for(int i = 0; i < gateParametersControlsList.Count; i++)
                {
                    // The loop is limited by both the number of gate control rows and the number
                    // of board channels. Extra control rows are ignored.
                    if(i < BRD.channels.Count)
                    {
                        GateParameters gatepars = bpWrapper.channels[i].gateParameters;
                        gatepars.Enabled = gateParametersControlsList[i].GbxEnabled.Checked;
                        gatepars.GateLogic =
                            (CAENDPP_ExtLogic_t)
                             (gateParametersControlsList[i].CmbLogic.SelectedItem as ComboboxItem).Value;
                        gatepars.Polarity =
                            (CAENDPP_PulsePolarity_t)
                             (gateParametersControlsList[i].CmbPolarity.SelectedItem as ComboboxItem).Value;
                        gatepars.ShapeTime = gateParametersControlsList[i].NudLength.Value;
                    }
                }
            }

            // Digital parameters
            ListMode curSaveMode = null;
            // These defaults are what is stored when neither output tab is present: no file name,
            // saving disabled, empty mask, fakes off.
            string curFileName = null;
            bool curSaveEnable = false;
            uint curSaveMask = 0;
            byte curFakesEnable = 0;

            // Coincidence parameters
            CoincidenceParameters coincidencePar = bpWrapper.coincidenceParameters;

            if(tctlBoardSettings.Controls.Contains(tabPageCoincidenceHexagon))
            {
                // This loop indexes gateParametersControlsList by channel, so the list needs at
                // least one row per board channel.
                for(int ch = 0; ch < BRD.channels.Count; ch++)
                {
                    CheckBox chk = gateParametersControlsList[ch].CbxChannel;
                    // A channel takes part in Hexagon coincidence only when both the group box and
                    // its own channel checkbox are checked. Otherwise its logic is None.
                    coincidencePar.channelParameters[ch].CoincLogic = (gbeHexagonCoincidence.Checked && chk.Checked)
                                                                          ? (CAENDPP_CoincLogic_t)
                                                                            (cmbHexagonCoincType.SelectedItem as
                                                                             ComboboxItem).Value
                                                                          : CAENDPP_CoincLogic_t.
                                                                                CAENDPP_CoincLogic_None;
                    // The mask has one bit per board channel. With 4 channels, (1 << 4) - 1 gives
                    // 0xF.
                    coincidencePar.channelParameters[ch].CoincChMask = ((uint) 1 << BRD.channels.Count) - 1;
                    coincidencePar.channelParameters[ch].CoincOp = CAENDPP_CoincOp_t.CAENDPP_CoincOp_AND;
                    coincidencePar.channelParameters[ch].MajLevel = 0;
                    // The length control is multiplied by 1000 and truncated to uint, so 1.5
                    // becomes 1500.
                    coincidencePar.channelParameters[ch].TrgWin = (uint) ((double) nudHexagonCoincLength.Value*1000.0);
                }
            }
            else if(tctlBoardSettings.Controls.Contains(tabPageCoincidences))
            {
                // The external channel, when shown, adds one extra row and column. The count is
                // then capped at the number of control rows so coincControlsList is never indexed
                // past its end.
                int numCheckBoxes = ctCoincidence.NumChannels;
                if(ctCoincidence.ShowExtChannel) numCheckBoxes += 1;

                numCheckBoxes = Math.Min(numCheckBoxes, this.coincControlsList.Count);
                for(int channel = 0; channel < numCheckBoxes; channel++)
                {
                    uint channelMask = 0;
                    for(int countFrom = 0; countFrom < numCheckBoxes; countFrom++)
                    {
                        // Table cells are addressed one above the loop indices. The checked cells
                        // in row channel + 1 set bits countFrom. For example, checked columns 2
                        // and 3 give mask 0b110 = 6.
                        if(ctCoincidence.GetCellAt(countFrom + 1, channel + 1).Checked)
                        {
                            channelMask |= ((uint) 1 << countFrom);
                        }
                    }
                    coincidencePar.channelParameters[channel].CoincChMask = channelMask;

                    CoincidenceControlsArray cca = coincControlsList[channel];

                    // The combo box items are compared as strings. NONE forces OR with no
                    // coincidence logic, and any text other than AND or MAJ falls back to OR.
                    if(cca.CoincLogic.SelectedItem.Equals("NONE"))
                    {
                        coincidencePar.channelParameters[channel].CoincOp =
                            CAENDPP_CoincOp_t.CAENDPP_CoincOp_OR;
                        coincidencePar.channelParameters[channel].CoincLogic =
                            CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None;
                    }
                    else
                    {
                        if(cca.CoincLogic.SelectedItem.Equals("AND"))
                            coincidencePar.channelParameters[channel].CoincOp =
                                CAENDPP_CoincOp_t.CAENDPP_CoincOp_AND;
                        else if(cca.CoincLogic.SelectedItem.Equals("MAJ"))
                            coincidencePar.channelParameters[channel].CoincOp =
                                CAENDPP_CoincOp_t.CAENDPP_CoincOp_MAJ;
                        else
                            coincidencePar.channelParameters[channel].CoincOp =
                                CAENDPP_CoincOp_t.CAENDPP_CoincOp_OR;
                        // The mode checkbox chooses anticoincidence when checked and coincidence
                        // when not. It is read only when a logic other than NONE is selected.
                        if(cca.CoincMode.Checked)
                            coincidencePar.channelParameters[channel].CoincLogic =
                                CAENDPP_CoincLogic_t.
                                    CAENDPP_CoincLogic_Anticoincidence;
                        else
                            coincidencePar.channelParameters[channel].CoincLogic =
                                CAENDPP_CoincLogic_t.
                                    CAENDPP_CoincLogic_Coincidence;
                    }
                    // The control value is reduced by one before storing, so a control showing 2
                    // stores 1.
                    coincidencePar.channelParameters[channel].MajLevel = ((uint) cca.MajLevel.Value - 1);
                    // As on the Hexagon path, the window control is multiplied by 1000 and
                    // truncated, so 0.25 becomes 250.
                    coincidencePar.channelParameters[channel].TrgWin =
                        (uint) (this.nudCoincidenceWindow.Value*1000);
                }
            }

            // Output saving data

            if(tctlBoardSettings.Controls.Contains(tabPageOutputHexagon))
            {
                // Output data for Hexagon boards
                curSaveMode = cmbHexagonSaveMode.SelectedItem as ListMode;
                curFileName = tbxHexagonSaveFilename.Text;
                curSaveEnable = gbeHexagonListMode.Checked;
                // Bits 0x01 and 0x02 are always set on Hexagon boards. The flags checkbox adds
                // 0x04, giving 0x07.
                curSaveMask = 0x03; // Always time tag and energy
                if(cbxHexagonSaveFlags.Checked)
                    curSaveMask |= 0x04;
                curFakesEnable = (byte) (cbxHexagonSaveFakes.Checked ? 1 : 0);
            }
            else if(tctlBoardSettings.Controls.Contains(tabPageOutput))
            {
                // Output data for non-hexagon boards
                curSaveMode = this.cbxMode.SelectedItem as ListMode;
                curFileName = this.tbxDirectory.Text;
                // A separator is added only when the directory text lacks one. Directory "data"
                // and file "run1" give "data" + separator + "run1".
                if(!curFileName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    curFileName += Path.DirectorySeparatorChar;
                }
                curFileName += tbxFilename.Text;
                curSaveEnable = gbxListModeControls.Checked;

                if(this.chkDumpTimeTag.Checked)
                    curSaveMask |= 0x01;
                if(this.chkDumpEnergy.Checked)
                    curSaveMask |= 0x02;
                if(this.chkDumpExtras.Checked)
                    curSaveMask |= 0x04;

                // Non-Hexagon boards ignore any fakes control and always store 1.
                curFakesEnable = 1; // Fakes always tagged in non-hexagon boards
            }

            ListParameters listpars = bpWrapper.listParameters;
            listpars.fileName = curFileName;
            // The buffer size is fixed at 1024 events, whatever the form shows.
            listpars.maxBuffNumEvents = 1024; // From Manual - maximum recommended
            listpars.enabled = (byte) (curSaveEnable ? 1 : 0);
            // With no ListMode selected, the save mode defaults to List.
            listpars.saveMode = (curSaveMode != null) ? curSaveMode.ToListSaveMode() : 
                                CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_List;
            listpars.saveMask = curSaveMask;
            listpars.enableFakes = curFakesEnable;

            // Temperature correction parameters
            TemperatureCorrectionParameters tcp = bpWrapper.temperatureCorrectionParameters;
            // Both limits are truncated from the numeric controls to int.
            tcp.enabled = gbxTemperatureCorrection.Checked;
            tcp.LLD = (int) this.nudTCBegin.Value;
            tcp.ULD = (int) this.nudTCEnd.Value;

            // Mode.Control parameters
            RunSpecifications rsp = bpWrapper.runSpecifications;
            rsp.RunName = this.tbxGSRunName.Text;
            // Counts and durations are truncated to int, so any fractional part of the controls is
            // dropped.
            rsp.CyclesCount = (int) this.nudGSJobsNumber.Value;
            rsp.DurationSec = (int) this.nudGSRunDuration.Value;
            rsp.PauseSec = (int) this.nudGSRunPause.Value;
            rsp.ClearHistos = this.cbxGSClearHisto.Checked;
            rsp.GPSEnable = this.cbxGSGPSEnable.Checked;
            rsp.SaveLists = this.cbxGSSaveLists.Checked;

            // GPIO parameters
            GPIOParameters gpioPars = bpWrapper.gpioParameters;
            // The combo boxes hold NamedEnum items, and each selected item is cast to the enum
            // wrapper to get its value. A null selection would fail here.
            gpioPars.GPIOLogic = ((welroNor.Util.NamedEnum<CAENDPP_GPIOLogic_t>)
                this.cmbGPIOLogic.SelectedItem).Value;
            gpioPars.TimeWindow = this.nudGPIOTimeWin.Value;
            gpioPars.TransResetLength = this.nudGPIOResetLength.Value;
            gpioPars.TransResetPeriod = (uint) this.nudGPIOResetPeriod.Value;
            gpioPars.TRGControl = ((welroNor.Util.NamedEnum<CAENDPP_TriggerControl_t>)
                this.cmbGPIOTriggerControl.SelectedItem).Value;
            // Only the first GPIO gets DAC invert and offset. The second receives just mode and
            // output signal.
            GPIO gpio1 = gpioPars.GPIOs[0];
            gpio1.DACInvert = this.cbxGPIODACInvert.Checked;
            gpio1.DACOffset = (uint) this.nudGPIODACOffset.Value;
            gpio1.Mode = ((welroNor.Util.NamedEnum<CAENDPP_GPIOMode_t>)
                          this.cmbGPIO1Mode.SelectedItem).Value;
            gpio1.SigOut = ((welroNor.Util.NamedEnum<CAENDPP_OUTSignal_t>)
                            this.cmbGPIO1SignalOut.SelectedItem).Value;
            GPIO gpio2 = gpioPars.GPIOs[1];
            gpio2.Mode = ((welroNor.Util.NamedEnum<CAENDPP_GPIOMode_t>)
                          this.cmbGPIO2Mode.SelectedItem).Value;
            gpio2.SigOut = ((welroNor.Util.NamedEnum<CAENDPP_OUTSignal_t>)
                            this.cmbGPIO2SignalOut.SelectedItem).Value;

            // Generic write parameters:
            GenericWriteParameters gwpars = bpWrapper.gwParameters;
            // The list is cleared first, so the wrapper holds exactly the rows shown in the grid.
            gwpars.ClearItems();
            gwpars.Enabled = this.chkEnableGenericWrites.Checked;
            foreach(DataGridViewRow row in this.dgvGenericWrites.Rows)
            {
                // Address, data and mask cells are parsed as hexadecimal text. A cell that is not
                // valid hex makes Convert throw, which ends the method with the list only partly
                // rebuilt.
                uint address = Convert.ToUInt32(row.Cells[AddressColumn.Index].Value.ToString(), 16);
                uint data = Convert.ToUInt32(row.Cells[DataColumn.Index].Value.ToString(), 16);
                uint mask = Convert.ToUInt32(row.Cells[MaskColumn.Index].Value.ToString(), 16);
                gwpars.AddGenericWrite(new GenericWrite(address, data, mask));
            }
        }

        /// <summary>
        /// Closing here confirms nothing, so edits left in the wrappers never reach the boards.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the controls for the currently selected channel and board, then writes every
        /// edited wrapper back to its board. Other boards' wrappers already hold the values entered
        /// when they were last shown.
        /// </summary>
        private void ConfirmEditedValues()
        {
            LoaddppParameters(Mc2Settings.SelectedChannel);
            LoadAllParameters(Mc2Settings.SelectedBoard);
            // Each wrapper must belong to the board it is keyed by. On a mismatch an exception is
            // thrown, and wrappers handled earlier in the loop have already been written.
            foreach (KeyValuePair<Board, BoardParametersWrapper> pair in boardParametersEdit)
            {
                Board oldBoard = pair.Key;
                BoardParametersWrapper wrapper = pair.Value;
                if (wrapper.board != oldBoard)
                    throw new Exception("Can't confirm edited values: board mismatch.");
                wrapper.SetValuesToBoardClass();
            }
        }

        /// <summary>
        /// Saves the spectrum configuration of each enabled channel that has a spectrum, then the
        /// board configuration, all through the parent form.
        /// </summary>
        private void saveBoardSettings(Board Brd)
        {
            // save the spectra settings
            foreach (Channel C in Brd.channels)
            {
                if (C.enabled && C.spectrum != null)
                    m_parent.SaveSpectrumConfiguration(C.spectrum, true);
            }
            // save the board settings  
            m_parent.SaveBoardConfiguration(Brd);
        }

        /// <summary>
        /// Confirms the edits, then sends each board's parameters to its device. Acquisition is
        /// stopped first and restarted afterwards when it was running.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            ConfirmEditedValues();

            if (Mc2Settings.lcd.Count > 0)
            {
                if (Mc2Settings.startAcquisition)
                    ConnectDevice.Instance.StopAcquisition();
                
                bool pha = false;
                int phaInd = 0;
                // Index i is used both for Mc2Settings.lcd and for Histogram.boardParameters, so
                // the two lists are treated as parallel.
                for (int i = 0; i < Mc2Settings.lcd.Count; i++)
                {
                    if (Mc2Settings.lcd[i] != null)
                    {
                        // When several boards are in waveform mode, phaInd ends on the last one,
                        // and only that board's configuration is read back below.
                        if (Histogram.boardParameters[i].hardcodedParameters.acqMode ==
                            CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                        {
                            pha = true;
                            phaInd = i;
                        }
                        // A non-zero status shows the library's error description and skips saving
                        // that board's settings. Zero saves the spectrum and board configuration.
                        int error_status = Mc2Settings.lcd[i].SetBoardConfiguration(Histogram.boardParameters[i]);
                        if (error_status != 0)
                            MessageBox.Show(
                                "Configuring board " + i + " failed with error " + error_status + ": " +
                                General.getDPPLibErrorDescription(error_status), "Status");
                        else
                            saveBoardSettings(Histogram.boardParameters[i]);
                    }
                    else
                    {
                        // A null entry marks a disconnected board. It is reported and skipped, and
                        // the other boards are still configured.
                        MessageBox.Show("Configuring board " + i + " cannot be done as it is disconnected.", "Status");
                    }
                }

                if (Mc2Settings.startAcquisition)
                    m_parent.ReStartAcquisition();

                // Only a board in waveform mode triggers reading back its configuration and
                // reallocating signals before waveforms are requested with true. Otherwise they
                // are requested with false.
                if (pha)
                {
                    ConnectDevice.Instance.GetConfig(Histogram.boardParameters[phaInd]);
                    m_parent.AllocateSignals();
                    m_parent.GetWaveForm(true);
                }
	            else
                    m_parent.GetWaveForm(false);
            }
            else
            {
                MessageBox.Show("No Device is connected.", "Status");
            }

            // The form closes only when the Done button itself raised the event. Called with any
            // other sender, it applies the settings and stays open.
            if (sender == btnDone)
                this.Close();
        }

        /// <summary>
        /// Nothing happens with no device. Otherwise the import type is set before the modal
        /// ImportExport dialog opens, since that dialog receives this form and reads the type.
        /// </summary>
        private void btnBoardImport_Click(object sender, EventArgs e)
        {
            if (Mc2Settings.lcd.Count == 0)
                return;

            Mc2Settings.importExportFormType = General.ImportExportFormType.ImportBoard;

            ImportExport impExp = new ImportExport(this);
            impExp.ShowDialog();
            impExp.Dispose();
        }

        /// <summary>
        /// Cancel, an empty name or a file that no longer exists all return without changing any
        /// wrapper. Otherwise the file is loaded into each checked board.
        /// </summary>
        public void LoadBoardSettings(List<ComboboxItem> checkedBoard)
        {
            OpenFileDialog fDialog = new OpenFileDialog();
            fDialog.Filter = "CAEN Board settings(*.cbs)|*.cbs";
            fDialog.Title = "Load the config file";
            DialogResult result = fDialog.ShowDialog();
            string filename = fDialog.FileName;
            fDialog.Dispose();
            if (filename.Equals("") || result.Equals(DialogResult.Cancel))
                return;
            if (!File.Exists(filename))
                return;
            LoadCBS(filename, checkedBoard);
        }

        public void LoadChannelSettings(List<ComboboxItem> checkedChannel)
        {
            // A default-channel import takes each channel's file from its board, with no dialog.
            bool defaults = Mc2Settings.importExportFormType == General.ImportExportFormType.ImportDefaultChannel;
            // For an ordinary import the user picks one file, which is applied to every checked
            // channel. For a default import the path is looked up per board inside the loop.
            string filename = defaults ? null : GetCCSFileNameToLoad();
            for (int i = 0; i < checkedChannel.Count; i++)
            {
                Channel C = checkedChannel[i].Value as Channel;
                int bid = C.board.DPPLibBid;
                int ch = C.boardChNum;
                if (defaults)
                    filename = GetCCSFileNameToLoad(C.board);
                // An empty name, which the dialog path returns on cancel, stops the loop. Channels
                // already loaded keep their new values, and no success message appears.
                if (filename == string.Empty)
                    return;
                m_parent.LoadCCS(filename, bid, ch, false);
            }
            // The form is refreshed from the selected channel, and success is reported only when
            // FillDppParameters returns 0.
            if (FillDppParameters(Mc2Settings.SelectedChannel) == 0)
                MessageBox.Show("Successfully loaded.", "Status");
        }

        /// <summary>
        /// Copies the form into the channel's wrapper, asks for a .ccs path starting in the last
        /// save location, and writes CH.dppParameters through WriteCCS.
        /// </summary>
        public void SaveChannelSettings(Channel CH)
        {
            if(CH == null)
                return;

            if (Mc2Settings.lcd.Count == 0)
            {
                MessageBox.Show("No device is connected.", "Status");
                return;
            }

            if(CH == null)
                return;

            LoaddppParameters(CH);

            SaveFileDialog fDialog = new SaveFileDialog();
            fDialog.InitialDirectory = Mc2Settings.LastSavePath;
            fDialog.Filter = "CAEN Channel settings(*.ccs)|*.ccs|All files(*.*)|*.*";
            fDialog.Title = "Save the config file";
            // The suggested name combines the board's string form with the channel number on that
            // board.
            fDialog.FileName = CH.board.ToString() + " channel-" + CH.boardChNum.ToString();
            DialogResult result = fDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                fDialog.Dispose();
                return;
            }
            string filename = fDialog.FileName;
            // The full path of the chosen file, file name included, becomes the next dialog's
            // initial directory.
            Mc2Settings.LastSavePath = Path.GetFullPath(filename);
            fDialog.Dispose();
            if (filename.Equals("") || result.Equals(DialogResult.Cancel))
                return;
            WriteCCS(filename, CH);
            MessageBox.Show("Successfully saved.", "Status");
        }

        /// <summary>
        /// Mirrors SaveChannelSettings for a whole board. The form is read into the board's
        /// wrapper, then General.WriteCBS writes the chosen .cbs file.
        /// </summary>
        public void SaveBoardSettings(Board BRD)
        {
            if (Mc2Settings.lcd.Count == 0)
            {
                MessageBox.Show("No device is connected.", "Status");
                return;
            }

            LoadAllParameters(BRD);

            SaveFileDialog fDialog = new SaveFileDialog();
            fDialog.InitialDirectory = Mc2Settings.LastSavePath;
            fDialog.Filter = "CAEN Board settings(*.cbs)|*.cbs|All files(*.*)|*.*";
            fDialog.Title = "Save the config file";
            fDialog.FileName = BRD.ToString();
            DialogResult result = fDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                fDialog.Dispose();
                return;
            }
            string filename = fDialog.FileName;
            Mc2Settings.LastSavePath = Path.GetFullPath(filename);
            fDialog.Dispose();
            if (filename.Equals("") || result.Equals(DialogResult.Cancel))
                return;
            General.WriteCBS(filename, BRD);
            MessageBox.Show("Successfully saved.", "Status");
        }

        /// <summary>
        /// Reads the event aggregation control directly, whether or not the general tab is shown.
        /// </summary>
        internal decimal GetEventAggregationFromGUI()
        {
            return nudMinEvtsNum.Value;
        }

        // <summary> 
        // This function loads a CAEN Board Settings (CBS) file to update the program's parameters
        //</summary>
        public void LoadCBS(string fname, List<ComboboxItem> checkedBoard)
        {
            // The whole file is read into a DataSet first. Any read or parse error is shown in a
            // message box and ends the method before any board is changed.
            DataSet dsconfig = new DataSet();
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so the reader rejects
                // documents with a DTD and fetches no external resources.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fname, readerSettings))
                {
                    dsconfig.ReadXml(reader);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Loading .cbs");
                return;
            }

            // The same parsed DataSet is applied to each checked board's wrapper. Only the
            // selected board's values are then shown in the form.
            foreach(ComboboxItem item in checkedBoard)
            {
                Board Brd = item.Value as Board;
                General.LoadCBS(getBoardParametersWrapper(Brd), dsconfig);
            }
            FillAllParameters(Mc2Settings.SelectedBoard);
            // Loading changes only the wrappers. The boards receive the values when the edits are
            // confirmed and applied.
            MessageBox.Show("Successfully loaded. Remember to click Apply to apply settings.", "Status");
        }

        private string GetCCSFileNameToLoad(Board BRD)
        {
            // A default-channel import uses the board's default spectrum file path and shows no
            // dialog. That needs both a non-null board and the default import type.
            if (BRD != null && Mc2Settings.importExportFormType == General.ImportExportFormType.ImportDefaultChannel)
                return General.GetDefaultSpectrumFilePath(BRD);

            OpenFileDialog fDialog = new OpenFileDialog();
            fDialog.Filter = "CAEN Channel settings (*.ccs)|*.ccs|ANSI N42 (*.n42)|*.n42";
            fDialog.Title = "Load the config file";
            DialogResult result = fDialog.ShowDialog();
            fDialog.Dispose();

            // Any result other than OK gives string.Empty, which callers treat as cancel.
            if (result != DialogResult.OK)
                return string.Empty;

            string filename = fDialog.FileName;

            return filename;
        }

        /// <summary>
        /// With no board, the default path is never taken, so this overload always shows the file
        /// dialog.
        /// </summary>
        private string GetCCSFileNameToLoad()
        {
            return GetCCSFileNameToLoad(null);
        }

        // <summary> 
        // This function writes to a CAEN Channel Settings (ccs) file to customize the configuration
        //</summary>
        public void WriteCCS(string name, Channel CH)
        {
            // Builds an XML document with a 1.0 UTF-8 declaration and a single config root
            // element, filled from the channel's parameters by General.FillConfigurationNode.
            // Saving replaces any existing file with that name.
            XmlDocument doc = new XmlDocument();

            XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(node);

            XmlNode cfgnode = doc.CreateElement("config");

            DppParameters parameters = CH.dppParameters;
            General.FillConfigurationNode(cfgnode, parameters, doc);
            doc.AppendChild(cfgnode);

            //save the output to a file
            doc.Save(name);
        }

        /// <summary>
        /// Updates coincidenceTable array size according to number of enabled channels.
        /// </summary>
        private void UpdateCoincidenceEnabledChannels(Board board)
        {
            // Bit ch is set for each enabled channel. Channels 0 and 2 give 0b101.
            uint channelMask = 0x00;
            for(int ch = 0; ch < board.channels.Count; ch++)
            {
                if(board.channels[ch].enabled)
                {
                    channelMask |= (uint) 1 << ch;
                }
            }
            // The table gets the mask before the external bit is added, so it sees only real
            // channels.
            this.ctCoincidence.ChannelMask = channelMask;

            if(this.ctCoincidence.ShowExtChannel)
            {
                // The external channel takes the bit just above the last channel. With NumChannels
                // 4, 0b101 becomes 0b10101.
                channelMask |= ((uint) 1 << this.ctCoincidence.NumChannels);
            }

            for(int ch = 0; ch < coincControlsList.Count; ch++)
            {
                // A row of coincidence controls is enabled only when its bit is set and the table
                // itself is enabled. Rows with no bit stay disabled.
                bool visible = (((channelMask >> ch) & 0x01) == 0) ? false : true;
                visible &= this.ctCoincidence.Enabled;
                coincControlsList[ch].Enabled = visible;
            }
        }
    }
}
