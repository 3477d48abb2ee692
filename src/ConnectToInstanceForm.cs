/*
 * Offers Ethernet and serial connection types. Each change of type replaces the parameter panel
 * with a new single-value panel and ties Connect's enabled state to that panel's validity. Connect
 * passes the panel's parameters to the main window and closes with OK only on kNoError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Attaches to a remote library instance, by the Ethernet address of its host or by the link
    /// number of a serial board, through welroNorMain.ConnectInstance. OK only when it succeeds.
    /// </summary>
    public class ConnectToInstanceForm : Form
    {
        private readonly welroNorMain m_parent;
        private ComboBox cmbType;
        private Panel pnlParameters;
        private Button btnConnect;
        private SingleTextValueConnectionPanel m_panel;

        public ConnectToInstanceForm(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;
            // Setting SelectedIndex fires cmbType_SelectedIndexChanged, so the first parameter
            // panel is created here.
            cmbType.Items.AddRange(Util.NamedEnums.FromElementsArray(CAENDPP_ConnectionType.CAENDPP_ETH, CAENDPP_ConnectionType.CAENDPP_Serial));
            cmbType.SelectedIndex = 0;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removes the previous panel from view before the new one is added in its place.
            pnlParameters.Controls.Clear();
            m_panel = new SingleTextValueConnectionPanel((cmbType.SelectedItem as Util.NamedEnum<CAENDPP_ConnectionType>).Value);
            m_panel.ParameterChanged += (s, ev) => btnConnect.Enabled = m_panel.ConnectionParametersValid;
            pnlParameters.Controls.Add(m_panel);
            btnConnect.Enabled = m_panel.ConnectionParametersValid;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int ret = m_parent.ConnectInstance(m_panel.GetConnectionParameters());
            Cursor.Current = Cursors.Default;
            // On any other return value the form stays open so the user can change parameters and
            // retry. No message is shown here.
            if (ret == CAENDPPlib_CS_Wrap.TaskHandler.kNoError)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Label lblType = new Label();
            cmbType = new ComboBox();
            pnlParameters = new Panel();
            btnConnect = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            lblType.Location = new Point(12, 15);
            lblType.Size = new Size(90, 20);
            lblType.Text = "Connection";
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Location = new Point(107, 12);
            cmbType.Size = new Size(150, 21);
            cmbType.Name = "cmbType";
            cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;
            pnlParameters.Location = new Point(12, 45);
            pnlParameters.Size = new Size(260, 30);
            btnConnect.Enabled = false;
            btnConnect.Location = new Point(116, 85);
            btnConnect.Text = "Connect";
            btnConnect.Click += btnConnect_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 85);
            btnCancel.Text = "Cancel";

            AcceptButton = btnConnect;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 120);
            Controls.AddRange(new Control[] { lblType, cmbType, pnlParameters, btnConnect, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectToInstanceForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connect to Instance";
            ResumeLayout(false);
        }
    }
}
