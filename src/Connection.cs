/*
 * Lets the user connect one board in three steps: choose a device family, choose a connection type
 * allowed for that family, then fill in a parameter panel built for that type. A family change
 * rebuilds the type list, and that rebuilds the panel. A type change rebuilds only the panel.
 * Every rebuild and every ParameterChanged event from the panel re-checks whether Connect is
 * enabled. Connect passes the panel's parameters to the parent form. On success it connects the
 * board's enabled channels if the board is standalone, saves the connections, shows the board info
 * and locks the inputs. setConnectionLayout keeps m_connectionStatus in step with what the form
 * shows.
 */
using welroNor.Properties;
using welroNor.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
    public partial class Connection : Form
    {

        #region Enums
        /// <summary>
        /// The values below are matched in updateConnectionTypeComboBox to decide which connection
        /// types the Connection combo offers.
        /// </summary>
        public enum ConnectableBoardFamilies
        {
            [Description("X724/80/81/82")]
            X724Like,
            [Description("X730/25")]
            X730Like,
            [Description("X770")]
            X770,
            [Description("GammaStream")]
            GAMMA_STREAM,
            [Description("Hexagon")]
            HEXAGON,
            [Description("Red Eagle")]
            RED_EAGLE,
            [Description("Hawk Eye")]
            HAWK_EYE,
        }
        #endregion

        #region Enums
        /// <summary>
        /// Written only by setConnectionLayout and read from outside through ConnStatus.
        /// </summary>
        public enum ConnectionStatus
        {
            DISCONNECTED,
            CONNECTED,
            ERROR
        }
        #endregion

        #region Fields
        /// <summary>
        /// The main form, which performs the actual board connection, the channel connection and
        /// the saving of connections.
        /// </summary>
        private welroNorMain m_parent;
        /// <summary>
        /// The current parameter panel. It is null when no connection type is selected or the type
        /// has no panel case, and Connect stays disabled while it is null.
        /// </summary>
        private IConnectionPanel m_connectionPanel;

        private ConnectionStatus m_connectionStatus;
        #endregion

        #region Properties     
        public ConnectionStatus ConnStatus { get { return m_connectionStatus; } }
        #endregion

        #region Constructor
        public Connection(welroNorMain pForm)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            // Primero Initializecomponent
            m_parent = pForm;

            #region Boards
            // Configure Board Comboboxes
            // Device family combobox
            cmbDeviceFamily.Items.Clear();
            cmbDeviceFamily.Items.AddRange(NamedEnums.ConnectableBoardFamilies);
            // With no family selected, the type list stays empty and no parameter panel is built.
            cmbDeviceFamily.SelectedItem = null;

            // Connectiontype Combobox
            updateConnectionTypeComboBox();
            #endregion

            // Pone la layout de la connection
            setConnectionLayout(ConnectionStatus.DISCONNECTED);

        }
        #endregion

        #region Panels
        /// <summary>
        /// Update the Parameters Groupbox
        /// </summary>
        private void updateConnectionPanel()
        {
            // Clear the Controls of the Parameters Groupbox
            gbxParameters.Controls.Clear();
            // Destroy the panel
            if (m_connectionPanel != null)
            {
                // The old panel control was already removed by Controls.Clear above, so only the
                // reference is dropped here.
                m_connectionPanel = null;
            }
            // Create new ConnectionPanel
            if (cmbType.SelectedItem != null)
            {
                // The items were added by updateConnectionTypeComboBox as
                // NamedEnum<CAENDPP_ConnectionType> wrappers, so the cast yields the enum value.
                CAENDPP_ConnectionType type = (cmbType.SelectedItem as NamedEnum<CAENDPP_ConnectionType>).Value;
                // USB and optical link share the default panel, while Ethernet and serial use a
                // single text value panel. Any other type leaves the panel null, which keeps
                // Connect disabled.
                switch (type)
                {
                    case CAENDPP_ConnectionType.CAENDPP_USB:
                    case CAENDPP_ConnectionType.CAENDPP_PCI_OpticalLink:
                        m_connectionPanel = new CAENConnectionPanelDefault(type);                       
                        break;
                    case CAENDPP_ConnectionType.CAENDPP_ETH:
                    case CAENDPP_ConnectionType.CAENDPP_Serial:
                        m_connectionPanel = new SingleTextValueConnectionPanel(type);
                        break;
                }
            }

            // Add new ConnectionPanel
            if (m_connectionPanel != null)
            {
                // Re-enables the group, which setConnectionLayout disables after a successful
                // connection.
                gbxParameters.Enabled = true;
                // Add ConnectionParameters ParameterChanged EventHandler
                m_connectionPanel.ParameterChanged += onParameterChanged;
                // Get Insertpoint calculation
                int left = (gbxParameters.Size.Width - (m_connectionPanel as Control).Size.Width) / 2;
                // Centres the panel inside the 405x91 group. For example, a 300x60 panel gets left
                // (405-300)/2 = 52 and top (91-60)/2 = 15, because integer division truncates.
                int top = (gbxParameters.Size.Height - (m_connectionPanel as Control).Size.Height) / 2;
                // Insert the parameter panel
                (m_connectionPanel as Control).Location = new Point(left, top);
                gbxParameters.Controls.Add((Control)m_connectionPanel);                
            }
            // Enable/Disable Connect Button
            btnConnect_EnableDisable();
        }


        private void updateConnectionTypeComboBox()
        {
            cmbType.Items.Clear();
            if (cmbDeviceFamily.SelectedItem != null)
            {
                // Each family below offers only its own subset of connection types.
                NamedEnum<CAENDPP_ConnectionType>[] connectionTypes = (NamedEnum<CAENDPP_ConnectionType>[])NamedEnums.ConnectionType.Clone();

                ConnectableBoardFamilies boardFamily = (cmbDeviceFamily.SelectedItem as NamedEnum<ConnectableBoardFamilies>).Value;
                // X724 and X730 families get USB and optical link. GammaStream and Hawk Eye get
                // Ethernet only. X770, Hexagon and Red Eagle get Ethernet and serial. Any other
                // value adds nothing, so the type combo ends up disabled.
                switch (boardFamily)
                {
                    case ConnectableBoardFamilies.X724Like:
                    case ConnectableBoardFamilies.X730Like:
                        cmbType.Items.AddRange(NamedEnums.FromElementsArray(
                            CAENDPP_ConnectionType.CAENDPP_USB,
                            CAENDPP_ConnectionType.CAENDPP_PCI_OpticalLink)
                         );
                        break;
                    case ConnectableBoardFamilies.GAMMA_STREAM:
                    case ConnectableBoardFamilies.HAWK_EYE:
                        cmbType.Items.AddRange(NamedEnums.FromElementsArray(
                            CAENDPP_ConnectionType.CAENDPP_ETH)
                         );
                        break;
                    case ConnectableBoardFamilies.X770:
                    case ConnectableBoardFamilies.HEXAGON:
                    case ConnectableBoardFamilies.RED_EAGLE:
                        cmbType.Items.AddRange(NamedEnums.FromElementsArray(
                            CAENDPP_ConnectionType.CAENDPP_ETH,
                            CAENDPP_ConnectionType.CAENDPP_Serial)
                         );
                        break;
                    default:
                        break;
                }
            }

            // Enable comboboxtype only when cmbBoard has items
            cmbType.Enabled = cmbType.Items.Count > 0;
            lblType.Enabled = cmbType.Enabled;

            // Only when ComboboxType is enabled
            updateConnectionPanel();
        }

        /// <summary>
        /// Connect is enabled only when a panel exists and reports valid parameters.
        /// </summary>
        private void btnConnect_EnableDisable()
        {
            // Controlla se la PArameter Panel è valida
            if (m_connectionPanel != null)
            {
                btnConnect.Enabled = m_connectionPanel.ConnectionParametersValid;
            }
            else
            {
                btnConnect.Enabled = false;
            }
        }
        #endregion

        #region ButtonEvents
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Assumes a family is selected. With none selected, the as-cast yields null and reading
        /// Value throws.
        /// </summary>
        private Connection.ConnectableBoardFamilies SelectedBoardFamily
        {
            get
            {
                return (cmbDeviceFamily.SelectedItem as NamedEnum<Connection.ConnectableBoardFamilies>).Value;
            }
        }

        /// <summary>
        /// Relies on Connect being enabled only while m_connectionPanel is non-null. A return code
        /// of 0 means success, and any other code is shown in the status label.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            int retCode;

            // 2. Now create Connection Params
            CAENDPP_ConnectionParams_t connectionParameters = m_connectionPanel.GetConnectionParameters();                        
            // 3. Perform Connection
            retCode = m_parent.ConnectNewBoard(connectionParameters);
          

            if (retCode == 0)
            {
                // Only when 1 board will be connected and it is an standalone board
                if (Histogram.boardParameters.Count > 0)
                {
                    // The last entry is taken as the board just connected. If the list is empty,
                    // the channel step is skipped.
                    var last = Histogram.boardParameters[Histogram.boardParameters.Count - 1];
                    // For Standalone boards connect only if ch are enabled
                    if (last.IsStandalone)
                    {
                        // Only enabled channels are passed on, so the list can be empty.
                        List<Channel> chs = new List<Channel>();
                        // Collect the enabled channels
                        foreach (var ch in last.channels)
                                if (ch.enabled) chs.Add(ch);
                        
                        m_parent.ConnectChannels(chs);
                    }
                }

                // Saving happens before the layout switch, so the saved connections already
                // include the new board.
                m_parent.SaveConnections();

                setConnectionLayout(ConnectionStatus.CONNECTED);

            }
            else
            {
                // For example, a return code of -5 makes the label read "Connection Error (-5)".
                setConnectionLayout(ConnectionStatus.ERROR, retCode);
            }
        }
        #endregion

        #region ConnectionPanelEvents
        private void showBoardInfo(BoardInfo boardInfo)
        {
            // A null value hides the info table and disables its group; this is how the
            // DISCONNECTED and ERROR layouts clear it.
            if (boardInfo == null)
            {
                tlpBoardInfos.Visible = false;
                gbxBoardInfos.Enabled = false;
                return;

            }
            lblModelNameValue.Text = boardInfo.modelName;
            lblSerialNumberValue.Text = boardInfo.serialNumber;
            lblChannelsValue.Text = boardInfo.channels;
            lblAMC_FirmwareRelValue.Text = boardInfo.AMC_FirmwareRel;
            lblROC_FirmwareRelValue.Text = boardInfo.ROC_FirmwareRel;
            lblLicenseValue.Text = boardInfo.license;
            gbxBoardInfos.Enabled = true;
            tlpBoardInfos.Visible = true;
        }

        /// <summary>
        /// The default code of -100 appears in the text only in the ERROR case, and that case here
        /// is always called with the real return code.
        /// </summary>
        private void setConnectionLayout(ConnectionStatus status, int code = -100)
        {
            bool enabled;
            enabled = true;
            switch (status)
            {
                case ConnectionStatus.CONNECTED:
                    pibConnectionStatus.Image = Resources.ON;
                    lblConnectionStatus.Text = "Connected";
                    btnConnect.Visible = false;
                    // The last index of Mc2Settings.lcd is taken as the newly connected board.
                    BoardInfo boardInfo = ConnectDevice.Instance.GetDPPBoardInfo(Mc2Settings.lcd.Count - 1);                   
                    showBoardInfo(boardInfo);
                    // After a connection the family, type and parameter inputs are locked and
                    // Connect is hidden, which leaves only Close.
                    enabled = false;
                    break;
                case ConnectionStatus.DISCONNECTED:
                    pibConnectionStatus.Image = Resources.HV_LED_OFF;
                    lblConnectionStatus.Text = "Disconnected";
                    showBoardInfo(null);
                    break;
                case ConnectionStatus.ERROR:
                    pibConnectionStatus.Image = Resources.HV_LED_POS;
                    lblConnectionStatus.Text = "Connection Error (" + code.ToString() + ")";
                    showBoardInfo(null);
                    break;
            }


            // These assignments override the item-count rule that updateConnectionTypeComboBox
            // applies to the type combo.
            cmbDeviceFamily.Enabled = enabled;
            lblDeviceFamily.Enabled = enabled;            
            cmbType.Enabled = enabled;
            lblType.Enabled = enabled;
            gbxParameters.Enabled = enabled;

            // Save status
            m_connectionStatus = status;
        }
        #endregion
        #region Events
        private void cmbBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilding the type list also rebuilds the parameter panel and re-checks Connect.
            updateConnectionTypeComboBox();
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateConnectionPanel();
        }

        private void onParameterChanged(object sender, EventArgs e)
        {
            // Raised by the panel when its values change, so Connect follows the validity of the
            // parameters as they are edited.
            btnConnect_EnableDisable();
        }
        #endregion       
    }
}
