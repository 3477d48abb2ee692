using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace welroNor
{
    public partial class welroNorMain
    {
        private ToolStripButton tsbCopy;
        private ToolStripMenuItem tmiConnectInstance;

        private static ToolStripMenuItem MenuItem(string name, string text, EventHandler click = null, Keys shortcut = Keys.None)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Name = name;
            item.ShortcutKeys = shortcut;
            if (click != null)
                item.Click += click;
            return item;
        }

        private static ToolStripButton Button(string name, string text, Image image, EventHandler click = null)
        {
            ToolStripButton button = new ToolStripButton(text, image);
            button.Name = name;
            button.ToolTipText = text;
            button.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            if (click != null)
                button.Click += click;
            return button;
        }

        private static ToolStripLabel Label(string name, string text)
        {
            ToolStripLabel label = new ToolStripLabel(text);
            label.Name = name;
            return label;
        }

        private static ToolStripSeparator Separator(string name)
        {
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Name = name;
            return separator;
        }

        private void InitializeComponent()
        {
            components = new Container();
            menuStrip1 = new MenuStrip();
            toolStripTop = new ToolStrip();
            toolStripBottom = new ToolStrip();
            dockPanel1 = new DockPanel();
            timerAcquisition = new Timer(components);
            timerHVChannels = new Timer(components);
            timerSignalInspector = new Timer(components);

            // File menu
            tmiAddSpectrum = MenuItem("tmiAddSpectrum", "Add Spectrum...", tsbAddSpectrum_Click, Keys.Control | Keys.O);
            saveToolStripMenuItem = MenuItem("saveToolStripMenuItem", "Save Spectrum...", tsbSave_Click, Keys.Control | Keys.S);
            exportToolStripMenuItem = MenuItem("exportToolStripMenuItem", "Export Image...", tsbCopy_Click);
            tmiConnectInstance = MenuItem("tmiConnectInstance", "Connect to Instance...", tmiConnectInstance_Click);
            toolStripSeparator13 = Separator("toolStripSeparator13");
            tmiexit = MenuItem("tmiexit", "Exit", tmiexit_Click);
            fileToolStripMenuItem = MenuItem("fileToolStripMenuItem", "File");
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tmiAddSpectrum, saveToolStripMenuItem, exportToolStripMenuItem, tmiConnectInstance, toolStripSeparator13, tmiexit });

            // View menu: the graph
            zoomInToolStripMenuItem = MenuItem("zoomInToolStripMenuItem", "Zoom In", tsbZoomIn_Click);
            zoomOutToolStripMenuItem = MenuItem("zoomOutToolStripMenuItem", "Zoom Out", tsbZoomOut_Click);
            fullXRangeToolStripMenuItem = MenuItem("fullXRangeToolStripMenuItem", "Full Horizontal Range", tsbFullHorizontalRange_Click);
            autoScaleToolStripMenuItem = MenuItem("autoScaleToolStripMenuItem", "Vertical AutoScale");
            autoScaleToolStripMenuItem.CheckOnClick = true;
            autoScaleToolStripMenuItem.CheckedChanged += autoScaleToolStripMenuItem_CheckedChanged;
            restoreScaleToolStripMenuItem = MenuItem("restoreScaleToolStripMenuItem", "Restore Scale", tsbRestoreScale_Click);
            logScaleONOFFToolStripMenuItem = MenuItem("logScaleONOFFToolStripMenuItem", "Logarithmic Scale", tsbPlotView_Click);
            calibraitonONOFFToolStripMenuItem = MenuItem("calibraitonONOFFToolStripMenuItem", "Enable Calibration", tsbEnableDisableCalibration_Click);
            viewToolStripMenuItem = MenuItem("viewToolStripMenuItem", "View");
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { zoomInToolStripMenuItem, zoomOutToolStripMenuItem, fullXRangeToolStripMenuItem,
                autoScaleToolStripMenuItem, restoreScaleToolStripMenuItem, logScaleONOFFToolStripMenuItem, calibraitonONOFFToolStripMenuItem });

            // Tools menu
            acquisitionDialogToolStripMenuItem = MenuItem("acquisitionDialogToolStripMenuItem", "Acquisition Setup...", tsbAcquisitionSetup_Click);
            startAcquisitionToolStripMenuItem = MenuItem("startAcquisitionToolStripMenuItem", "Start Acquisition", tsbStartAll_Click);
            stopAcquisitionToolStripMenuItem = MenuItem("stopAcquisitionToolStripMenuItem", "Stop Acquisition", tsbStopAll_Click);
            pauseSpectrumUpdateToolStripMenuItem = MenuItem("pauseSpectrumUpdateToolStripMenuItem", "Pause Plot update", tsbPauseResume_Click);
            singlePlotUpdateToolStripMenuItem = MenuItem("singlePlotUpdateToolStripMenuItem", "Single Plot update", tsbSinglePlot_Click);
            resetActiveSpectrumToolStripMenuItem = MenuItem("resetActiveSpectrumToolStripMenuItem", "Reset Active Spectrum", resetActiveSpectrumToolStripMenuItem_Click);
            resetAllSpectraToolStripMenuItem = MenuItem("resetAllSpectraToolStripMenuItem", "Reset All Spectra", resetAllSpectraToolStripMenuItem_Click);
            tmicreateRegion = MenuItem("tmicreateRegion", "Define ROI", tsbDefineROI_Click);
            calibrationSetupToolStripMenuItem = MenuItem("calibrationSetupToolStripMenuItem", "Energy Calibration...", tsbCalibrate_Click);
            peakSearchToolStripMenuItem = MenuItem("peakSearchToolStripMenuItem", "Peak Search...", tsbPeakSearch_Click);
            simpleToolStripMenuItem = MenuItem("simpleToolStripMenuItem", "Simple", simpleToolStripMenuItem_Click);
            advancedToolStripMenuItem = MenuItem("advancedToolStripMenuItem", "Advanced", advancedToolStripMenuItem_Click);
            configureToolStripMenuItem = MenuItem("configureToolStripMenuItem", "Configure...", configureToolStripMenuItem_Click);
            backgroundToolStripMenuItem = MenuItem("backgroundToolStripMenuItem", "Background Subtraction");
            backgroundToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { simpleToolStripMenuItem, advancedToolStripMenuItem, configureToolStripMenuItem });
            simplePeakFittingToolStripMenuItem = MenuItem("simplePeakFittingToolStripMenuItem", "Simple", simplePeakFittingToolStripMenuItem_Click);
            advancedPeakFittingToolStripMenuItem = MenuItem("advancedPeakFittingToolStripMenuItem", "Advanced", advancedPeakFittingToolStripMenuItem_Click);
            peakFittingToolStripMenuItem = MenuItem("peakFittingToolStripMenuItem", "Peak Fitting");
            peakFittingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { simplePeakFittingToolStripMenuItem, advancedPeakFittingToolStripMenuItem });
            rebinFormToolStripMenuItem = MenuItem("rebinFormToolStripMenuItem", "Rebin...", rebinFormToolStripMenuItem_Click);
            tsmiADCCalibration = MenuItem("tsmiADCCalibration", "ADC Calibration...", tsmiADCCalibration_Click);
            toolsToolStripMenuItem = MenuItem("toolsToolStripMenuItem", "Tools");
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { acquisitionDialogToolStripMenuItem, startAcquisitionToolStripMenuItem,
                stopAcquisitionToolStripMenuItem, pauseSpectrumUpdateToolStripMenuItem, singlePlotUpdateToolStripMenuItem, resetActiveSpectrumToolStripMenuItem,
                resetAllSpectraToolStripMenuItem, tmicreateRegion, calibrationSetupToolStripMenuItem, peakSearchToolStripMenuItem, backgroundToolStripMenuItem,
                peakFittingToolStripMenuItem, rebinFormToolStripMenuItem, tsmiADCCalibration });

            // Windows menu: the dockable panels
            histogramToolStripMenuItem = MenuItem("histogramToolStripMenuItem", "Histogram", histogramToolStripMenuItem_Click);
            propertiesToolStripMenuItem = MenuItem("propertiesToolStripMenuItem", "Properties", propertiesToolStripMenuItem_Click);
            spectrumListToolStripMenuItem = MenuItem("spectrumListToolStripMenuItem", "Spectra List", spectrumListToolStripMenuItem_Click);
            cursorToolStripMenuItem = MenuItem("cursorToolStripMenuItem", "Cursor", cursorToolStripMenuItem_Click);
            rOIEditorToolStripMenuItem = MenuItem("rOIEditorToolStripMenuItem", "ROI Editor", rOIEditorToolStripMenuItem_Click);
            hVChannelsToolStripMenuItem = MenuItem("hVChannelsToolStripMenuItem", "HV Channels", hVChannelsToolStripMenuItem_Click);
            runInformationToolStripMenuItem = MenuItem("runInformationToolStripMenuItem", "Run Information", runInformationToolStripMenuItem_Click);
            windowsToolStripMenuItem = MenuItem("windowsToolStripMenuItem", "Windows");
            windowsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { histogramToolStripMenuItem, propertiesToolStripMenuItem, spectrumListToolStripMenuItem,
                cursorToolStripMenuItem, rOIEditorToolStripMenuItem, hVChannelsToolStripMenuItem, runInformationToolStripMenuItem });
            // Marked as open: LoadElements clears the marks of the panels the layout does not restore.
            foreach (ToolStripMenuItem item in windowsToolStripMenuItem.DropDownItems)
                item.Checked = true;

            // Help menu
            aboutToolStripMenuItem = MenuItem("aboutToolStripMenuItem", "About...", tsbAbout_Click);
            helpToolStripMenuItem = MenuItem("helpToolStripMenuItem", "Help");
            helpToolStripMenuItem.DropDownItems.Add(aboutToolStripMenuItem);

            menuStrip1.Name = "menuStrip1";
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, viewToolStripMenuItem, toolsToolStripMenuItem, windowsToolStripMenuItem, helpToolStripMenuItem });

            // Top toolbar
            tsbAddSpectrum = Button("tsbAddSpectrum", "Add Spectrum", Properties.Resources.SSA_ADD, tsbAddSpectrum_Click);
            tsbSave = Button("tsbSave", "Save Spectrum", Properties.Resources.SSA_Save, tsbSave_Click);
            tsbCopy = Button("tsbCopy", "Export Image", null, tsbCopy_Click);
            toolStripSeparator2 = Separator("toolStripSeparator2");
            tsbAcquisitionSetup = Button("tsbAcquisitionSetup", "Acquisition Setup", Properties.Resources.SSA_Config, tsbAcquisitionSetup_Click);
            tsbStartAll = Button("tsbStartAll", "Start Acquisition", Properties.Resources.ASS_StartAll, tsbStartAll_Click);
            tsbStopAll = Button("tsbStopAll", "Stop Acquisition", Properties.Resources.ASS_StopAll, tsbStopAll_Click);
            tsbPauseUpdate = Button("tsbPauseUpdate", "Pause Plot update", null, tsbPauseResume_Click);
            tsbSinglePlot = Button("tsbSinglePlot", "Single Plot update", Properties.Resources.MTB_SinglePlot, tsbSinglePlot_Click);
            tsbReconnectLast = Button("tsbReconnectLast", "Reconnect Last", Properties.Resources.ASS_ConnectLast, tsbReconnectLast_Click);
            tsbSignalInspector = Button("tsbSignalInspector", "Signal Inspector", null, tsbSignalInspector_Click);
            tsbSignalInspector.CheckedChanged += tsbSignalInspector_CheckedChanged;
            toolStripSeparator4 = Separator("toolStripSeparator4");
            tsbZoomIn = Button("tsbZoomIn", "Zoom In", null, tsbZoomIn_Click);
            tsbZoomOut = Button("tsbZoomOut", "Zoom Out", null, tsbZoomOut_Click);
            tsbFullHorizontalRange = Button("tsbFullHorizontalRange", "Full Horizontal Range", null, tsbFullHorizontalRange_Click);
            tsbAutoScaleVerticalRange = Button("tsbAutoScaleVerticalRange", "Enable Vertical AutoScale", null);
            tsbAutoScaleVerticalRange.CheckOnClick = true;
            tsbAutoScaleVerticalRange.CheckedChanged += tsbAutoScaleVerticalRange_CheckedChanged;
            tsbRestoreScale = Button("tsbRestoreScale", "Restore Scale", null, tsbRestoreScale_Click);
            tsbLinearLog = Button("tsbLinearLog", "Linear Scale", null, tsbPlotView_Click);
            toolStripSeparator6 = Separator("toolStripSeparator6");
            tsbDefineROI = Button("tsbDefineROI", "Define ROI", null, tsbDefineROI_Click);
            tsbCalibrate = Button("tsbCalibrate", "Energy Calibration", null, tsbCalibrate_Click);
            tsbEnableDisableCalibration = Button("tsbEnableDisableCalibration", "Enable Calibration", null, tsbEnableDisableCalibration_Click);
            tsbPeakSearch = Button("tsbPeakSearch", "Peak Search", null, tsbPeakSearch_Click);
            toolStripSeparator8 = Separator("toolStripSeparator8");
            tsbAbout = Button("tsbAbout", "About", null, tsbAbout_Click);
            toolStripTop.Name = "toolStripTop";
            toolStripTop.LayoutStyle = ToolStripLayoutStyle.Flow;
            toolStripTop.Items.AddRange(new ToolStripItem[] { tsbAddSpectrum, tsbSave, tsbCopy, toolStripSeparator2, tsbAcquisitionSetup, tsbStartAll, tsbStopAll,
                tsbPauseUpdate, tsbSinglePlot, tsbReconnectLast, tsbSignalInspector, toolStripSeparator4, tsbZoomIn, tsbZoomOut, tsbFullHorizontalRange,
                tsbAutoScaleVerticalRange, tsbRestoreScale, tsbLinearLog, toolStripSeparator6, tsbDefineROI, tsbCalibrate, tsbEnableDisableCalibration,
                tsbPeakSearch, toolStripSeparator8, tsbAbout });

            // Bottom toolbar: status of the active spectrum and of the connection
            toolStripLabel25 = Label("toolStripLabel25", "Read Out Rate:");
            lblReadOutRate = Label("lblReadOutRate", "0.00");
            toolStripLabel26 = Label("toolStripLabel26", "cps");
            toolStripSeparator3 = Separator("toolStripSeparator3");
            toolStripLabel30 = Label("toolStripLabel30", "Acquisition:");
            tsbONorOFF = Button("tsbONorOFF", "", null);
            tsbONorOFF.BackgroundImage = Properties.Resources.OFF;
            tsbONorOFF.BackgroundImageLayout = ImageLayout.Zoom;
            toolStripSeparator7 = Separator("toolStripSeparator7");
            tslConnectionStatus = Label("tslConnectionStatus", "Not Connected");
            tsbOnlineorOffline = Button("tsbOnlineorOffline", "", null);
            tsbOnlineorOffline.BackgroundImageLayout = ImageLayout.Zoom;
            toolStripSeparator9 = Separator("toolStripSeparator9");
            lblRebinned = Label("lblRebinned", "");
            tsSeparatorRebin = Separator("tsSeparatorRebin");
            tsSeparatorRebin.Visible = false;
            lblListModeEnabled = Label("lblListModeEnabled", "List Mode");
            lblListModeEnabled.Visible = false;
            toolStripBottom.Name = "toolStripBottom";
            toolStripBottom.Dock = DockStyle.Bottom;
            toolStripBottom.GripStyle = ToolStripGripStyle.Hidden;
            toolStripBottom.Items.AddRange(new ToolStripItem[] { toolStripLabel25, lblReadOutRate, toolStripLabel26, toolStripSeparator3, toolStripLabel30, tsbONorOFF,
                toolStripSeparator7, tslConnectionStatus, tsbOnlineorOffline, toolStripSeparator9, lblRebinned, tsSeparatorRebin, lblListModeEnabled });

            // The theme must be set before any pane or content exists.
            dockPanel1.Theme = new DockPanelThemes.PlainTheme();
            dockPanel1.Dock = DockStyle.Fill;
            dockPanel1.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel1.Name = "dockPanel1";
            dockPanel1.ActiveDocumentChanged += dockPanel1_ActiveDocumentChanged;

            timerAcquisition.Interval = 1000;
            timerAcquisition.Tick += timerAcquisition_Tick;
            timerHVChannels.Interval = 1000;
            timerHVChannels.Tick += timerHVChannels_Tick;
            timerSignalInspector.Interval = 500;
            timerSignalInspector.Tick += timerSignalInspector_Tick;

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1200, 800);
            Controls.Add(dockPanel1);
            Controls.Add(toolStripBottom);
            Controls.Add(toolStripTop);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "welroNorMain";
            Tag = "Main Spectrum.htm";
            Text = "welroNor";
            Load += welroNorMain_Load;
            FormClosing += welroNorMain_FormClosing;
            HelpRequested += welroNorMain_HelpRequested;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
