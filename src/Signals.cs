/*
 * Drives a dockable oscilloscope view of one acquisition channel: the user picks probes, record
 * length, monitor output and energy-skim limits; Apply writes them into the channel's board and
 * puts that board into waveform mode. Polled sample arrays in Mc2Settings are then plotted by
 * DrawSignals onto a ZedGraph pane. The pane's curve list has a fixed layout: slots 0 and 1 hold
 * the two measurement cursors added by CreateChart, and slots 2 to 5 hold analog 1, analog 2,
 * digital 1 and digital 2 as built by AllocateSignal. Static working copies of the parameter
 * objects carry the UI state between channel switches, and the last configured board is put back
 * into histogram mode when the board changes or the window closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using welroNor.Util;
using System.Drawing.Drawing2D;

namespace welroNor
{
    public partial class Signals : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Owner window, used for settings paths, help, event aggregation, signal allocation and
        /// for being told when this window closes.
        /// </summary>
        private welroNorMain m_parent;

        /// <summary>
        /// Default names shown before a channel is selected; UpdateVirtualProbesItems later
        /// replaces the list contents with the board's own probe objects. AllocateSignal indexes
        /// this array with Mc2Settings.analogTrace1 to name the first curve.
        /// </summary>
        public static readonly string[] AnalogTrace1Names = {"Input", "RC-CR", "RC-CR2", "Trapezoid", "Fast Trapezoid", "Baseline", 
            "Energy Out", "Trapezoid-Baseline", "None", "Fast Trigger", "Slow Trigger" };
        /// <summary>
        /// Legend names for the second analog curve, looked up by the value of
        /// Mc2Settings.analogTrace2 in AllocateSignal.
        /// </summary>
        public static readonly string[] AnalogTrace2Names = {"Input", "Threshold", "Trapezoid-Baseline", "Baseline", "None", "RC-CR", 
            "Fast Trapezoid", "RC-CR2", "Trapezoid", "Energy Out", "Fast Trigger", "Slow Trigger" };
        /// <summary>
        /// Legend names for the first digital curve, indexed by Mc2Settings.digitalTrace1. The
        /// constructor preselects index 4 of this list.
        /// </summary>
        public static readonly string[] DigitalTrace1Names = { "Zero Cross Win.", "Armed", "Peak Run", "PileUp Flag", "Peaking", "TRG Validation Win.",
            "Baseline Holdoff", "TRG Holdoff", "TRG Validation", "Saturation Veto", "Baseline Flatness", "External TRG", "Trigger", "None",
            "Energy Accepted", "Saturation", "Reset", "Baseline Freeze", "Busy", "Programmable Veto", "Inhibit" };
        /// <summary>
        /// Legend names for the second digital curve, indexed by Mc2Settings.digitalTrace2.
        /// </summary>
        public static readonly string[] DigitalTrace2Names = { "Trigger", "None", "Peaking", "Baseline Holdoff", "PileUp Flag", "Energy Accepted", "Saturation", "Reset" };
        /// <summary>
        /// Names for the monitor output probe.
        /// </summary>
        public static readonly string[] MonOutNames = { "Input", "Fast Trigger", "Trapezoid", "Trapezoid-Baseline" };

        /// <summary>
        /// Static, so the pane is shared by every instance. CreateChart assigns it, and most other
        /// methods of this class assume it is set.
        /// </summary>
        public static ZedGraph.GraphPane zgSignalPane;

        /// <summary>
        /// Half-range of the Y axis in percent. The chart opens at -110..+110, and the Y setters
        /// never widen the view past this.
        /// </summary>
        public double FULL_SCALE = 110;

        /// <summary>
        /// Static cursor curves that sit in CurveList slots 0 and 1. The click handler and Apply
        /// expect CreateChart to have created them first.
        /// </summary>
        public static SignalInspectorCursor cursorRed;
        public static SignalInspectorCursor cursorLime;

        /// <summary>
        /// Cleared on the first DrawSignals call so that the cursors are placed only once, at one
        /// third and two thirds of the record.
        /// </summary>
        private bool setCursorsOnFirstDraw = true;

        /// <summary>
        /// Graph coordinates of the last click inside the plot, filled by ReverseTransform in the
        /// mouse handler.
        /// </summary>
        private static double xx, yy;

        /// <summary>
        /// Static working copies. OnActiveSpectrumChanged clones them from the first selected
        /// channel. After that, values are only copied in and out of them with CopyTo, so the same
        /// objects live on across channel switches.
        /// </summary>
        public static WaveformParameters waveformParam = null;
        public static MonOutParameters monOutParam = null;

        public static EnergySkimParameters energySkimParam = null;

        /// <summary>
        /// Toggle flag for nudOrTrackerValueChanged: it lets every second call through to
        /// AutoApply.
        /// </summary>
        private bool nudOrTrackerValueChange;
        /// <summary>
        /// Set while the Fill* methods push stored values into the controls, so that the change
        /// events those writes raise do not start a board reconfiguration.
        /// </summary>
        private bool preventAutoApply;

        /// <summary>
        /// Mirrors the Auto Apply toggle button. It is false until the user presses it, so control
        /// events raised during construction do nothing.
        /// </summary>
        private bool autoApply;

        /// <summary>
        /// mSelectedChannel is the channel the UI edits. mLastConfiguredChannel is the one whose
        /// board was last put into waveform mode, so it can be restored to histogram mode later.
        /// </summary>
        private Channel mSelectedChannel;
        private Channel mLastConfiguredChannel;

        /// <summary>
        /// Reads the button-style AUTO TRG check box.
        /// </summary>
        public bool AutoTriggerModeEnabled { get { return cbxAutoTrigger.Checked; } }

        /// <summary>
        /// After the designer setup, fills the probe lists with the static names and selects
        /// defaults. Setting SelectedIndex fires SelectedIndexChanged, but AutoApply returns early
        /// because autoApply is still false.
        /// </summary>
        public Signals(welroNorMain pForm)
        {
            InitializeComponent();

            m_parent = pForm;

            //virtual probes
            lstAnalogTrace1.Items.Clear();
            lstAnalogTrace1.Items.AddRange(AnalogTrace1Names);
            lstAnalogTrace2.Items.Clear();
            lstAnalogTrace2.Items.AddRange(AnalogTrace2Names);

            cmbDigitalTrace1.Items.Clear();
            cmbDigitalTrace1.Items.AddRange(DigitalTrace1Names);
            cmbDigitalTrace2.Items.Clear();
            cmbDigitalTrace2.Items.AddRange(DigitalTrace2Names);

            // Index 4 of DigitalTrace1Names is selected for digital trace 1; the other three lists
            // start at their first entry.
            lstAnalogTrace1.SelectedIndex = 0;
            lstAnalogTrace2.SelectedIndex = 0;
            cmbDigitalTrace1.SelectedIndex = 4;
            cmbDigitalTrace2.SelectedIndex = 0;

            // Resetting the statics makes the first OnActiveSpectrumChanged clone fresh working
            // copies from the channel it switches to.
            waveformParam = null;

            energySkimParam = null;

            mSelectedChannel = null;
        }

        /// <summary>
        /// Shows the controlled channel's spectrum name, or empty text when no channel is selected.
        /// </summary>
        public void UpdateControlledSpectrumLabel()
        {
            string spectrumName = string.Empty;
            if (mSelectedChannel != null) spectrumName = mSelectedChannel.spectrum.spectrumName;
            lblControlledChannel.Text = spectrumName;
        }

        /// <summary>
        /// Runs only when the globally selected channel differs from the one shown. It first saves
        /// the current UI into the previously configured channel, then reloads the UI from the new
        /// channel and applies it, so each channel keeps its own edits.
        /// </summary>
        public void OnActiveSpectrumChanged()
        {
            Channel activeChannel = Mc2Settings.SelectedChannel;
            if (mSelectedChannel != activeChannel)
            {
                // Set before the label update so that the label shows the new channel.
                mSelectedChannel = activeChannel;

                UpdateControlledSpectrumLabel();

                // Clones are made only once. Later switches copy into these same objects instead
                // of replacing them.
                if (waveformParam == null) waveformParam = mSelectedChannel.board.waveformParameters.Clone();
                if (monOutParam == null) monOutParam = mSelectedChannel.board.monOutParameters.Clone();
                if (energySkimParam == null) energySkimParam = mSelectedChannel.dppParameters.energySkimParameters.Clone();

                // The Load* methods read mSelectedChannel (channel id and board channel number),
                // so it is pointed at the old channel while the UI state is captured into that
                // channel's stored parameters. It is switched back afterwards.
                if (mLastConfiguredChannel != null)
                {
                    mSelectedChannel = mLastConfiguredChannel;
                    WaveformParameters oldWaveformParam = mLastConfiguredChannel.board.waveformParameters;
                    LoadWaveformParameters();
                    waveformParam.CopyTo(oldWaveformParam);

                    MonOutParameters oldMonOutParam = mLastConfiguredChannel.board.monOutParameters;
                    LoadMonOutParameters();
                    monOutParam.CopyTo(oldMonOutParam);

                    EnergySkimParameters oldEnergySkimParam = mLastConfiguredChannel.dppParameters.energySkimParameters;
                    LoadEnergySkimParameters();
                    energySkimParam.CopyTo(oldEnergySkimParam);
                    mSelectedChannel = activeChannel;
                }

                // With no channel there is nothing to configure, so the hardware-dependent groups
                // are disabled and nothing is applied.
                if (mSelectedChannel == null)
                {
                    gbeMonOutSettings.Enabled = false;
                    gbeEnergySkim.Enabled = false;
                    return;
                }

                // Rebuilds the probe lists before the Fill methods run. Those methods cast every
                // list item to VirtualProbe, so the lists must hold the board's probe objects at
                // that point.
                UpdateVirtualProbesItems(mSelectedChannel);

                // Copies the new channel's stored values into the working copy, then shows them in
                // the controls.
                mSelectedChannel.board.waveformParameters.CopyTo(waveformParam);
                FillWaveformParameters();

                mSelectedChannel.board.monOutParameters.CopyTo(monOutParam);
                FillMonOutParameters();

                // The monitor output and energy skim groups are enabled only when the channel
                // reports support for them.
                bool newEnabled = mSelectedChannel != null ? mSelectedChannel.SupportsMonOut : false;
                gbeMonOutSettings.Enabled = newEnabled;

                mSelectedChannel.dppParameters.energySkimParameters.CopyTo(energySkimParam);
                FillEnergySkimParameters();

                newEnabled = mSelectedChannel != null ? mSelectedChannel.SupportsEnergySkim : false;
                gbeEnergySkim.Enabled = newEnabled;

                // Configures the new channel's board straight away, so switching channels also
                // switches which board acquires waveforms.
                Apply();
            }
        }

        /// <summary>
        /// The chart and its cursors must exist before SignalInspectorLoad, because that call
        /// reaches Apply, which sets cursor visibility.
        /// </summary>
        private void Signals_Load(object sender, EventArgs e)
        {
            CreateChart(this.zgSignal);
            SignalInspectorLoad();
        }

        /// <summary>
        /// Builds the pane's fixed styling and adds the two cursor curves first, so that they take
        /// CurveList slots 0 and 1. The rest of the class relies on that layout. Both cursors start
        /// hidden until signals are allocated.
        /// </summary>
        public void CreateChart(MC2ZedGraph zgc)
        {
            zgSignalPane = zgSignal.GraphPane;
            // Red cursor
            cursorRed = new SignalInspectorCursor("", 0, 0, Color.FromArgb(255, Color.BlueViolet), SymbolType.Circle, 1.0f, 3.0f);
            zgSignalPane.CurveList.Add(cursorRed);
            cursorRed.Style = DashStyle.Custom;
            cursorRed.DashOn = 5; cursorRed.DashOff = 5;

            // Green Cursor
            cursorLime = new SignalInspectorCursor("", 0, 0, Color.FromArgb(255, Color.Green), SymbolType.Circle, 1.0f, 3.0f);
            zgSignalPane.CurveList.Add(cursorLime);
            cursorLime.Style = DashStyle.Custom;
            cursorLime.DashOn = 5; cursorLime.DashOff = 5;

            cursorRed.IsVisible = false;
            cursorLime.IsVisible = false;

            zgSignalPane.Title.Text = "";
            zgSignalPane.Fill = new Fill(Color.White, Color.FromArgb(0, 178, 238), 45F);
            zgSignalPane.Legend.Position = LegendPos.InsideTopRight;
            zgSignalPane.Legend.FontSpec.Size = 9f;

            zgSignalPane.Margin.Left = 0;
            zgSignalPane.Margin.Bottom = 0;

            zgSignalPane.XAxis.MajorTic.Size = 1f;
            zgSignalPane.YAxis.MajorTic.Size = 1f;

            zgSignalPane.XAxis.Scale.IsSkipFirstLabel = true;
            zgSignalPane.YAxis.Scale.IsSkipFirstLabel = true;
            zgSignalPane.XAxis.Scale.IsSkipLastLabel = true;
            zgSignalPane.YAxis.Scale.IsSkipLastLabel = true;

            zgSignalPane.XAxis.Title.Gap = 0;
            zgSignalPane.YAxis.Title.Gap = 0;

            zgSignalPane.XAxis.Title.Text = "TIME (us)";
            zgSignalPane.XAxis.Title.FontSpec.Size = 8;

            zgSignalPane.YAxis.Title.Text = "Full Dynamic Range (%)";
            zgSignalPane.YAxis.Title.FontSpec.Size = 8;

            zgSignalPane.XAxis.Scale.FontSpec.IsAntiAlias = true;
            zgSignalPane.YAxis.Scale.FontSpec.IsAntiAlias = true;
            zgSignalPane.XAxis.Scale.FontSpec.Size = 8;
            zgSignalPane.YAxis.Scale.FontSpec.Size = 8;

            zgSignalPane.XAxis.MajorGrid.IsVisible = true;
            zgSignalPane.YAxis.MajorGrid.IsVisible = true;

            // The X range is fixed and has no grace, so the zoom and reset methods fully control
            // it. The Y axis starts at ±FULL_SCALE and adds 10% grace beyond that range.
            zgSignalPane.XAxis.Scale.MinAuto = false;
            zgSignalPane.XAxis.Scale.MaxAuto = false;
            zgSignalPane.XAxis.Scale.MinGrace = 0;
            zgSignalPane.XAxis.Scale.MaxGrace = 0;

            zgSignalPane.YAxis.Scale.Min = -FULL_SCALE;
            zgSignalPane.YAxis.Scale.Max = FULL_SCALE;
            zgSignalPane.YAxis.Scale.MinGrace = 0.1;
            zgSignalPane.YAxis.Scale.MaxGrace = 0.1;

            // Tell ZedGraph to refigure the
            // axes since the data have changed
            zgc.AxisChange();
            zgc.Refresh();
        }

        /// <summary>
        /// Returns the board in waveform mode to histogram acquisition, then tells the owner to
        /// drop its reference to this window.
        /// </summary>
        private void Signals_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mLastConfiguredChannel != null) ConfigureBoard(mLastConfiguredChannel, CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram);
            m_parent.MakeSignalsFNull();
            Dispose(true);
        }

        /// <summary>
        /// Refills the four data curves from the polled sample arrays in Mc2Settings, then moves
        /// each cursor onto the nearest sample at or before its X position on its chosen trace.
        /// </summary>
        public void DrawSignals()
        {       
            // The sample period is scaled by 1/1000 so that X values match the axis labelled in
            // microseconds. For example, a tsample of 4 gives a step of 0.004 per sample.
            double ts = (Mc2Settings.tsample / 1000);

            // On the first draw with NS = 1000 and a step of 0.004, the record spans 4, so red is
            // placed at 1.33 and lime at 2.67. Each cursor keeps its current Y.
            if (setCursorsOnFirstDraw)
            {
                setCursorsOnFirstDraw = false;

                double full_interval_us = Mc2Settings.NS * ts;
                cursorRed.SetPosition(full_interval_us / 3, cursorRed.GetPositionY());
                cursorLime.SetPosition(full_interval_us * 2.0 / 3, cursorLime.GetPositionY());
            }

            // Digital traces are drawn in bands that depend on the current Y view, so zooming
            // moves them. At -110..110: trace_height = 44, digital 1 sits on -105.6 and digital 2
            // on -17.6, and a digital value of 1 lifts each trace by 44.
            double ymin = zgSignalPane.YAxis.Scale.Min;
            double trace_height = (zgSignalPane.YAxis.Scale.Max - ymin) / 5;
            double analog1_offset = ymin + 0.1 * trace_height;
            double analog2_offset = analog1_offset + 2 * trace_height;

            // Slots 2 to 5 are the data curves made by AllocateSignal. Slots 0 and 1 are the
            // cursors and stay untouched.
            zgSignalPane.CurveList[2].Clear();
            zgSignalPane.CurveList[3].Clear();
            zgSignalPane.CurveList[4].Clear();
            zgSignalPane.CurveList[5].Clear();
            
            // The analog samples are scaled by the per-trace full-scale factors in Mc2Settings.
            // All four curves share the same X for each sample index.
            for (int i = 0; i < Mc2Settings.NS; i++)
            {
                double x = (double)i * ts;
                zgSignalPane.CurveList[2].AddPoint(new PointPair(x, Mc2Settings.anologTraces[0][i] * Mc2Settings.at1FullScale));
                zgSignalPane.CurveList[3].AddPoint(new PointPair(x, Mc2Settings.anologTraces[1][i] * Mc2Settings.at2FullScale));
                zgSignalPane.CurveList[4].AddPoint(new PointPair(x, Mc2Settings.digitalTraces[0][i] * trace_height + analog1_offset));
                zgSignalPane.CurveList[5].AddPoint(new PointPair(x, Mc2Settings.digitalTraces[1][i] * trace_height + analog2_offset));
            }

            // The cursor positions are combo indices 0 to 3 (Analog 1, Analog 2, Digital 1,
            // Digital 2). Adding 2 skips the two cursor slots.
            int cursorRedIndex = 0;
            cursorRedIndex = 2 + Mc2Settings.cursorRedPos;
            int cursorLimeIndex = 0;
            cursorLimeIndex = 2 + Mc2Settings.cursorLimePos;

            updateCursor(cursorRed, cursorRed.GetPositionX(), zgSignalPane.CurveList[cursorRedIndex] as LineItem);
            updateCursor(cursorLime, cursorLime.GetPositionX(), zgSignalPane.CurveList[cursorLimeIndex] as LineItem);

            // Refreshes the cursor readout labels after the cursors have snapped to the new data.
            cursorsDetails(cursorRed.GetPositionX(), cursorLime.GetPositionX(), cursorRed.GetPositionY(), cursorLime.GetPositionY());

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Rebuilds the four data curves as flat zero lines, one per trace, each as long as the
        /// configured record. Each curve is named from the selected probe and colored from the
        /// settings file, and the view is then reset to full scale.
        /// </summary>
        public void AllocateSignal()
        {
            // Removes every curve above index 1, keeping the two cursors in their slots.
            if (zgSignalPane.CurveList.Count > 2)
            {
                for (int idx = zgSignalPane.CurveList.Count - 1; idx > 1; idx--)
                {
                    zgSignalPane.CurveList.RemoveAt(idx);
                }
            }

            Color Line_Color = Color.Red;
            Color Line_Color2 = Color.Blue;
            Color Line_Color3 = Color.Green;
            Color Line_Color4 = Color.Brown;

            // Colors come from the first row of the "colors" table in the settings XML. All four
            // assignments happen after all four reads, so any read failure leaves all four
            // defaults in place and shows the error.
            if (System.IO.File.Exists(m_parent.BaseSettingsFilePath))
            {
                try
                {
                    // Recupero colori delle tracce del segnale
                    DataSet ds = new DataSet();
                    ds.ReadXml(m_parent.BaseSettingsFilePath);

                    string atn1 = ds.Tables["colors"].Rows[0]["AnalogTrace1"].ToString();
                    string atn2 = ds.Tables["colors"].Rows[0]["AnalogTrace2"].ToString();
                    string dtr1 = ds.Tables["colors"].Rows[0]["DigitalTrace1"].ToString();
                    string dtr2 = ds.Tables["colors"].Rows[0]["DigitalTrace2"].ToString();

                    Line_Color = Color.FromName(atn1);
                    Line_Color2 = Color.FromName(atn2);
                    Line_Color3 = Color.FromName(dtr1);
                    Line_Color4 = Color.FromName(dtr2);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Loading waveforms' colors from " + m_parent.BaseSettingsFilePath);
                }
            }

            // Four passes create slots 2 to 5 in order: analog 1, analog 2, digital 1, digital 2.
            for (int idx = 0; idx < 4; idx++)
            {
                PointPairList list = new PointPairList();
                int recordLength = 0;
                double tsample = 0;

                if (mSelectedChannel != null)
                {
                    tsample = (double)mSelectedChannel.board.boardInfo.TSample;
                }

                // A zero sample period (no channel) gives zero points and avoids the division.
                // Example: a record length of 8000 with a TSample of 4 gives 2000 points spaced
                // 0.004 apart.
                if (tsample != 0)
                {
                    recordLength = (int)(Mc2Settings.recordLength / tsample);
                }

                double conversionFactor = tsample / 1000;
                for (int i = 0; i < recordLength; i++)
                {
                    double x = General.IntToDouble(i) * conversionFactor;
                    double y = 0;

                    list.Add(x, y);
                }

                Color lineColor = Line_Color;
                string name = "";

                // The color is assigned before the name lookup, so an index outside a name array
                // still keeps the right color. Only the name falls back to UNKNOWN.
                try
                {
                    if (idx == 0)
                    {
                        int index = (int)Mc2Settings.analogTrace1;
                        name = (string)AnalogTrace1Names[index];
                    }
                    else if (idx == 1)
                    {
                        lineColor = Line_Color2;
                        int index = (int)Mc2Settings.analogTrace2;
                        name = (string)AnalogTrace2Names[index];
                    }
                    else if (idx == 2)
                    {
                        lineColor = Line_Color3;
                        int index = (int)Mc2Settings.digitalTrace1;
                        name = (string)DigitalTrace1Names[index];
                    }
                    else if (idx == 3)
                    {
                        lineColor = Line_Color4;
                        int index = (int)Mc2Settings.digitalTrace2;
                        name = (string)DigitalTrace2Names[index];
                    }
                }
                catch (Exception)
                {
                    name = "UNKNOWN";
                }

                LineItem myCurve = zgSignalPane.AddCurve(name, list, lineColor, SymbolType.None);
                myCurve.Line.Fill = new Fill(Color.Transparent, Color.Transparent, 45F);
                // Forward steps hold each sample's value until the next sample, which suits
                // sampled and digital data.
                myCurve.Line.StepType = StepType.ForwardStep;
                myCurve.Symbol.Fill = new Fill(Color.White);
                myCurve.Symbol.Size = 1;
            }

            cursorRed.IsVisible = true;
            cursorLime.IsVisible = true;

            // Resets the view to the new record's full X range and to ±FULL_SCALE on Y.
            UnZoomAll();

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Drops the data curves but keeps the two cursors. It then hides the cursors and clears
        /// the readout.
        /// </summary>
        public void DeAllocateCurves()
        {
            if (zgSignalPane.CurveList.Count > 1)
            {
                for (int idx = zgSignalPane.CurveList.Count - 1; idx > 1; idx--)
                {
                    zgSignalPane.CurveList.RemoveAt(idx);
                }
            }

            // With cursors enabled the labels show the NaN symbol. With cursors disabled,
            // cursorsDetails shows zeros instead.
            cursorsDetails(double.NaN, double.NaN, double.NaN, double.NaN);

            cursorRed.IsVisible = false;
            cursorLime.IsVisible = false;

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Maps key codes to the view actions: vertical zoom in and out, horizontal zoom in and out
        /// (two codes each), one-step unzoom, and full reset.
        /// </summary>
        private void zgSignal_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == 38) ZoomIn();
            if (e.KeyValue == 40) ZoomOut();
            if (e.KeyValue == 107 || e.KeyValue == 187) ZoomHIn();
            if (e.KeyValue == 109 || e.KeyValue == 189) ZoomHOut();
            if (e.KeyValue == 80) UnZoom();
            if (e.KeyValue == 82) UnZoomAll();
        }

        /// <summary>
        /// Widens the Y range around its center by 10%, but the setters clamp it to ±FULL_SCALE. At
        /// -110..110 the computed -121..121 is clamped back, so the view does not change.
        /// </summary>
        public void ZoomOut()
        {
            double centery = (zgSignalPane.YAxis.Scale.Max + zgSignalPane.YAxis.Scale.Min) / 2;
            double deltay = (zgSignalPane.YAxis.Scale.Max - zgSignalPane.YAxis.Scale.Min) / 2;

            double new_ymin = centery - 1.1 * deltay;
            double new_ymax = centery + 1.1 * deltay;

            setMinY(new_ymin);
            setMaxY(new_ymax);

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Narrows the X range around its center to 90%. For example, 0..4 becomes 0.2..3.8.
        /// </summary>
        public void ZoomHIn()
        {
            double centerx = (zgSignalPane.XAxis.Scale.Max + zgSignalPane.XAxis.Scale.Min) / 2;
            double deltax = (zgSignalPane.XAxis.Scale.Max - zgSignalPane.XAxis.Scale.Min) / 2;

            double new_xmin = centerx - 0.9 * deltax;
            double new_xmax = centerx + 0.9 * deltax;

            setMinX(new_xmin);
            setMaxX(new_xmax);

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Narrows the Y range around its center to 90%. For example, -110..110 becomes -99..99.
        /// </summary>
        public void ZoomIn()
        {
            double centery = (zgSignalPane.YAxis.Scale.Max + zgSignalPane.YAxis.Scale.Min) / 2;
            double deltay = (zgSignalPane.YAxis.Scale.Max - zgSignalPane.YAxis.Scale.Min) / 2;

            double new_ymin = centery - 0.9 * deltay;
            double new_ymax = centery + 0.9 * deltay;

            setMinY(new_ymin);
            setMaxY(new_ymax);

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        public void ZoomHOut()
        {
            double centerx = (zgSignalPane.XAxis.Scale.Max + zgSignalPane.XAxis.Scale.Min) / 2;
            double deltax = (zgSignalPane.XAxis.Scale.Max - zgSignalPane.XAxis.Scale.Min) / 2;

            double new_xmin = centerx - 1.1 * deltax;
            double new_xmax = centerx + 1.1 * deltax;

            setMinX(new_xmin);
            setMaxX(new_xmax);

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Binary search over the points, which are expected in ascending X, for the index i where
        /// Points[i].X &lt;= x &lt; Points[i+1].X. With points at X = 0, 1, 2, 3, 4 and x = 2.5,
        /// the first midpoint is 2 and is returned. It returns -1 when the bounds close to adjacent
        /// indices without a match.
        /// </summary>
        private int getPointIndex(LineItem li, double x)
        {
            int result;
            int lower = 0;
            int upper = li.Points.Count - 1;
            result = (upper + lower) >> 1;

            // Each pass moves whichever bound lies on the wrong side of x to the midpoint.
            while (!(li.Points[result].X <= x && li.Points[result + 1].X > x))
            {
                if (li.Points[result].X > x)
                {
                    upper = result;
                }
                else
                {
                    lower = result;
                }
                if (upper - lower <= 1)
                {
                    result = -1;
                    break;
                }
                result = (upper + lower) >> 1;
            }
            return result;
        }

        /// <summary>
        /// Snaps the cursor onto the sample of the given curve at or before x. If the search finds
        /// nothing, the cursor keeps its old position.
        /// </summary>
        private void updateCursor(SignalInspectorCursor cursor, double x, LineItem otherline)
        {
            int i = getPointIndex(otherline, x);
            // A -1 from getPointIndex leaves the cursor where it is.
            if (i < 0)
            {
                return;
            }
            PointPair point = otherline[i];
            cursor.SetPosition(point.X, point.Y);

        }

        /// <summary>
        /// When cursors are enabled, a plain click moves the red cursor and a Shift-click moves the
        /// lime cursor, each onto its chosen trace. Returning true ends ZedGraph's handling of the
        /// click; returning false lets its default mouse handling continue.
        /// </summary>
        private bool zgSignal_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (Mc2Settings.cursorsEnabled)
            {
                bool shiftSelected = false;

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    shiftSelected = true;
                }
                else
                {
                    shiftSelected = false;
                }

                // Fewer than three curves means only the cursors exist, so there is no trace to
                // snap to.
                if (zgSignalPane.CurveList.Count < 3)
                {
                    return true;
                }

                PointF ptF = e.Location;
                // Clicks outside the plotting area are consumed without moving a cursor.
                if (sender.MasterPane.FindChartRect(ptF) == null)
                {
                    return true;
                }

                // Refresh is allowed for the duration of the click and then put back to its
                // previous state.
                bool oRef = this.GetZedGraphPreventRefresh();
                this.SetZedGraphPreventRefresh(false);

                // Converts the pixel location into graph units through the first pane and stores
                // them in xx and yy.
                sender.MasterPane[0].ReverseTransform(ptF, out xx, out yy);
                int i = 2;
                SignalInspectorCursor cursor;
                if (!shiftSelected)
                {
                    i = 2 + Mc2Settings.cursorRedPos;
                    cursor = cursorRed;
                }
                else
                {
                    i = 2 + Mc2Settings.cursorLimePos;
                    cursor = cursorLime;
                }

                // The cursor moves only when the click X is within [0, last sample X) of a
                // non-empty target curve.
                if (i >= 0 && i < zgSignalPane.CurveList.Count &&
                    zgSignalPane.CurveList[i].Points.Count > 0
                    && xx < zgSignalPane.CurveList[i].Points[zgSignalPane.CurveList[i].Points.Count - 1].X
                    && xx >= 0)
                {
                    updateCursor(cursor, xx, zgSignalPane.CurveList[i] as LineItem);

                    // Stores the cursor back into its own slot: 0 for red, 1 for lime.
                    zgSignalPane.CurveList[shiftSelected ? 1 : 0] = cursor;
                }

                cursorsDetails(cursorRed.GetPositionX(), cursorLime.GetPositionX(), cursorRed.GetPositionY(), cursorLime.GetPositionY());

                this.SetZedGraphPreventRefresh(oRef);
                zgSignal.Refresh();
                zgSignal.AxisChange();
            }

            // With cursors disabled, ZedGraph handles the click as usual.
            return false;
        }

        /// <summary>
        /// Opens help using the sender's Tag. For this form, the designer sets the Tag to a help
        /// page name.
        /// </summary>
        private void Signals_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_parent.ShowHelpWindow((sender as Control).Tag.ToString());

            hlpevent.Handled = true;
        }

        /// <summary>
        /// Replaces ZedGraph's default-scale and undo-all entries with this form's own items, so
        /// that every reset goes through the clamping setters.
        /// </summary>
        private void zgSignal_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // Cancello le voci di struip dei menù che desidero
            List<ToolStripItem> myMenuItems = new List<ToolStripItem>();

            // cull the menu items: default UnZoom
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if ((string)item.Tag == "set_default")
                {
                    myMenuItems.Add(item);
                }
                if ((string)item.Tag == "undo_all")
                {
                    myMenuItems.Add(item);
                }
            }

            // The removals happen after the loop, because removing items from the collection while
            // enumerating it would break the enumeration.
            if (myMenuItems.Count > 0)
            {
                for (int i = 0; i < myMenuItems.Count; i++)
                {
                    menuStrip.Items.Remove(myMenuItems[i]);
                }
            }

            // Add the UnZoom menu item
            ToolStripMenuItem unzoomItem = new ToolStripMenuItem();
            // The item gets the tag its own filter looks for, so it is removed and re-added every
            // time the menu opens instead of piling up.
            unzoomItem.Name = "undo_all";
            unzoomItem.Tag = "undo_all";
            unzoomItem.Text = "UnZoom All";
            unzoomItem.Click += new System.EventHandler(this.UnZoomAll);
            menuStrip.Items.Add(unzoomItem);

            ToolStripMenuItem yscaletodefaultItem = new ToolStripMenuItem();
            yscaletodefaultItem.Name = "Set_Y_Scale_to_Default";
            yscaletodefaultItem.Tag = "Set_Y_Scale_to_Default";
            yscaletodefaultItem.Text = "Set Y Scale [-100:+100]%";
            yscaletodefaultItem.Click += new System.EventHandler(this.SetYScaleToDefault);
            menuStrip.Items.Add(yscaletodefaultItem);

            ToolStripMenuItem xscaletodefaultItem = new ToolStripMenuItem();
            xscaletodefaultItem.Name = "Set_X_Scale_to_Default";
            xscaletodefaultItem.Tag = "Set_X_Scale_to_Default";
            xscaletodefaultItem.Text = "Set X Scale to Default";
            xscaletodefaultItem.Click += new System.EventHandler(this.SetXScaleToDefault);
            menuStrip.Items.Add(xscaletodefaultItem);

            // Set the Undo command to reflect the state of the graph
            if (zgSignalPane.IsZoomed)
            {
                // Undo-all is enabled only when the pane reports a zoom state.
                menuStrip.Items["undo_all"].Enabled = true;
            }
            else
            {
                menuStrip.Items["undo_all"].Enabled = false;
            }
        }

        /// <summary>
        /// Returns the largest last-point X among the data curves and ignores the cursors. This
        /// assumes each curve ends at its largest X.
        /// </summary>
        protected double getMaxX()
        {
            double maxx = double.MinValue;
            foreach (CurveItem curve in zgSignalPane.CurveList)
            {
                if (!(curve is SignalInspectorCursor) && curve.Points.Count > 0)
                {
                    double curvex = curve.Points[curve.Points.Count - 1].X;
                    if (maxx < curvex)
                    {
                        maxx = curvex;
                    }
                }
            }
            // With no data points, it returns Min + 1 so that the X range never collapses to zero
            // width.
            if (maxx != double.MinValue)
            {
                return maxx;
            }
            else
            {
                // Fallback when only the cursors exist or all curves are empty.
                return zgSignalPane.XAxis.Scale.Min + 1;
            }
        }

        protected double getMinX()
        {
            return 0;
        }

        protected double getMaxY()
        {
            return FULL_SCALE;
        }

        protected double getMinY()
        {
            return -FULL_SCALE;
        }

        /// <summary>
        /// The four setters clamp only toward the outer limits: X stays within 0 and the longest
        /// record, and Y stays within ±FULL_SCALE. They do not check that min stays below max.
        /// </summary>
        protected void setMaxX(double value)
        {
            double max = getMaxX();
            if (value > max)
            {
                value = max;
            }
            zgSignalPane.XAxis.Scale.Max = value;
        }

        protected void setMinX(double value)
        {
            double min = getMinX();
            if (value < min)
            {
                value = min;
            }
            zgSignalPane.XAxis.Scale.Min = value;
        }

        protected void setMaxY(double value)
        {
            double max = getMaxY();
            if (value > max)
            {
                value = max;
            }
            zgSignalPane.YAxis.Scale.Max = value;
        }

        protected void setMinY(double value)
        {
            double min = getMinY();
            if (value < min)
            {
                value = min;
            }
            zgSignalPane.YAxis.Scale.Min = value;
        }

        /// <summary>
        /// Full reset of both axes to their limits. The overload below lets the context menu call
        /// it.
        /// </summary>
        protected void UnZoomAll()
        {
            setMinX(getMinX());
            setMaxX(getMaxX());
            setMinY(getMinY());
            setMaxY(getMaxY());

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        protected void UnZoomAll(object sender, System.EventArgs e)
        {
            UnZoomAll();
        }

        /// <summary>
        /// Re-clamps the current view after ZedGraph restores an earlier zoom state that may lie
        /// outside the limits.
        /// </summary>
        protected void trimLimits()
        {
            setMinX(zgSignalPane.XAxis.Scale.Min);
            setMaxX(zgSignalPane.XAxis.Scale.Max);
            setMinY(zgSignalPane.YAxis.Scale.Min);
            setMaxY(zgSignalPane.YAxis.Scale.Max);
        }

        /// <summary>
        /// Steps back one zoom level through ZedGraph, then keeps the result inside the limits.
        /// </summary>
        protected void UnZoom()
        {
            zgSignal.ZoomOut(zgSignalPane);
            trimLimits();

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        protected void SetYScaleToDefault(object sender, System.EventArgs e)
        {
            setMinY(getMinY());
            setMaxY(getMaxY());

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        protected void SetXScaleToDefault(object sender, System.EventArgs e)
        {
            setMinX(getMinX());
            setMaxX(getMaxX());

            zgSignal.AxisChange();
            zgSignal.Refresh();
        }

        /// <summary>
        /// Applies on the first call and sets the flag, swallows the next call and clears the flag,
        /// and so on in alternation.
        /// </summary>
        private void nudOrTrackerValueChanged()
        {
            if (nudOrTrackerValueChange)
            {
                nudOrTrackerValueChange = false;
            }
            else
            {
                AutoApply();
                nudOrTrackerValueChange = true;
            }
        }

        /// <summary>
        /// Copies the probe selections and record-length slider into waveformParam. If either
        /// parameter-info query returns nonzero, it leaves waveformParam untouched.
        /// </summary>
        public void LoadWaveformParameters()
        {
            ParameterInfo recordLength;
            if (ConnectDevice.Instance.GetParameterInfo(mSelectedChannel.DPPLibChId, CAENDPP_ParamID_t.CAENDPP_ParamID_RecordLength, out recordLength) != 0)
                return;

            ParameterInfo preTrgThreshold;
            if (ConnectDevice.Instance.GetParameterInfo(mSelectedChannel.DPPLibChId, CAENDPP_ParamID_t.CAENDPP_ParamID_PreTrigger, out preTrgThreshold) != 0)
                return;

            //Virtual probes
            waveformParam.vp1 = General.Vp1(lstAnalogTrace1.SelectedItem);
            // General maps each selected item to the probe value the parameter object stores.
            waveformParam.vp2 = General.Vp2(lstAnalogTrace2.SelectedItem);
            waveformParam.dp1 = General.Dp1(cmbDigitalTrace1.SelectedItem);
            waveformParam.dp2 = General.Dp2(cmbDigitalTrace2.SelectedItem);
            //record length
            if (recordLength.Changeable)
            {
                // The slider position (0 to its Maximum of 3) is turned into a length by General,
                // using the limits reported for the record-length parameter. A fixed record length
                // uses the reported Maximum.
                waveformParam.recordLength = (decimal)General.IndexToRecordLengthNano(trbRecordLength.Value, recordLength, trbRecordLength.Maximum);
            }
            else
            {
                waveformParam.recordLength = (decimal)recordLength.Maximum;
            }
            //pre trigger
            if (preTrgThreshold.Changeable)
            {
                // Pre-trigger is a tenth of the record, clamped into the reported range. For
                // example, a record of 8000 gives 800, which drops to 500 if the maximum is 500.
                waveformParam.preTrigger = waveformParam.recordLength / new decimal(10);
                if ((double)waveformParam.preTrigger > preTrgThreshold.Maximum)
                    waveformParam.preTrigger = (decimal)preTrgThreshold.Maximum;

                if ((double)waveformParam.preTrigger < preTrgThreshold.Minimum)
                {
                    waveformParam.preTrigger = (decimal)preTrgThreshold.Minimum;
                }
            }
            else
            {
                waveformParam.preTrigger = (decimal)preTrgThreshold.Maximum;
            }
        }

        /// <summary>
        /// Captures the monitor-output toggle, the probe and the board channel number of
        /// mSelectedChannel.
        /// </summary>
        public void LoadMonOutParameters()
        {
            monOutParam.enabled = gbeMonOutSettings.Checked;
            monOutParam.mop = General.Mop(cmbMonOutProbe.SelectedItem);
            monOutParam.channel = mSelectedChannel.boardChNum;
        }

        /// <summary>
        /// Captures the energy-skim toggle and the LLD/ULD values from the numeric boxes.
        /// </summary>
        public void LoadEnergySkimParameters()
        {
            energySkimParam.Enabled = gbeEnergySkim.Checked;
            energySkimParam.LLD = nudEnergySkimLLD.Value;
            energySkimParam.ULD = nudEnergySkimULD.Value;
        }

        /// <summary>
        /// Reverse of LoadWaveformParameters: selects, in each list, the probe equal to the stored
        /// value, and sets the slider from the stored record length.
        /// </summary>
        public void FillWaveformParameters()
        {
            ParameterInfo recordLength;
            if (ConnectDevice.Instance.GetParameterInfo(mSelectedChannel.DPPLibChId, CAENDPP_ParamID_t.CAENDPP_ParamID_RecordLength, out recordLength) != 0)
                return;

            // Suppresses AutoApply while selections change programmatically. If the parameter
            // query fails, the method returns before this flag is set.
            preventAutoApply = true;
            //Virtual probes
            foreach (VirtualProbe item in lstAnalogTrace1.Items)
            {
                // Comparison uses VirtualProbe.Equals against a probe built from the stored value.
                // If nothing matches, the current selection stays.
                if (item.Equals(new VirtualProbe(waveformParam.vp1)))
                {
                    lstAnalogTrace1.SelectedItem = item;
                    break;
                }
            }
            foreach (VirtualProbe item in lstAnalogTrace2.Items)
            {
                if (item.Equals(new VirtualProbe(waveformParam.vp2)))
                {
                    lstAnalogTrace2.SelectedItem = item;
                    break;
                }
            }
            foreach (VirtualProbe item in cmbDigitalTrace1.Items)
            {
                if (item.Equals(new VirtualProbe(waveformParam.dp1)))
                {
                    cmbDigitalTrace1.SelectedItem = item;
                    break;
                }
            }
            foreach (VirtualProbe item in cmbDigitalTrace2.Items)
            {
                if (item.Equals(new VirtualProbe(waveformParam.dp2)))
                {
                    cmbDigitalTrace2.SelectedItem = item;
                    break;
                }
            }
            //record length
            if (recordLength.Changeable)
            {
                // The slider is enabled only when the record length can be changed.
                int iWaveformParam = General.DecimalToInt(waveformParam.recordLength);

                trbRecordLength.Enabled = true;
                trbRecordLength.Value = General.RecordLengthNanoToIndex(iWaveformParam, recordLength, trbRecordLength.Maximum);
            }
            else
            {
                trbRecordLength.Enabled = false;
            }
            preventAutoApply = false;
        }

        /// <summary>
        /// Shows the stored monitor-output state and probe without triggering AutoApply. Checking
        /// the group here also runs its confirmation handler.
        /// </summary>
        public void FillMonOutParameters()
        {
            preventAutoApply = true;

            gbeMonOutSettings.Checked = monOutParam.enabled;

            foreach (VirtualProbe item in cmbMonOutProbe.Items)
            {
                if (item.Equals(new VirtualProbe(monOutParam.mop)))
                {
                    cmbMonOutProbe.SelectedItem = item;
                    break;
                }
            }

            preventAutoApply = false;
        }

        /// <summary>
        /// Clamps a value into a NumericUpDown's range, because assigning an out-of-range Value
        /// throws.
        /// </summary>
        private decimal adjustValueForNUD(decimal value, NumericUpDown nud)
        {
            if (value < nud.Minimum) return nud.Minimum;
            if (value > nud.Maximum) return nud.Maximum;
            return value;
        }

        /// <summary>
        /// Sets both numeric boxes to the range 0 to nbins-1 of the channel's spectrum, with 32767
        /// when there is no channel or spectrum. It clamps the stored limits into that range before
        /// showing them.
        /// </summary>
        public void FillEnergySkimParameters()
        {
            preventAutoApply = true;
            
            int upperLimit = mSelectedChannel == null ? short.MaxValue : mSelectedChannel.spectrum == null ? short.MaxValue: mSelectedChannel.spectrum.nbins - 1;
            int lowerLimit = 0;

            nudEnergySkimLLD.Minimum = lowerLimit;
            nudEnergySkimLLD.Maximum = upperLimit;

            nudEnergySkimULD.Minimum = lowerLimit;
            nudEnergySkimULD.Maximum = upperLimit;

            // Clamping also updates the stored values. For example, with 4096 bins a stored ULD of
            // 8000 becomes 4095.
            energySkimParam.LLD = adjustValueForNUD(energySkimParam.LLD, nudEnergySkimLLD);
            energySkimParam.ULD = adjustValueForNUD(energySkimParam.ULD, nudEnergySkimULD);

            nudEnergySkimLLD.Value = energySkimParam.LLD;
            nudEnergySkimULD.Value = energySkimParam.ULD;
            gbeEnergySkim.Checked = energySkimParam.Enabled;
            preventAutoApply = false;
        }

        /// <summary>
        /// Shared by the Apply and Done buttons. Both apply, and the button's text decides whether
        /// the window also closes.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Apply();
            if ((sender as Control).Text == "Done")
            {
                Close();
            }
        }

        /// <summary>
        /// Enables Apply, Auto Apply and the Done button only when a channel is selected.
        /// </summary>
        public void UpdateFieldsEnabled()
        {
            if (Mc2Settings.SelectedChannel == null)
            {
                EnableDisableFields(false);
                return;
            }

            EnableDisableFields(true);
        }

        /// <summary>
        /// Loads the cursor settings into the controls, sets the enabled state, then runs the first
        /// channel load and apply.
        /// </summary>
        public void SignalInspectorLoad()
        {
            // Each cursor combo has four entries, so the stored positions must be 0 to 3.
            cmbCursorTrace1.SelectedIndex = Mc2Settings.cursorRedPos;
            cmbCursorTrace2.SelectedIndex = Mc2Settings.cursorLimePos;
            gbeCursors.Checked = Mc2Settings.cursorsEnabled;

            UpdateFieldsEnabled();

            OnActiveSpectrumChanged();
        }

        private void EnableDisableFields(bool state)
        {
            btnApply.Enabled = state;
            chkAutoApply.Enabled = state;

            updateDockingStateGUI(state);
        }

        /// <summary>
        /// Stops the board's acquisition, writes its configuration in the requested mode, and
        /// resumes it. A negative result from the stop is returned as is; otherwise the result of
        /// SetBoardConfiguration is returned, which callers treat as success when 0.
        /// </summary>
        public int ConfigureBoard(Channel CH, CAENDPP_AcqMode_t acqMode)
        {
            Board board = CH.board;
            int id = board.DPPLibBid;

            int iFreq = ConnectDevice.StopBoardAcquisition(board);
            if (iFreq < 0)
            {
                return iFreq;
            }

            // Event aggregation comes from the owner's GUI when an owner is present; otherwise the
            // board keeps its current value.
            if (m_parent != null)
            {
                board.hardcodedParameters.EventAggr = m_parent.GetEventAggregationFromGUI();
            }

            board.hardcodedParameters.acqMode = acqMode;
            // The board's DPP library id selects its entry in Mc2Settings.lcd.
            int status = Mc2Settings.lcd[id].SetBoardConfiguration(board);
            // Acquisition resumes with the value the stop returned, whether or not the
            // configuration succeeded.
            ConnectDevice.ResumeBoardAcquisition(board, (uint)iFreq);

            return status;
        }

        /// <summary>
        /// Pushes the UI state into the selected channel and its board, then switches that board to
        /// waveform acquisition. When the board differs from the one configured last, that board is
        /// first put back into histogram mode. Graph refresh is held off for the whole sequence.
        /// </summary>
        public void Apply()
        {
            bool oRef = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);

            try
            {
                // A failure while restoring the previous board stops the apply, so the new board
                // is not configured.
                if (mLastConfiguredChannel != null && mSelectedChannel != null && mLastConfiguredChannel.board != mSelectedChannel.board)
                {
                    int status = ConfigureBoard(mLastConfiguredChannel, CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram);

                    if (status != 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Cannot configure Board: ERR " + status, "Signal Inspector Apply", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                
                // UI to working copies, then working copies into the channel's stored parameter
                // objects, then to the hardware. The order matters because ConfigureBoard reads
                // the board's stored parameters.
                LoadWaveformParameters();
                LoadMonOutParameters();
                LoadEnergySkimParameters();

                WaveformParameters params1 = mSelectedChannel.board.waveformParameters;
                MonOutParameters monout1 = mSelectedChannel.board.monOutParameters;
                EnergySkimParameters energySkim1 = mSelectedChannel.dppParameters.energySkimParameters;

                waveformParam.CopyTo(params1);
                monOutParam.CopyTo(monout1);
                energySkimParam.CopyTo(energySkim1);

                // On failure mLastConfiguredChannel keeps pointing at the previous channel.
                int iStatus = ConfigureBoard(mSelectedChannel, CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform);
                if (iStatus != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Cannot configure Board: ERR " + iStatus, "Signal Inspector Apply", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The owner rebuilds the signal buffers for this board.
                m_parent.AllocateSignals(mSelectedChannel.board.DPPLibBid, true);

                //remember the last configure as we want to revert to histogram acquisition when the docking window is closed
                mLastConfiguredChannel = mSelectedChannel;

                // mantain full x scale
                setMaxX(getMaxX());

                // Cursor choices are stored in the global settings that DrawSignals and the mouse
                // handler read.
                Mc2Settings.cursorRedPos = cmbCursorTrace1.SelectedIndex;
                Mc2Settings.cursorLimePos = cmbCursorTrace2.SelectedIndex;
                Mc2Settings.cursorsEnabled = gbeCursors.Checked;
                cursorRed.IsVisible = Mc2Settings.cursorsEnabled;
                cursorLime.IsVisible = Mc2Settings.cursorsEnabled;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Signal Inspector Apply", MessageBoxButtons.OK);
            }
            // Runs on the early returns too, so a failed configuration never leaves the graph frozen.
            finally
            {
                SetZedGraphPreventRefresh(oRef);
            }
        }

        /// <summary>
        /// Applies on a control change only when Auto Apply is on, no Fill method is running, at
        /// least one device connection exists and a channel is selected. Passing force skips all
        /// four checks.
        /// </summary>
        public void AutoApply(bool force = false)
        {
            if (!force)
            {
                if (!autoApply || preventAutoApply || Mc2Settings.lcd.Count <= 0 || Mc2Settings.SelectedChannel == null)
                {
                    return;
                }
            }

            Apply();
        }

        /// <summary>
        /// Only records the toggle. It does not apply on its own.
        /// </summary>
        private void chkAutoApply_CheckedChanged(object sender, EventArgs e)
        {
            autoApply = chkAutoApply.Checked;
        }

        /// <summary>
        /// Shared by both digital trace combos.
        /// </summary>
        private void cmbGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        private void lstGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        /// <summary>
        /// Rebuilds the four trace lists and the monitor-output list from the board's probes,
        /// sorting each probe by its type, and disables any list left empty.
        /// </summary>
        private void UpdateVirtualProbesItems(Channel CH)
        {
            lstAnalogTrace1.Items.Clear();
            lstAnalogTrace2.Items.Clear();
            cmbDigitalTrace1.Items.Clear();
            cmbDigitalTrace2.Items.Clear();
            cmbMonOutProbe.Items.Clear();

            // The lists are cleared before this check, so a null channel leaves them empty.
            if (CH == null)
            {
                System.Windows.Forms.MessageBox.Show("Cannot Update Virtual Probes: Invalid Channel", "Virtual Probes Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Probes of an unknown type raise one message each and are left out.
            foreach (VirtualProbe vprobe in CH.board.boardInfo.virtualProbes)
            {
                VirtualProbe.VPType type = vprobe.GetProbeType();
                switch (type)
                {
                    case VirtualProbe.VPType.AnalogProbe1:
                        lstAnalogTrace1.Items.Add(vprobe);
                        break;
                    case VirtualProbe.VPType.AnalogProbe2:
                        lstAnalogTrace2.Items.Add(vprobe);
                        break;
                    case VirtualProbe.VPType.DigitalProbe1:
                        cmbDigitalTrace1.Items.Add(vprobe);
                        break;
                    case VirtualProbe.VPType.DigitalProbe2:
                        cmbDigitalTrace2.Items.Add(vprobe);
                        break;
                    case VirtualProbe.VPType.MonOutProbe:
                        cmbMonOutProbe.Items.Add(vprobe);
                        break;
                    default:
                        MessageBox.Show("Unknown probe type: " + vprobe.GetProbeType(), "Virtual Probes Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            if (lstAnalogTrace1.Items.Count == 0)
            {
                lstAnalogTrace1.Enabled = false;
            }
            else
            {
                lstAnalogTrace1.Enabled = true;
            }
            if (lstAnalogTrace2.Items.Count == 0)
            {
                lstAnalogTrace2.Enabled = false;
            }
            else
            {
                lstAnalogTrace2.Enabled = true;
            }
            if (cmbDigitalTrace1.Items.Count == 0)
            {
                cmbDigitalTrace1.Enabled = false;
            }
            else
            {
                cmbDigitalTrace1.Enabled = true;
            }
            if (cmbDigitalTrace2.Items.Count == 0)
            {
                cmbDigitalTrace2.Enabled = false;
            }
            else
            {
                cmbDigitalTrace2.Enabled = true;
            }
            if (cmbMonOutProbe.Items.Count == 0)
            {
                cmbMonOutProbe.Enabled = false;
            }
            else
            {
                cmbMonOutProbe.Enabled = true;
            }
        }

        /// <summary>
        /// Energy-skim toggles go through the same gated AutoApply path as the other controls.
        /// </summary>
        private void gbeEnergySkim_CheckedChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        private void trbRecordLength_ValueChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        /// <summary>
        /// The get/set pair lets callers save and restore the refresh suppression around their own
        /// work.
        /// </summary>
        public void SetZedGraphPreventRefresh(bool prevent)
        {
            zgSignal.PreventRefresh = prevent;
        }

        /// <summary>
        /// Reports false when the graph control is missing.
        /// </summary>
        public bool GetZedGraphPreventRefresh()
        {
            return zgSignal != null && zgSignal.PreventRefresh;
        }

        public void RefreshZedGraph()
        {
            zgSignal.Refresh();
        }

        /// <summary>
        /// The Done button is shown only while the window floats. Docked, it is hidden and
        /// disabled.
        /// </summary>
        private void updateDockingStateGUI(bool state)
        {
            if (this.DockState == WeifenLuo.WinFormsUI.Docking.DockState.Float)
            {
                btnDone.Visible = true;
                btnDone.Enabled = state;
            }
            else
            {
                btnDone.Visible = false;
                btnDone.Enabled = false;
            }
        }

        /// <summary>
        /// Re-evaluates the Done button whenever the dock state changes, enabling it when at least
        /// one channel is enabled.
        /// </summary>
        protected override void OnDockStateChanged(EventArgs e)
        {
            base.OnDockStateChanged(e);
            updateDockingStateGUI(Mc2Settings.atLeastOneChannelEnabled);
        }

        /// <summary>
        /// Asks for confirmation whenever the group becomes checked. Cancel unchecks it, which
        /// raises this event again with Checked false and so shows no second dialog. This handler
        /// does not call AutoApply.
        /// </summary>
        private void gbeMonOutSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (gbeMonOutSettings.Checked)
            {
                if (MessageBox.Show("WARNING: Enabling the Mon. Out will inject electrical noise into the input signal." + Environment.NewLine + "Do you wish to continue?", "Mon. Out enablement", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    gbeMonOutSettings.Checked = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Paints the full cells and a header with only background, border, foreground content,
        /// focus and selection. Marking the event handled stops the default painting.
        /// </summary>
        private void dgvCursors_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintCells(e.ClipBounds, DataGridViewPaintParts.All);
            e.PaintHeader(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                       
            e.Handled = true;
        }

        /// <summary>
        /// Shared by both energy-skim numeric boxes.
        /// </summary>
        private void nudGeneric_ValueChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        /// <summary>
        /// Fills the cursor readout with each cursor's time and height and with lime minus red for
        /// each.
        /// </summary>
        private void cursorsDetails(double x1, double x2, double y1, double y2)
        {
            // When cursors are disabled the readout shows zeros whatever is passed in.
            if (!Mc2Settings.cursorsEnabled)
            {
                x1 = 0;
                x2 = 0;
                y1 = 0;
                y2 = 0;
            }

            // Values are shown with at most two decimals, so 1.3333 shows as 1.33 and 2.0 as 2.
            lblCursorsTime1.Text = x1.ToString("0.##");
            lblCursorsTime2.Text = x2.ToString("0.##");
            lblCursorsHeight1.Text = y1.ToString("0.##");
            lblCursorsHeight2.Text = y2.ToString("0.##");
            // Example: red at 1.33 and lime at 2.67 give a time delta of 1.33.
            lblCursorsTimeD.Text = (x2 - x1).ToString("0.##");
            lblCursorsHeightD.Text = (y2 - y1).ToString("0.##");
        }
    }
}
