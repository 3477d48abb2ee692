/*
 * Builds spectrum files with a known line in the test home folder. Counts makes the bin values,
 * which N42 and Txt write out at a location from Path. Both return the full path, so a test can
 * open the file it has just written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace welroNor.Tests
{
    /// <summary>Spectrum files of a known shape: a Gaussian line at bin 512 (sigma 6) on a flat base of 20.</summary>
    public static class Files
    {
        /// <summary>
        /// Each bin i gets 20 plus the rounded line height at that bin. At bin 512 the exponent is
        /// 0, so the bin holds 20 + 1000 = 1020. A far bin such as 0 holds just 20. The line stays
        /// at 512 whatever bins is.
        /// </summary>
        public static int[] Counts(int bins = 1024, double height = 1000)
        {
            // The divisor 72 is 2 × 6², which gives the sigma of 6.
            return Enumerable.Range(0, bins).Select(i => 20 + (int)Math.Round(height * Math.Exp(-(i - 512) * (i - 512) / 72.0))).ToArray();
        }

        public static string Path(string name)
        {
            return System.IO.Path.Combine(Ui.Instance.Home, name);
        }

        /// <summary>The N42 of jobs.md: name, 100 s real, 97.25 s live, ROI 490-535, calibration E = 0.5 ch.</summary>
        public static string N42(string name = "min.n42", int bins = 1024)
        {
            string path = Path(name);
            // Tests check these exact values. Live 97.25 s against real 100 s gives 2.75 s dead
            // time. The calibration points (100, 50) and (900, 450) both lie on E = 0.5 ch.
            File.WriteAllText(path,
                "<RadInstrumentData><SpectrumName>Test1</SpectrumName>" +
                "<RadMeasurement><RealTimeDuration>PT100S</RealTimeDuration><Spectrum><LiveTimeDuration>PT97.25S</LiveTimeDuration>" +
                "<ChannelData compressionCode=\"None\">" + string.Join(" ", Counts(bins)) + "</ChannelData></Spectrum></RadMeasurement>" +
                "<RegionOfInterest><ROI><Start>490</Start><End>535</End></ROI></RegionOfInterest>" +
                "<EnergyCalibration><CoefficientValues>0 0.5 0</CoefficientValues><CalibrationPoints><ChannelsList>100 900</ChannelsList>" +
                "<EnergiesList>50 450</EnergiesList></CalibrationPoints></EnergyCalibration></RadInstrumentData>");
            return path;
        }

        public static string Txt(string name, int[] counts)
        {
            string path = Path(name);
            // Invariant culture writes one plain integer per line on any machine locale.
            File.WriteAllLines(path, counts.Select(c => c.ToString(CultureInfo.InvariantCulture)));
            return path;
        }
    }
}
