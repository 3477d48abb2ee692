/*
 * Connects the main window with its child windows and the acquisition hardware: most public calls
 * either forward to MainF or refresh an open child form. It drives the signal inspector timer,
 * builds the spectrum save formats and the save dialog, and connects boards, either one at a time
 * or as a remote instance that creates online spectra from saved or default settings files. Shared
 * state is held in mc2Settings (the lcd connection list, ActiveSpectrum, SelectedChannel), in
 * Histogram.boardParameters and spectrumObjects, and in the ConnectDevice.Instance singleton. The
 * loops assume that position i in mc2Settings.lcd and in Histogram.boardParameters describe the
 * same board, so both lists must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Util;
using mc2Settings = welroNor.Util.Mc2Settings;

namespace welroNor
{
    public partial class welroNorMain : Form
    {
        #region Public Calls (used by other forms)
        //Enable/Disable Menu and Windows
        public void EnableDisableForms(Boolean enableState)
        {
            // Windows
            menuStrip1.Enabled = enableState;
            // The menu and the top toolbar follow the requested state directly, while the docked
            // child windows are only touched if their open flag is set.
            toolStripTop.Enabled = enableState;
            
            // Singular Windows Update
            ManageEnabledDisabledFields();
            // The acquisition setup window needs a selected channel to act on, so it stays
            // disabled whenever SelectedChannel is null, even when enableState is true.
            if (acquisitionFormOpen) { AcqSetupF.Enabled = ((mc2Settings.SelectedChannel != null) && enableState); }
            if (spectraListOpen) { SpecListF.Enabled = enableState; }
            if (ROIEditorOpen) { ROIE.Enabled = enableState; }
        }

        //one of the Background Configuration parameters has been changed by user
        public void ConfigureSpectrumBackGround()
        {
            // This overload only forwards to MainF. The overload below stores new parameters first
            // and then calls it, so the background is reconfigured with the updated values.
            MainF.ConfigureSpectrumBackGround();
        }

        /// <summary>
        /// Requires mc2Settings.ActiveSpectrum to be non-null, because its rebin data is read
        /// without a check.
        /// </summary>
        public void ConfigureSpectrumBackGround(decimal LLD, decimal ULD, decimal niters)
        {
            Spectrum activeSpect = mc2Settings.ActiveSpectrum;
            int rebinCoefficient = activeSpect.rebin.rebinFactor;
            // The limits the user entered are multiplied by the rebin factor before they are
            // stored. For example, an LLD of 50 with rebinFactor 4 is stored as 200. niters is
            // stored unscaled.
            activeSpect.LLD = LLD * rebinCoefficient;
            activeSpect.ULD = ULD * rebinCoefficient;
            activeSpect.niters = niters;
            ConfigureSpectrumBackGround();
        }

        public void DisableCalibration()
        {
            // Simulating a click runs the toolbar button's own Click handler, so the same toggle
            // logic is used as when the user presses the button.
            this.tsbEnableDisableCalibration.PerformClick();
        }

        public void DisableEnergyCalibrationIcon()
        {
            // Sets the flag to off. The button image and the texts are then changed to offer
            // "Enable", which is the action now available.
            mc2Settings.enableDisableCalibration = false;
            // The icon path is the application base directory, the "Icons and Images" folder, the
            // configured separator and the file name. Image.FromFile throws if the file is
            // missing.
            tsbEnableDisableCalibration.Image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + mc2Settings.directorySeparatorChar + "enable.png");
            this.tsbEnableDisableCalibration.ToolTipText = "Enable Calibration";
            this.calibraitonONOFFToolStripMenuItem.Text = "Enable Calibration";
        }

        public void AcqLoad()
        {
            // Only forwards to the acquisition setup form while it is open. Otherwise the call is
            // ignored.
            if (acquisitionFormOpen)
                AcqSetupF.AcqLoad();
        }
        //one of the Signal Inspector parameters has been changed by user (can be avoided)
        public void SignalInspectorLoad()
        {
            if (signalsOpen)
                SignalsF.SignalInspectorLoad();
        }

        /// <summary>
        /// Polls one waveform per tick for the selected channel. The result of GetWaveform has
        /// three cases: a negative value is an error that stops the channel and the timer, a
        /// positive value means new data that is drawn, and zero does nothing until the next tick.
        /// </summary>
        private void timerSignalInspector_Tick(object sender, EventArgs e)
        {
            if (SignalsF == null)
            {
                // Without an inspector form there is nothing to draw into, so the timer is shut
                // down instead of polling.
                StopSignalInspectorTimer();
            }
            else
            {
                Channel chan = mc2Settings.SelectedChannel;


                //channel different from zero
                if (chan != null)
                {
                    int res;
                    try
                    {
                        // The inspector's auto-trigger setting is passed along with the channel
                        // for each request.
                        res = ConnectDevice.Instance.GetWaveform(chan, SignalsF.AutoTriggerModeEnabled);

                        if (res < 0)
                        {
                            ChannelStartStopAcquisition(chan, 2); //in case of an error stop boards
                            MessageBox.Show("Cannot get Waveform: ERR " + res.ToString(), "Get Waveform", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            timerSignalInspector.Stop();
                        }
                        else if (res > 0)
                        {
                            SignalsF.DrawSignals();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The timer is stopped before the modal box is shown, because a WinForms
                        // timer keeps ticking while a message box runs the message loop. Otherwise
                        // further failing ticks could stack up more boxes.
                        timerSignalInspector.Stop();
                        MessageBox.Show(ex.Message, "Get Waveform");
                        res = 203;
                    }
                }
            }
        }
        //Manages Waveform Curves
        public void GetWaveForm(Boolean getWaveForm)
        {
            // With true, the inspector timer runs only while the acquisition timer is running and
            // the selected channel is acquiring; in any other case it is stopped. With false,
            // polling stops and the form's curves are released.
            if (getWaveForm)
            {
                Channel activeChannel = mc2Settings.SelectedChannel;
                if (timerAcquisition.Enabled && activeChannel != null && activeChannel.acqState)
                {
                    StartSignalInspectorTimer();
                }
                else
                {
                    StopSignalInspectorTimer();
                }
            }
            else
            {
                if (timerSignalInspector.Enabled) { StopSignalInspectorTimer(); }
                if (SignalsF != null) { SignalsF.DeAllocateCurves(); }
            }
        }

        //from acqSetupForm (timer could has been changed)
        public void DeAllocateSignals()
        {
            if (SignalsF != null) { SignalsF.DeAllocateCurves(); }
        }
        //Help Commands
        public void ShowHelpWindow(string topic)
        {
            // Opens the given topic of the compiled help file that sits beside the executable.
            Help.ShowHelp(this, "mc2 Analyzer.chm", topic);
        }
        /// <summary>
        /// Does nothing when no board connection exists. Otherwise it scans the connected boards,
        /// skipping null slots, and turns waveform polling on if at least one board is in Waveform
        /// acquisition mode, and off if none is.
        /// </summary>
        public void AcqStartStopSignals()
        {
            if(mc2Settings.lcd.Count > 0)
            {
                bool thereIsSomeSignal = false;
                for(int i = 0; i < mc2Settings.lcd.Count; i++)
                {
                    if(mc2Settings.lcd[i] != null)
                    {
                        // Board parameters are read at the same index i as the lcd slot, so both
                        // lists must be aligned.
                        if(Histogram.boardParameters[i].hardcodedParameters.acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                        {
                            thereIsSomeSignal = true;
                            break;
                        }
                    }
                }
                if (thereIsSomeSignal) { GetWaveForm(true); }
                else { GetWaveForm(false); }
            }
        }

        public void AllocateSignals()
        {
            if (SignalsF != null) { SignalsF.AllocateSignal(); }
        }

        private void tsbPeakSearch_Click(object sender, EventArgs e)
        {
            // With no spectra loaded the click is ignored silently. Peak search also runs only
            // when the background mode is Advanced.
            if (Histogram.spectrumObjects.Count == 0) { return; }   //no spectrum no peak search!
            if (mc2Settings.background != General.BackGroundRemovalType.Advanced)
            {
                MessageBox.Show("Peak Search is possible only using Advanced Background.", "Peak Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The wait cursor is set only around the call to MainF, which runs on the UI
                // thread.
                Cursor.Current = Cursors.WaitCursor;
                MainF.PeakSearchOptions();
                Cursor.Current = Cursors.Default;
            }
        }

        //from signal form (clicking it from zoom panel)
        public void AutoScaleClick()
        {
            tsbAutoScaleVerticalRange.PerformClick();
        }

        public void TextBoxesStartEnd(string textBoxesStartAndEnd)
        {
            // The start/end text is passed on only while the ROI editor is open.
            if (ROIEditorOpen)
            { ROIE.TextBoxesStartEnd(textBoxesStartAndEnd); }
            
        }

        public void RemoveROIPointers()
        {
            MainF.RemoveROIPointers();
        }

        public void EnableDisableROIEditor()
        {
            if (ROIEditorOpen)
            { ROIE.UpdateLayout(); }
        }

        public string GetSpectrumName()
        {
            return MainF.GetSpectrumName();
        }


        public void AddParametersForConnectDevice(int boardId, BoardInfo boardInfo)
        {
            MainF.AddParametersForConnectDevice(boardId, boardInfo);
        }

        #region Save Spectrum
        /// <summary>
        /// Cache for the save-format table. It is built on first access and then reused for every
        /// save dialog.
        /// </summary>
        static SpectrumSaveModeDescription[] _spectrumSaveModesDescriptions = null;
        public static SpectrumSaveModeDescription[] SpectrumSaveModesDescriptions
        {
            get
            {
                if (_spectrumSaveModesDescriptions == null)
                {
                    //first build the array of spectrum types
                    int _i = 0;
                    // The array has one slot per SpectrumSaveModes name, and the slots are filled
                    // in the enum's declaration order. That order is also the order of the dialog
                    // filter, which AskSaveSpectrum relies on to map the selected filter back to a
                    // mode.
                    SpectrumSaveModeDescription[] _array = new SpectrumSaveModeDescription[Enum.GetNames(typeof(SpectrumSaveModes)).Length];
                    foreach (SpectrumSaveModes mode in Enum.GetValues(typeof(SpectrumSaveModes)))
                    {
                        //fill the description based on the value
                        switch (mode)
                        {
                            case SpectrumSaveModes.ANSIN42:
                                // ANSI N42.42 uses DefaultSpectrumExt, while every text format
                                // uses "txt".
                                _array[_i] = new SpectrumSaveModeDescription(mode, "ANSI N42.42", DefaultSpectrumExt);
                                break;
                            case SpectrumSaveModes.TXTDoubleADC:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (ADCCH/Count)", "txt");
                                break;
                            case SpectrumSaveModes.TXTDoubleADCBeginRealDead:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (ADCCH/Count), First bin Real Time, Second bin Dead Time", "txt");
                                break;
                            case SpectrumSaveModes.TXTDoubleADCBeginRealLive:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (ADCCH/Count), First bin Real Time, Second bin Live Time", "txt");
                                break;
                            case SpectrumSaveModes.TXTDoubleEnergy:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (Energy/Count)", "txt");
                                break;
                            case SpectrumSaveModes.TXTDoubleEnergyBeginRealDead:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (Energy/Count), First bin Real Time, Second bin Dead Time", "txt");
                                break;
                            case SpectrumSaveModes.TXTDoubleEnergyBeginRealLive:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Double Column (Energy/Count), First bin Real Time, Second bin Live Time", "txt");
                                break;
                            case SpectrumSaveModes.TXTSingle:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Single Column", "txt");
                                break;
                            case SpectrumSaveModes.TXTSingleBeginRealDead:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Single Column, First bin Real Time, Second bin Dead Time", "txt");
                                break;
                            case SpectrumSaveModes.TXTSingleBeginRealLive:
                                _array[_i] = new SpectrumSaveModeDescription(mode, "TXT Single Column, First bin Real Time, Second bin Live Time", "txt");
                                break;
                        }
                        // The index advances for every enum value, whether or not a case matched,
                        // so slot positions always equal enum positions.
                        _i++;
                    }
                    //pass all the Descriptions to the read-only variable
                    _spectrumSaveModesDescriptions = _array;
                }
                return _spectrumSaveModesDescriptions;
            }
        }

        /// <summary>
        /// Builds a SaveFileDialog filter string of "Description (*.ext)|*.ext" pairs joined by
        /// "|". For example, two entries describing TXT Single and TXT Double ADC give "TXT Single
        /// Column (*.txt)|*.txt|TXT Double Column (ADCCH/Count) (*.txt)|*.txt". A null or empty
        /// array returns null.
        /// </summary>
        static string buildFilterString(SpectrumSaveModeDescription[] descr)
        {
            if (descr == null)
            {
                return null;
            }
            if (descr.Length == 0)
            {
                return null;
            }
            string res = "";
            for (int i = 0; i < descr.Length; i++)
            {
                string extFilter = "*." + descr[i].Extension;
                res += descr[i].Description + " (" + extFilter + ")|" + extFilter;
                // A separator is added between pairs only, so the string never ends with "|",
                // which the dialog would not accept.
                if (i < (descr.Length - 1))
                {
                    res += "|";
                }
            }
            return res;
        }

        /// <summary>
        /// Asks the user for a file and a format, renames the active spectrum after the chosen file
        /// name if they differ, then writes the file with SaveFile.
        /// </summary>
        public void AskSaveSpectrum()
        {
            Spectrum spect = mc2Settings.ActiveSpectrum;
            if (spect == null)
            {
                MessageBox.Show("Cannot retrieve active spectrum", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //first build "save-as" dialog
            SpectrumSaveModeDescription[] types = SpectrumSaveModesDescriptions;
            string filter = buildFilterString(types);
            if (filter == null)
            {
                MessageBox.Show("Cannot build supported formats list", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The dialog starts in the last save location and proposes the spectrum name as the
            // file name.
            SaveFileDialog saveAsDial = new SaveFileDialog();
            saveAsDial.InitialDirectory = mc2Settings.LastSavePath;
            saveAsDial.RestoreDirectory = true;
            saveAsDial.Filter = filter;
            saveAsDial.Title = "Save the graph";
            saveAsDial.FileName = spect.spectrumName;
            //show!
            if (saveAsDial.ShowDialog() != DialogResult.OK)
            {
                //canceled
                saveAsDial.Dispose();
                // A cancel only disposes the dialog, so neither the save path nor the spectrum
                // name is changed.
                return;
            }
            // LastSavePath receives the full path of the chosen file, including the file name.
            string res = saveAsDial.FileName; //grab the result
            //grab last path
            mc2Settings.LastSavePath = Path.GetFullPath(res);
            //check spect name
            string resWithoutExt = Path.GetFileNameWithoutExtension(res);
            // A name typed in the dialog becomes the spectrum's new name, and the spectra list is
            // refreshed so that it shows the new name.
            if (resWithoutExt != spect.spectrumName)
            {
                spect.spectrumName = resWithoutExt;
                if (SpecListF != null)
                {
                    SpecListF.UpdateAllControls();
                }
            }
            // FilterIndex is 1-based while the types array is 0-based. For example, choosing the
            // third filter gives FilterIndex 3 and therefore types[2].
            int selInd = saveAsDial.FilterIndex - 1;
            SpectrumSaveModes sel_mode = types[selInd].Mode;
            saveAsDial.Dispose();

            //now perform real save
            SaveFile(res, spect, sel_mode);
        }

        /// <summary>
        /// Maps each save mode to a writer. ANSIN42 goes to the N42 writer with its flag set to
        /// true. The nine text modes combine a column layout (single, ADC channel/count or
        /// energy/count) with a header variant (normal, real/dead time or real/live time in the
        /// first bins). A mode without a case writes nothing.
        /// </summary>
        public static void SaveFile(string path, Spectrum spect, SpectrumSaveModes mode)
        {
            switch (mode)
            {
                case SpectrumSaveModes.ANSIN42:
                    MainF.SaveSpectrumToN42File(path, spect, true);
                    break;
                case SpectrumSaveModes.TXTDoubleADC:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnADCCh, TXTSaveModes.Normal);
                    break;
                case SpectrumSaveModes.TXTDoubleADCBeginRealDead:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnADCCh, TXTSaveModes.BeginRealDead);
                    break;
                case SpectrumSaveModes.TXTDoubleADCBeginRealLive:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnADCCh, TXTSaveModes.BeginRealLive);
                    break;
                case SpectrumSaveModes.TXTDoubleEnergy:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnEnergy, TXTSaveModes.Normal);
                    break;
                case SpectrumSaveModes.TXTDoubleEnergyBeginRealDead:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnEnergy, TXTSaveModes.BeginRealDead);
                    break;
                case SpectrumSaveModes.TXTDoubleEnergyBeginRealLive:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.DoubleColumnEnergy, TXTSaveModes.BeginRealLive);
                    break;
                case SpectrumSaveModes.TXTSingle:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.SingleColumn, TXTSaveModes.Normal);
                    break;
                case SpectrumSaveModes.TXTSingleBeginRealDead:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.SingleColumn, TXTSaveModes.BeginRealDead);
                    break;
                case SpectrumSaveModes.TXTSingleBeginRealLive:
                    MainF.SaveSpectrumToTxtFile(path, spect, TXTSaveColumnTypes.SingleColumn, TXTSaveModes.BeginRealLive);
                    break;
            }
        }

        #endregion
        //from file con reading from remote (to avoid public access to the list)
        public void SetActiveSpectrum(Spectrum sL_Spectrum)
        {
            // A spectrum that is not in spectrumObjects gives -1, and the call is then ignored
            // instead of selecting a wrong index.
            int index = Histogram.spectrumObjects.IndexOf(sL_Spectrum);

            if (index < 0) { return; }
            else { SetActiveSpectrum(index); }
        }

        public int ChannelStartStopAcquisition(Channel CH, int option)
        {
            // Forwards the start/stop request to MainF and returns its status code unchanged.
            return MainF.ChannelStartStopAcquisition(CH, option);
        }
        public int SetStopCriteria(Spectrum spect, StopCriteria StopCriteria, ulong value)
        {
            return MainF.SetStopCriteria(spect, StopCriteria, value);
        }

        /// <summary>
        /// Local buffers receive MainF's out values and are then copied to the caller's out
        /// parameters. The status code is passed through.
        /// </summary>
        public int GetStopCriteria(int index, out StopCriteria StopCriteriaOut, out ulong valueOut)
        {
            StopCriteria StopCriteriaBuffer = StopCriteria.Manual;
            ulong value;
            int res = MainF.GetStopCriteria(index, out StopCriteriaBuffer, out value);
            StopCriteriaOut = StopCriteriaBuffer;
            valueOut = value;
            return res;
        }

        public void UpdateOnlineList()
        {
            // Refreshes the online channel list of the add-spectrum form when that form exists.
            if (AddSpecF != null) { AddSpecF.UpdateOnlineList(); }
        }

        public void UpdateSpectrumModeOnSpectrumList(List<Boolean> spectrumMode)
        {
            // The per-spectrum mode flags are applied only while the spectra list is open.
            if (spectraListOpen) { SpecListF.UpdateSpectrumModeOnSpectrumList(spectrumMode); }
        }

        public void UpdateAndReprocessSpectrum(Spectrum spect)
        {
            // Every reprocessing call is dropped when the main graph form does not exist.
            if (MainF != null)
            {
                MainF.UpdateAndReprocessSpectrum(spect);
            }
        }

        public void UpdateAndReprocessAllSpectrums()
        {
            if (MainF != null)
            {
                MainF.UpdateAndReprocessAllSpectrums();
            }
        }

        /// <summary>
        /// Starts the acquisition timer, then looks for boards in Waveform mode. When several
        /// match, ind holds the last one. When none matches, ind stays 0 but is not used, because
        /// the flag passed with it is false.
        /// </summary>
        public void StartAcquisition()
        {
            StartAcquisitionTimer();
            if(mc2Settings.lcd.Count > 0)
            {
                bool thereIsSomeSignal = false;
                int ind = 0;
                for(int i = 0; i < mc2Settings.lcd.Count; i++)
                {
                    if(mc2Settings.lcd[i] != null)
                    {
                        if(Histogram.boardParameters[i].hardcodedParameters.acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                        {
                            thereIsSomeSignal = true;
                            ind = i;
                        }
                    }
                }
                AllocateSignals(ind, thereIsSomeSignal);
            
            }
        }

        /// <summary>
        /// Before the curves are allocated, the configuration of the board at index is read back
        /// from the device, then waveform polling is requested. With no waveform board, polling is
        /// stopped and the curves are released.
        /// </summary>
        public void AllocateSignals(int index, Boolean there_is_signal)
        {
            if (there_is_signal)
            {
                ConnectDevice.Instance.GetConfig(Histogram.boardParameters[index]);
                AllocateSignals();
                GetWaveForm(true);
            }
            else
            {
                GetWaveForm(false);
            }
        }

        public void SetAcqStateToStop(int index)
        {
            // Forwards to MainF, which marks the acquisition at this index as stopped.
            MainF.SetAcqStateToStop(index);
        }


        #endregion
        /// <summary>
        /// Two menu items act as a radio pair for the peak fitting mode. Each click checks one
        /// item, clears the other, reprocesses the active spectrum with the new mode if there is
        /// one, and saves the choice.
        /// </summary>
        private void simplePeakFittingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            simplePeakFittingToolStripMenuItem.Checked = true;
            advancedPeakFittingToolStripMenuItem.Checked = false;
            mc2Settings.peakFitting = General.PeakFittingType.Simple;
            Spectrum activeSpect = mc2Settings.ActiveSpectrum;
            if (activeSpect != null) { activeSpect.Process(); }
            savePeakFittingType();
        }

        private void advancedPeakFittingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            simplePeakFittingToolStripMenuItem.Checked = false;
            advancedPeakFittingToolStripMenuItem.Checked = true;
            mc2Settings.peakFitting = General.PeakFittingType.Advanced;
            Spectrum activeSpect = mc2Settings.ActiveSpectrum;
            if (activeSpect != null) { activeSpect.Process(); }
            savePeakFittingType();
        }

        private void tsbSignalInspector_Click(object sender, EventArgs e)
        {
            // The confirmation dialog is shown only when the inspector is being turned on. Turning
            // it off simply toggles the button.
            if (!tsbSignalInspector.Checked)
            {
                Channel c = null;

                try
                {
                    // Any failure while reading the active spectrum's channel, for example when
                    // there is no active spectrum, is treated as having no channel.
                    c = mc2Settings.ActiveSpectrum.channel;
                }
                catch (Exception)
                {
                    c = null;
                }

                SignalInspectorConfirmDialog cd = null;
                try
                {
                    // The dialog's constructor signals the missing online channel with
                    // NoNullAllowedException, and this is reported as a message box.
                    cd = new SignalInspectorConfirmDialog(c);
                }
                catch (NoNullAllowedException)
                {
                    MessageBox.Show("No online channel added, can't start signal inspector.", "Signal Inspector start", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;

                }
                // When the user cancels, the button state is left unchanged, so CheckedChanged
                // does not fire and the inspector is not opened.
                if (cd.ShowDialog(this) != DialogResult.OK) { return; }
            }

            // Toggling Checked raises tsbSignalInspector_CheckedChanged, which opens or closes the
            // inspector.
            tsbSignalInspector.Checked = !tsbSignalInspector.Checked;
        }

        /// <summary>
        /// For every connected board slot, restarts each channel that is enabled and whose acqState
        /// shows it was acquiring. Null slots stand for disconnected boards and are skipped.
        /// </summary>
        public void ReStartAcquisition()
        {
            if(mc2Settings.lcd.Count > 0)
            {
                for(int k = 0; k < mc2Settings.lcd.Count; k++)
                {
                    if(mc2Settings.lcd[k] != null)
                    {
                        for (int i = 0; i < Histogram.boardParameters[k].channels.Count; i++)
                        {
                            if (Histogram.boardParameters[k].channels[i].enabled && Histogram.boardParameters[k].channels[i].acqState)
                            {
                                ConnectDevice.Instance.StartAcquisition(Histogram.boardParameters[k].channels[i]);
                            }
                        }
                    }
                }
            }
        }
        public void SaveBoardConfiguration(Board BRD)
        {
            try
            {
                string _defPath;
                // The default name is combined with ConfigurationDirPath. A null name is reported
                // and nothing is written, and every exception is shown as a message instead of
                // being thrown.
                _defPath = GetDefaultSaveBoardSettingsFileName(BRD);

                if (_defPath != null)
                {
                    General.WriteCBS(Path.Combine(ConfigurationDirPath, _defPath), BRD);
                }
                else
                {
                    MessageBox.Show("Cannot get default filename to save settings for board " + BRD.boardName, "Save Board Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save Board Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Offline spectra have no channel and are skipped. By default the owning board's settings
        /// are saved first, then the channel's spectrum settings are written as an N42 file to the
        /// channel's default path.
        /// </summary>
        public void SaveSpectrumConfiguration(Spectrum S, bool SaveAlsoBoardSettings = true)
        {
            if (S.channel == null) { return; }
            Channel thisCH = S.channel;
            Board thisBoard = thisCH.board;
            if (SaveAlsoBoardSettings)
            {
                SaveBoardConfiguration(thisBoard);
            }


            try
            {
                string _defPath;

                _defPath = GetDefaultSaveSpectrumFileName(thisCH, false);

                if (_defPath != null)
                {
                    // The channel's own spectrum is written, which is thisCH.spectrum rather than
                    // the S argument, with the N42 flag set to false.
                    MainF.SaveSpectrumToN42File(_defPath, thisCH.spectrum, false);
                }
                else
                {
                    MessageBox.Show("Cannot get default filename to save settings for channel " + thisCH.boardChNum + " of board " + thisBoard.boardName, "Save Channel Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save Channel Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saves every online spectrum together with its board. A board with several online
        /// channels is written again for each of them.
        /// </summary>
        public void SaveActiveDigitizersConfiguration()
        {

            foreach (Spectrum s in Histogram.spectrumObjects)
            {
                if (s.channel != null)
                {
                    SaveSpectrumConfiguration(s, true);
                }
            }
        }

        public void SetAcqLedBusy(Spectrum spect, bool busy)
        {
            // A null spectrum or a closed spectra list makes this call do nothing.
            if (spect == null) { return; }

            if (SpecListF != null)
            {
                SpecListF.SetAcqLedBusy(spect, busy);
            }
        }

        public void SetZedGraphPreventRefresh(bool prevent)
        {
            if (MainF != null)
            {
                MainF.SetZedGraphPreventRefresh(prevent);
            }
        }

        /// <summary>
        /// Connects one board through the shared ConnectDevice, creating the library wrapper on
        /// first use. On success it records the connection in mc2Settings.lcd at the new board id
        /// and registers the board. Returns a library status code.
        /// </summary>
        public int ConnectNewBoard(CAENDPP_ConnectionParams_t connParams)
        {
            int _retValue;
            ConnectDevice CD = ConnectDevice.Instance;
            int _newBrdId;

            if (CD == null)
            {
                try
                {
                    // The first connection creates the wrapper and publishes it as the singleton,
                    // so later boards reuse the same object.
                    CD = new ConnectDevice();
                    ConnectDevice.Instance = CD;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Cannot instantiate library: " + exc.Message, "Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return CAENDPPlib_CS_Wrap.TaskHandler.kGeneralException;
                }
            }

            // The library assigns the new board id, which is returned through _newBrdId.
            _retValue = CD.ConnectTheDevice(connParams, out _newBrdId);
            if (_retValue == CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
            {
                //double check if the boardId matches the list
                //new board id has been set
                if (_newBrdId == mc2Settings.lcd.Count)
                {
                    // An id equal to the list length is appended. For example, with lcd holding
                    // [CD, null], id 2 is appended, id 1 fills the empty slot, and id 0 is already
                    // taken.
                    mc2Settings.lcd.Add(CD);
                }
                else
                {
                    if (mc2Settings.lcd[_newBrdId] == null)
                    {
                        mc2Settings.lcd[_newBrdId] = CD;
                    }
                    else
                    {
                        // An id that points at an occupied slot turns a successful connection into
                        // the status -116.
                        _retValue = -116;
                    }
                }
            }

            //error
            if (_retValue != CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
            {
                //device not available, avoid close connection if more than one devices are active
                if (mc2Settings.lcd.Count == 0)
                {
                    // On failure, the library connection is closed only when no other board
                    // connection is live, so a failed new board does not drop the boards that are
                    // already working.
                    CloseConnection();
                }
                else
                {
                    //check if other connections exist, if not close
                    bool allConnectionsClosed = true;
                    for (int i = 0; i < mc2Settings.lcd.Count; i++)
                    {
                        if (mc2Settings.lcd[i] != null)
                        {
                            allConnectionsClosed = false;
                            break;
                        }
                    }
                    if (allConnectionsClosed)
                    {
                        CloseConnection();
                    }
                }
                // Clears only the local reference. The ConnectDevice.Instance singleton is left as
                // it is.
                CD = null;
            }
            else
            {
                if (_retValue == CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
                {
                    mc2Settings.activeDevice = _newBrdId;
                    //add connection params to board
                    //add board
                    BoardInfo theBoard = ConnectDevice.Instance.GetDPPBoardInfo(_newBrdId);
                    AddParametersForConnectDevice(_newBrdId, theBoard);
                    // The board just added by AddParametersForConnectDevice is taken as the last
                    // entry of boardParameters, and it keeps the connection parameters.
                    Histogram.boardParameters[Histogram.boardParameters.Count - 1].connectionParams = connParams;

                    UpdateHVChannels();
                    UpdateOnlineList();
                }
            }
            return _retValue;
        }

        /// <summary>
        /// Creates one online spectrum per channel and then adds all of them to the list in a
        /// single batch. Null channels are reported and skipped, and channels for which
        /// AddOnlineSpectrum returns null are left out of the batch.
        /// </summary>
        public void ConnectChannels(List<Channel> channelsToConnect)
        {
            List<Spectrum> spectraAdded = new List<Spectrum>();
            foreach (Channel chan in channelsToConnect)
            {
                if (chan == null)
                {
                    MessageBox.Show(this, "ERROR: Invalid Acquisition Channel.", "Online Spectrum Add Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                string defaultChSpectrumSettingsFileName;
                defaultChSpectrumSettingsFileName = General.GetDefaultSpectrumFilePath(chan.board);
                //search for a preset filename to be loaded
                bool presetCHFileNameFound = false;
                string CHSpectrumSettingsFileName;
                // A per-channel preset file saved earlier takes priority. Without one, the board's
                // default spectrum file is used.
                string presetCHFileName = GetDefaultSaveSpectrumFileName(chan.board, chan.boardChNum, false);
                if (File.Exists(presetCHFileName))
                {
                    CHSpectrumSettingsFileName = presetCHFileName;
                    presetCHFileNameFound = true;
                }
                else
                {
                    CHSpectrumSettingsFileName = defaultChSpectrumSettingsFileName;
                    string defCHSpectName = General.GetDefaultSpectrumName(chan);
                }


                string BoardSettingsFileName;
                // Standalone boards get no board settings file. Other boards load their board
                // settings from the same file that was chosen for the channel.
                if (chan.board.IsStandalone) { BoardSettingsFileName = null; }
                else
                {
                    if (presetCHFileNameFound)
                    {
                        BoardSettingsFileName = CHSpectrumSettingsFileName;
                    }
                    else
                    {
                        BoardSettingsFileName = defaultChSpectrumSettingsFileName;
                    }
                }

                Spectrum nSpec = AddOnlineSpectrum(CHSpectrumSettingsFileName, BoardSettingsFileName, chan, true, null);
                if (nSpec != null)
                {
                    spectraAdded.Add(nSpec);
                }
            }
            AddSpectrumsInList(spectraAdded);
        }
        public bool GetZedGraphPreventRefresh()
        {
            if (MainF != null)
            {
                return MainF.GetZedGraphPreventRefresh();
            }
            // With no main graph form, refresh is reported as not prevented.
            return false;
        }
        public void RefreshZedGraph()
        {
            if (MainF != null)
            {
                MainF.RefreshZedGraph();
            }
        }

        public void RecalcCalibration()
        {
            if (MainF != null)
            {
                MainF.RecalcCalibration();
            }
        }
        public void SetXMaxBin(int bin)
        {
            if (MainF != null)
            {
                MainF.SetXMaxBin(bin);
            }
        }

        public int GetXMaxBin()
        {
            if (MainF != null)
            {
                // The bin getters return -1 when there is no main graph form.
                return MainF.GetXMaxBin();
            }
            return -1;
        }

        public void SetXMinBin(int bin)
        {
            if (MainF != null)
            {
                MainF.SetXMinBin(bin);
            }
        }

        public int GetXMinBin()
        {
            if (MainF != null)
            {
                return MainF.GetXMinBin();
            }
            return -1;
        }

        /// <summary>
        /// Form.Update repaints any invalidated area of the form at once. A null form, meaning a
        /// window that was never created, is skipped.
        /// </summary>
        public void UpdateChildWindow(Form F)
        {
            if (F != null) { F.Update(); }

        }

        public void UpdateAllChildWindows()
        {
            // The graph is refreshed first, and then every child window is repainted.
            RefreshZedGraph();
            UpdateChildWindow(MainF);
            UpdateChildWindow(PropF);
            UpdateChildWindow(SetRebinF);
            UpdateChildWindow(CursorPosF);
            UpdateChildWindow(HVChannelsF);
            UpdateChildWindow(ROIE);
            UpdateChildWindow(AcqSetupF);
            UpdateChildWindow(SignalsF);
            UpdateChildWindow(SpecListF);
            UpdateChildWindow(AddSpecF);
            UpdateChildWindow(ConfigBkgrndF);
            UpdateChildWindow(RunInfoF);
        }

        private void openAndShowSignalInspector()
        {
            // A new Signals form is created when the inspector is flagged closed or its reference
            // is gone, and it is shown docked as a document tab and given focus.
            if (!signalsOpen || SignalsF == null)
            {
                SignalsF = new Signals(this);
                signalsOpen = true;
            }

            SignalsF.Show(dockPanel1, DockState.Document);
            SignalsF.Activate();
        }
        private void setZoomAndAutoscaleButtonsEnabled(bool enabled)
        {
            tsbZoomIn.Enabled = enabled;
            tsbZoomOut.Enabled = enabled;
            tsbAutoScaleVerticalRange.Enabled = enabled;
            tsbFullHorizontalRange.Enabled = enabled;
            tsbRestoreScale.Enabled = enabled;
        }
        private void tsbSignalInspector_CheckedChanged(object sender, EventArgs e)
        {
            // While the inspector is shown, the zoom and autoscale buttons are disabled, and they
            // are enabled again when it closes. Closing the inspector also stops its polling
            // timer.
            if (tsbSignalInspector.Checked)
            {
                setZoomAndAutoscaleButtonsEnabled(false);
                openAndShowSignalInspector();
            }
            else
            {
                setZoomAndAutoscaleButtonsEnabled(true);
                if (SignalsF != null) { SignalsF.Close(); }

                if (timerSignalInspector.Enabled)
                {
                    StopSignalInspectorTimer();
                }
            }
        }

        private void tsbSinglePlot_Click(object sender, EventArgs e)
        {
            // A single plot runs one acquisition tick and one inspector tick directly, without
            // starting either timer.
            timerAcquisition_Tick(null, new EventArgs());
            timerSignalInspector_Tick(null, new EventArgs());
        }

        /// <summary>
        /// Attaches to a remote acquisition instance over TCP, by default on port 23457. Board and
        /// spectrum state is rebuilt from the boards the instance reports. Returns kNoError, the
        /// first failing library code, or kGeneralException.
        /// </summary>
        public int ConnectInstance(CAENDPP_ConnectionParams_t connParams, ushort port = 23457)
        {
            string remip;
            switch (connParams.LinkType)
            {
                case CAENDPP_ConnectionType.CAENDPP_ETH:
                    // For Ethernet, the remote address is the ETHAddress byte field decoded with
                    // the system default encoding. For serial links, it is computed from LinkNum.
                    // Any other link type is rejected before anything is changed.
                    remip = System.Text.Encoding.Default.GetString(connParams.ETHAddress);
                    break;
                case CAENDPP_ConnectionType.CAENDPP_Serial:
                    remip = General.CalculateIPFromSerial(connParams.LinkNum);
                    break;
                default:
                    MessageBox.Show("Selected board family doesn't support selected connection type.", "Unsupported connection type", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return CAENDPPlib_CS_Wrap.TaskHandler.kGeneralException;

            }

            if (ConnectDevice.Instance != null)
            {
                // Only one ConnectDevice can exist, so any existing local or remote connection
                // blocks this call.
                MessageBox.Show("System is currently managing another (local o remote) instance. Right now is possible to use a single instance.", "Connect to Instance", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return CAENDPPlib_CS_Wrap.TaskHandler.kGeneralException;
            }

            try
            {

                ConnectDevice CD = new ConnectDevice(remip, port);
                ConnectDevice.Instance = CD;

                List<Spectrum> spectraAdded = new List<Spectrum>();

                //update connected digitizers
                mc2Settings.lcd.Clear();
                Histogram.boardParameters.Clear();
                if (mc2Settings.AttachedBoardIds != null)
                {
                    foreach (int id in mc2Settings.AttachedBoardIds)
                    {
                        BoardInfo theBoard = CD.GetDPPBoardInfo(id);
                        if (theBoard != null)
                        {
                            mc2Settings.lcd.Add(CD);
                            AddParametersForConnectDevice(id, theBoard);
                            Histogram.boardParameters[Histogram.boardParameters.Count - 1].connectionParams = connParams;
                            UpdateHVChannels();
                            UpdateOnlineList();
                        }
                    }
                }

                foreach(Board b in Histogram.boardParameters)
                {
                    int res;
                    // The configuration of every board, and then the input range of every channel,
                    // is read from the device. The first failure shows which board or channel
                    // failed and returns that code at once.
                    res = ConnectDevice.Instance.GetConfig(b);
                    if (res != CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
                    {
                        MessageBox.Show("Can't get configuration from board " + b.boardName + ".", "Get Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return res;
                    }

                    foreach (Channel chan in b.channels)
                    {
                        res = ConnectDevice.Instance.GetInputRange(chan);
                        if (res != CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
                        {
                            MessageBox.Show("Can't get configuration input range from channel " + chan.boardChNum + " of board " + b.boardName + ".", "Get Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return res;
                        }
                    }

                    foreach (Channel chan in b.channels)
                    {
                        if (chan.enabled)
                        {
                            //spectrum configuration files:
                            // 1) try to download configuration from channel
                            string savedChPath = GetDefaultSaveSpectrumFileName(b, chan.boardChNum, false);
                            string spectName = null;
                            if (!File.Exists(savedChPath))
                            {
                                // 2) if it's not available (downloaded) get the semi-standard one
                                savedChPath = General.GetDefaultSpectrumFilePath(b);

                                //3) fall-back is the standard one
                                spectName = General.GetDefaultSpectrumName(chan);
                            }
                            Spectrum spec = AddOnlineSpectrum(savedChPath, null, chan, true, spectName);
                            spectraAdded.Add(spec);
                        }
                    }
                }
                // All spectra are added to the list in one batch after every board has been
                // processed.
                AddSpectrumsInList(spectraAdded);

                //timer must be activated for each board/channel combination
                foreach (Board b in Histogram.boardParameters)
                {
                    // The search stops at the first board that is not in Histogram mode, and the
                    // signal inspector is opened for it unless it is already open.
                    if (b.hardcodedParameters.acqMode != CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram)
                    {
                        //if at least one board has an incompatible acq mode with spectrum one, show signal inspector
                        if (!signalsOpen)
                        {
                            openAndShowSignalInspector();
                        }
                        break;
                    }
                }
                return CAENDPPlib_CS_Wrap.TaskHandler.kNoError;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Cannot connect to remote instance: " + exc.Message, "Connect to Instance", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On any exception, a connection that was already published is closed, so a later
                // connection attempt is not blocked by the singleton check.
                if (ConnectDevice.Instance != null)
                {
                    CloseConnection();
                }
                return CAENDPPlib_CS_Wrap.TaskHandler.kGeneralException;
            }
        }

    }
}
