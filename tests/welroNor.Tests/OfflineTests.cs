/*
 * Runs offline jobs on the Gaussian spectrum of Files, so every expected area, centroid or energy
 * can be worked out by hand from Files.Counts. Most tests start from OpenMin, which clears, picks
 * the simple background and simple peak-fitting menu entries and only then opens the N42 file.
 * Assertions read the Spectrum model, files written by SaveFile, the base settings XML, or the
 * static ZedGraph pane of Histogram. Several tests change static state shared by the whole run,
 * such as Mc2Settings values, ROIEditor.creatingROI and Histogram.spectrumObjects. A test that
 * relies on such a value sets it itself.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using welroNor.Util;
using Xunit;
using GraphPane = ZedGraph.GraphPane;
using AxisType = ZedGraph.AxisType;

namespace welroNor.Tests
{
    /// <summary>Jobs on spectra read from files: save, ROIs, calibration, peak search, background, rebin, navigation.</summary>
    public class OfflineTests
    {
        private readonly Ui ui = Ui.Instance;

        /// <summary>
        /// The mode handlers run before the file is opened, so the opened spectrum's ROI figures
        /// come out under the simple modes. ProcessGivesTheGrossAndNetAreasOfAnRoi computes its
        /// expected net with the simple edge-line background.
        /// </summary>
        private Spectrum OpenMin()
        {
            ui.Clear();
            ui.Run(() => Ui.Call(ui.Main, "simpleToolStripMenuItem_Click", null, EventArgs.Empty));
            ui.Run(() => Ui.Call(ui.Main, "simplePeakFittingToolStripMenuItem_Click", null, EventArgs.Empty));
            ui.Open(Files.N42());
            return ui.Active;
        }

        private static string Grid(Form form, string name, int row, int column)
        {
            return Convert.ToString(Ui.Field<DataGridView>(form, name).Rows[row].Cells[column].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void N42SaveThenOpenGivesBackTheSpectrum()
        {
            Spectrum s = OpenMin();
            string path = Files.Path("saved.n42");
            ui.Run(() => welroNorMain.SaveFile(path, s, SpectrumSaveModes.ANSIN42));
            ui.Open(path);
            Spectrum back = ui.Active;

            // NotSame shows the saved file was read into a new Spectrum rather than the first one
            // being matched against itself.
            Assert.NotSame(s, back);
            Assert.Equal(s.spectrumList.Select(p => p.Y), back.spectrumList.Select(p => p.Y));
            Assert.Equal(100, back.realTime, 3);
            Assert.Equal(2.75, back.deadTime, 3);
            // Coefficients 0, 0.5, 0 and the point lists 100 900 and 50 450 are the values
            // Files.N42 wrote.
            Assert.Equal(new[] { 0, 0.5, 0 }, back.energyCalibration.equationABCValues);
            Assert.Equal(new[] { 100.0, 900 }, back.energyCalibration.energies.Select(p => p.X));
            Assert.Equal(new[] { 50.0, 450 }, back.energyCalibration.energies.Select(p => p.Y));
            Assert.Equal(new[] { Tuple.Create(490, 535) }, back.ROI.Select(r => Tuple.Create(r.startBin, r.endBin)));
        }

        [Fact]
        public void TextSavesWriteCountsAndTheTimesOfTheTimedModes()
        {
            Spectrum s = OpenMin();
            int[] counts = Files.Counts();
            string single = Files.Path("single.txt"), adc = Files.Path("adc.txt"), live = Files.Path("live.txt");
            ui.Run(() => welroNorMain.SaveFile(single, s, SpectrumSaveModes.TXTSingle));
            ui.Run(() => welroNorMain.SaveFile(adc, s, SpectrumSaveModes.TXTDoubleADC));
            ui.Run(() => welroNorMain.SaveFile(live, s, SpectrumSaveModes.TXTSingleBeginRealLive));

            // TXTSingle writes one count per line, so the whole file equals Counts().
            Assert.Equal(counts.Select(c => c.ToString()), File.ReadAllLines(single));
            // TXTDoubleADC pairs each bin number with its count, and row 512 holds the line peak
            // 20 + 1000.
            Assert.Equal("512 1020", File.ReadAllLines(adc)[512]);
            string[] timed = File.ReadAllLines(live);
            // The timed mode puts real then live time with three decimals in the first two lines.
            // The counts compare from index 2 on, so the file keeps 1024 lines: the two times take
            // the places of bins 0 and 1.
            Assert.Equal(new[] { "100.000", "97.250" }, timed.Take(2));
            Assert.Equal(counts.Skip(2).Select(c => c.ToString()), timed.Skip(2));
        }

        [Fact]
        public void ATextFileIsReadAndABadBinCountIsRefused()
        {
            ui.Clear();
            ui.Open(Files.Txt("line.txt", Files.Counts()));
            // The spectrum name is the file name without its extension.
            Assert.Equal("line", ui.Active.spectrumName);
            Assert.Equal(1020, ui.Active.spectrumList[512].Y);

            // A 1000-bin text file offered through the add dialog is refused with a bin-count
            // message. The number of spectrum objects stays 1.
            string said = ui.WithDialog(() => ui.Main.AddSpectrum(), add =>
                Assert.Contains("Invalid number of bins", ui.Answer(() =>
                {
                    Ui.Field<RadioButton>(add, "rdoOfflineSpectrum").Checked = true;
                    Ui.Field<TextBox>(add, "txtPath").Text = Files.Txt("short.txt", Files.Counts(1000));
                    Ui.Click(add, "btnDone");
                })));
            Assert.Equal(1, ui.Run(() => Histogram.spectrumObjects.Count));
        }

        [Fact]
        public void ProcessGivesTheGrossAndNetAreasOfAnRoi()
        {
            Spectrum s = OpenMin();
            int[] c = Files.Counts();
            ROI r = s.ROI.Single();
            // Simple background: a line between the counts at the ROI edges, capped at the counts.
            int gross = Enumerable.Range(490, 45).Sum(i => c[i]);
            // Both edge bins hold 21: 20 plus a line value that rounds to 1 (1.20 at 490, 0.64 at
            // 535). The slope is therefore 0 and the background is flat at 21.
            double slope = (c[535] - c[490]) / 45.0;
            // Math.Min keeps each background value at or below its bin's count, so no bin adds a
            // negative term. The double net is truncated by the int cast before it is compared
            // with netTotal.
            double net = Enumerable.Range(490, 45).Sum(i => c[i] - Math.Min(c[490] + slope * (i - 490), c[i]));
            Assert.Equal(gross, r.grossTotal);
            Assert.Equal((int)net, r.netTotal);
            Assert.Equal(1020, r.peak);
            // The line is centred on 512, so the centroid must fall between 512 and 513.
            Assert.InRange(r.centroid, 512, 513);
            // A Gaussian's FWHM is about 2.355 sigma, so 2.355 × 6 ≈ 14.13, checked to within one
            // bin either way.
            Assert.InRange(r.fwhm, 2.355 * 6 - 1, 2.355 * 6 + 1);
        }

        [Fact]
        public void TheRoiEditorAddsAnRoiAndRefusesABackwardOne()
        {
            Spectrum s = OpenMin();
            // The define-ROI handler is what makes ROIE available, and btnAdd then sets the static
            // creatingROI flag.
            ui.Run(() => Ui.Call(ui.Main, "tsbDefineROI_Click", null, EventArgs.Empty));
            ROIEditor editor = ui.Run(() => ui.Main.ROIE);
            ui.Run(() => Ui.Click(editor, "btnAdd"));
            Assert.True(ROIEditor.creatingROI);
            // Two clicks on the graph fill the start and the end.
            ui.Run(() => { editor.TextBoxesStartEnd("100"); editor.TextBoxesStartEnd("140"); Ui.Click(editor, "btnDone"); });

            // The new ROI is found by its start bin. Its expected gross sums bins 100 to 139
            // (Range(100, 40)), without the end bin 140.
            ROI added = s.ROI.Single(r => r.startBin == 100);
            Assert.Equal(140, added.endBin);
            Assert.Equal(Enumerable.Range(100, 40).Sum(i => Files.Counts()[i]), added.grossTotal);
            // Two grid rows: the file's 490-535 ROI plus the new one.
            Assert.Equal(2, ui.Run(() => Ui.Field<DataGridView>(editor, "dgvROI").Rows.Count));
            Assert.False(ROIEditor.creatingROI);

            ui.Run(() => Ui.Click(editor, "btnAdd"));
            // A start of 300 after an end of 200 is refused with a message, and the ROI count
            // stays at 2.
            string said = ui.Answer(() => { editor.TextBoxesStartEnd("300"); editor.TextBoxesStartEnd("200"); Ui.Click(editor, "btnDone"); });
            Assert.Contains("lower than its end", said);
            Assert.Equal(2, s.ROI.Count);
            ui.Run(() => Ui.Click(editor, "btnCancel"));
        }

        private void Rebin(int factor)
        {
            // Picks the factor in cmbFactor and presses OK. A factor of 1 undoes an earlier rebin.
            ui.WithDialog(() => Ui.Call(ui.Main, "rebinFormToolStripMenuItem_Click", null, EventArgs.Empty), dialog => ui.Run(() =>
            {
                Ui.Field<ComboBox>(dialog, "cmbFactor").SelectedItem = factor;
                Ui.Click(dialog, "btnOK");
            }));
        }

        [Fact]
        public void RebinningBy4SumsGroupsOf4Bins()
        {
            Spectrum s = OpenMin();
            // Bins 601 and 602 fall in one rebinned bin, so this ROI is left with no points.
            ui.Run(() => new ROI(s, 601, 602));
            Rebin(4);
            int[] c = Files.Counts();
            // 1024 / 4 = 256 bins.
            Assert.Equal(256, s.nbins);
            Assert.Equal(0, s.ROI.Single(r => r.startBin == 601).grossTotal);
            // Rebinned bin i sums source bins 4i to 4i+3. Bin 128, for example, sums bins 512 to
            // 515, which include the peak.
            Assert.Equal(Enumerable.Range(0, 256).Select(i => (double)(c[4 * i] + c[4 * i + 1] + c[4 * i + 2] + c[4 * i + 3])), s.rebin.spectrumRebin.Select(p => p.Y));
            Assert.Equal("Rebin Enabled", ui.Run(() => Ui.Field<ToolStripLabel>(ui.Main, "lblRebinned").Text));
            GraphPane pane = Ui.Field<GraphPane>(typeof(Histogram), "gpane");
            // The Y scale must reach the largest summed bin, which lies well above the single-bin
            // peak of 1020.
            Assert.True(ui.Run(() => pane.YAxis.Scale.Max) >= s.rebin.spectrumRebin.Max(p => p.Y), "the summed line is cut off");

            Rebin(1);
            Assert.Equal(1024, s.nbins);
            // Rebinning by 1 restores 1024 bins and the full horizontal range 0 to 1024.
            Assert.Equal(Tuple.Create(0.0, 1024.0), ui.Run(() => Tuple.Create(pane.XAxis.Scale.Min, pane.XAxis.Scale.Max)));
        }

        [Fact]
        public void RebinningWithTheCalibrationOnKeepsTheRoiAndThePointer()
        {
            Spectrum s = OpenMin();
            int gross = s.ROI.Single().grossTotal;
            // The calibration is switched on, and the pointer is set to bin 700 before any rebin.
            ui.Run(() => Ui.Call(ui.Main, "tsbEnableDisableCalibration_Click", null, EventArgs.Empty));
            ui.Run(() => welroNorMain.MainF.SetPointerAtBin(700));
            Rebin(4);
            // The pointer follows the bin scale: 700 / 4 = 175 after rebinning by 4, and back to
            // 700 at factor 1.
            Assert.Equal(175, ui.Run(() => Histogram.GetPointerPosition()));
            Rebin(1);
            Assert.Equal(700, ui.Run(() => Histogram.GetPointerPosition()));
            // The ROI keeps its gross area through the rebin and back.
            Assert.Equal(gross, s.ROI.Single().grossTotal);
            // With E = A + B·ch + C·ch² and coefficients 0, 0.5, 0, bin 512 maps to 0.5 × 512 =
            // 256.
            Assert.Equal(256, s.BinEdgesCalibrated[512]);
        }

        [Fact]
        public void EnablingTheCalibrationShowsEnergies()
        {
            Spectrum s = OpenMin();
            ui.Run(() => Ui.Call(ui.Main, "tsbEnableDisableCalibration_Click", null, EventArgs.Empty));
            GraphPane pane = Ui.Field<GraphPane>(typeof(Histogram), "gpane");
            // The calibration toggle is a static setting. The handler is called again at the end
            // to switch it back off.
            Assert.True(Mc2Settings.enableDisableCalibration);
            Assert.StartsWith("Energy (", ui.Run(() => pane.XAxis.Title.Text));
            Assert.Equal(256, s.BinEdgesCalibrated[512]);
            // The tick at X = 512 reads as the energy 256 while calibrated, and as 512 once the
            // calibration is off.
            Assert.Equal("256", ui.Run(() => TickLabel(pane, 512)));
            string energy = Files.Path("energy.txt");
            ui.Run(() => welroNorMain.SaveFile(energy, s, SpectrumSaveModes.TXTDoubleEnergy));
            // The second line pairs energy 0.5 × 1 = 0.500 with the base count 20.
            Assert.Equal("0.500 20", File.ReadAllLines(energy)[1]);

            ui.Run(() => Ui.Call(ui.Main, "tsbEnableDisableCalibration_Click", null, EventArgs.Empty));
            Assert.False(Mc2Settings.enableDisableCalibration);
            Assert.Equal("Channels", ui.Run(() => pane.XAxis.Title.Text));
            Assert.Equal("512", ui.Run(() => TickLabel(pane, 512)));
        }

        /// <summary>The label ZedGraph draws for an X-axis tick at the given value.</summary>
        private static string TickLabel(GraphPane pane, double value)
        {
            // MakeLabelEventWorks is non-public, so it is invoked by reflection on the X axis with
            // the pane, index 0 and the value.
            return (string)typeof(ZedGraph.Axis).GetMethod("MakeLabelEventWorks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(pane.XAxis, new object[] { pane, 0, value });
        }

        [Fact]
        public void CalibrationCoefficientsFitALineAndAParabola()
        {
            // The static point lists are set directly, without the form. The count list holds the
            // energies at each channel.
            Mc2Settings.channel = new System.Collections.Generic.List<double> { 100, 200, 400 };
            Mc2Settings.count = new System.Collections.Generic.List<double> { 55, 105, 205 };
            // Points (100, 55), (200, 105) and (400, 205) lie on E = 5 + 0.5 ch, so the fit gives
            // A = 5, B = 0.5 and C = 0.
            EnergyCalibrationForm.RecalcCalibrationCoefficients(General.EnergyCalibrationType.Linear);
            Assert.Equal(5, Mc2Settings.A, 6);
            Assert.Equal(0.5, Mc2Settings.B, 6);
            Assert.Equal(0, Mc2Settings.C, 6);

            // E = 1 + 2 ch + 0.001 ch^2
            Mc2Settings.count = new System.Collections.Generic.List<double> { 211, 441, 961 };
            // Check: 1 + 200 + 10 = 211, 1 + 400 + 40 = 441 and 1 + 800 + 160 = 961. Three points
            // fix the parabola exactly.
            EnergyCalibrationForm.RecalcCalibrationCoefficients(General.EnergyCalibrationType.Quadratic);
            Assert.Equal(1, Mc2Settings.A, 6);
            Assert.Equal(2, Mc2Settings.B, 6);
            Assert.Equal(0.001, Mc2Settings.C, 9);
        }

        [Fact]
        public void TheCalibrationFormRefusesTooFewPointsAndAppliesALine()
        {
            Spectrum s = OpenMin();
            ui.Run(() => Ui.Call(ui.Main, "tsbCalibrate_Click", null, EventArgs.Empty));
            // Single requires exactly one open calibration form.
            EnergyCalibrationForm form = ui.Run(() => Application.OpenForms.OfType<EnergyCalibrationForm>().Single());
            // The two points of the file are removed, so one point is not enough.
            ui.Run(() =>
            {
                form.Controls.OfType<Button>().Single(b => b.Text == "Remove").PerformClick();
                form.Controls.OfType<Button>().Single(b => b.Text == "Remove").PerformClick();
            });
            // Apply with fewer than two points must answer with a refusal message.
            Assert.Contains("at least 2 points", ui.Answer(() => form.Controls.OfType<Button>().Single(b => b.Text == "Apply").PerformClick()));
            ui.Run(() =>
            {
                form.TextBoxesChannelAndCount("100");
                Ui.Field<TextBox>(form, "txtEnergy").Text = "60";
                form.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                Ui.Field<TextBox>(form, "txtChannel").Text = "300";
                Ui.Field<TextBox>(form, "txtEnergy").Text = "160";
                form.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                form.Controls.OfType<Button>().Single(b => b.Text == "Apply").PerformClick();
            });
            // From (100, 60) and (300, 160): B = 100 / 200 = 0.5 and A = 60 − 0.5 × 100 = 10. The
            // values are rounded to 6 places before comparing.
            Assert.Equal(new[] { 10, 0.5, 0 }, s.energyCalibration.equationABCValues.Select(v => Math.Round(v, 6)));
            // After Apply the energyCalibrate flag reads false.
            Assert.False(Mc2Settings.energyCalibrate);
        }

        [Fact]
        public void AdvancedBackgroundKeepsTheNetAreaOfTheLineAndPeakSearchFindsIt()
        {
            Spectrum s = OpenMin();
            ui.Run(() => Ui.Call(ui.Main, "advancedToolStripMenuItem_Click", null, EventArgs.Empty));
            // The line area is every bin minus the base of 20, close to 1000 × 6 × √(2π) ≈ 15040.
            // The advanced background must leave a net within 3 % of it.
            double lineArea = Files.Counts().Sum(c => c - 20.0);
            Assert.InRange(s.ROI.Single().netTotal, lineArea * 0.97, lineArea * 1.03);

            ui.Run(() => Ui.Call(ui.Main, "tsbPeakSearch_Click", null, EventArgs.Empty));
            PeakSearchOptions search = ui.Run(() => Application.OpenForms.OfType<PeakSearchOptions>().Single());
            // Search and then Replace must leave a single ROI, placed around the line inside the
            // file's 490-535 range.
            ui.Run(() => { Ui.Click(search, "btnSearch"); Ui.Click(search, "btnReplace"); });
            ROI found = s.ROI.Single();
            Assert.InRange(found.startBin, 490, 505);
            Assert.InRange(found.endBin, 519, 535);

            XmlDocument settings = new XmlDocument();
            // The chosen mode is also written as Advanced to the base settings file.
            settings.Load(ui.Run(() => ui.Main.BaseSettingsFilePath));
            Assert.Equal("Advanced", settings.SelectSingleNode("//BackgroundSubtraction/value").InnerText);
        }

        [Fact]
        public void AdvancedFittingGivesTheCentroidAndFwhmOfTheLine()
        {
            Spectrum s = OpenMin();
            // Under advanced fitting, the centroid and FWHM bounds of the simple case still hold.
            ui.Run(() => Ui.Call(ui.Main, "advancedPeakFittingToolStripMenuItem_Click", null, EventArgs.Empty));
            ROI r = s.ROI.Single();
            Assert.InRange(r.centroid, 512, 513);
            Assert.InRange(r.fwhm, 2.355 * 6 - 1, 2.355 * 6 + 1);
            XmlDocument settings = new XmlDocument();
            settings.Load(ui.Run(() => ui.Main.BaseSettingsFilePath));
            Assert.Equal("Advanced", settings.SelectSingleNode("//PeakFitting/value").InnerText);
        }

        [Fact]
        public void TheCursorAndPropertiesShowThePointerAndTheTimes()
        {
            OpenMin();
            // At bin 512 the cursor labels show X 512 and the peak count 1020.
            ui.Run(() => welroNorMain.MainF.SetPointerAtBin(512));
            CursorPosition cursor = Ui.Field<CursorPosition>(ui.Main, "CursorPosF");
            Assert.Equal("512", ui.Run(() => Ui.Field<Label>(cursor, "lblX").Text));
            Assert.Equal("1020", ui.Run(() => Ui.Field<Label>(cursor, "lblY").Text));
            ListView props = Ui.Field<ListView>(Ui.Field<SpectrumProperties>(ui.Main, "PropF"), "lvSpectrum");
            // Property rows 8 and 9 hold the live time with three decimals and the dead time as a
            // share of real time: 2.75 s of 100 s is 2.75 %.
            Assert.Equal("97.250 s", ui.Run(() => props.Items[8].SubItems[1].Text));
            Assert.Equal("2.75 %", ui.Run(() => props.Items[9].SubItems[1].Text));
            // The pointer inside the ROI shows the ROI's figures.
            ListView peak = Ui.Field<ListView>(Ui.Field<SpectrumProperties>(ui.Main, "PropF"), "lvPeak");
            Assert.Equal("490-535", ui.Run(() => peak.Items[0].SubItems[1].Text));
            // Removing that ROI in the ROI editor empties its figures at once.
            ui.Run(() => Ui.Call(ui.Main, "tsbDefineROI_Click", null, EventArgs.Empty));
            ui.Run(() =>
            {
                Ui.Field<DataGridView>(ui.Main.ROIE, "dgvROI").Rows[0].Selected = true;
                Ui.Click(ui.Main.ROIE, "btnRemove");
            });
            Assert.Equal("00", ui.Run(() => peak.Items[0].SubItems[1].Text));
            // A newly active spectrum shows its own count under the pointer.
            ui.Open(Files.Txt("low.txt", Files.Counts(height: 10)));
            // low.txt has a height of 10, so bin 512 holds 20 + 10 = 30.
            Assert.Equal("30", ui.Run(() => Ui.Field<Label>(cursor, "lblY").Text));
        }

        [Fact]
        public void ZoomingAndRestoringChangeTheHorizontalRange()
        {
            OpenMin();
            GraphPane pane = Ui.Field<GraphPane>(typeof(Histogram), "gpane");
            ui.Run(() => Ui.Call(ui.Main, "tsbFullHorizontalRange_Click", null, EventArgs.Empty));
            // The full width is measured after the full-range command, so the later restore must
            // give exactly the same width.
            double full = ui.Run(() => pane.XAxis.Scale.Max - pane.XAxis.Scale.Min);
            ui.Run(() => Ui.Call(ui.Main, "tsbZoomIn_Click", null, EventArgs.Empty));
            double zoomed = ui.Run(() => pane.XAxis.Scale.Max - pane.XAxis.Scale.Min);
            Assert.True(zoomed < full, zoomed + " < " + full);
            ui.Run(() => Ui.Call(ui.Main, "tsbFullHorizontalRange_Click", null, EventArgs.Empty));
            Assert.Equal(full, ui.Run(() => pane.XAxis.Scale.Max - pane.XAxis.Scale.Min));
            // The plot-view handler flips the Y axis to log on the first call and back to linear
            // on the second.
            ui.Run(() => Ui.Call(ui.Main, "tsbPlotView_Click", null, EventArgs.Empty));
            Assert.Equal(AxisType.Log, ui.Run(() => pane.YAxis.Type));
            ui.Run(() => Ui.Call(ui.Main, "tsbPlotView_Click", null, EventArgs.Empty));
            Assert.Equal(AxisType.Linear, ui.Run(() => pane.YAxis.Type));
        }

        [Fact]
        public void PanelsCloseAndOpenFromTheWindowsMenu()
        {
            OpenMin();
            ToolStripMenuItem item = Ui.Field<ToolStripMenuItem>(ui.Main, "propertiesToolStripMenuItem");
            Assert.True(ui.Run(() => item.Checked), "an open panel is marked");
            // Clicking the checked item unchecks it and leaves the PropF field null. A second
            // click checks it again with a visible panel.
            ui.Run(() => item.PerformClick());
            Assert.False(ui.Run(() => item.Checked));
            Assert.Null(Ui.Field<SpectrumProperties>(ui.Main, "PropF"));
            ui.Run(() => item.PerformClick());
            Assert.True(ui.Run(() => item.Checked));
            Assert.True(ui.Run(() => Ui.Field<SpectrumProperties>(ui.Main, "PropF").Visible));
        }

        [Fact]
        public void TheAboutBoxShowsTheVersion()
        {
            // The about handler's message must contain the word Version.
            Assert.Contains("Version", ui.Answer(() => Ui.Call(ui.Main, "tsbAbout_Click", null, EventArgs.Empty)));
        }
        [Fact]
        public void TheBackgroundWindowSetsTheAdvancedRange()
        {
            Spectrum s = OpenMin();
            // Advanced background is chosen before the configure window sets LLD 200, ULD 800 and
            // 20 iterations.
            ui.Run(() => Ui.Call(ui.Main, "advancedToolStripMenuItem_Click", null, EventArgs.Empty));
            ui.Run(() => Ui.Call(ui.Main, "configureToolStripMenuItem_Click", null, EventArgs.Empty));
            ConfigureBackGround form = ui.Run(() => ui.Main.ConfigBkgrndF);
            ui.Run(() =>
            {
                Ui.Field<NumericUpDown>(form, "nudULD").Value = 800;
                Ui.Field<NumericUpDown>(form, "nudLLD").Value = 200;
                Ui.Field<NumericUpDown>(form, "nudniters").Value = 20;
                Ui.Click(form, "btnOk");
            });
            // The three values reach the spectrum as decimals, in the order LLD, ULD, niters.
            Assert.Equal(new[] { 200m, 800m, 20m }, new[] { s.LLD, s.ULD, s.niters });
            // Outside the range nothing is taken as background.
            Assert.Equal(s.spectrumList[100].Y, s.BKGSpectrum[100]);
            // Inside the range, bin 512 (count 1020) gets a background under 100, so most of the
            // line is left as net.
            Assert.True(s.BKGSpectrum[512] < 100);
        }
    }
}
