/*
 * Main-window toolbar and menu handlers that start, stop and pause acquisition across every board
 * and channel in Histogram.boardParameters. A timer tick processes each enabled, acquiring
 * channel's spectrum and redraws the ZedGraph plot once per tick. Dockable windows are opened and
 * closed through one helper that keeps a boolean "open" field and a menu check mark in step. The
 * Make...Null and Make...Hide methods reset those fields, dropping the window reference where
 * named, and most other public methods forward to MainF or to a child window only when its field
 * says it exists. Background-subtraction and peak-fitting choices are written back into the XML
 * settings file through a DataSet.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;

using WeifenLuo.WinFormsUI.Docking;

using welroNor.Util;
using Util = welroNor.Util;

using System.Web;

using System.Threading;

using ZedGraph;
 
namespace welroNor
{
	public partial class welroNorMain : Form
	{
		/// <summary>
		/// The first call builds the AcquisitionSetup window and floats it at 410 by 450. Later
		/// calls reuse it: the current dock state is mapped through GetDockState and forced to
		/// Float when it comes back Hidden or Unknown, so the window reappears before being
		/// activated. Either way the active channel is then shown.
		/// </summary>
		public void OpenAcquisitionSetup()
		{
			if(!acquisitionFormOpen)
			{
				 acquisitionFormOpen = true;
         	 AcqSetupF = new AcquisitionSetup(this);
        	 // The panel's default float size is set ahead of Show so that this new float window
        	 // opens at that size.
        	 dockPanel1.DefaultFloatWindowSize = new System.Drawing.Size(410, 450);
         	 AcqSetupF.Show(dockPanel1, DockState.Float);
			}
			else
			{
				DockState ds = AcqSetupF.DockState;
				ds = GetDockState(ds);
				if ((ds == DockState.Hidden) || (ds == DockState.Unknown))
					ds = DockState.Float;
				AcqSetupF.DockState = ds;
				AcqSetupF.Activate();
			}
			AcqSetupF.ShowActiveChannel();
		}
		
		public void ConnectDeviceAddSpectrum()
		{
			// A form shown with ShowDialog is not disposed on close, so the using block disposes
			// it. Only a CONNECTED status turns off the reconnect-last option.
			using (Connection connect = new Connection(this))
			{
				connect.ShowDialog();
				if (connect.ConnStatus == Connection.ConnectionStatus.CONNECTED)
				{
					SetReconnectLastEnabled(false);
				}
			}
		}
		
		/// <summary>
		/// Does nothing when the HV channels window has not been created.
		/// </summary>
		public void AddHVChannel(HVChannel HVCh)
		{
			if(HVChannelsF != null)
				HVChannelsF.AddHVChannel(HVCh);
		}
		
		/// <summary>
		/// Counts the non-null entries of Mc2Settings.lcd. If none remain while acquisition is
		/// flagged as started, it stops the timer and resets the button text, menu text, flag and
		/// ON/OFF image. Example: lcd = [null, null] gives n = 0, so everything is reset. An empty
		/// list also gives n = 0.
		/// </summary>
		public void UpdateHVChannels()
		{
			int n = 0;			
			if(Mc2Settings.lcd.Count > 0)
			{
				for(int i = 0; i < Mc2Settings.lcd.Count; ++i)
					if(Mc2Settings.lcd[i] != null)
						n++;
			}
			
			if((n == 0) && (Mc2Settings.startAcquisition == true))
			{
				StopAcquisitionTimer();
				tsbStartAll.Text = "Start Acquisition";
				startAcquisitionToolStripMenuItem.Text = "Start Acquisition";
				
				Mc2Settings.startAcquisition = false;
				tsbONorOFF.BackgroundImage = welroNor.Properties.Resources.OFF;
			}
		}
		
		void tsbFullHorizontalRange_Click(object sender, EventArgs e)
		{
			// There is nothing to rescale without an active spectrum.
			if(Mc2Settings.ActiveSpectrum == null)
				return;
			
			MainF.FullHorizontalRange();
		}
		
		void tsbRestoreScale_Click(object sender, EventArgs e)
		{
			MainF.RestoresScale();
		}
		
		/// <summary>
		/// Starting needs at least one lcd entry and atLeastOneBoardConnected; each failed check
		/// shows its own message.
		/// </summary>
		void tsbStartAll_Click(object sender, EventArgs e)
		{
			if(Mc2Settings.lcd.Count > 0)
			{
				if(Mc2Settings.atLeastOneBoardConnected == true)
				{
					int nrChannels = 0;
					// Every channel gets acqState = true, enabled or not, while only enabled
					// channels are counted.
					for (int i = 0; i < Histogram.boardParameters.Count; ++i) 
					{
						for (int j = 0; j < Histogram.boardParameters[i].channels.Count; ++j) 
						{
							if (Histogram.boardParameters[i].channels[j].enabled)
								 ++nrChannels;
							Histogram.boardParameters[i].channels[j].acqState = true;
							Spectrum spect = Histogram.boardParameters[i].channels[j].spectrum;
							if (spect != null)
							{
								// ClearAllSpectra sets resetDateTime on spectra that were not
								// running, so their start time is stamped here at the real start
								// of acquisition.
								if (spect.resetDateTime)
								{
									spect.startDateTime = DateTime.Now;
									spect.resetDateTime = false;
								}
							}
						}
					}
					if (nrChannels == 0)
					{
						MessageBox.Show("None of the channels on the board is enabled.", "Status");
						return;
					}
						
								
					// The device is started only after the channel flags are set, and before the
					// UI timer starts.
					ConnectDevice.Instance.StartAcquisition();
                    
                	if (spectraListOpen)
                	{
                		SpecListF.StartStopAllAcqRows(true);
                		SpecListF.ActiveSpectrumChange();
                	}
                	
					// StartAcquisitionTimer does nothing while plot updates are paused or while
					// ChannelsRunStatus reports no channel running.
					StartAcquisitionTimer();
					
					Mc2Settings.startAcquisition = true;
					
						
					AcqStartStopSignals();
					
					int board;
					int channel;
						
					// The ON image is set only when MainF reports an online spectrum whose board
					// slot in lcd is non-null and whose channel is enabled. Otherwise the image is
					// left as it was.
					if (MainF.CheckOnlineSpectrum(out board, out channel))
					{
						if(Mc2Settings.lcd[board] != null && Histogram.boardParameters[board].channels[channel].enabled)
							tsbONorOFF.BackgroundImage = welroNor.Properties.Resources.ON;
					}

					UpdateAcquisitionRunningLayout();
				}
				else
				{
					MessageBox.Show("Device is not connected.", "Status");
				}
			}
			else
			{
				MessageBox.Show("No Device is connected.", "Status");
			}
						
		}
		
		/// <summary>
		/// Mirrors the start handler with the same two guards. It stops the device first, then
		/// clears acqState on every channel, updates the spectra list rows, stops both timers and
		/// shows OFF.
		/// </summary>
		void tsbStopAll_Click(object sender, EventArgs e)
		{
			if(Mc2Settings.lcd.Count > 0)
			{
				if(Mc2Settings.atLeastOneBoardConnected == true)
				{
					ConnectDevice.Instance.StopAcquisition();
					for (int i = 0; i < Histogram.boardParameters.Count; ++i) 
					{
						for (int j = 0; j < Histogram.boardParameters[i].channels.Count; ++j) 
						{
							Histogram.boardParameters[i].channels[j].acqState = false;
						}
					}
					if (spectraListOpen) {
						SpecListF.StartStopAllAcqRows(false);
						SpecListF.ActiveSpectrumChange();
					}
					StopAcquisitionTimer();
					
					Mc2Settings.startAcquisition = false;
					
					tsbONorOFF.BackgroundImage = welroNor.Properties.Resources.OFF;
					
					if(timerSignalInspector.Enabled)
					{
						StopSignalInspectorTimer();
					}
					
					UpdateAcquisitionRunningLayout();
				}
				else
				{
					MessageBox.Show("Device is not connected.", "Status");
				}
			}
			else
			{
				MessageBox.Show("No Device is connected.", "Status");
			}
			
		}
		
		void tsbPlotView_Click(object sender, EventArgs e)
		{
			// A false return means the axis is now linear and true means logarithmic. Text and
			// icon follow that result, and each icon is read from the "Icons and Images" folder
			// under the application base directory on every click.
			bool ret = MainF.MakeYAxisLogarithmicOrLinear();
			if(ret == false)
			{
				tsbLinearLog.Text = "Linear Scale";
				logScaleONOFFToolStripMenuItem.Text = "Linear Scale";
				tsbLinearLog.Image =  Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "linear.png");
			}
			else
			{
				tsbLinearLog.Text = "Logarithmic Scale";
				logScaleONOFFToolStripMenuItem.Text = "Logarithmic Scale";
				tsbLinearLog.Image =  Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "log.png");
			}
		}
		
		/// <summary>
		/// Each tick toggles the list-mode label, so it blinks while list mode is on. ZedGraph
		/// refresh is suppressed while the spectra are processed, then re-enabled for a single
		/// redraw, so several curves cost one repaint.
		/// </summary>
		void timerAcquisition_Tick(object sender, EventArgs e)
		{
			if (ListModeEnabled)
				lblListModeEnabled.Visible = !lblListModeEnabled.Visible;
			else
				lblListModeEnabled.Visible = false;
			
			if(Mc2Settings.lcd.Count > 0)
			{
				MainF.SetZedGraphPreventRefresh(true);
				bool started = false;
				bool active = false;
				// The lcd index i is also used to index Histogram.boardParameters, so the two
				// lists must stay aligned in order and length.
				for(int i = 0; i < Mc2Settings.lcd.Count; ++i)
				{
					if(Mc2Settings.lcd[i] != null)
					{
						started = true;
						for (int j = 0; j < Histogram.boardParameters[i].channels.Count; ++j) 
						{
							
							if (Histogram.boardParameters[i].channels[j].enabled && Histogram.boardParameters[i].channels[j].acqState)  
							{
								// The flag is set again on every tick that finds an acquiring
								// channel, so it follows the per-channel acqState flags.
								Mc2Settings.startAcquisition = true;
								active = true;
								Histogram.boardParameters[i].channels[j].spectrum.Process();
								Histogram.boardParameters[i].channels[j].spectrum.BackupIfNeeded(this);
							}
						} 
					}
				}
				// Example: two non-null boards whose channels all have acqState false give active
				// = false, so the timer stops and the start button and indicator are reset.
				if((!started) || (!active))
				{
					StopAcquisitionTimer();
					tsbStartAll.Text = "Start Acquisition";
					startAcquisitionToolStripMenuItem.Text = "Start Acquisition";
					tsbStartAll.Image =  welroNor.Properties.Resources.ASS_StartAll;
					Mc2Settings.startAcquisition = false;
					tsbONorOFF.BackgroundImage =  welroNor.Properties.Resources.OFF;
				}
				MainF.SetZedGraphPreventRefresh(false);
				MainF.RefreshZedGraph();
			}
			else
				StopAcquisitionTimer();
		}
		
		public void StartAcquisitionTimer()
		{
			if(!pauseUpdateEnabled)
			{
				// Starts only when not paused, not already running, and some channel is running.
				if((timerAcquisition.Enabled == false) &&  (Mc2Settings.ChannelsRunStatus != ChannelsRunStatus.NoChannelRunning))
					timerAcquisition.Start();
			}
		}
		
		public void StopAcquisitionTimer()
		{
			if(timerAcquisition.Enabled == true)
			{
				timerAcquisition.Stop();
			}
		}
		
		public void StartSignalInspectorTimer()
		{
			if(!pauseUpdateEnabled)
			{
				if((timerSignalInspector.Enabled == false) &&  (Mc2Settings.ChannelsRunStatus != ChannelsRunStatus.NoChannelRunning))
					timerSignalInspector.Start();
			}
		}
		
		public void StopSignalInspectorTimer()
		{
			// Stops unconditionally; calling Stop on a stopped Timer has no effect.
			timerSignalInspector.Stop();
		}
		
		/// <summary>
		/// Acts only when at least one lcd entry is non-null. Pausing stops both timers and enables
		/// the single-plot-update command. Resuming restarts the timers, subject to their own
		/// guards, and disables that command.
		/// </summary>
		void tsbPauseResume_Click(object sender, EventArgs e)
		{
			if(Mc2Settings.lcd.Count > 0)
			{
				int started = 0;
				for(int i = 0; i < Mc2Settings.lcd.Count; ++i)
				{
					if(Mc2Settings.lcd[i] != null)
					{
						 ++started;
					}
				}
				if(started > 0)
				{
					if(!pauseUpdateEnabled)
					{
						pauseUpdateEnabled = true;
						tsbPauseUpdate.Text = "Resume Plot update";
						pauseSpectrumUpdateToolStripMenuItem.Text = "Resume Plot update";
						tsbPauseUpdate.Image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "resume.png");
						StopAcquisitionTimer();
						StopSignalInspectorTimer();
						tsbSinglePlot.Enabled = true;
						singlePlotUpdateToolStripMenuItem.Enabled = true;
					}
					else
					{
						// pauseUpdateEnabled is cleared before the Start calls below, because both
						// of them refuse to start while it is true.
						pauseUpdateEnabled = false;
						tsbPauseUpdate.Text = "Pause Plot update";
						pauseSpectrumUpdateToolStripMenuItem.Text = "Pause Plot update";
						tsbPauseUpdate.Image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "pause.png");
						StartAcquisitionTimer();
						StartSignalInspectorTimer();
						tsbSinglePlot.Enabled = false;
						singlePlotUpdateToolStripMenuItem.Enabled = false;
					}
				}
			}
		}
		
		void tsbZoomIn_Click(object sender, EventArgs e)
		{
			MainF.ZoomHIn();
		}
		
		void tsbZoomOut_Click(object sender, EventArgs e)
		{
			MainF.ZoomHOut();
		}
		
		/// <summary>
		/// Toggles a dock window according to the ref flag. When closed, it checks the menu item,
		/// sets the flag, shows the window in the primary state and then moves it to the secondary
		/// state if that differs, for example from auto-hidden right to docked right. When open, it
		/// unchecks the item, closes the window and clears the flag. Passing the flag by ref lets
		/// one helper update whichever field the caller owns.
		/// </summary>
		private void OpenCloseWindow(DockContent form, DockState primary, DockState secondary, ref bool formOpenClose, ToolStripMenuItem tsmi)
		{
			if(!formOpenClose)
			{
				tsmi.Checked = true;
				formOpenClose = true;
         		form.Show(dockPanel1, primary);
         		if(primary != secondary)
         		   form.DockState = secondary;
			}
			else if(formOpenClose)
			{
				tsmi.Checked = false;
				form.Close();
				formOpenClose = false;
			}			
		}
		
		void histogramToolStripMenuItem_Click(object sender, EventArgs e)
		{
       	// The histogram window uses Document for both states, so no second state change happens.
       	OpenCloseWindow(MainF, DockState.Document, DockState.Document, ref HistogramOpen, histogramToolStripMenuItem);
		}
		
		void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new SpectrumProperties is built only while the flag is false, so a click on an
			// open window closes the existing instance instead.
			if(!propertiesOpen)
        		PropF = new SpectrumProperties(this);
        	OpenCloseWindow(PropF, DockState.DockRightAutoHide, DockState.DockRight, ref propertiesOpen, propertiesToolStripMenuItem);
		}
		
		
		void spectrumListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(!spectraListOpen)
				SpecListF = new SpectraList(this);
			OpenCloseWindow(SpecListF, DockState.DockRightAutoHide, DockState.DockRight, ref spectraListOpen, spectrumListToolStripMenuItem);
		}
		
		void cursorToolStripMenuItem_Click(object sender, EventArgs e)
		{
        	// CursorPosF is reused here and never rebuilt, unlike the windows whose handlers
        	// create a new instance.
        	OpenCloseWindow(CursorPosF, DockState.DockBottomAutoHide, DockState.DockBottom, ref CursorFormOpen, cursorToolStripMenuItem);
		}
		
		void rOIEditorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(!ROIEditorOpen)
				ROIE = new ROIEditor(this);
			OpenCloseWindow(ROIE, DockState.DockBottomAutoHide, DockState.DockBottom, ref ROIEditorOpen, rOIEditorToolStripMenuItem);
		}
		void hVChannelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(!HVChannelsOpen)
				HVChannelsF = new HVChannels(this);
			OpenCloseWindow(HVChannelsF, DockState.DockBottomAutoHide, DockState.DockBottom, ref HVChannelsOpen, hVChannelsToolStripMenuItem);
		}
		
		/// <summary>
		/// Clearing both the flag and the reference makes the next OpenAcquisitionSetup build a
		/// fresh window instead of reactivating the old one.
		/// </summary>
		public void MakeAcqSetupFNull()
		{
			acquisitionFormOpen = false;
			AcqSetupF = null;
		}
		
		/// <summary>
		/// The menu item is optional; callers pass none for a window that has no menu item, as the
		/// signals window shows.
		/// </summary>
		void MakeWindowOpenedFalse(ref bool formOpen, ToolStripMenuItem tsmi = null)
		{
			formOpen = false;
			if(tsmi != null)
				tsmi.Checked = false;
		}
		
		/// <summary>
		/// The Hide variants only reset the flag and check mark, keeping the instance for reuse.
		/// The Null variants also drop the reference so the click handlers build a new window.
		/// </summary>
		public void MakeMainFHide()
		{
			MakeWindowOpenedFalse(ref HistogramOpen, histogramToolStripMenuItem);
		}
		
		/// <summary>
		/// The signals window is reflected by a toolbar button rather than a menu item, so that
		/// button is unchecked here.
		/// </summary>
		public void MakeSignalsFNull()
		{
			signalsOpen = false;
			SignalsF = null;
			MakeWindowOpenedFalse(ref signalsOpen);
			tsbSignalInspector.Checked = false;
		}
		
		public void MakePropFNull()
		{
			PropF = null;
			MakeWindowOpenedFalse(ref propertiesOpen, propertiesToolStripMenuItem);
		}
		
		public void MakeSpecListNull()
		{
			SpecListF = null;
			MakeWindowOpenedFalse(ref spectraListOpen, spectrumListToolStripMenuItem);
		}
		
		public void MakeCursorFormHide()
		{
			MakeWindowOpenedFalse(ref CursorFormOpen, cursorToolStripMenuItem);
		}
		
		public void MakeROIENull()
		{
			ROIE = null;
			MakeWindowOpenedFalse(ref ROIEditorOpen, rOIEditorToolStripMenuItem);
		}
		
		public void MakeHVChannelsFNull()
		{
			HVChannelsF = null;
			MakeWindowOpenedFalse(ref HVChannelsOpen, hVChannelsToolStripMenuItem);
		}
		
		public void MakeRunInformationHide()
		{
			MakeWindowOpenedFalse(ref runInfoOpen, runInformationToolStripMenuItem);
		}
		
		public void SpectrumColorChange(Color color, int specIndex)
		{
			MainF.SpectrumColorChange(color, specIndex);
		}
		
		public void ROIColorChange(Color color)
		{
			MainF.ROIColorChange(color);
		}

		/// <summary>
		/// settingActiveSpectrum works as a re-entrancy guard. Any nested call made while the
		/// change is being passed to the other windows returns at once, so a window that sets the
		/// active spectrum in response does not start a loop. active must be a valid index into
		/// Histogram.spectrumObjects.
		/// </summary>
		public void SetActiveSpectrum(int active)
		{
			if(settingActiveSpectrum == false)
			{
				settingActiveSpectrum = true;
				MainF.SetActiveSpectrum(active);
				if(spectraListOpen && SpecListF != null)
			    	SpecListF.SetSelectedSpectrum(Histogram.spectrumObjects[active]);
			    if(runInfoOpen && RunInfoF != null)
			    	RunInfoF.Spectrum = Histogram.spectrumObjects[active];
			    if(AcqSetupF != null)
			    	AcqSetupF.OnActiveSpectrumChanged();
			    if(SignalsF != null && signalsOpen)
			    	SignalsF.OnActiveSpectrumChanged();
			    settingActiveSpectrum = false;
		    }
		}
		
		public void MakeSpectrumVisible(int specIndex, bool isVisible)
		{
			MainF.MakeSpectrumVisible(specIndex, isVisible);
		}
		
		public void BoardInfo(Spectrum spect)
		{
			MainF.BoardInfo(spect);
		}
		
		public void ClearCurrentHistogram(int index, bool delete)
		{
			MainF.ClearCurrentHistogram(index, delete);
		}
		
		/// <summary>
		/// An online spectrum is refused while any channel on its board is acquiring. That
		/// exception, and any other one such as an out-of-range index, is caught below and shown in
		/// a message box, so nothing is removed.
		/// </summary>
		public void RemoveSpectrum(int index)   //removes a curve
		{	
			try
			{
				Spectrum spect = Histogram.spectrumObjects[index];
				if(spect.Type == SpectrumType.Online)
				{
					foreach(Channel ch in spect.channel.board.channels)
					{
						if(ch.acqState == true)
							throw new Exception("Acquisition running for channel's board.");
					}
				}
				MainF.RemoveSpectrum(index, true);
				// Control states are recomputed after removal, since the spectrum set has changed.
				ManageEnabledDisabledFields();
			}
			catch(Exception e)
			{
				MessageBox.Show("Can't remove spectrum: " + e.Message, "Remove Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		public void BoardInfoActive()
		{
			MainF.BoardInfo(Mc2Settings.ActiveSpectrum);
		}
		
		public void DeleteSpectrumFromSpectrList(int index)
		{	
			if(spectraListOpen)
				SpecListF.DeleteSpectrumFromSpectrList(index);
		}
		
		public void ShowPeakAndCountDetails(string strUncertainty, string strCentoid, string strFWHMValue, string strRegionNo, 
			string strGrossTotalList, string strNetTotalList, string strNetVsLive, string strPeak)
		{
			// PropF is used whenever propertiesOpen is true, so the flag and the reference must be
			// set and cleared together.
			if(propertiesOpen)
				PropF.ShowPeakAndCountDetails(strUncertainty, strCentoid, strFWHMValue, strRegionNo, 
			     strGrossTotalList, strNetTotalList, strNetVsLive, strPeak);
		}
		
		public void MakePeakAndCountDetailsNull()
		{
			if(propertiesOpen)
				PropF.MakePeakAndCountDetailsNull();
		}
		
		public void ShowSpectrumProperties(bool isOnline, String boardModel, string serialNumber, string channel, int numADCChannels, 
		    double realTime, double liveTime, double ICR, double OCR, double deadTimePerc, 
		    double histoCounts, double totalCounts, string spectrumName, bool boardInfo, CAENDPP_AcqMode_t AcqMode) 
		{
			if(propertiesOpen)
				PropF.ShowSpectrumProperties(isOnline, boardModel, serialNumber, channel, numADCChannels, 
			      realTime, liveTime, ICR, OCR, deadTimePerc, histoCounts, 
			      totalCounts, spectrumName, boardInfo, AcqMode);
		}
		
		void rebinFormToolStripMenuItem_Click(object sender, EventArgs e)
		{ 
			// A non-null SetRebinF means a rebin dialog is already up, so a second one is not
			// opened. The field is cleared inside the using, after the modal dialog returns, so
			// the next click can open it again.
			if((Mc2Settings.ActiveSpectrum != null) && (SetRebinF == null))
			{
				using(SetRebin rb = SetRebinF = new SetRebin(this))
				{
					SetRebinF.ShowDialog();
					SetRebinF = null;
				}
			}
		}
		
		public void XPosition(string x)
		{
			// Cursor readouts are dropped silently when the cursor window has no instance.
			if(CursorPosF != null)
				CursorPosF.XPosition(x);
		}
		
		public void YPosition(string y)
		{
			if(CursorPosF != null)
				CursorPosF.YPosition(y);
		}
		
		public void LabelChannel(string x)
		{
			if(CursorPosF != null)
				CursorPosF.ChannelValue(x);
		}
		
		public void EnableDisableROIEditor(bool state)
		{
			if(ROIE != null)
				ROIE.EnableDisableForm(state);
		}
		
		public void EnableDisableSpectrumList(bool enable)
		{
			if(spectraListOpen)
				SpecListF.EnableDisableSpectrumList(enable);
		}
		
		/// <summary>
		/// After MainF updates the properties view, the acquisition and signals windows refresh
		/// their controlled-spectrum labels if they exist.
		/// </summary>
		public void ShowSpectrumProperties()
		{
			MainF.ShowSpectrumproperties();
			if(AcqSetupF != null)
				AcqSetupF.UpdateControlledSpectrumLabel();
			if(SignalsF != null)
				SignalsF.UpdateControlledSpectrumLabel();
		}
		public void UpdateROIEditor()
		{
			if (ROIEditorOpen)
				ROIE.UpdateROIEditor();
		}
		
		public void UpdateROIEditorLayout()
		{
			if (ROIEditorOpen)
				ROIE.UpdateLayout();
		}
		
		public void ReloadROIEditor()
		{
			if (ROIEditorOpen)
				ROIE.ReloadROIEditor();
		}		
		
		public void ClearROIEditor()
		{
			if (ROIEditorOpen)
				ROIE.ClearROIEditor();
		}
		public void RemoveHVChannels(int boardId)
		{
			if(HVChannelsF != null)
				HVChannelsF.RemoveHVChannels(boardId);
		}
		
		public void SelectROIRow(int index)
		{
			// The static flag is raised for the whole programmatic row selection and lowered
			// afterwards, whether or not the editor is open.
			ROIEditor.avoidROISelectedRowChange = true;
			if (ROIEditorOpen)
				ROIE.SelectROIRow(index);
		    ROIEditor.avoidROISelectedRowChange = false;
		}
		
		/// <summary>
		/// For each board, HV-capable boards update their HV channels, stopping at the first
		/// non-zero return. Other boards get a communication check through their DPPLibBid. Any
		/// non-zero result disconnects that board and reports it. The return ends this tick, so
		/// boards after the failed one are checked on the next tick.
		/// </summary>
		void timerHVChannels_Tick(object sender, EventArgs e)
		{
			foreach(Board board in Histogram.boardParameters)
			{
				int ret_val = 0;
				if (board.SupportsHV) {
					foreach(HVChannel hvCh in board.HVChannels) {
						ret_val = hvCh.Update();
						if(ret_val != 0)
							break;
					}
				}
				else
				{
					ret_val = ConnectDevice.Instance.CheckBoardCommunication(board.DPPLibBid);
				}
				
				if(ret_val != 0)
				{
					// IndexOf gives the board's position for DisconnectBoard; the i >= 0 check
					// skips disconnection if the board is no longer in the list.
					int i = Histogram.boardParameters.IndexOf(board);
					if(i >= 0)
						DisconnectBoard(i, true);
					MessageBox.Show("Communication Error for board " + board.boardName + ". The board has been disconnected.", "Read HV Monitor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
		}
		
		public void DeleteAllSpectrumsOfBoard(int index, bool reconfigBoard = true) 
		{
			MainF.DeleteAllSpectrumsOfBoard(index, reconfigBoard);
		}
		
		public bool CheckForOnlineCurves(int index)
		{
			return MainF.CheckBoardSpectrums(index);
		}
		
		public void MakeOfflineAllSpectrumsOfBoard(int index)
		{
			// After the board's spectra go offline, the spectra list is told to show the new mode.
			MainF.MakeAllSpectrumsOfBoardOffline(index);
			MainF.UpdateSpectrumModeOnSpectrumList();			
		}
		
		public void MakeSpectrumOffilneForChannel(int specIndex)
		{
			MainF.MakeSpectrumOffilneForChannel(specIndex);
		}
		
		public void ReadOutRate(String readOutRate)
		{
			lblReadOutRate.Text = readOutRate;
		}
		
		public void ONImage()
		{
			tsbONorOFF.BackgroundImage = welroNor.Properties.Resources.ON;
		}
		
		public void OFFImage()
		{
			tsbONorOFF.BackgroundImage = welroNor.Properties.Resources.OFF;
		}
		
		public void OnlineImage()
		{
			tslConnectionStatus.Text = "Connected";
			// The image is read from disk on each call, so the file must exist under the base
			// directory.
			tsbOnlineorOffline.BackgroundImage = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "ON.png");
			tsbOnlineorOffline.ToolTipText = "Connected";
		}
		
		public void OfflineImage()
		{
			tslConnectionStatus.Text = "Not Connected";
			tsbOnlineorOffline.BackgroundImage = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "Icons and Images" + Mc2Settings.directorySeparatorChar + "OFF.png");
			tsbOnlineorOffline.ToolTipText = "Disconnected";
		}
		
		public void Rebinningtext(bool checkRebin)
		{
			if(checkRebin == true)
			   lblRebinned.Text = "Rebin Enabled";
			else
				lblRebinned.Text = "";
			// The separator appears only while rebinning is on, and Refresh redraws the bottom
			// strip at once.
			tsSeparatorRebin.Visible = checkRebin;
			toolStripBottom.Refresh();
		}
		
		void welroNorMain_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			CreateControl();
			// The sender's Tag, when set, is passed as the help keyword; otherwise the help file
			// opens at its default page. Handled = true stops further processing of the help
			// request.
			if((sender as Control).Tag != null)
				Help.ShowHelp(this, "mc2 Analyzer.chm", (sender as Control).Tag.ToString());
			else
				Help.ShowHelp(this, "mc2 Analyzer.chm");
			hlpevent.Handled = true;			
		}
		
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Passes every key to the base handler unchanged; no shortcut is intercepted here.
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		public void ClearAllSpectra()
		{
			// The dialog result is read before the using block ends, and anything other than OK
			// cancels the whole reset.
			using(GenericDialog gd = new GenericDialog("Confirmation", "Are you sure you want to reset ALL spectrums?", GD_Level.Question, GD_Buttons.OKCancel))
			{
				gd.ShowDialog(this);
				DialogResult dr = gd.DialogResult;
				gd.Dispose();
				if(dr != DialogResult.OK)
					return;
			}
			
			if(ConnectDevice.Instance != null)
			{
				// A non-zero error from the device is reported, but the local reset below still
				// runs.
				int error = ConnectDevice.Instance.ClearCurrentHistogram(-1);
				if(error != 0)
				{
					MessageBox.Show("Error resetting all Histograms: " + error.ToString(), "Reset Histograms", MessageBoxButtons.OK);
				}
			}
			
			// Only spectra bound to a channel are restamped. A running spectrum restarts its clock
			// now, while a stopped one is flagged so the next start in tsbStartAll_Click stamps
			// the time.
			foreach(Spectrum spect in Histogram.spectrumObjects)
			{
				if(spect.channel != null)
				{
					if(spect.Running)
						spect.startDateTime = DateTime.Now;
					else
						spect.resetDateTime = true;
					
				}
			}
			
			UpdateAndReprocessAllSpectrums();
		}
		
		public void ClearSpectrum(Spectrum spect)
		{
			DialogResult result;
			using(GenericDialog gd = new GenericDialog("Confirmation", "Are you sure you want to reset this curve?", GD_Level.Question, GD_Buttons.OKCancel))
			{
				gd.ShowDialog(this);
				result = gd.DialogResult;
				gd.Dispose();
			}
			// Only OK clears the curve; Cancel and any other result leave it unchanged.
			if(result == DialogResult.Cancel)
				return;
			
			if(result == DialogResult.OK)
			{
				spect.Clear();
			}
		}
		
		public void SetPointerAtBin(int bin)
		{
			MainF.SetPointerAtBin(bin);
		}
		
		public bool CheckAutoscale()
		{
			return Mc2Settings.verticalAutoScale;
		}
		
		void tsbAbout_Click(object sender, EventArgs e)
		{
			using(About aboutBox = new About())
			{
		   		aboutBox.ShowDialog();
			}
		}
		
		/// <summary>
		/// Stores one value as a table named TableName with a single "value" column. If the table
		/// is missing, it is created with one row holding value.ToString(); otherwise row 0 is
		/// overwritten. Example: with no "PeakFitting" table, one is added with a single row. An
		/// existing table must already have at least one row.
		/// </summary>
		void saveDataSetTableValue(System.Data.DataSet ds, string TableName, object value)
		{
			if (ds.Tables[TableName] == null)
			{
				System.Data.DataTable newBSTable1 = new System.Data.DataTable(TableName);
				newBSTable1.Columns.Add("value");
				newBSTable1.Rows.Add(new Object[] { value.ToString() });
				ds.Tables.Add(newBSTable1);
			}
			else
				ds.Tables[TableName].Rows[0]["value"] = value.ToString();
		}
		
		/// <summary>
		/// Reads the whole XML settings file, replaces one table and writes the file back, so the
		/// other tables are kept. A read failure skips the write, and any exception is shown in a
		/// message box.
		/// </summary>
		void saveBackgroundSubtractionType()
		{
			string settingsPath = BaseSettingsFilePath;
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				ds.ReadXml(settingsPath);
				saveDataSetTableValue(ds, "BackgroundSubtraction", Mc2Settings.background);
				ds.WriteXml(settingsPath);
			}
			catch(Exception e)
			{
				MessageBox.Show("Error saving Background subtraction to " + settingsPath + ": " + e.Message, "Background Subtraction Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		void savePeakFittingType()
		{
			string settingsPath = BaseSettingsFilePath;
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				ds.ReadXml(settingsPath);
				saveDataSetTableValue(ds, "PeakFitting", Mc2Settings.peakFitting);
				ds.WriteXml(settingsPath);
			}
			catch(Exception e)
			{
				MessageBox.Show("Error saving Peak Fitting type to " + settingsPath + ": " + e.Message, "Peak Fitting Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		
		/// <summary>
		/// The previous refresh-suppression state is saved and restored instead of being forced
		/// off. The three menu items act as one choice, with Configure disabled for Simple. The
		/// active spectrum is reprocessed with the new type before the setting is saved and the
		/// plot redrawn once.
		/// </summary>
		void simpleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool graphRefreshState = GetZedGraphPreventRefresh();
			SetZedGraphPreventRefresh(true);
			simpleToolStripMenuItem.Checked = true;
			advancedToolStripMenuItem.Checked = false;
			configureToolStripMenuItem.Checked = false;
			configureToolStripMenuItem.Enabled = false;
			Mc2Settings.background = General.BackGroundRemovalType.Simple;
			Spectrum spect = Mc2Settings.ActiveSpectrum;
			if(spect != null)
				spect.Process();
			saveBackgroundSubtractionType();
			SetZedGraphPreventRefresh(graphRefreshState);
			RefreshZedGraph();
		}
		
		/// <summary>
		/// Same sequence as Simple, except that Advanced enables the Configure item.
		/// </summary>
		void advancedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool graphRefreshState = GetZedGraphPreventRefresh();
			SetZedGraphPreventRefresh(true);
			advancedToolStripMenuItem.Checked = true;
			simpleToolStripMenuItem.Checked = false;
			configureToolStripMenuItem.Checked = false;
			configureToolStripMenuItem.Enabled = true;
			Mc2Settings.background = General.BackGroundRemovalType.Advanced;
			Spectrum spect = Mc2Settings.ActiveSpectrum;
			if(spect != null)
				spect.Process();
			saveBackgroundSubtractionType();
			SetZedGraphPreventRefresh(graphRefreshState);
			RefreshZedGraph();
		}
		
		void configureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ignored when there are no spectra, or when Configure is disabled because Simple
			// subtraction is selected.
			if(Histogram.spectrumObjects.Count == 0 || !configureToolStripMenuItem.Enabled)
				return;
			// Other forms are disabled before the configuration window is shown modelessly.
			EnableDisableForms(false);
			ConfigBkgrndF = new ConfigureBackGround(this);
			ConfigBkgrndF.Show();
		}
	}
}
