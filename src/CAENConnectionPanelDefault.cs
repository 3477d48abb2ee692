/*
 * Builds three labelled text boxes that raise the base panel's parameter-changed notification on
 * every edit. It turns their text into a connection parameter structure for the link type given at
 * construction. Callers should check ConnectionParametersValid before GetConnectionParameters,
 * because the latter parses without checking.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Connection parameters of a USB or optical link: link number, CONET node and VME base
    /// address (hexadecimal). An empty or malformed field makes the parameters invalid.
    /// </summary>
    public class CAENConnectionPanelDefault : IConnectionPanel
    {
        private TextBox txtLinkNumber;
        private TextBox txtConetNode;
        private TextBox txtVMEBaseAddress;

        public CAENConnectionPanelDefault(CAENDPP_ConnectionType type)
        {
            InitializeComponent();
            ConnectionType = type;
        }

        public override bool ConnectionParametersValid
        {
            get
            {
                int i;
                uint u;
                // The same variable i is reused for both integers, and both must be non-negative.
                // The hex field accepts bare digits: "32100000" parses, while "0x32100000" does
                // not.
                return int.TryParse(txtLinkNumber.Text, out i) && i >= 0
                    && int.TryParse(txtConetNode.Text, out i) && i >= 0
                    && uint.TryParse(txtVMEBaseAddress.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out u);
            }
        }

        public override CAENDPP_ConnectionParams_t GetConnectionParameters()
        {
            CAENDPP_ConnectionParams_t cp = new CAENDPP_ConnectionParams_t();
            cp.LinkType = ConnectionType;
            // int.Parse throws FormatException on any text that ConnectionParametersValid rejects.
            cp.LinkNum = int.Parse(txtLinkNumber.Text);
            cp.ConetNode = int.Parse(txtConetNode.Text);
            cp.VMEBaseAddress = uint.Parse(txtVMEBaseAddress.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // The Ethernet address gets a zeroed 256-byte buffer rather than being left null.
            cp.ETHAddress = new byte[256];
            return cp;
        }

        private TextBox AddField(string caption, string value, int top)
        {
            Label lbl = new Label();
            lbl.Location = new Point(0, top + 3);
            lbl.Size = new Size(140, 20);
            lbl.Text = caption;
            TextBox txt = new TextBox();
            txt.Location = new Point(145, top);
            txt.Size = new Size(100, 20);
            txt.Text = value;
            // Every keystroke notifies listeners, so a hosting dialog can re-evaluate validity as
            // the user types.
            txt.TextChanged += (s, e) => OnParameterChanged();
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtLinkNumber = AddField("Link Number", "0", 0);
            txtConetNode = AddField("CONET Node", "0", 24);
            txtVMEBaseAddress = AddField("VME Base Address (hex)", "0", 48);
            Name = "CAENConnectionPanelDefault";
            Size = new Size(250, 70);
            ResumeLayout(false);
        }
    }
}
