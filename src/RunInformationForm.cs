/*
 * Fills a two-column list whose rows are the Fields names in order, so value i in
 * RefreshInformation lands in row i. The Spectrum setter and the Refresh button both call
 * RefreshInformation, which reads the channel's acquisition info and its ADC temperature from
 * ConnectDevice.Instance, each in its own try block, and then writes every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Dockable window with the run information the library keeps for the channel of a spectrum:
    /// run state, elapsed time, events, dead time, gain stabilization, run id and ADC temperature.
    /// </summary>
    public class RunInformationForm : DockContent
    {
        private readonly welroNorMain m_parent;
        private Spectrum m_spectrum;
        private ListView lvInfo;
        private Button btnRefresh;

        private static readonly string[] Fields = { "Spectrum", "Acquisition Status", "Run State", "Run Loop", "Run ID", "Elapsed Time", "Total Events", "Dead Time", "Gain Stabilization", "ADC Temperature" };

        public RunInformationForm(welroNorMain pForm, Spectrum spectrum)
        {
            InitializeComponent();
            m_parent = pForm;
            // Set last, after InitializeComponent has made the rows, because the setter refreshes
            // them at once.
            Spectrum = spectrum;
        }

        public Spectrum Spectrum
        {
            get { return m_spectrum; }
            set
            {
                m_spectrum = value;
                RefreshInformation();
            }
        }

        /// <summary>Reads the run information of the spectrum's channel; an offline spectrum has none.</summary>
        public void RefreshInformation()
        {
            string[] values = new string[Fields.Length];
            for (int i = 1; i < values.Length; i++)
                values[i] = "";
            // Row 0 always shows the spectrum name; a null spectrum shows blank.
            values[0] = m_spectrum == null ? "" : m_spectrum.spectrumName;

            // Without a spectrum, a channel or a device instance, only the status row gets a
            // message.
            if (m_spectrum == null || m_spectrum.channel == null || ConnectDevice.Instance == null)
            {
                values[1] = "No run information: not an online spectrum.";
            }
            else
            {
                try
                {
                    CAENDPP_DAQInfo_t daq = ConnectDevice.Instance.GetDAQInfo(m_spectrum.channel);
                    values[1] = General.GetEnumDescription(daq.ACQStatus);
                    values[2] = General.GetEnumDescription(daq.RunState);
                    values[3] = daq.RunLoop.ToString();
                    values[4] = daq.RunID.ToString();
                    // Seconds become a TimeSpan, so 3725 s shows as 01:02:05.
                    values[5] = TimeSpan.FromSeconds(daq.RunElapsedTimeSec).ToString();
                    values[6] = daq.TotEvtCount.ToString();
                    // Dead time arrives in nanoseconds: 2,500,000,000 ns shows as 2.500 s with N3.
                    values[7] = (daq.DeadTimeNs / 1e9).ToString("N3") + " s";
                    values[8] = daq.GainStatus.ToString();
                }
                catch (Exception e)
                {
                    // A failure is reported in the status row; values written before it stay,
                    // later ones stay blank.
                    values[1] = e.Message;
                }
                // The library refuses the temperature while acquiring; that is the temperature row's own error.
                try
                {
                    double temp;
                    ConnectDevice.Instance.GetChannelTemperature(m_spectrum.channel, out temp);
                    values[9] = temp.ToString("N1") + " °C";
                }
                catch (Exception e)
                {
                    values[9] = e.Message;
                }
            }

            // Every row is overwritten, so values from an earlier refresh never remain.
            for (int i = 0; i < values.Length; i++)
                lvInfo.Items[i].SubItems[1].Text = values[i];
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshInformation();
        }

        private void RunInformationForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_parent.ShowHelpWindow(Tag.ToString());
            hlpevent.Handled = true;
        }

        private void RunInformationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells the main window the panel is hidden, then disposes it unless it is docked as a
            // document.
            m_parent.MakeRunInformationHide();
            if (DockState != DockState.Document)
                Dispose(true);
        }

        private void InitializeComponent()
        {
            lvInfo = new ListView();
            btnRefresh = new Button();
            SuspendLayout();

            lvInfo.Dock = DockStyle.Fill;
            lvInfo.View = View.Details;
            lvInfo.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvInfo.Columns.Add("Property", 130);
            lvInfo.Columns.Add("Value", 220);
            foreach (string field in Fields)
                lvInfo.Items.Add(new ListViewItem(new string[] { field, "" }));

            btnRefresh.Dock = DockStyle.Bottom;
            btnRefresh.Text = "Refresh";
            btnRefresh.Click += btnRefresh_Click;

            ClientSize = new Size(360, 260);
            Controls.Add(lvInfo);
            Controls.Add(btnRefresh);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            Name = "RunInformationForm";
            TabText = "Run Information";
            Text = "Run Information";
            Tag = "Run Information.htm";
            FormClosing += RunInformationForm_FormClosing;
            HelpRequested += RunInformationForm_HelpRequested;
            ResumeLayout(false);
        }
    }
}
