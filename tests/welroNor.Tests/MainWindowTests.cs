/*
 * Opens the N42 file and checks three things: the active spectrum's name and times, one row in the
 * spectra list grid, and the line's peak in the histogram pane's curves.
 */
using System.Linq;
using System.Windows.Forms;
using welroNor.Util;
using Xunit;

namespace welroNor.Tests
{
    public class MainWindowTests
    {
        private readonly Ui ui = Ui.Instance;

        [Fact]
        public void OpeningAFileShowsTheSpectrumInTheListAndTheHistogram()
        {
            ui.Clear();
            ui.Open(Files.N42());

            Spectrum s = ui.Active;
            Assert.Equal("Test1", s.spectrumName);
            Assert.Equal(1024, s.spectrumList.Count);
            Assert.Equal(100, s.realTime, 3);
            // Dead time is real minus live: 100 − 97.25 = 2.75.
            Assert.Equal(2.75, s.deadTime, 3);
            DataGridView list = ui.Run(() => (DataGridView)Ui.Field<CustomSelectionDataGridView>(Ui.Field<SpectraList>(ui.Main, "SpecListF"), "dgvSpectraList"));
            Assert.Equal(1, ui.Run(() => list.Rows.Count));
            // The spectrum is drawn over the whole range; its line peak lies in the curve of its ROI.
            var curves = ui.Run(() => Ui.Field<ZedGraph.GraphPane>(typeof(Histogram), "gpane").CurveList.ToList());
            // The test expects one curve with 1025 points, one more than the 1024 bins.
            Assert.Contains(curves, c => c.Points.Count == 1025);
            double peak = curves.Where(c => c.Points.Count > 2).Max(c => Enumerable.Range(0, c.Points.Count).Max(i => c.Points[i].Y));
            // The highest Y among curves of more than two points is the base 20 plus the line
            // height 1000 at bin 512.
            Assert.Equal(1020, peak);
        }
    }
}
