/*
 * Holds four labels that the main window updates through XPosition, YPosition and ChannelValue. A
 * user close only hides the window and tells the main window. When Mc2Settings.closingParentForm
 * is set, the close goes ahead. F1 opens the help page named in Tag.
 */
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Dockable readout of the pointer: its X (channel, or energy when calibrated) and the counts there.
    /// </summary>
    public class CursorPosition : DockContent
    {
        private readonly welroNorMain m_parent;
        private Label lblXCaption;
        private Label lblX;
        private Label lblYCaption;
        private Label lblY;

        public CursorPosition(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;
        }

        public void XPosition(string x)
        {
            lblX.Text = x;
        }

        public void YPosition(string y)
        {
            lblY.Text = y;
        }

        /// <summary>Caption of the X value: "Channel", or "Energy (unit)" while calibrated.</summary>
        public void ChannelValue(string caption)
        {
            // The colon is appended here, so callers pass the caption without it.
            lblXCaption.Text = caption + ":";
        }

        private void CursorPosition_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Tag is set to the help page name in InitializeComponent, which runs before any help
            // request can arrive.
            m_parent.ShowHelpWindow(Tag.ToString());
            hlpevent.Handled = true;
        }

        private void CursorPosition_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The cursor window is kept while the program runs: it is hidden and the main window
            // shows it again.
            if (Mc2Settings.closingParentForm)
                return;
            m_parent.MakeCursorFormHide();
            Hide();
            // Cancelling keeps the form and its controls alive, so this same instance can be shown
            // again later.
            e.Cancel = true;
        }

        private static Label CreateLabel(string text, Point location, int width, bool bold)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.Location = location;
            lbl.Size = new Size(width, 20);
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            if (bold)
                lbl.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            return lbl;
        }

        private void InitializeComponent()
        {
            lblXCaption = CreateLabel("Channel:", new Point(8, 8), 110, false);
            lblX = CreateLabel("", new Point(120, 8), 120, true);
            lblYCaption = CreateLabel("Counts:", new Point(260, 8), 60, false);
            lblY = CreateLabel("", new Point(320, 8), 120, true);
            SuspendLayout();
            ClientSize = new Size(460, 36);
            Controls.AddRange(new Control[] { lblXCaption, lblX, lblYCaption, lblY });
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            Name = "CursorPosition";
            TabText = "Cursor";
            Text = "Cursor";
            Tag = "Cursor.htm";
            FormClosing += CursorPosition_FormClosing;
            HelpRequested += CursorPosition_HelpRequested;
            ResumeLayout(false);
        }
    }
}
