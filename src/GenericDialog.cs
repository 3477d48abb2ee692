/*
 * Builds a fixed-size modal message form: the constructor sets the title and text, picks an icon
 * from the program resources by level, and creates the buttons through AddButton. Each button gets
 * a DialogResult, so clicking it closes a dialog shown with ShowDialog and leaves that result for
 * the caller.
 */
using System.Drawing;
using System.Windows.Forms;
using welroNor.Properties;

namespace welroNor
{
    /// <summary>
    /// The program's message box: an icon for the level, the message, and the buttons asked for.
    /// The button pressed is left in DialogResult.
    /// </summary>
    public class GenericDialog : Form
    {
        private PictureBox picIcon;
        private Label lblMessage;
        private FlowLayoutPanel pnlButtons;

        public GenericDialog(string title, string message, GD_Level level, GD_Buttons buttons)
        {
            InitializeComponent();
            Text = title;
            lblMessage.Text = message;
            switch (level)
            {
                case GD_Level.Error: picIcon.Image = Resources.GD_Error; break;
                case GD_Level.Info: picIcon.Image = Resources.GD_Info; break;
                case GD_Level.Question: picIcon.Image = Resources.GD_Question; break;
                // Any level other than Error, Info or Question, Warning included, gets the warning
                // icon.
                default: picIcon.Image = Resources.GD_Warning; break;
            }
            // The flow panel runs right to left, so the buttons are added last first.
            switch (buttons)
            {
                // Yes/No sets no CancelButton, so Esc has no button to press; Enter presses Yes.
                case GD_Buttons.YesNo:
                    AddButton("No", DialogResult.No);
                    AcceptButton = AddButton("Yes", DialogResult.Yes);
                    break;
                case GD_Buttons.YesNoCancel:
                    CancelButton = AddButton("Cancel", DialogResult.Cancel);
                    AddButton("No", DialogResult.No);
                    AcceptButton = AddButton("Yes", DialogResult.Yes);
                    break;
                // Any other value, OK included, gives OK and Cancel, with Enter on OK and Esc on
                // Cancel.
                default:
                    CancelButton = AddButton("Cancel", DialogResult.Cancel);
                    AcceptButton = AddButton("OK", DialogResult.OK);
                    break;
            }
        }

        private Button AddButton(string text, DialogResult result)
        {
            Button btn = new Button();
            btn.Text = text;
            // The name is the caption with a prefix, for example "btnYes".
            btn.Name = "btn" + text;
            btn.DialogResult = result;
            pnlButtons.Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            picIcon = new PictureBox();
            lblMessage = new Label();
            pnlButtons = new FlowLayoutPanel();
            SuspendLayout();

            picIcon.Location = new Point(12, 12);
            picIcon.Size = new Size(48, 48);
            picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            lblMessage.Location = new Point(70, 12);
            lblMessage.Size = new Size(300, 60);
            lblMessage.Name = "lblMessage";
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Height = 36;

            ClientSize = new Size(384, 116);
            Controls.AddRange(new Control[] { picIcon, lblMessage, pnlButtons });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GenericDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
