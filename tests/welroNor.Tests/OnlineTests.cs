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
            ui.Clear();
            ui.Run(() => ui.Main.CloseConnection());
            ui.Online();

            var online = ui.Run(() => Histogram.spectrumObjects.Where(s => s.channel != null).ToList());
            Assert.Equal(2, online.Count);
            Assert.All(online, s => Assert.Equal(1024, s.spectrumList.Count));
            XmlDocument doc = new XmlDocument();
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
            Thread.Sleep(1500);
            ui.Run(() => Ui.Call(ui.Main, "timerAcquisition_Tick", null, EventArgs.Empty));
            Spectrum s = ui.Active;
            double counts = ui.Run(() => s.spectrumList.Sum(p => p.Y));
            Assert.True(counts > 0 && s.realTime > 1, "counts " + counts + " real " + s.realTime);
            Assert.True(ui.Run(() => s.channel.acqState));

            ui.Run(() => Ui.Call(ui.Main, "tsbStopAll_Click", null, EventArgs.Empty));
            ui.Run(() => s.Process());
            Assert.False(ui.Run(() => s.channel.acqState));
        }
    }
}
