/*
 * Works on a scratch copy of calibration points in Mc2Settings.channelEdit and countEdit. Add,
 * Modify and Remove change those lists and then rebuild the grid, and selecting a row copies its
 * point into the text boxes. Apply checks the point count, copies the scratch lists into
 * Mc2Settings.channel and count, stores the type on the active spectrum and has the histogram
 * recalculate. Every close clears the scratch lists, resets Mc2Settings.energyCalibrate and calls
 * ReleaseSpectrumList. RecalcCalibrationCoefficients is static and reads only the applied lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Edits the calibration points (channel, energy) of the active spectrum, kept in
    /// Mc2Settings.channelEdit/countEdit while the form is open. A click on the graph fills the
    /// channel. Apply copies the points to Mc2Settings.channel/count and recalculates the
    /// calibration as a line or a parabola.
    /// </summary>
    public class EnergyCalibrationForm : Form
    {
        private readonly Histogram m_histogram;
        private DataGridView dgvPoints;
        private TextBox txtChannel;
        private TextBox txtEnergy;
        private RadioButton rdoLinear;
        private RadioButton rdoQuadratic;

        public EnergyCalibrationForm(Histogram histogram)
        {
            InitializeComponent();
            m_histogram = histogram;
            // Any stored type other than Quadratic shows as Linear.
            rdoQuadratic.Checked = Mc2Settings.ActiveSpectrum.energyCalibration.LinearOrQuadratic == General.EnergyCalibrationType.Quadratic;
            rdoLinear.Checked = !rdoQuadratic.Checked;
            // The grid shows whatever the scratch lists already hold when the form opens.
            ReloadPoints();
        }

        /// <summary>
        /// Least-squares fit of the points in Mc2Settings.channel (x) and count (energy) into
        /// Mc2Settings.A (offset), B (linear) and C (quadratic term, 0 for a line), the order
        /// EnergyCalibration.Transform reads them in. With too few points for the type the degree
        /// drops to what the points allow; without points all are 0.
        /// </summary>
        public static void RecalcCalibrationCoefficients(General.EnergyCalibrationType type)
        {
            // Any extra entries in the longer of the two lists are ignored.
            int n = Math.Min(Mc2Settings.channel.Count, Mc2Settings.count.Count);
            // With quadratic and 2 points, degree is min(2, 1) = 1, a line. With 1 point, degree
            // is 0, so A equals that energy. With 0 points, degree is -1 and all coefficients stay
            // 0.
            int degree = Math.Min(type == General.EnergyCalibrationType.Quadratic ? 2 : 1, n - 1);
            double[] coefficients = new double[3];
            if (degree >= 0)
            {
                // Normal equations: sum(x^(i+j)) c_j = sum(y x^i), solved by Gaussian elimination.
                int size = degree + 1;
                // This is the augmented matrix: size columns of power sums plus one right-hand
                // column.
                double[,] m = new double[size, size + 1];
                for (int k = 0; k < n; k++)
                {
                    double x = Mc2Settings.channel[k];
                    double y = Mc2Settings.count[k];
                    for (int i = 0; i < size; i++)
                    {
                        for (int j = 0; j < size; j++)
                            m[i, j] += Math.Pow(x, i + j);
                        // For a line through (100, 50) and (200, 100), row 0 becomes [2, 300 |
                        // 150] and row 1 becomes [300, 50000 | 25000]. Solving gives A = 0 and B =
                        // 0.5.
                        m[i, size] += y * Math.Pow(x, i);
                    }
                }
                // Gauss-Jordan elimination clears each column above and below its pivot. The
                // matrix ends diagonal, and each coefficient is the right-hand value over its
                // diagonal entry.
                for (int col = 0; col < size; col++)
                {
                    // Partial pivoting takes the row with the largest magnitude in this column,
                    // which limits rounding error when channel powers grow large.
                    int pivot = col;
                    for (int row = col + 1; row < size; row++)
                        if (Math.Abs(m[row, col]) > Math.Abs(m[pivot, col]))
                            pivot = row;
                    for (int j = 0; j <= size; j++)
                    {
                        double t = m[col, j]; m[col, j] = m[pivot, j]; m[pivot, j] = t;
                    }
                    // A zero pivot skips elimination for this column. Its coefficient is then set
                    // to 0 below instead of dividing by zero.
                    if (m[col, col] == 0)
                        continue;
                    for (int row = 0; row < size; row++)
                    {
                        if (row == col) continue;
                        double f = m[row, col] / m[col, col];
                        for (int j = col; j <= size; j++)
                            m[row, j] -= f * m[col, j];
                    }
                }
                // Coefficients beyond the degree keep their initial 0, so C is 0 for a line.
                for (int i = 0; i < size; i++)
                    coefficients[i] = m[i, i] == 0 ? 0 : m[i, size] / m[i, i];
            }
            // A, B and C are overwritten on every call, even when there are no points.
            Mc2Settings.A = coefficients[0];
            Mc2Settings.B = coefficients[1];
            Mc2Settings.C = coefficients[2];
        }

        /// <summary>A click on the graph: the channel box takes the clicked channel.</summary>
        public void TextBoxesChannelAndCount(string channel)
        {
            double ch;
            // A parsable channel is rounded to two decimals, so "512.3456" becomes 512.35; other
            // text is copied unchanged. Focus then moves to the energy box.
            txtChannel.Text = double.TryParse(channel, out ch) ? Math.Round(ch, 2).ToString() : channel;
            txtEnergy.Focus();
        }

        private void ReloadPoints()
        {
            dgvPoints.Rows.Clear();
            // Relies on countEdit being at least as long as channelEdit. Every handler here
            // changes the two lists together.
            for (int i = 0; i < Mc2Settings.channelEdit.Count; i++)
                dgvPoints.Rows.Add(Mc2Settings.channelEdit[i], Mc2Settings.countEdit[i]);
        }

        private bool ReadPoint(out double channel, out double energy)
        {
            energy = 0;
            // TryParse assigns channel either way. Energy is preset because the || may skip its
            // parse.
            if (!double.TryParse(txtChannel.Text, out channel) || !double.TryParse(txtEnergy.Text, out energy))
            {
                MessageBox.Show("Enter a channel and an energy.", "Energy Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// With MultiSelect off there is at most one selected row, and -1 means none. Row indexes
        /// equal list indexes because the grid is rebuilt in list order.
        /// </summary>
        private int SelectedIndex { get { return dgvPoints.SelectedRows.Count > 0 ? dgvPoints.SelectedRows[0].Index : -1; } }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            double channel, energy;
            if (!ReadPoint(out channel, out energy))
                return;
            Mc2Settings.channelEdit.Add(channel);
            Mc2Settings.countEdit.Add(energy);
            // The grid is rebuilt from the lists after every change rather than edited in place,
            // which keeps rows and list indexes aligned.
            ReloadPoints();
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            double channel, energy;
            int index = SelectedIndex;
            if (index < 0 || !ReadPoint(out channel, out energy))
                return;
            Mc2Settings.channelEdit[index] = channel;
            Mc2Settings.countEdit[index] = energy;
            ReloadPoints();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
                return;
            Mc2Settings.channelEdit.RemoveAt(index);
            Mc2Settings.countEdit.RemoveAt(index);
            ReloadPoints();
        }

        private void dgvPoints_SelectionChanged(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            // The upper bound keeps a row index from reading past the end of the scratch lists.
            if (index < 0 || index >= Mc2Settings.channelEdit.Count)
                return;
            txtChannel.Text = Mc2Settings.channelEdit[index].ToString();
            txtEnergy.Text = Mc2Settings.countEdit[index].ToString();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            General.EnergyCalibrationType type = rdoQuadratic.Checked ? General.EnergyCalibrationType.Quadratic : General.EnergyCalibrationType.Linear;
            // A line needs 2 points and a parabola 3. This is stricter than
            // RecalcCalibrationCoefficients, which would lower the degree instead.
            int needed = type == General.EnergyCalibrationType.Quadratic ? 3 : 2;
            if (Mc2Settings.channelEdit.Count < needed)
            {
                MessageBox.Show("A " + type.ToString().ToLower() + " calibration needs at least " + needed + " points.", "Energy Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // New lists are made, so clearing the scratch lists in FormClosed leaves the applied
            // points intact.
            Mc2Settings.channel = new List<double>(Mc2Settings.channelEdit);
            Mc2Settings.count = new List<double>(Mc2Settings.countEdit);
            // The type is stored on the active spectrum before the histogram recalculates.
            Mc2Settings.ActiveSpectrum.energyCalibration.LinearOrQuadratic = type;
            m_histogram.RecalcCalibration();
            Close();
        }

        private void EnergyCalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, after Apply or Cancel, so any edits that were not applied are
            // discarded.
            Mc2Settings.energyCalibrate = false;
            Mc2Settings.channelEdit.Clear();
            Mc2Settings.countEdit.Clear();
            m_histogram.ReleaseSpectrumList();
        }

        private static Button CreateButton(string text, Point location, EventHandler click)
        {
            Button btn = new Button();
            btn.Location = location;
            btn.Text = text;
            btn.Click += click;
            return btn;
        }

        private void InitializeComponent()
        {
            dgvPoints = new DataGridView();
            Label lblChannel = new Label();
            Label lblEnergy = new Label();
            txtChannel = new TextBox();
            txtEnergy = new TextBox();
            rdoLinear = new RadioButton();
            rdoQuadratic = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)dgvPoints).BeginInit();
            SuspendLayout();

            dgvPoints.AllowUserToAddRows = false;
            dgvPoints.AllowUserToDeleteRows = false;
            dgvPoints.ReadOnly = true;
            dgvPoints.MultiSelect = false;
            dgvPoints.RowHeadersVisible = false;
            dgvPoints.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPoints.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPoints.Columns.Add("Channel", "Channel");
            dgvPoints.Columns.Add("Energy", "Energy");
            dgvPoints.Location = new Point(12, 12);
            dgvPoints.Size = new Size(220, 180);
            dgvPoints.Name = "dgvPoints";
            dgvPoints.SelectionChanged += dgvPoints_SelectionChanged;

            lblChannel.Location = new Point(245, 15);
            lblChannel.Size = new Size(55, 20);
            lblChannel.Text = "Channel";
            txtChannel.Location = new Point(305, 12);
            txtChannel.Size = new Size(80, 20);
            txtChannel.Name = "txtChannel";
            lblEnergy.Location = new Point(245, 42);
            lblEnergy.Size = new Size(55, 20);
            lblEnergy.Text = "Energy";
            txtEnergy.Location = new Point(305, 39);
            txtEnergy.Size = new Size(80, 20);
            txtEnergy.Name = "txtEnergy";
            rdoLinear.Location = new Point(245, 135);
            rdoLinear.Text = "Linear";
            rdoQuadratic.Location = new Point(245, 160);
            rdoQuadratic.Text = "Quadratic";

            ClientSize = new Size(400, 240);
            Controls.AddRange(new Control[] { dgvPoints, lblChannel, txtChannel, lblEnergy, txtEnergy,
                CreateButton("Add", new Point(245, 70), btnAdd_Click), CreateButton("Modify", new Point(325, 70), btnModify_Click),
                CreateButton("Remove", new Point(245, 100), btnRemove_Click), rdoLinear, rdoQuadratic,
                CreateButton("Apply", new Point(230, 205), btnApply_Click), CreateButton("Cancel", new Point(310, 205), (s, e) => Close()) });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "EnergyCalibrationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Energy Calibration";
            FormClosed += EnergyCalibrationForm_FormClosed;
            ((System.ComponentModel.ISupportInitialize)dgvPoints).EndInit();
            ResumeLayout(false);
        }
    }
}
