/*
 * Drives the peak search of a Histogram: Search runs it with the two box values and redraws, and
 * whether it found ROIs decides whether Replace and Add are enabled. Each way out goes through
 * Implement, which passes the choice only through Mc2Settings.peakSearchOption, set before
 * ImplementPeakSearchedROIs is called. Closing without Replace or Add, by Cancel or the window's
 * close box, implements Cancel from FormClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Peak search on the active spectrum: the line width (sigma, in bins) and the threshold are
    /// set, Search shows the ROIs found, and Replace, Add or Cancel decides what becomes of them
    /// and of the ROIs the spectrum had.
    /// </summary>
    public class PeakSearchOptions : Form
    {
        private readonly Histogram m_histogram;
        /// <summary>
        /// Set by Implement so that the FormClosing raised by Close after Replace or Add does not
        /// implement Cancel a second time.
        /// </summary>
        private bool implemented;
        private NumericUpDown nudSigma;
        private NumericUpDown nudThreshold;
        private Button btnSearch;
        private Button btnReplace;
        private Button btnAdd;
        private Button btnCancel;

        public PeakSearchOptions(Histogram histogram, int numberOfBins)
        {
            InitializeComponent();
            m_histogram = histogram;
            // Sigma is limited to a quarter of the bins, at least 1: 1024 bins allow 256, and
            // under 8 bins the integer division leaves 1.
            nudSigma.Maximum = Math.Max(1, numberOfBins / 4);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            m_histogram.PeakSearch((double)nudSigma.Value, (double)nudThreshold.Value);
            m_histogram.RefreshZedGraph();
            // The result is read from the active spectrum's ROI list, so Replace and Add stay
            // disabled when the search finds nothing.
            bool found = Mc2Settings.ActiveSpectrum.ROI.Count > 0;
            btnReplace.Enabled = found;
            btnAdd.Enabled = found;
        }

        private void Implement(General.PeakSearchOption option)
        {
            implemented = true;
            Mc2Settings.peakSearchOption = option;
            m_histogram.ImplementPeakSearchedROIs();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Implement(General.PeakSearchOption.Replace);
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Implement(General.PeakSearchOption.Add);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PeakSearchOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without a choice restores the ROIs the spectrum had and re-enables the windows.
            if (!implemented)
                Implement(General.PeakSearchOption.Cancel);
        }

        private static NumericUpDown CreateNumeric(Point location, decimal min, decimal value, decimal increment)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = 1;
            nud.Increment = increment;
            nud.Location = location;
            nud.Minimum = min;
            nud.Maximum = 1000;
            nud.Size = new Size(80, 20);
            // Minimum and Maximum are set before Value so the start value lies inside the range.
            nud.Value = value;
            return nud;
        }

        private void InitializeComponent()
        {
            Label lblSigma = new Label();
            Label lblThreshold = new Label();
            nudSigma = CreateNumeric(new Point(120, 12), 0.5m, 3, 0.5m);
            nudThreshold = CreateNumeric(new Point(120, 42), 0.1m, 3, 0.5m);
            btnSearch = new Button();
            btnReplace = new Button();
            btnAdd = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblSigma.Location = new Point(12, 15);
            lblSigma.Size = new Size(105, 20);
            lblSigma.Text = "Sigma (bins)";
            lblThreshold.Location = new Point(12, 45);
            lblThreshold.Size = new Size(105, 20);
            lblThreshold.Text = "Threshold (sigma)";
            nudSigma.Name = "nudSigma";
            nudThreshold.Name = "nudThreshold";
            btnSearch.Location = new Point(215, 26);
            btnSearch.Text = "Search";
            btnSearch.Click += btnSearch_Click;
            btnReplace.Enabled = false;
            btnReplace.Location = new Point(12, 80);
            btnReplace.Text = "Replace";
            btnReplace.Click += btnReplace_Click;
            btnAdd.Enabled = false;
            btnAdd.Location = new Point(112, 80);
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;
            btnCancel.Location = new Point(212, 80);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;

            ClientSize = new Size(300, 115);
            Controls.AddRange(new Control[] { lblSigma, nudSigma, lblThreshold, nudThreshold, btnSearch, btnReplace, btnAdd, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PeakSearchOptions";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Peak Search";
            FormClosing += PeakSearchOptions_FormClosing;
            ResumeLayout(false);
        }
    }
}
