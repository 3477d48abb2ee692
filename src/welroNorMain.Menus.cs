/*
 * Menu and toolbar handlers for the main form cover connecting to an instance, opening the
 * calibration and run information windows, clearing spectra, keeping the two vertical autoscale
 * controls in step, and reconnecting the boards saved as the last connections. Both autoscale
 * handlers write the shared Mc2Settings.verticalAutoScale flag, copy it into the other control,
 * then call onAutoScaleChanged. Reconnect-last loads the saved connections and connects either one
 * remote instance or each local board, then the enabled channels of each saved board. On any
 * failure it saves the loaded connections back and closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;
using BarionControls;
using welroNor.Util;

namespace welroNor
{
    public partial class welroNorMain : Form
    {
        #region private methods

        private void tmiConnectInstance_Click(object sender, EventArgs e)
        {
            // Only one instance can be managed at a time, so a second connection is refused while
            // ConnectDevice.Instance is set.
            if (ConnectDevice.Instance != null)
                MessageBox.Show("System is currently managing another (local o remote) instance. Right now is possible to use a single instance.", "Connect to Instance", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                ConnectToInstanceForm dlg = new ConnectToInstanceForm(this);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The reconnect-last button is disabled only when the dialog returns OK.
                    SetReconnectLastEnabled(false);
                }
            }
        }

        private void tsmiADCCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                ADCCalibrationForm dlg = new ADCCalibrationForm();
                dlg.ShowDialog(this);
            }
            catch (InvalidStateException ex)
            {
                MessageBoxIcon iconType;
                // Maps the exception's message type to an icon; any type other than INFO or
                // WARNING shows as an error.
                switch (ex.MsgType)
                {
                    case InvalidStateException.MessageType.INFO: iconType = MessageBoxIcon.Information; break;
                    case InvalidStateException.MessageType.WARNING: iconType = MessageBoxIcon.Warning; break;
                    default: iconType = MessageBoxIcon.Error; break;
                }
                MessageBox.Show(ex.Message, "ADC Calibration", MessageBoxButtons.OK, iconType);
            }
        }

        private void runInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new form, bound to the spectrum active at that moment, is built only while the
            // window is closed; OpenCloseWindow then toggles it and updates runInfoOpen through
            // the ref.
            if (!runInfoOpen)
            {
                RunInfoF = new RunInformationForm(this, Mc2Settings.ActiveSpectrum);
            }

            OpenCloseWindow(RunInfoF, DockState.DockLeft, DockState.DockBottom, ref runInfoOpen, runInformationToolStripMenuItem);
        }

        private void resetAllSpectraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearAllSpectra();
        }

        private void resetActiveSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;
            // With no active spectrum there is nothing to clear.
            if (activeSpectrum != null)
                ClearSpectrum(activeSpectrum);
        }

        private void dockPanel1_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // Spectra View and Signal Inspector can't be open together: Cancel re-activates
            // SignalsF, OK closes it.
            if (dockPanel1.ActiveDocument == MainF && signalsOpen)
            {
                if (MessageBox.Show("In order to switch to Spectra View, Signal Inspector must be closed." + Environment.NewLine +
                    "Do you want to close Signal Inspector?", "Close Signal Inspector", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    dockPanel1.ActiveDocumentPane.ActiveContent = SignalsF;
                else
                    SignalsF.Close();
            }
        }

        private void onAutoScaleChanged()
        {
            if (Mc2Settings.ActiveSpectrum == null)
                return;
            // Refreshes are suppressed while relabelling and rescaling, then the caller's previous
            // setting is restored and one refresh is forced.
            bool preventRefresh = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);
            if (!Mc2Settings.verticalAutoScale)
                tsbAutoScaleVerticalRange.Text = "Enable Vertical AutoScale";
            else
            {
                tsbAutoScaleVerticalRange.Text = "Disable Vertical AutoScale";
                MainF.AutoScaleVerticalRange();
            }
            SetZedGraphPreventRefresh(preventRefresh);
            RefreshZedGraph();
        }

        private void tsbAutoScaleVerticalRange_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other control's Checked raises that control's handler too, which writes
            // the same value back and ends the chain.
            Mc2Settings.verticalAutoScale = tsbAutoScaleVerticalRange.Checked;
            autoScaleToolStripMenuItem.Checked = Mc2Settings.verticalAutoScale;
            onAutoScaleChanged();
        }

        private void autoScaleToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors tsbAutoScaleVerticalRange_CheckedChanged from the menu side.
            Mc2Settings.verticalAutoScale = autoScaleToolStripMenuItem.Checked;
            tsbAutoScaleVerticalRange.Checked = Mc2Settings.verticalAutoScale;
            onAutoScaleChanged();
        }

        private void tsbReconnectLast_Click(object sender, EventArgs e)
        {
            Connections connections = null;
            try
            {
                connections = LoadConnections();

                foreach (Connections.ConnectionParameters connPar in connections.connectionParameters)
                {
                    if (connPar.instanceType == Connections.InstanceType.Remote)
                    {
                        // A remote entry must be the only entry; for example, two saved entries
                        // with one remote throw here.
                        if (connections.connectionParameters.Count != 1)
                            throw new Exception("Inconsistent Last Connections: only one remote connection is allowed at a time.");

                        // Any non-zero result from ConnectInstance is turned into an exception so
                        // the catch block runs.
                        int err = ConnectInstance(connPar.connectionParameters, 23457);
                        if (err != 0)
                            throw new Exception("ConnectInstance failed with error " + err.ToString());

                        SetReconnectLastEnabled(false);
                        // Returning here skips the board and channel loop below.
                        return; // Can't have other than remote connections with remote connection.
                    }
                    else
                    {
                        int err = ConnectNewBoard(connPar.connectionParameters);
                        if (err != 0)
                            throw new Exception("ConnectNewBoard failed with error " + err.ToString());
                    }
                }

                foreach (Connections.Board b in connections.boards)
                {
                    // Each saved board must match a connectable board by model and serial.
                    Board board = General.GetBoardFromNameAndSerial(b.model, b.serial);
                    if (board == null)
                        throw new Exception("Board " + b.model + " S/N " + b.serial.ToString() + "Not found in the list of connectable boards.");

                    List<Channel> channels = new List<Channel>();
                    // A standalone board uses its own enabled channels, while any other board uses
                    // the saved channel entries, mapping each entry's index into board.channels.
                    if (board.IsStandalone)
                    {
                        foreach (Channel ch in board.channels)
                            if (ch.enabled)
                                channels.Add(ch);
                    }
                    else
                        foreach (Connections.Channel ch in b.channels)
                            if (ch.enabled)
                                channels.Add(board.channels[ch.index]);
                    ConnectChannels(channels);
                }
                SetReconnectLastEnabled(false);
            }
            catch (Exception ex)
            {
                // connections is null only when LoadConnections itself threw; otherwise the loaded
                // list is saved back before the connection is closed.
                if (connections != null)
                    SaveConnections(connections);
                CloseConnection();

                MessageBox.Show("An error occurred trying to reconnect last boards:\n" + ex.Message, "Reconnection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from the finaliser path;
            // the base class is always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }   
}
