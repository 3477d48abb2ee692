/*
 * Builds and runs the main analysis window. On load it applies panel colors and the
 * background-subtraction and peak-fitting modes from an XML settings file, creates every docked
 * tool window, and then restores the saved dock layout or builds a default one. Adding a spectrum
 * either reads an offline file (.n42 or .txt) or, for an online spectrum, binds it to a board
 * channel, pushes the channel configuration and histogram to the device, and reads the histogram
 * back. Toolbar and menu states are recomputed from static state on Histogram and Mc2Settings:
 * whether any spectrum exists, whether any online spectrum exists, and the channel run status. On
 * closing it saves the digitizer configuration, the dock layout and the properties splitter
 * distance, then closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Xml = System.Xml;
using ObjectDataSource = System.Data;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using Keys = System.Windows.Forms.Keys;
using Color = System.Drawing.Color;
using welroNor.Util;
namespace welroNor
{
  /// <summary>
  /// This class provides the base GUI for multi-channel analysis
  /// </summary>
  public partial class welroNorMain : Form
  {
    /// <summary>
    /// Order matters here: settings are applied first, the window-open flags are cleared before the
    /// tool windows are created and the layout is loaded, and toolbar state is computed only after
    /// the windows exist.
    /// </summary>
    private void LoadElements()
    {
      this.Text = "RENVOLOR mc² Analyzer";
      var baseSettingsFileName = BaseSettingsFilePath;
      // Cleared before the run information window is created below, so that window receives a null
      // active spectrum.
      Mc2Settings.ActiveSpectrum = null;
      Mc2Settings.directorySeparatorChar = Path.DirectorySeparatorChar;

      if (File.Exists(baseSettingsFileName))
      {
        ObjectDataSource.DataSet settingsInfo = new ObjectDataSource.DataSet();
        try
        {
          // If reading fails or any table or column is missing, the exception is reported by the
          // message box in the catch and the default colors stay in place; settingsInfo is still
          // passed to the two mode blocks below.
          settingsInfo.ReadXml(baseSettingsFileName);

          string ActivePanelTitleBarStart = settingsInfo.Tables["colors"].Rows[0]["ActivePanelTitleBarStart"].ToString();
          string ActivePanelTitleBarEnd = settingsInfo.Tables["colors"].Rows[0]["ActivePanelTitleBarEnd"].ToString();
          string ActivePanelFont = settingsInfo.Tables["colors"].Rows[0]["ActivePanelFont"].ToString();

          string InactivePanelTitleBarStart = settingsInfo.Tables["colors"].Rows[0]["InactivePanelTitleBarStart"].ToString();
          string InactivePanelTitleBarEnd = settingsInfo.Tables["colors"].Rows[0]["InactivePanelTitleBarEnd"].ToString();
          string InactivePanelFont = settingsInfo.Tables["colors"].Rows[0]["InactivePanelFont"].ToString();

          string bgColor = settingsInfo.Tables["colors"].Rows[0]["BackGroundColor"].ToString();

          // Color.FromName does not throw on an unrecognized name; it returns a color whose ARGB
          // value is zero, so a misspelled name gives a transparent color rather than an error.
          Color ActivePTStart = Color.FromName(ActivePanelTitleBarStart);
          Color ActivePTEnd = Color.FromName(ActivePanelTitleBarEnd);
          Color ActivePFont = Color.FromName(ActivePanelFont);

          Color InactivePTStart = Color.FromName(InactivePanelTitleBarStart);
          Color InactivePTEnd = Color.FromName(InactivePanelTitleBarEnd);
          Color InactivePFont = Color.FromName(InactivePanelFont);

          Color bgCol = Color.FromName(bgColor);


          ((DockPanelGradient)this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient).StartColor = ActivePTStart;
          ((DockPanelGradient)this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient).EndColor = ActivePTEnd;
          this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.TextColor = ActivePFont;

          ((DockPanelGradient)this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient).StartColor = InactivePTStart;
          ((DockPanelGradient)this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient).EndColor = InactivePTEnd;
          this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.TextColor = InactivePFont;

          ((DockPanelGradient)this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient).EndColor = InactivePTEnd;
          this.dockPanel1.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.TextColor = InactivePFont;
          
          this.dockPanel1.BackColor = bgCol;

        }
        catch (Exception excg)
        {
          // Only the color block is abandoned on failure; the background and peak-fitting modes
          // are still read below.
          MessageBox.Show(excg.Message, "Loading panel colors from " + baseSettingsFileName);
        }
        try
        {

          // A missing table or value, or text that is not a member name of the enum, makes the
          // indexing or Enum.Parse throw, and the catch falls back to simple mode. PerformClick
          // runs the menu item's own click handler, so the mode is applied exactly as if the user
          // had chosen it.
          if ((Util.General.BackGroundRemovalType)Enum.Parse(typeof(Util.General.BackGroundRemovalType), (string)settingsInfo.Tables["BackgroundSubtraction"].Rows[0]["value"]) == Util.General.BackGroundRemovalType.Advanced)
          {
            advancedToolStripMenuItem.PerformClick();
          }
          else
          {
            simpleToolStripMenuItem.PerformClick();
          }
        
        }
        catch(Exception)
        {
          simpleToolStripMenuItem.PerformClick();

        }
        try
        {
          // Same pattern as the background mode: any failure to read or parse the value selects
          // simple peak fitting.
          if ((Util.General.PeakFittingType)Enum.Parse(typeof(Util.General.PeakFittingType), (string)settingsInfo.Tables["PeakFitting"].Rows[0]["value"]) == Util.General.PeakFittingType.Advanced)
          {
            advancedPeakFittingToolStripMenuItem.PerformClick();
          }
          else
          {
            simplePeakFittingToolStripMenuItem.PerformClick();
          }

        }
        catch (Exception)
        {
          simplePeakFittingToolStripMenuItem.PerformClick();

        }
      }

      // Every flag starts false. After LoadFromXml, a flag that is still false means that window
      // was not restored, and the checks below hide or release it.
      HistogramOpen = false;
      propertiesOpen = false;
      spectraListOpen = false;
      CursorFormOpen = false;
      HVChannelsOpen = false;
      ROIEditorOpen = false;
      signalsOpen = false;
      acquisitionFormOpen = false;
      runInfoOpen = false;

      // All tool windows are created here so that they exist whether the layout comes from the
      // saved file or from the default branch.
      MainF = new Histogram(this);
      PropF = new SpectrumProperties(this);
      SpecListF = new SpectraList(this);
      CursorPosF = new CursorPosition(this);
      HVChannelsF = new HVChannels(this);
      ROIE = new ROIEditor(this);
      SignalsF = new Signals(this);
      AcqSetupF = new AcquisitionSetup(this);
      RunInfoF = new RunInformationForm(this, Mc2Settings.ActiveSpectrum);

      // LoadFromXml calls this delegate for each persisted pane to map its persist string to a
      // content window.
      m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
      string filename = DockStatusFilePath;
      if (File.Exists(filename))
      {
        try
        {
          dockPanel1.LoadFromXml(filename, m_deserializeDockContent);
          if (!HistogramOpen)
          {
            histogramToolStripMenuItem.Checked = false;
          }
          else
          {
            // The histogram was restored by the layout, so it is marked visible.
            MainF.IsHidden = false;
          }

          if (!ROIEditorOpen)
          {
            MakeROIENull();
          }

          if (!propertiesOpen)
          {
            MakePropFNull();
          }
          else
          {
            // The splitter distance is read only when the properties window was restored. It comes
            // from the file written on closing, and an empty value leaves the current distance
            // unchanged.
            ObjectDataSource.DataSet splittersInfo = new ObjectDataSource.DataSet();
            if (File.Exists(SplittersFilePath))
            {
              splittersInfo.ReadXml(SplittersFilePath);

              if (splittersInfo.Tables["Properties"] != null)
              {
                string distStr = splittersInfo.Tables["Properties"].Rows[0]["splitterdistance"].ToString();
                if (distStr != "")
                {
                  PropF.SetSplitterDistance(Util.General.StringToInt(distStr));
                }
              }
            }
          }

          if (!spectraListOpen)
          {
            MakeSpecListNull();
          }

          if (!CursorFormOpen)
          {
            MakeCursorFormHide();
          }

          if (!HVChannelsOpen)
          {
            MakeHVChannelsFNull();
          }

          if (!signalsOpen)
          {
            MakeSignalsFNull();
          }

          if (!acquisitionFormOpen)
          {
            MakeAcqSetupFNull();
          }

          if (!runInfoOpen)
          {
            MakeRunInformationHide();
          }
        }
        catch (Exception ex1)
        {
          // If restoring fails partway, the windows keep whatever state they reached and the error
          // is shown. The flags that were not yet checked are not handled further.
          MessageBox.Show(ex1.Message, "Loading windows using " + DockStatusFilePath);
        }
      }
      else // default configuration
      {
        // Default layout: the histogram and signals windows are documents, the cursor window docks
        // at the bottom, the ROI and HV windows dock at the bottom, properties docks right, and
        // the spectra list docks right. acquisitionFormOpen and runInfoOpen stay false here.
        MainF.MdiParent = this;
        MainF.Show(dockPanel1, DockState.Document);

        CursorPosF.MdiParent = this;
        CursorPosF.Show(dockPanel1, DockState.DockBottom);
        HistogramOpen = true;
        propertiesOpen = true;
        spectraListOpen = true;
        CursorFormOpen = true;
        HVChannelsOpen = true;
        ROIEditorOpen = true;
        signalsOpen = true;
        ROIE.MdiParent = this;
        // The window is shown in auto-hide mode and then pinned by setting DockState, so it ends
        // up docked at the bottom.
        ROIE.Show(dockPanel1, DockState.DockBottomAutoHide);
        ROIE.DockState = DockState.DockBottom;

        HVChannelsF.MdiParent = this;
        HVChannelsF.Show(dockPanel1, DockState.DockBottomAutoHide);
        HVChannelsF.DockState = DockState.DockBottom;
        PropF.MdiParent = this;
        PropF.Show(dockPanel1, DockState.DockRight);
        SpecListF.MdiParent = this;
        SpecListF.Show(dockPanel1, DockState.DockRightAutoHide);
        SpecListF.DockState = DockState.DockRight;

        SignalsF.MdiParent = this;
        SignalsF.Show(dockPanel1, DockState.Document);
      }
      
      // Toolbar state depends on the open flags and window objects set above, so it is computed
      // only after layout restore.
      ManageEnabledDisabledFields();

      this.Update();
      // The splash screen is closed and released last, so it stays up for the whole load.
      SplashScreenF.Close();
      SplashScreenF.Dispose();
      SplashScreenF = null;
    }

    private void tmiexit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Maps the run status to the start and stop controls. Adding spectra is disabled while any
    /// channel is running. With no channel running, start is allowed only if an online spectrum
    /// exists. A status value other than these three leaves the controls unchanged.
    /// </summary>
    private void SetAcquisitionRunningLayout(ChannelsRunStatus status)
    {
      if (status == ChannelsRunStatus.AllChannelsRunning)
      {
        startAcquisitionToolStripMenuItem.Enabled = false;
        stopAcquisitionToolStripMenuItem.Enabled = true;
        tsbStartAll.Enabled = false;
        tsbStopAll.Enabled = true;
        tsbAddSpectrum.Enabled = tmiAddSpectrum.Enabled = false;
      }
      else if (status == ChannelsRunStatus.AtLeastOneChannelRunning)
      {
        startAcquisitionToolStripMenuItem.Enabled = true;
        stopAcquisitionToolStripMenuItem.Enabled = true;
        tsbStartAll.Enabled = true;
        tsbStopAll.Enabled = true;
        tsbAddSpectrum.Enabled = tmiAddSpectrum.Enabled = false;
      }
      else if (status == ChannelsRunStatus.NoChannelRunning)
      {
        bool atLeastOneOnlineSpectrumAdded = Histogram.atLeastOneOnlineSpectrumAdded;
        startAcquisitionToolStripMenuItem.Enabled = atLeastOneOnlineSpectrumAdded;
        tsbStartAll.Enabled = atLeastOneOnlineSpectrumAdded;

        stopAcquisitionToolStripMenuItem.Enabled = false;
        tsbStopAll.Enabled = false;

        tsbAddSpectrum.Enabled = tmiAddSpectrum.Enabled = true;
      }
    }

    /// <summary>
    /// Re-applies the run layout from the global run status and, if the spectra list window is
    /// open, refreshes its controls too.
    /// </summary>
    public void UpdateAcquisitionRunningLayout()
    {
      SetAcquisitionRunningLayout(Mc2Settings.ChannelsRunStatus);
      if (spectraListOpen)
        SpecListF.UpdateAllControls();
    }

    /// <summary>
    /// There are three tiers. With no spectrum, everything but add and about is disabled. With only
    /// offline spectra, viewing, ROI and calibration tools are enabled but acquisition controls are
    /// not. With at least one online spectrum, everything is enabled, and then
    /// UpdateAcquisitionRunningLayout narrows start and stop by run status. That call must stay
    /// after the assignments to true, or it would be overwritten.
    /// </summary>
    public void ManageEnabledDisabledFields()
    {
      tsbAddSpectrum.Enabled = true;
      tsbAbout.Enabled = true;
      bool oneSpecAdded = false;
      // True when no spectrum of any kind has been added.
      bool isnotZDAQANValidHW = !Histogram.atLeastOneSpectrumAdded;
      if (isnotZDAQANValidHW)
      {
        tsbSave.Enabled = false;
        tsbAcquisitionSetup.Enabled = false;
        tsbSignalInspector.Enabled = false;
        tsbStartAll.Enabled = false;
        tsbStopAll.Enabled = false;
        tsbPauseUpdate.Enabled = false;
        tsbLinearLog.Enabled = false;
        tsbZoomIn.Enabled = false;
        tsbZoomOut.Enabled = false;
        tsbAutoScaleVerticalRange.Enabled = false;
        tsbFullHorizontalRange.Enabled = false;
        tsbRestoreScale.Enabled = false;
        tsbDefineROI.Enabled = false;
        tsbEnableDisableCalibration.Enabled = false;
        tsbCalibrate.Enabled = false;
        tsbPeakSearch.Enabled = false;
        
        pauseSpectrumUpdateToolStripMenuItem.Enabled = false;
        
        resetActiveSpectrumToolStripMenuItem.Enabled = false;
        resetAllSpectraToolStripMenuItem.Enabled = false;
      }
      else
      {
        // Checked only when some spectrum exists. It separates offline-only from online.
        oneSpecAdded = Histogram.atLeastOneOnlineSpectrumAdded;
        if (!oneSpecAdded)
        {
          tsbSave.Enabled = true;
          tsbLinearLog.Enabled = true;
          tsbZoomIn.Enabled = true;
          tsbZoomOut.Enabled = true;
          tsbAutoScaleVerticalRange.Enabled = true;
          tsbFullHorizontalRange.Enabled = true;
          tsbRestoreScale.Enabled = true;
          tsbDefineROI.Enabled = true;
          tsbEnableDisableCalibration.Enabled = true;
          tsbCalibrate.Enabled = true;
          tsbPeakSearch.Enabled = true;
          tsbAcquisitionSetup.Enabled = false;
          tsbSignalInspector.Enabled = false;
          tsbPauseUpdate.Enabled = false;
          pauseSpectrumUpdateToolStripMenuItem.Enabled = false;
          startAcquisitionToolStripMenuItem.Enabled = false;
          stopAcquisitionToolStripMenuItem.Enabled = false;
          tsbStartAll.Enabled = false;
          tsbStopAll.Enabled = false;
          resetActiveSpectrumToolStripMenuItem.Enabled = false;
          resetAllSpectraToolStripMenuItem.Enabled = false;
        }
        else
        {
          tsbSave.Enabled = true;
          tsbLinearLog.Enabled = true;
          tsbZoomIn.Enabled = true;
          tsbZoomOut.Enabled = true;
          tsbAutoScaleVerticalRange.Enabled = true;
          tsbFullHorizontalRange.Enabled = true;
          tsbRestoreScale.Enabled = true;
          tsbDefineROI.Enabled = true;
          tsbEnableDisableCalibration.Enabled = true;
          tsbCalibrate.Enabled = true;
          tsbPeakSearch.Enabled = true;

          tsbAcquisitionSetup.Enabled = true;
          tsbSignalInspector.Enabled = true;
          tsbStartAll.Enabled = true;
          tsbStopAll.Enabled = true;
          tsbPauseUpdate.Enabled = true;
          pauseSpectrumUpdateToolStripMenuItem.Enabled = true;
          
          resetActiveSpectrumToolStripMenuItem.Enabled = true;
          resetAllSpectraToolStripMenuItem.Enabled = true;
          
          // Runs last in this branch, so that start, stop and add reflect whether channels are
          // actually running.
          UpdateAcquisitionRunningLayout();
        }
      }
      if (spectraListOpen)
      {
        SpecListF.ManageEnabledDisabledFields();
      }

      // The ROI editor is usable only when at least one spectrum exists.
      if (ROIEditorOpen)
        ROIE.Enabled = !isnotZDAQANValidHW;
      if (acquisitionFormOpen)
      {
        // The acquisition setup window is disabled when there is no online spectrum. This method
        // never re-enables it.
        if (!oneSpecAdded)
          AcqSetupF.Enabled = false;
      }
    }

    private void tsbAddSpectrum_Click(object sender, EventArgs e)
    {
      AddSpectrum();
    }

    /// <summary>
    /// Appends each non-null spectrum with a unique name. Drawing is suspended during the batch,
    /// and all spectra are re-processed once at the end.
    /// </summary>
    private void AddSpectrumsInList(List<Spectrum> sl)
    {
      int prevNSpectra = Histogram.spectrumObjects.Count;
      // Refresh is suspended so that the batch of additions does not redraw the graph each time.
      // It is re-enabled at the end, followed by a single refresh.
      MainF.SetZedGraphPreventRefresh(true);
      AcqLoad();
      // The suffix counter is not reset between list entries, so later spectra start from the last
      // suffix reached.
      int count = 0;
      foreach (Spectrum s in sl)
      {
        if (s != null)
        {
          bool nameDone = false;
          string basename = s.spectrumName;
          // Example: with "Det" and "Det 1" already present, adding "Det" tries "Det" (taken,
          // count becomes 1), then "Det 1" (taken, count becomes 2), then "Det 2", which is
          // unique.
          while (!nameDone)
          {
            nameDone = true;
            basename = s.spectrumName;
            if (count > 0)
              basename += " " + count.ToString();
            foreach (Spectrum sp in Histogram.spectrumObjects)
            {
              if (sp.spectrumName.Equals(basename))
              {
                nameDone = false;
                count++;
                break;
              }
            }
          }
          s.spectrumName = basename;

          // The rebin factor is forced to 1 while the spectrum is added to the list and the
          // spectra list window, then restored.
          int rebinnFactorSave = s.rebin.rebinFactor;
          s.rebin.rebinFactor = 1;

          Histogram.spectrumObjects.Add(s);

          if (SpecListF != null)
            SpecListF.AddSpectrum(s);

          s.rebin.rebinFactor = rebinnFactorSave;

          // Each added spectrum becomes active in turn, so the last one in the list ends up
          // active.
          SetActiveSpectrum(Histogram.spectrumObjects.Count - 1);
        }
      }

      // The signal inspector is loaded only if the batch actually added at least one spectrum.
      if (prevNSpectra < Histogram.spectrumObjects.Count)
        SignalInspectorLoad();

      // Every spectrum is re-processed, not just the new ones.
      foreach (Spectrum s in Histogram.spectrumObjects)
        s.Process();

      ManageEnabledDisabledFields();
      MainF.RestoresScale();

      UpdateAcquisitionRunningLayout();
      // Acquisition timers follow the run status: both timers stop when no channel runs, and the
      // acquisition timer starts otherwise.
      if (Mc2Settings.ChannelsRunStatus == ChannelsRunStatus.NoChannelRunning)
      {
        StopAcquisitionTimer();
        StopSignalInspectorTimer();
      }
      else
        StartAcquisitionTimer();

      MainF.SetZedGraphPreventRefresh(false);
      MainF.RefreshZedGraph();
    }

    /// <summary>
    /// Returns 0 when the acquisition setup window does not exist.
    /// </summary>
    internal decimal GetEventAggregationFromGUI()
    {
      if (AcqSetupF != null)
        return AcqSetupF.GetEventAggregationFromGUI();

      return 0;
    }

    /// <summary>
    /// If calibration is on, clicking its button runs the disable branch of the toggle handler
    /// before the dialog opens. ShowDialog is modal, so the result list is read only after the user
    /// closes the dialog.
    /// </summary>
    public void AddSpectrum()
    {
      if (Mc2Settings.enableDisableCalibration)
        tsbEnableDisableCalibration.PerformClick();

      AddSpecF = new AddSpectrum(this);
      AddSpecF.ShowDialog(this);
      DialogResult dr = AddSpecF.DialogResult;
      List<Spectrum> newSpectrumList = AddSpecF.ResultSpectrumList;
      if (dr == DialogResult.OK && newSpectrumList.Count > 0)
      {
        AddSpectrumsInList(newSpectrumList);
        if (AddSpecF != null)
          AddSpecF.Dispose();
        AddSpecF = null;
      }
    }

    /// <summary>
    /// Chooses the reader by file extension, ignoring case: ".n42" gets NBins, ".txt" does not. Any
    /// other extension, a missing file, a null result or an exception all return null, and every
    /// one of these shows an error box, so callers do not need to report failures again.
    /// </summary>
    public Spectrum ReadSpectrumFromFile(string fileName, uint NBins = 0)
    {
      Spectrum tmpSpectrum = null;
      string errStr = "Error reading spectrum from file " + fileName;
      try
      {
        if (File.Exists(fileName))
        {
          string extension = Path.GetExtension(fileName);
          if (String.Equals(extension, ".n42", StringComparison.InvariantCultureIgnoreCase))
          {
            tmpSpectrum = MainF.ReadSpectrumFromN42File(fileName, NBins);
          }
          else if (String.Equals(extension, ".txt", StringComparison.InvariantCultureIgnoreCase))
          {
            tmpSpectrum = MainF.ReadSpectrumTxtFile(fileName);
          }
          if (tmpSpectrum != null)
          {
            tmpSpectrum.fileName = fileName;
          }
        }
      }
      catch (Exception eS)
      {
        tmpSpectrum = null;
        errStr += "\n" + eS.Message;
      }
      if (tmpSpectrum == null)
      {
        MessageBox.Show(errStr, "Read Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      return tmpSpectrum;
    }

    /// <summary>
    /// Returns 0 on success, -100 if the configuration file cannot be parsed, -107 if there is no
    /// file name and no remote instance, and otherwise the nonzero code from the device call.
    /// </summary>
    public int LoadCCS(string fname, int boardId, int channelId, bool skipConfigIfStandalone = false)
    {
      int rc;
      int ret = 0;
      DppParameters dppParams;
      if (fname != null)
      {
        dppParams = General.LoadCCS(fname, out ret, Histogram.boardParameters[boardId]);
        if (dppParams == null)
          return -100;
      }
      else
      {
        // With no file name, the configuration is fetched from the device once per board. Any
        // exception while reading mStandaloneConfigGot is swallowed and treated as not yet
        // fetched.
        if (ConnectDevice.Instance != null)
        {
          bool standaloneConfigGot = false;
          try
          {
            standaloneConfigGot = mStandaloneConfigGot[boardId];
          }
          catch (Exception) { }
          if (standaloneConfigGot == false)
          {
            rc = (int)ConnectDevice.Instance.GetConfig(Histogram.boardParameters[boardId]);
            if (rc != 0)
            {
              System.Windows.Forms.MessageBox.Show("Can't get configuration from board " + Histogram.boardParameters[boardId].boardName + ".", "Get Configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
              return rc;
            }
            mStandaloneConfigGot[boardId] = true;
          }
          dppParams = Histogram.boardParameters[boardId].channels[channelId].dppParameters;
        }
        else
        {
          System.Windows.Forms.MessageBox.Show("Invalid filename provided and not attached to remote instance.", "LoadCCS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
          return -107;
        }
      }
      // The channel is marked enabled before the configuration is pushed, and is set back to false
      // if the push fails, so enabled is true only after a successful configuration.
      dppParams.CopyTo(Histogram.boardParameters[boardId].channels[channelId].dppParameters);
      Histogram.boardParameters[boardId].channels[channelId].enabled = true;
      // The push to the board is skipped only when the caller asks to skip it and the board is
      // standalone.
      if (skipConfigIfStandalone == false || Histogram.boardParameters[boardId].IsStandalone == false)
      {
        rc = (int)ConnectDevice.Instance.SetBoardConfiguration(Histogram.boardParameters[boardId]);
        if (rc != 0)
        {
          Histogram.boardParameters[boardId].channels[channelId].enabled = false;
          return rc;
        }
      }
      return 0;
    }


    /// <summary>
    /// Checks that the files exist (a null configuration file is allowed) and that the channel and
    /// its board are not null. It then reads the spectrum and configures the channel, each with a
    /// user-confirmed fallback, and finally syncs the histogram with the device library. It returns
    /// null after any failure, having already shown a message.
    /// </summary>
    public Spectrum AddOnlineSpectrum(string spectFileName, string cfgFileName, Channel channel, bool skipConfigIfStandalone = true, string forcedSpectrumName = null)
    {
      Spectrum tmpSpectrum = null;
      string badfilename = "";
      string errfile = badfilename;
      if (!File.Exists(spectFileName))
      {
        errfile = spectFileName;
      }
      else if ((cfgFileName != null) && (!File.Exists(cfgFileName)))
      {
        errfile = cfgFileName;
      }
      // errfile keeps its initial value unless one of the checks above found a missing file.
      if (!errfile.Equals(badfilename))
      {
        MessageBox.Show(this, "ERROR: file " + errfile + " does not exist.", "Open File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return null;
      }
      if (channel == null)
      {
        System.Windows.Forms.MessageBox.Show(this, "ERROR: Invalid acquisition channel.", "Spectrum Creation Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        return null;
      }
      if (channel.board == null)
      {
        System.Windows.Forms.MessageBox.Show(this, "ERROR: Invalid board for acquisition channel.", "Spectrum Creation Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        return null;
      }
      try
      {
        int attempts = 0;
        string defaultSpectrumFilePath = General.GetDefaultSpectrumFilePath(channel.board);
        tmpSpectrum = null;
        // The attempts counter is checked before it is incremented, so up to three fallbacks are
        // allowed. A fourth consecutive failure, or Cancel, returns null.
        while (tmpSpectrum == null)
        {
          uint NBins = 0;
          if (spectFileName == defaultSpectrumFilePath)
            NBins = ((uint)1) << (int)channel.board.boardInfo.EnergyMaxNBits;
          tmpSpectrum = ReadSpectrumFromFile(spectFileName, NBins);
          if (tmpSpectrum == null)
          {
            DialogResult diagResult = System.Windows.Forms.MessageBox.Show(this, "ERROR: can't load spectrum from file " + spectFileName + ".\n" +
              "Click \"OK\" to use create a new blank spectrum \"Cancel\" to Abort.", "Read Spectrum", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Hand);
            if ((attempts > 2) || (diagResult != DialogResult.OK))
            {
              return null;
            }
            else
            {
              spectFileName = defaultSpectrumFilePath;
              attempts++;
            }
          }
        }
        if (tmpSpectrum != null)
        { // read spectrum
          int boardId = channel.board.DPPLibBid;
          int DPPLibChId = channel.DPPLibChId;
          int boardChId = channel.boardChNum;
          // Skipping configuration is allowed only for a channel that is already enabled; a
          // disabled channel is always configured.
          if (skipConfigIfStandalone == true && channel.enabled == false)
            skipConfigIfStandalone = false;
          attempts = 0;
          // Same retry rule as for the spectrum: at most three retries after the first attempt,
          // and Cancel aborts.
          while (true)
          {
            if (LoadCCS(cfgFileName, boardId, boardChId, skipConfigIfStandalone) == 0)
              break;
            DialogResult diagResult = System.Windows.Forms.MessageBox.Show(this, "ERROR: can't configure channel from file " + cfgFileName + ".\n" +
              "Click \"OK\" to use default configuration file or \"Cancel\" to Abort.", "Configure Channel", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Hand);
            if ((attempts > 2) || (diagResult != DialogResult.OK))
            {
              return null;
            }
            else
            {
              cfgFileName = defaultSpectrumFilePath;
              attempts++;
            }
          }

          tmpSpectrum.channel = channel;
          channel.spectrum = tmpSpectrum;
          tmpSpectrum.Running = false;

          tmpSpectrum.Type = SpectrumType.Online;
          if (forcedSpectrumName != null)
            tmpSpectrum.spectrumName = forcedSpectrumName;

          // For non-standalone boards, the loaded counts are pushed to the channel as uint values
          // (the cast truncates each Y), together with the real and dead time. Every board then
          // reads the histogram back into the spectrum.
          if (!channel.board.IsStandalone)
          {
            List<uint> lst = new List<uint>();
            for (int i = 0; i < tmpSpectrum.spectrumList.Count; i++)
              lst.Add((uint)tmpSpectrum.spectrumList[i].Y);
            if (Mc2Settings.lcd[boardId].SetHistogram(DPPLibChId, tmpSpectrum.realTime, tmpSpectrum.deadTime, lst) != 0)
            {
              System.Windows.Forms.MessageBox.Show(this, "ERROR: can't set histogram to channel.", "Set Histogram Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
              return null;
            }
          }
          if (Mc2Settings.lcd[boardId].UpdateSpectrumFromLibrary(tmpSpectrum) != 0)
          {
            System.Windows.Forms.MessageBox.Show(this, "ERROR: Cannot update histogram from device.", "Get Histogram Channel Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            return null;
          }
          // Set only after configuration and the histogram sync have both succeeded.
          channel.spectrumCreated = true;
        }
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message, "Load Spectrum");

        tmpSpectrum = null;
      }//End try-catch

      return tmpSpectrum;
    }

    private void tsbSave_Click(object sender, EventArgs e)
    {
      AskSaveSpectrum();
    }

    private void tsbCopy_Click(object sender, EventArgs e)
    {
      MainF.CopyImage();
    }

    /// <summary>
    /// Toggles energy calibration for the active spectrum. manuallyEnableCalibration is true for
    /// the duration of the toggle and reset on every exit path, including the early return. If
    /// enabling finds at most one calibration energy, the calibration dialog opens instead.
    /// </summary>
    private void tsbEnableDisableCalibration_Click(object sender, EventArgs e)
    {
      Spectrum s = Mc2Settings.ActiveSpectrum;
      if (s == null)
        return;

      Mc2Settings.manuallyEnableCalibration = true;

      if (!Mc2Settings.enableDisableCalibration)
      {
        MainF.EnableEnergyCalibration();

        if (s.energyCalibration.energies.Count <= 1)
        {
          tsbCalibrate.PerformClick();
          Mc2Settings.manuallyEnableCalibration = false;
          return;
        }

        s.Process();
        // The button icon is loaded from the "Icons and Images" folder under the application base
        // directory on every toggle.
        tsbEnableDisableCalibration.Image = System.Drawing.Image.FromFile(AppDomain.CurrentDomain.BaseDirectory
             + "Icons and Images" + Mc2Settings.directorySeparatorChar + "disable.png");

        tsbEnableDisableCalibration.ToolTipText = "Disable Calibration";

        calibraitonONOFFToolStripMenuItem.Text = "Disable Calibration";
      }
      else
      {
        MainF.DisableEnergyCalibration();
        Mc2Settings.enableDisableCalibration = false;
        s.Process();
        MainF.RefreshLog();

        tsbEnableDisableCalibration.Image = System.Drawing.Image.FromFile(AppDomain.CurrentDomain.BaseDirectory
             + "Icons and Images" + Mc2Settings.directorySeparatorChar + "enable.png");
        tsbEnableDisableCalibration.ToolTipText = "Enable Calibration";

        calibraitonONOFFToolStripMenuItem.Text = "Enable Calibration";
        // Called last in the disable branch, after the spectrum has been re-processed and the log
        // refreshed.
        MainF.ReleaseSpectrumList();
      }
      Mc2Settings.manuallyEnableCalibration = false;
    }

    /// <summary>
    /// Does nothing without an active spectrum; otherwise it delegates to the histogram window.
    /// </summary>
    private void tsbCalibrate_Click(object sender, EventArgs e)
    {
      if (Mc2Settings.ActiveSpectrum == null)
        return;

      MainF.GetEnergyCalibrationValues();
    }

    /// <summary>
    /// Opens a new ROI editor docked at the bottom if none is open. Otherwise it shows the existing
    /// one, pinning any auto-hide state and replacing Unknown or Hidden with DockBottom.
    /// </summary>
    private void tsbDefineROI_Click(object sender, EventArgs e)
    {
      if (!ROIEditorOpen)
      {
        rOIEditorToolStripMenuItem.Checked = true;
        ROIE = new ROIEditor(this);
        ROIE.Size = ROIE.PreferredSize;
        ROIE.Show(dockPanel1, DockState.DockBottomAutoHide);
        ROIE.DockState = DockState.DockBottom;
        ROIEditorOpen = true;
      }
      else
      {
        var state = ROIE.DockState;
        state = GetDockState(state);
        if ((state == DockState.Unknown) || (state == DockState.Hidden))
          state = DockState.DockBottom;
        ROIE.DockState = state;
        ROIE.Activate();
      }
    }

    /// <summary>
    /// Maps each auto-hide state to its pinned equivalent, for example DockRightAutoHide becomes
    /// DockRight. Any other state is returned unchanged.
    /// </summary>
    private WeifenLuo.WinFormsUI.Docking.DockState GetDockState(WeifenLuo.WinFormsUI.Docking.DockState dockState)
    {
      if (dockState == DockState.DockBottomAutoHide)
        dockState = DockState.DockBottom;
      else if (dockState == DockState.DockLeftAutoHide)
        dockState = DockState.DockLeft;
      else if (dockState == DockState.DockRightAutoHide)
        dockState = DockState.DockRight;
      else if (dockState == DockState.DockTopAutoHide)
        dockState = DockState.DockTop;
      return dockState;
    }

    /// <summary>
    /// The closing flag is set first, before the digitizer configuration is saved. Hidden histogram
    /// and cursor windows that are marked not open are closed before the layout is written.
    /// </summary>
    private void welroNorMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      Mc2Settings.closingParentForm = true;
      SaveActiveDigitizersConfiguration();
      if (!HistogramOpen && MainF.IsHidden)
      {
        MainF.Close();
      }
      if (!CursorFormOpen && CursorPosF.IsHidden)
      {
        CursorPosF.Close();
      }

      string dockXmlFile = DockStatusFilePath;
      // This file is read back by LoadElements on the next start.
      dockPanel1.SaveAsXml(dockXmlFile);

      if (PropF != null)
      {
        string splitterDist = "";
        if (PropF != null)
        {
          PropF.GetSplitterDistance(out splitterDist);
        }

        //create the xml file
        Xml.XmlDocument SplittersDocument = new Xml.XmlDocument();
        // The element names match what LoadElements reads back: a table named Properties with a
        // splitterdistance column.
        Xml.XmlNode rootNode = SplittersDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
        SplittersDocument.AppendChild(rootNode);

        Xml.XmlNode colorsNode = SplittersDocument.CreateElement("Splitter");
        SplittersDocument.AppendChild(colorsNode);

        Xml.XmlNode propertyNode = SplittersDocument.CreateElement("Properties");
        General.AddSubElement(SplittersDocument, "splitterdistance", splitterDist, propertyNode);
        colorsNode.AppendChild(propertyNode);

        SplittersDocument.Save(SplittersFilePath);
      }

      // The connection is closed only when every entry in Mc2Settings.lcd is non-null. A single
      // null entry skips CloseConnection.
      if (Mc2Settings.lcd.Count > 0)
      {
        bool found = false;
        for (int boardId = 0; boardId < Mc2Settings.lcd.Count; boardId++)
        {
          if (Mc2Settings.lcd[boardId] == null)
          {
            found = true;
            break;
          }
        }
        if (!found)
        {
          CloseConnection();
        }
      }
      timerHVChannels.Stop();
      // Timer stopping and disposal run last, after all settings and layout files are written.
      Dispose(true);
    }

    private void tsbAcquisitionSetup_Click(object sender, EventArgs e)
    {
      OpenAcquisitionSetup();
    }
  }
}
