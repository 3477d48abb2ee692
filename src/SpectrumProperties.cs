/*
 * A horizontal split holds two two-column lists, one row for each name in SpectrumFields and
 * PeakFields. ShowSpectrumProperties, ShowPeakAndCountDetails and MakePeakAndCountDetailsNull all
 * write through SetValues, which matches values to rows by index. The order of the values passed
 * must therefore follow the order of the field arrays. The splitter distance is read as text and
 * set back through the two splitter methods, and closing the window clears the parent's reference
 * to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Properties;

namespace welroNor
{
    /// <summary>
    /// Dockable window with the active spectrum's properties in the upper pane and the figures of
    /// the ROI under the pointer in the lower pane. The splitter distance is kept in Splitters.xml.
    /// </summary>
    public class SpectrumProperties : DockContent
    {
        private readonly welroNorMain m_parent;
        private SplitContainer splitContainer;
        private ListView lvSpectrum;
        private ListView lvPeak;

        /// <summary>
        /// Row order here decides where each value lands, because SetValues writes values[i] into
        /// row i.
        /// </summary>
        private static readonly string[] SpectrumFields = { "Spectrum", "Mode", "Board", "Serial Number", "Channel", "Acquisition Mode", "Number of Bins", "Real Time", "Live Time", "Dead Time", "ICR", "OCR", "Counts", "Total Counts" };
        private static readonly string[] PeakFields = { "ROI", "Gross", "Net", "Net Rate", "Peak", "Centroid", "FWHM", "Uncertainty" };

        public SpectrumProperties(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;
            // The peak rows start out showing the null placeholder rather than staying blank.
            MakePeakAndCountDetailsNull();
        }

        public void SetSplitterDistance(int distance)
        {
            // A distance outside the range from 0 to the container height is ignored and the
            // current split is kept. With a height of 520, a stored 400 is applied and 600 is
            // dropped.
            if (distance > 0 && distance < splitContainer.Height)
                splitContainer.SplitterDistance = distance;
        }

        public void GetSplitterDistance(out string distance)
        {
            distance = splitContainer.SplitterDistance.ToString();
        }

        public void ShowSpectrumProperties(bool isOnline, string boardModel, string serialNumber, string channel, int numADCChannels,
            double realTime, double liveTime, double ICR, double OCR, double deadTimePerc,
            double histoCounts, double totalCounts, string spectrumName, bool boardInfo, CAENDPP_AcqMode_t AcqMode)
        {
            // Board fields are shown only for an online spectrum.
            string none = Resources.SpecPropNullID;
            // The fourteen values follow SpectrumFields, with numADCChannels filling "Number of
            // Bins". The four board rows depend on boardInfo, not on isOnline, which only selects
            // the Mode text. The acquisition mode shows its enum name with the CAENDPP_AcqMode_
            // prefix removed. Numbers are formatted in the current culture: realTime 1234.5
            // becomes "1,234.500 s" under N3.
            SetValues(lvSpectrum, spectrumName, isOnline ? "Online" : "Offline",
                boardInfo ? boardModel : none, boardInfo ? serialNumber : none, boardInfo ? channel : none,
                boardInfo ? AcqMode.ToString().Replace("CAENDPP_AcqMode_", "") : none,
                numADCChannels.ToString(), realTime.ToString("N3") + " s", liveTime.ToString("N3") + " s",
                deadTimePerc.ToString("N2") + " %", ICR.ToString("N2") + " Cnt/s", OCR.ToString("N2") + " Cnt/s",
                histoCounts.ToString("N0"), totalCounts.ToString("N0"));
        }

        public void ShowPeakAndCountDetails(string strUncertainty, string strCentoid, string strFWHMValue, string strRegionNo,
            string strGrossTotalList, string strNetTotalList, string strNetVsLive, string strPeak)
        {
            // The arguments are reordered to match PeakFields: the region comes first and the
            // uncertainty last, with " %" appended to it.
            SetValues(lvPeak, strRegionNo, strGrossTotalList, strNetTotalList, strNetVsLive, strPeak, strCentoid, strFWHMValue, strUncertainty + " %");
        }

        public void MakePeakAndCountDetailsNull()
        {
            // One placeholder is created for each peak row, so every row is overwritten.
            string[] values = new string[PeakFields.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = Resources.SpecPropNullID;
            SetValues(lvPeak, values);
        }

        private static void SetValues(ListView lv, params string[] values)
        {
            // Only as many rows as values are written, so passing fewer values leaves the later
            // rows untouched.
            for (int i = 0; i < values.Length; i++)
                lv.Items[i].SubItems[1].Text = values[i];
        }

        private static ListView CreateList(string[] fields)
        {
            ListView lv = new ListView();
            lv.Dock = DockStyle.Fill;
            lv.View = View.Details;
            lv.FullRowSelect = true;
            lv.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lv.Columns.Add("Property", 110);
            lv.Columns.Add("Value", 150);
            foreach (string field in fields)
                lv.Items.Add(new ListViewItem(new string[] { field, "" }));
            return lv;
        }

        private void SpectrumProperties_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Tag is set to "Properties.htm" in InitializeComponent, and marking the event handled
            // stops any further help processing.
            m_parent.ShowHelpWindow(Tag.ToString());
            hlpevent.Handled = true;
        }

        private void SpectrumProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The parent drops its reference before the window may be disposed; the disposal
            // happens only when the window is not in the Document dock state.
            m_parent.MakePropFNull();
            if (DockState != DockState.Document)
                Dispose(true);
        }

        /// <summary>
        /// The lists are created before the split container, and the splitter starts at 320 of a
        /// height of 520.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            lvSpectrum = CreateList(SpectrumFields);
            lvPeak = CreateList(PeakFields);
            splitContainer.SuspendLayout();
            SuspendLayout();

            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(lvSpectrum);
            splitContainer.Panel2.Controls.Add(lvPeak);
            splitContainer.Size = new Size(280, 520);
            splitContainer.SplitterDistance = 320;

            ClientSize = new Size(280, 520);
            Controls.Add(splitContainer);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            Name = "SpectrumProperties";
            TabText = "Properties";
            Text = "Properties";
            Tag = "Properties.htm";
            FormClosing += SpectrumProperties_FormClosing;
            HelpRequested += SpectrumProperties_HelpRequested;
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
