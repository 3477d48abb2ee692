/*
 * Builds a fixed About dialog entirely in its constructor. It holds a zoomed banner image from the
 * resources, a centred two-line label with the product name and version from the running
 * application, and an OK button.
 */
using System.Drawing;
using System.Windows.Forms;
using welroNor.Properties;

namespace welroNor
{
    /// <summary>
    /// The About box: banner, product name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            PictureBox picBanner = new PictureBox();
            Label lblProduct = new Label();
            Button btnOK = new Button();
            SuspendLayout();

            picBanner.Image = Resources.CAENBanner;
            picBanner.SizeMode = PictureBoxSizeMode.Zoom;
            picBanner.Location = new Point(12, 12);
            picBanner.Size = new Size(336, 80);
            lblProduct.Location = new Point(12, 100);
            lblProduct.Size = new Size(336, 40);
            // The newline puts the version on its own line. ProductName and ProductVersion come
            // from the application's assembly information, not from constants here.
            lblProduct.Text = Application.ProductName + "\nVersion " + Application.ProductVersion;
            lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(142, 150);
            btnOK.Text = "OK";

            // With OK as AcceptButton, Enter closes the dialog with DialogResult.OK.
            AcceptButton = btnOK;
            ClientSize = new Size(360, 185);
            Controls.AddRange(new Control[] { picBanner, lblProduct, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            ResumeLayout(false);
        }
    }
}
