/*
 * Models a region of interest as a bin range of a Spectrum and computes that region's peak
 * statistics. The constructor puts the bounds in order and adds the ROI to the spectrum's ROI
 * collection. CalculateRegion reads the spectrum, its background and its rebin state, which must
 * already be filled in. It copies the region's points, subtracts background, fits a peak and
 * stores rounded results and a range label on the ROI. ROIComparer orders regions by their first
 * bin.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using welroNor.Util;

namespace welroNor
{
    public class ROI
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Reversed bounds are swapped, so (50, 20) becomes startBin 20 and endBin 50. ROI_common
        /// runs first so the value arrays exist before CalculateRegion checks their lengths.
        /// </summary>
        public ROI(Spectrum spect ,int firstBin, int lastBin)
        {
            ROI_common();
            m_Spectrum = spect;

            if (firstBin > lastBin)
            {
                int auxBin = firstBin;
                firstBin = lastBin;
                lastBin = auxBin;
            }

            this.m_startBin = firstBin;
            this.m_endBin = lastBin;

            spect.ROI.Add(this);
        }
        #region CONSTRUCTOR COMMON CODE
        /// <summary>
        /// The one-element arrays are placeholders. CalculateRegion replaces each one whenever its
        /// length differs from the region length.
        /// </summary>
        void ROI_common()
        {
            regionValues = new PointPairList();
            bkgYValues = new double[1];
            NETYValues = new double[1];
            bkgRebinnedYValues = new double[1];
            NETRebinnedYValues = new double[1];

            regionValues = new PointPairList();
            regionRebinnedValues = new PointPairList();
        }
        #endregion
        #endregion

        #region PROPERTIES
        readonly Spectrum m_Spectrum;
        public Spectrum Spectrum { get { return m_Spectrum; } }

        public PointPairList regionValues { get; set; }
        public PointPairList regionRebinnedValues { get; set; }
        public int peak { get; set; }

        double m_centroid;
        /// <summary>
        /// A NaN or non-positive value is replaced by the midpoint of the region. With calibration
        /// on, the midpoint is taken from BinEdgesCalibrated, otherwise from the rebinned indices.
        /// For example, bins 20–50 with rebinFactor 2 give indices 10 and 25, so the midpoint is
        /// 17.5.
        /// </summary>
        public double centroid
        {
            get { return m_centroid; }
            set
            {
                if (double.IsNaN(value) || value <= 0) //si no pueds calcular el valor, normalmente si NET es cero
                {
                    double first = this.startBinRebinned;
                    double last = this.endBinRebinned;
                    if (Mc2Settings.enableDisableCalibration)
                    {
                        double[] auxArray = Spectrum.BinEdgesCalibrated;
                        first = auxArray[startBinRebinned];
                        last = auxArray[endBinRebinned];
                    }
                    else
                    {
                        first = this.startBinRebinned;
                        last = this.endBinRebinned;
                    }
                    m_centroid = (last + first) / 2; //calcula el x central de la ROI
                }
                else
                {
                    m_centroid = value;
                }
            }
        }

        public double centroidUncalibrated { get; set; }

        int m_startBin;
        public int startBin { get { return m_startBin; } }
        /// <summary>
        /// Integer division truncates, so startBin 21 with rebinFactor 2 gives 10. With rebinFactor
        /// 1 the rebinned and raw indices are the same.
        /// </summary>
        public int startBinRebinned { get { return this.startBin / this.Spectrum.rebin.rebinFactor; } }

        int m_endBin;
        public int endBin { get { return m_endBin; } }
        public int endBinRebinned { get { return this.endBin / this.Spectrum.rebin.rebinFactor; } }
        public int grossTotal { get; set; }
        public int netTotal { get; set; }
        public double fwhm { get; set; }
        public double fwhmUncalibrated { get; set; }
        /// <summary>
        /// For example, fwhm 10 at centroid 500 gives 2 percent.
        /// </summary>
        public double resolutionPercentual { get { return 100d * this.fwhm / this.centroid; } }
        public double amplitude { get; set; }
        public double[] bkgYValues { get; set; }
        public double[] NETYValues { get; set; }
        public double[] bkgRebinnedYValues { get; set; }
        public double[] NETRebinnedYValues { get; set; }
        public double uncertainty { get; set; }
        public string regionRange { get; set; }
        #endregion

        #region METHODS
        /// <summary>
        /// The region covers bins _start to _end - 1, but index _end is still read for the closing
        /// edge and value. Both the spectrum list and BinEdges must therefore reach _end. With
        /// forceUnrebinned, unrebinnedBKGY replaces the spectrum's background and is indexed by raw
        /// bins.
        /// </summary>
        public void CalculateRegion(bool forceUnrebinned=false, double[] unrebinnedBKGY=null)
        {
            PointPairList _spectrumBase;
            double[] _bkgYvalues; int _start, _end;
            PointPairList regionList;
            double[] _regionBkgValues;
            double[] _regionNetValues;
            int _len;

            if (!this.Spectrum.rebin.isRebinned || forceUnrebinned) //si NO esta rebinieada o si forzamos el lakculo sin rebinrar
            {
                _spectrumBase = this.Spectrum.spectrumList;
                _bkgYvalues = forceUnrebinned ? unrebinnedBKGY : this.Spectrum.BKGSpectrum;
                _start = this.startBin;
                _end = this.endBin;
                regionList = this.regionValues;

                _len = _end - _start;
                // Arrays are kept when their length already matches, so repeated calls on the same
                // range reuse them. For example, bins 20–50 need length 30.
                if (bkgYValues.Length != _len)
                    bkgYValues = new double[_len];
                _regionBkgValues = bkgYValues;
                if (NETYValues.Length != _len)
                    NETYValues = new double[_len];
                _regionNetValues = NETYValues;
            }
            else //si ESTA rebinieada
            {
                _spectrumBase = this.Spectrum.rebin.spectrumRebin;
                _bkgYvalues = this.Spectrum.BKGSpectrum;
                _start = this.startBinRebinned;
                _end = this.endBinRebinned;
                regionList = this.regionRebinnedValues;

                _len = _end - _start;
                if (bkgRebinnedYValues.Length != _len)
                    bkgRebinnedYValues = new double[_len];
                _regionBkgValues = bkgRebinnedYValues;
                if (NETRebinnedYValues.Length != _len)
                    NETRebinnedYValues = new double[_len];
                _regionNetValues = NETRebinnedYValues;
            }
            // This names the ROI's own list, so clearing it discards points from the previous call
            // before refilling.
            List<PointPair> _spectrumRegion = regionList;

            _spectrumRegion.Clear();
            //slice del background
            Array.Copy(_bkgYvalues, _start, _regionBkgValues, 0, _len);
            double[] _binEdges = this.Spectrum.BinEdges;
            // Both arrays hold _len + 1 entries. The loop fills the first _len entries, and the
            // slot after them receives the closing edge and value.
            double[] edges = new double[_len + 1]; //key de cada grupo para calcular el centroide
            double[] values = new double[_len + 1];
            double totalCounts = 0, countsBelowBackground = 0; //counts total (de cada contador) sin y con BKG restado
            double largeValue = 0; //mayor valor de la ROI (sin restar BKG)

            for (int index = _start; index < _end; index++)
            {
                int regionIndex = index - _start;
                PointPair auxPoint = new PointPair(_spectrumBase[index].X,_spectrumBase[index].Y);
                _spectrumRegion.Add(auxPoint);

                // The net count is gross minus background and can be negative where the background
                // exceeds the data.
                _regionNetValues[regionIndex] = auxPoint.Y - _bkgYvalues[index];
                edges[regionIndex] = _binEdges[index];
                values[regionIndex] = auxPoint.X;

                // Each gross count is truncated to an integer before summing, while the net sum
                // keeps fractions.
                totalCounts += (int)(auxPoint.Y);
                countsBelowBackground += (_regionNetValues[regionIndex]);

                if (largeValue < auxPoint.Y) largeValue = auxPoint.Y;
            }
            edges[_len] = _binEdges[_end];
            // The closing value is one more than the X of bin _end.
            values[_len] = _spectrumBase[_end].X + 1;

            double center = 0, fwhm = 0;
            double centerUncalibrated = 0, fwhmUncalibrated = 0; //solo se llenan cuando el espectro fue calibrado
            double amplitude = 0;
            // Each mode fits twice, once against bin edges and once against point X values. The
            // second call overwrites amplitude, so the stored amplitude comes from the X-value
            // fit. The Simple width is multiplied by 2.355, the Gaussian factor that turns a
            // standard deviation into a full width at half maximum. Under any other setting, all
            // results stay 0.
            if (Mc2Settings.peakFitting == General.PeakFittingType.Simple)
            {
                Util.General.GetSimplePeakFitParameters(edges, _regionNetValues, out amplitude, out center, out fwhm);
                fwhm *= 2.355;
                Util.General.GetSimplePeakFitParameters(values, _regionNetValues, out amplitude, out centerUncalibrated, out fwhmUncalibrated);
                fwhmUncalibrated *= 2.355;
            }
            else if (Mc2Settings.peakFitting == General.PeakFittingType.Advanced)
            {
                ConnectRebin root = new ConnectRebin();
                root.GetFWHM(edges, _regionNetValues, out amplitude, out center, out fwhm);
                root.GetFWHM(values, _regionNetValues, out amplitude, out centerUncalibrated, out fwhmUncalibrated);
            }
            // Assigning through the centroid setter turns a zero or NaN center, as from an
            // all-zero net region, into the region midpoint.
            this.centroid = Histogram.RoundUp(center);
            this.fwhm = Histogram.RoundUp(fwhm);
            this.centroidUncalibrated = Histogram.RoundUp(centerUncalibrated);
            this.fwhmUncalibrated = Histogram.RoundUp(fwhmUncalibrated);
            this.amplitude = Histogram.RoundUp(amplitude);

            // Relative uncertainty in percent: the square root of gross counts plus a background
            // term built from the first and last bins, divided by net counts.
            // (_regionNetValues.Length - 2) / 2 is integer division.
            this.uncertainty = Histogram.RoundUp(Math.Sqrt(totalCounts + (_spectrumRegion.Count == 0 ? 0 : ((_regionNetValues.Length - 2) / 2) * (_spectrumRegion[0].Y + _spectrumRegion[_spectrumRegion.Count - 1].Y))) / countsBelowBackground * 100);

            // Both totals are truncated to integers, so a net sum of -3.7 becomes -3.
            this.grossTotal = (int)totalCounts;
            this.netTotal = (int)countsBelowBackground;
            this.peak = (int)largeValue;

            string sFS, sES;
            // The label joins the edges at _start and _end. It uses two decimals when calibration
            // is on, for example "12.50-30.00", and default formatting otherwise, for example
            // "20-50".
            if (Mc2Settings.enableDisableCalibration)
            {
                sFS = _binEdges[_start].ToString("N2");
                sES = _binEdges[_end].ToString("N2");
            }
            else
            {
                sFS = _binEdges[_start].ToString();
                sES = _binEdges[_end].ToString();
            }
            this.regionRange = sFS + "-" + sES;
        }
        #endregion
    }

    /// <summary>
    /// Regions are ordered by startBin alone. Two regions with the same start compare equal
    /// whatever their end bins are.
    /// </summary>
    class ROIComparer : IComparer<ROI>
    {
        public int Compare(ROI x, ROI y)
        {
            if (x.startBin > y.startBin)
                return 1;
            if (x.startBin < y.startBin)
                return -1;
            else
                return 0;
        }
    }
}
