/*
 * Runs acquisition jobs through the main window with a board connected. Board spectra are told
 * apart from file spectra by a non-null channel, and most tests act on the active spectrum after
 * ui.Online. A run is started and left for a while with Thread.Sleep. The form's timer tick or
 * Spectrum.Process is then called by hand, so counts, times and states are read at a known point
 * rather than whenever the form timers fire. Each test that starts acquisition ends it before
 * finishing, by a stop command or by a preset.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using welroNor.Util;
using Xunit;

namespace welroNor.Tests
{
    /// <summary>Jobs with the (simulated) board: connecting, acquiring, presets, HV and the rest.</summary>
    public class OnlineTests
    {
        private readonly Ui ui = Ui.Instance;

        [Fact]
        public void ConnectingABoardAddsItsChannelsAndSavesTheConnection()
        {
            ui.Offline();
            ui.Online();

            var online = ui.Run(() => Histogram.spectrumObjects.Where(s => s.channel != null).ToList());
            // Two board channels, each with 1024 bins.
            Assert.Equal(2, online.Count);
            Assert.All(online, s => Assert.Equal(1024, s.spectrumList.Count));
            XmlDocument doc = new XmlDocument();
            // The connection file records the link type, a local instance and both channels as
            // enabled.
            doc.Load(ui.Run(() => ui.Main.ConnectionsFilePath));
            Assert.Equal("CAENDPP_USB", doc.SelectSingleNode("//Connections/ConnectionParameters/Parameters/LinkType").InnerText);
            Assert.Equal("Local", doc.SelectSingleNode("//Connections/ConnectionParameters/Parameters/InstanceType").InnerText);
            Assert.Equal(2, doc.SelectNodes("//Connections/Boards/Board/Channel[@enabled='True']").Count);
        }

        [Fact]
        public void StartingAllChannelsGrowsTheSpectraUntilStopped()
        {
            ui.Online();
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            // The sleep lets counts build up. The acquisition timer tick is then called directly
            // so the spectrum is read at once.
            Thread.Sleep(1500);
            ui.Run(() => Ui.Call(ui.Main, "timerAcquisition_Tick", null, EventArgs.Empty));
            Spectrum s = ui.Active;
            double counts = ui.Run(() => s.spectrumList.Sum(p => p.Y));
            // After 1.5 s there must be counts and more than 1 s of real time.
            Assert.True(counts > 0 && s.realTime > 1, "counts " + counts + " real " + s.realTime);
            Assert.True(ui.Run(() => s.channel.acqState));

            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
            ui.Run(() => s.Process());
            // After the stop command and Process, the channel reports not acquiring.
            Assert.False(ui.Run(() => s.channel.acqState));
        }
        /// <summary>
        /// Looks up the spectra list panel anew on each use.
        /// </summary>
        private SpectraList List { get { return Ui.Field<SpectraList>(ui.Main, "SpecListF"); } }

        [Fact]
        public void ReconnectLastBringsBackTheSavedChannels()
        {
            ui.Online();
            // As after a restart: the connections saved while the board was connected.
            string saved = ui.Run(() => ui.Main.ConnectionsFilePath);
            // The saved text is written back after ui.Offline. The reconnect then reads the
            // connection saved while the board was connected.
            string connections = File.ReadAllText(saved);
            ui.Offline();
            File.WriteAllText(saved, connections);
            // No board spectra remain before the reconnect, and afterwards both channels are back.
            Assert.Empty(ui.Run(() => Histogram.spectrumObjects.Where(s => s.channel != null).ToList()));
            ui.Run(() => Ui.Call(ui.Main, "tsbReconnectLast_Click", null, EventArgs.Empty));
            Assert.Equal(2, ui.Run(() => Histogram.spectrumObjects.Count(s => s.channel != null)));
        }

        [Fact]
        public void AttachingALoopbackInstanceAddsItsBoard()
        {
            ui.Offline();
            ui.WithDialog(() => Ui.Call(ui.Main, "tmiConnectInstance_Click", null, EventArgs.Empty), dialog => ui.Run(() =>
            {
                // The first instance type is picked, with the loopback address typed into the
                // first parameter row's txtValue box.
                Ui.Field<ComboBox>(dialog, "cmbType").SelectedIndex = 0;
                Ui.Field<Panel>(dialog, "pnlParameters").Controls[0].Controls["txtValue"].Text = "127.0.0.1";
                Ui.Field<Button>(dialog, "btnConnect").PerformClick();
                // Connect must set the dialog result to OK.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }));
            Assert.True(ui.Run(() => ConnectDevice.Instance.IsRemoteInstance));
            Assert.Equal(2, ui.Run(() => Histogram.spectrumObjects.Count(s => s.channel != null)));
            ui.Offline();
        }

        [Fact]
        public void OneChannelStartsAndStopsFromTheSpectraList()
        {
            ui.Online();
            Spectrum s = ui.Active;
            Spectrum other = ui.Run(() => Histogram.spectrumObjects.First(x => x.channel != null && x != s));
            // Starting from the list acts only on the active spectrum's channel, and the other
            // channel stays idle.
            ui.Run(() => Ui.Field<ToolStripButton>(List, "tsbStartAcquisition").PerformClick());
            Assert.True(ui.Run(() => s.channel.acqState));
            Assert.False(ui.Run(() => other.channel.acqState));
            ui.Run(() => Ui.Field<ToolStripButton>(List, "tsbStopAcquisition").PerformClick());
            Assert.False(ui.Run(() => s.channel.acqState));
            ui.Run(() => Ui.Field<ToolStripButton>(List, "tsbArmAcquisition").PerformClick());
            // Arm puts the channel in the Armed state as reported by the device, and a stop
            // follows.
            Assert.Equal(CAENDPP_AcqStatus_t.CAENDPP_AcqStatus_Armed, ui.Run(() => ConnectDevice.Instance.IsChannelAcquiring(s.channel.DPPLibChId)));
            ui.Run(() => Ui.Field<ToolStripButton>(List, "tsbStopAcquisition").PerformClick());
        }

        [Fact]
        public void ARealTimePresetStopsTheRun()
        {
            ui.Online();
            Spectrum s = ui.Active;
            ui.Run(() =>
            {
                ToolStripDropDownButton criteria = Ui.Field<ToolStripDropDownButton>(List, "tsbStopCriteria");
                // StopCriteriaClicked is called with the real-time menu item as the clicked item.
                Ui.Call(List, "StopCriteriaClicked", criteria, new ToolStripItemClickedEventArgs(Ui.Field<ToolStripMenuItem>(List, "realTimeToolStripMenuItem")));
                // A decimal time is taken and rounded to whole seconds.
                Ui.Field<ToolStripTextBox>(List, "txtStopCriteria").Text = "1.4";
                // Return in the text box applies the value.
                Ui.Call(List, "txtStopCriteria_KeyDown", null, new KeyEventArgs(Keys.Return));
            });
            Assert.Equal(StopCriteria.Real, ui.Run(() => s.StopCriteria));
            ui.Run(() => Ui.Field<ToolStripButton>(List, "tsbStartAcquisition").PerformClick());
            Thread.Sleep(1500);
            ui.Run(() => s.Process());
            Assert.False(ui.Run(() => s.channel.acqState));
            // 1.4 is rounded to 1 s, so after 1.5 s the run has stopped with a real time of 1.0.
            Assert.Equal(1.0, s.realTime, 2);
            // The channel's criterion is set back to manual with a value of 0 after the checks.
            ui.Run(() => ui.Main.SetStopCriteria(s, StopCriteria.Manual, 0));
        }

        [Fact]
        public void PausingStopsThePlotUpdateAndResumingRestartsIt()
        {
            ui.Online();
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            // Start enables the acquisition timer. Pause disables it and relabels the button, and
            // resume enables it again.
            System.Windows.Forms.Timer timer = Ui.Field<System.Windows.Forms.Timer>(ui.Main, "timerAcquisition");
            Assert.True(ui.Run(() => timer.Enabled));
            ui.Run(() => Ui.Call(ui.Main, "tsbPauseResume_Click", null, EventArgs.Empty));
            Assert.False(ui.Run(() => timer.Enabled));
            Assert.Equal("Resume Plot update", ui.Run(() => Ui.Field<ToolStripButton>(ui.Main, "tsbPauseUpdate").Text));
            ui.Run(() => Ui.Call(ui.Main, "tsbPauseResume_Click", null, EventArgs.Empty));
            Assert.True(ui.Run(() => timer.Enabled));
            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
        }

        [Fact]
        public void ResettingTheActiveSpectrumClearsItsCountsAfterConfirmation()
        {
            ui.Online();
            Spectrum s = ui.Active;
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            Thread.Sleep(500);
            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
            ui.Run(() => s.Process());
            // The short run must leave counts so that the reset can be seen.
            Assert.True(s.spectrumList.Sum(p => p.Y) > 0);

            // Cancel on the confirmation keeps the counts. OK, on a message about resetting the
            // curve, zeroes the counts and the real time.
            ui.Answer(() => ui.Main.ClearSpectrum(s), DialogResult.Cancel);
            ui.Run(() => s.Process());
            Assert.True(s.spectrumList.Sum(p => p.Y) > 0);
            Assert.Contains("reset this curve", ui.Answer(() => ui.Main.ClearSpectrum(s), DialogResult.OK));
            ui.Run(() => s.Process());
            Assert.Equal(0, s.spectrumList.Sum(p => p.Y));
            Assert.Equal(0, s.realTime);
        }

        [Fact]
        public void BoardInformationShowsTheConnectedBoard()
        {
            ui.Online();
            Spectrum s = ui.Active;
            // The board information must name the board model and show that it is simulated.
            string shown = ui.Answer(() => ui.Main.BoardInfo(s));
            Assert.Contains("DT5780", shown);
            Assert.Contains("SIMULATED", shown);
        }

        [Fact]
        public void TheAcquisitionSetupSendsTheThresholdAndSavesTheBoardFile()
        {
            ui.Online();
            Spectrum s = ui.Active;
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            AcquisitionSetup setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            ui.Run(() =>
            {
                // Threshold 345 is applied from the setup form. GetConfig is called before thr is
                // read, and a .cbs file named after the board must exist in the configuration
                // folder.
                Ui.Field<NumericUpDownSlider>(setup, "nslThreshold").Value = 345;
                Ui.Click(setup, "btnApply");
            });
            ui.Run(() => ConnectDevice.Instance.GetConfig(s.channel.board));
            Assert.Equal(345, ui.Run(() => s.channel.dppParameters.thr));
            string cbs = Path.Combine(ui.Run(() => ui.Main.ConfigurationDirPath), ui.Run(() => s.channel.board.boardName) + ".cbs");
            Assert.True(File.Exists(cbs), cbs);
            ui.Run(() => setup.Close());
        }

        [Fact]
        public void TheHvPanelPowersAChannelAndShowsItsVoltage()
        {
            ui.Online();
            ui.Run(() => Ui.Call(ui.Main, "hVChannelsToolStripMenuItem_Click", null, EventArgs.Empty));
            HVChannels panel = ui.Run(() => Ui.Field<HVChannels>(ui.Main, "HVChannelsF"));
            HVChannelControl control = ui.Run(() => panel.HVChannelControlList.First());
            ui.Run(() =>
            {
                // Ramp 500 and set voltage 100, then the channel button turns the channel on.
                Ui.Field<NumericUpDown>(control, "nudRamp").Value = 500;
                Ui.Field<NumericUpDown>(control, "nudVSET").Value = 100;
                Ui.Field<Button>(control, "btnCHN").PerformClick();
            });
            Assert.True(ui.Run(() => control.HVChannel.TurnedOn));
            // After 500 ms the HV timer tick is called by hand. The monitor must then read 100 and
            // the status ON.
            Thread.Sleep(500);
            ui.Run(() => Ui.Call(ui.Main, "timerHVChannels_Tick", null, EventArgs.Empty));
            Assert.Equal("100", ui.Run(() => Ui.Field<Label>(control, "lblVMON").Text));
            Assert.Equal("ON", ui.Run(() => Ui.Field<Label>(control, "lblSTATUS").Text));
            // A second click turns the channel off.
            ui.Run(() => Ui.Field<Button>(control, "btnCHN").PerformClick());
            Assert.False(ui.Run(() => control.HVChannel.TurnedOn));
        }

        [Fact]
        public void TheSignalInspectorDrawsTheWaveformsOfTheChannel()
        {
            ui.Online();
            ui.Answer(() => Ui.Call(ui.Main, "tsbSignalInspector_Click", null, EventArgs.Empty));
            Assert.True(ui.Run(() => Ui.Field<ToolStripButton>(ui.Main, "tsbSignalInspector").Checked));
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            // One inspector tick after the start must set NS above zero and give the first analog
            // trace a sample above 100.
            ui.Run(() => Ui.Call(ui.Main, "timerSignalInspector_Tick", null, EventArgs.Empty));
            Assert.True(Mc2Settings.NS > 0);
            Assert.True(Mc2Settings.anologTraces[0].Max() > 100);
            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
            // An offline spectrum made active leaves the inspector with no channel.
            ui.Open(Files.N42());
            ui.Run(() => welroNorMain.MainF.RemoveSpectrum(2, false));
            ui.Run(() => Ui.Call(ui.Main, "tsbSignalInspector_Click", null, EventArgs.Empty));
            // With no board channel active, the inspector's form field stays null.
            Assert.Null(Ui.Field<Signals>(ui.Main, "SignalsF"));
        }

        [Fact]
        public void AdcCalibrationRunsOnAStoppedBoardAndIsRefusedWhileAcquiring()
        {
            ui.Online();
            // A stopped board calibrates and reports success. Once the run has started, the same
            // button is refused with a message, and the run is stopped afterwards.
            string done = ui.WithDialog(() => Ui.Call(ui.Main, "tsmiADCCalibration_Click", null, EventArgs.Empty),
                form => Assert.Contains("ADC calibrated", ui.Answer(() => form.Controls.OfType<Button>().Single(b => b.Text == "Calibrate").PerformClick())));
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            ui.WithDialog(() => Ui.Call(ui.Main, "tsmiADCCalibration_Click", null, EventArgs.Empty),
                form => Assert.Contains("while acquisition is running", ui.Answer(() => form.Controls.OfType<Button>().Single(b => b.Text == "Calibrate").PerformClick())));
            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
        }

        [Fact]
        public void RunInformationShowsTheChannelRun()
        {
            ui.Online();
            ui.Run(() => Ui.Call(ui.Main, "runInformationToolStripMenuItem_Click", null, EventArgs.Empty));
            RunInformationForm info = ui.Run(() => Ui.Field<RunInformationForm>(ui.Main, "RunInfoF"));
            ListView lv = Ui.Field<ListView>(info, "lvInfo");
            // While stopped, row 4 reads 1 and row 9 a temperature of the form 35.x °C.
            Assert.Equal("1", ui.Run(() => lv.Items[4].SubItems[1].Text));
            Assert.Matches(@"^35\.\d °C$", ui.Run(() => lv.Items[9].SubItems[1].Text));
            // While acquiring, the temperature is refused in its own row and the status row keeps the run's status.
            ui.Run(() => Ui.Call(ui.Main, "tsbStartAll_Click", null, EventArgs.Empty));
            ui.Run(() => Ui.Click(info, "btnRefresh"));
            // During a run, row 9 carries the refusal and row 1 has no temperature text.
            Assert.Contains("while acquisition is running", ui.Run(() => lv.Items[9].SubItems[1].Text));
            Assert.DoesNotContain("temperature", ui.Run(() => lv.Items[1].SubItems[1].Text));
            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
            ui.Run(() => Ui.Call(ui.Main, "runInformationToolStripMenuItem_Click", null, EventArgs.Empty));
        }
    }
}
