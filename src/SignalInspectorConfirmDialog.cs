/*
 * Builds a fixed-size confirmation form whose message names the channel's board and the channel
 * itself. When the form is shown modally, the OK and Cancel buttons each carry a DialogResult, so
 * clicking either one closes the form and hands that result back to the caller.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Asks to open the signal inspector on a channel, whose board then acquires waveforms instead
    /// of spectra. There must be a channel.
    /// </summary>
    public class SignalInspectorConfirmDialog : Form
    {
        public SignalInspectorConfirmDialog(Channel channel)
        {
            // The check comes before any control is built, because the message text dereferences
            // channel.board and channel.ToString().
            if (channel == null)
                throw new NoNullAllowedException("The signal inspector needs an online channel.");

            Label lblMessage = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            // Layout stays suspended while the controls are positioned, and it is resumed only
            // after every control has been added.
            SuspendLayout();

            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(340, 56);
            lblMessage.Text = "Open the signal inspector on " + channel.board.boardName + " - " + channel.ToString() +
                "? The board acquires waveforms while the inspector is open, and spectra again when it closes.";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(186, 76);
            btnOK.Text = "OK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(270, 76);
            btnCancel.Text = "Cancel";

            // Enter presses OK and Escape presses Cancel, so the keyboard gives the same two
            // results as the buttons.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 112);
            Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SignalInspectorConfirmDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Signal Inspector";
            ResumeLayout(false);
        }
    }
}
