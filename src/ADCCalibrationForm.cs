/*
 * Gathers, at construction, the board parameter entries whose slot in Mc2Settings.lcd is non-null
 * and lists them all checked. On Calibrate it asks ConnectDevice.Instance to calibrate each
 * checked board in turn. Results go into two lists and are reported in one message box, and then
 * the form closes whatever happened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Runs the ADC calibration of the connected boards that are checked. A board that is
    /// acquiring is refused. With no board connected the form is not built.
    /// </summary>
    public class ADCCalibrationForm : Form
    {
        private readonly List<Board> boards = new List<Board>();
        private CheckedListBox clbBoards;

        public ADCCalibrationForm()
        {
            // The loop stops at the shorter of the two lists, so index i names the same board in
            // both. The clbBoards items are later matched to boards by this same order.
            for (int i = 0; i < Mc2Settings.lcd.Count && i < Histogram.boardParameters.Count; i++)
            {
                if (Mc2Settings.lcd[i] != null)
                    boards.Add(Histogram.boardParameters[i]);
            }
            // Throwing from the constructor means the caller gets no form instance. The exception
            // carries an INFO message type.
            if (boards.Count == 0 || ConnectDevice.Instance == null)
                throw new InvalidStateException(InvalidStateException.MessageType.INFO, "No board connected.");

            InitializeComponent();
            foreach (Board board in boards)
                clbBoards.Items.Add(board.boardName, true);
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            List<string> done = new List<string>();
            List<string> failed = new List<string>();
            // Item i of clbBoards corresponds to boards[i] because items were added in list order
            // and are never reordered.
            for (int i = 0; i < boards.Count; i++)
            {
                if (!clbBoards.GetItemChecked(i))
                    continue;
                // A failure on one board, including the acquiring check, is caught here, so the
                // remaining checked boards are still attempted.
                try
                {
                    if (ConnectDevice.Instance.IsBoardAcquiring(boards[i]))
                        throw new InvalidStateException(InvalidStateException.MessageType.WARNING, boards[i].boardName + ": Can't calibrate ADC while acquisition is running.");
                    ConnectDevice.Instance.BoardADCCalibration(boards[i]);
                    done.Add(boards[i].boardName);
                }
                catch (Exception ex)
                {
                    // Only the message is kept; for the acquiring case it already includes the
                    // board name.
                    failed.Add(ex.Message);
                }
            }
            // If any board failed, only the failures are shown, as an error, even when other
            // boards succeeded. With nothing checked, no box appears.
            if (failed.Count > 0)
                MessageBox.Show(string.Join("\n", failed), "ADC Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (done.Count > 0)
                MessageBox.Show("ADC calibrated: " + string.Join(", ", done) + ".", "ADC Calibration", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Closes on every path, so a failed board needs the form reopened to retry.
            Close();
        }

        private void InitializeComponent()
        {
            clbBoards = new CheckedListBox();
            Button btnCalibrate = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            clbBoards.CheckOnClick = true;
            clbBoards.Location = new Point(12, 12);
            clbBoards.Size = new Size(260, 100);
            clbBoards.Name = "clbBoards";
            btnCalibrate.Location = new Point(116, 120);
            btnCalibrate.Text = "Calibrate";
            btnCalibrate.Click += btnCalibrate_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 120);
            btnCancel.Text = "Cancel";

            CancelButton = btnCancel;
            ClientSize = new Size(284, 155);
            Controls.AddRange(new Control[] { clbBoards, btnCalibrate, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ADCCalibrationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "ADC Calibration";
            ResumeLayout(false);
        }
    }
}
