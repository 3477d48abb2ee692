/*
 * A three-button modal form records the user's choice in the static
 * Mc2Settings.deleteOrMakeOffline and then closes. The constructor resets that field to -1 first,
 * so closing the form any way other than the Delete or Keep Offline buttons leaves -1, meaning
 * nothing is done. Every button goes through Choose, which stores its code and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Asks what becomes of the spectra of a board being disconnected: deleted (0), kept as offline
    /// spectra (1), or nothing done (-1), left in Mc2Settings.deleteOrMakeOffline.
    /// </summary>
    public class WarningOnDisconnecting : Form
    {
        public WarningOnDisconnecting()
        {
            Label lblMessage = new Label();
            Button btnDelete = new Button();
            Button btnOffline = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            // The reset keeps a choice from an earlier dialog from carrying over when this one is
            // closed from its title bar.
            Mc2Settings.deleteOrMakeOffline = -1;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(340, 40);
            lblMessage.Text = "The board is being disconnected. Delete its spectra or keep them as offline spectra?";
            btnDelete.Location = new Point(12, 60);
            btnDelete.Size = new Size(105, 26);
            btnDelete.Text = "Delete";
            // Each lambda captures a fixed code: Delete stores 0, Keep Offline stores 1 and Cancel
            // stores -1.
            btnDelete.Click += (s, e) => Choose(0);
            btnOffline.Location = new Point(125, 60);
            btnOffline.Size = new Size(105, 26);
            btnOffline.Text = "Keep Offline";
            btnOffline.Click += (s, e) => Choose(1);
            btnCancel.Location = new Point(238, 60);
            btnCancel.Size = new Size(105, 26);
            btnCancel.Text = "Cancel";
            btnCancel.Click += (s, e) => Choose(-1);

            // Escape clicks btnCancel, which runs Choose(-1). Enter has no AcceptButton assigned.
            CancelButton = btnCancel;
            ClientSize = new Size(360, 100);
            Controls.AddRange(new Control[] { lblMessage, btnDelete, btnOffline, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WarningOnDisconnecting";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Disconnecting Board";
            ResumeLayout(false);
        }

        private void Choose(int choice)
        {
            // When the form is shown modally, Close makes the dialog result Cancel whichever
            // button was clicked, so the choice can be read only from this field.
            Mc2Settings.deleteOrMakeOffline = choice;
            Close();
        }
    }
}
