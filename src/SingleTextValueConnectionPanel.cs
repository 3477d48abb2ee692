/*
 * One text box whose meaning is fixed by the connection type given at construction: Ethernet reads
 * it as an IPv4 address, and any other type reads it as a non-negative link number.
 * ConnectionParametersValid checks the trimmed text, and GetConnectionParameters turns it into a
 * CAENDPP_ConnectionParams_t. Every edit raises OnParameterChanged so validity can be checked
 * again. GetConnectionParameters relies on that check having passed, because int.Parse throws on
 * text that is not a number.
 */
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Connection parameter held in one text field: the IPv4 address of an Ethernet link, or the
    /// link number of a serial one. An empty or malformed value makes the parameters invalid.
    /// </summary>
    public class SingleTextValueConnectionPanel : IConnectionPanel
    {
        private Label lblValue;
        private TextBox txtValue;

        public SingleTextValueConnectionPanel(CAENDPP_ConnectionType type)
        {
            InitializeComponent();
            ConnectionType = type;
            lblValue.Text = type == CAENDPP_ConnectionType.CAENDPP_ETH ? "IP Address" : "Link Number";
        }

        public override bool ConnectionParametersValid
        {
            get
            {
                string text = txtValue.Text.Trim();
                if (ConnectionType == CAENDPP_ConnectionType.CAENDPP_ETH)
                {
                    IPAddress ip;
                    return text.Split('.').Length == 4 && IPAddress.TryParse(text, out ip) && ip.AddressFamily == AddressFamily.InterNetwork;
                }
                int link;
                // Empty text, non-numeric text or a negative value such as "-1" makes this false.
                return int.TryParse(text, out link) && link >= 0;
            }
        }

        public override CAENDPP_ConnectionParams_t GetConnectionParameters()
        {
            CAENDPP_ConnectionParams_t cp = new CAENDPP_ConnectionParams_t();
            cp.LinkType = ConnectionType;
            // The 256-byte buffer is allocated for every link type, so ETHAddress is never null
            // even for a serial link.
            cp.ETHAddress = new byte[256];
            if (ConnectionType == CAENDPP_ConnectionType.CAENDPP_ETH)
                General.CharArrayToByteArray(txtValue.Text.Trim().ToCharArray(), ref cp.ETHAddress);
            else
                cp.LinkNum = int.Parse(txtValue.Text.Trim());
            return cp;
        }

        private void InitializeComponent()
        {
            lblValue = new Label();
            txtValue = new TextBox();
            SuspendLayout();
            lblValue.Location = new Point(0, 3);
            lblValue.Size = new Size(90, 20);
            txtValue.Location = new Point(95, 0);
            txtValue.Size = new Size(150, 20);
            txtValue.Name = "txtValue";
            txtValue.TextChanged += (s, e) => OnParameterChanged();
            Controls.Add(lblValue);
            Controls.Add(txtValue);
            Name = "SingleTextValueConnectionPanel";
            Size = new Size(250, 24);
            ResumeLayout(false);
        }
    }
}
