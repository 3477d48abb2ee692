/*
 * Runs spectrum operations, partly in managed code and partly through native BKGRemove functions:
 * summing channels into coarser bins, Gaussian peak fitting, peak search into ROI lists, and
 * background removal. Managed arrays are pinned with fixed and passed as pointers, and the native
 * code writes results into buffers or locals the caller has allocated. DoPeakSearch also updates
 * the shared Mc2Settings peak-search flags. The Spectrum-based BackGroundRem converts the
 * spectrum's limits to bin indices, delegates to the array-based overload, and stores the result
 * back on the Spectrum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZedGraph;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using welroNor;
using welroNor.Util;

namespace welroNor
{
    //***************************************************************
    /// <summary> This class calls a C library with basic methods. </summary>
    //***************************************************************
    public class ConnectRebin
    {
        /// <summary>
        /// Every DllImport below binds to this library name, which is resolved when one of the
        /// functions is first called.
        /// </summary>
        private const string BKGRemoveDLL = "BKGRemove.dll";
        /// <summary>
        /// Capacity of the left and right edge buffers that DoPeakSearch allocates and hands to
        /// PeakSearch.
        /// </summary>
        public const int MAX_ROIS_NUM = 20;

        //---------------------------------------------------------------------------
        [DllImport(BKGRemoveDLL, EntryPoint = "BackGroundRemoval", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static unsafe extern void BackGroundRemoval(int nBins, double* doubleArrayX, double* doubleArrayY, int xmin, int xmax, double* listY, int niters);
        //---------------------------------------------------------------------------
        [DllImport(BKGRemoveDLL, EntryPoint = "PeakFitGauss", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static unsafe extern void PeakFitGauss(int nBins, double* doubleArrayX, double* doubleArrayY, double LLD, double ULD, double* _ampl, double* _cent, double* _sigma, double* _integral, double* _chi2);
        //---------------------------------------------------------------------------
		[DllImport(BKGRemoveDLL, EntryPoint = "RebinHisto", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static unsafe extern void RebinHisto(int nBins, double* doubleArrayX, double* doubleArrayY, int RF, double* OUTX, double* OUTY);
		//---------------------------------------------------------------------------
		[DllImport(BKGRemoveDLL, EntryPoint = "PeakSearch", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static unsafe extern int PeakSearch(double sigma, double threshold, double* INX, double* INY, int NBins, int* _ROILeftEdges_, int* _ROIRightEdges_, bool _skipOL);
		//---------------------------------------------------------------------------

		public void RebinningValues(int RF, PointPairList spectPoints, out PointPairList specRebinOut, out double minX, out double minY, out double maxX, out double maxY)
        {
            // Integer division drops trailing points that do not fill a whole group: with 10
            // points and RF 4 there are two groups (points 0–3 and 4–7), and points 8 and 9 are
            // ignored. An RF of 0 throws DivideByZeroException.
            int upperI = spectPoints.Count / RF;

            specRebinOut = new PointPairList();

            // These starting extremes are replaced by the first group's sum; with no full group
            // the list stays empty and the extremes keep these values.
            minY = Double.MaxValue;
            minX = 0;
            maxY = Double.MinValue;
            maxX = 0;

            double dSumVal;
            int iBaseInd = 0;

            int iAuxlim;
            for (int i = 0; i != upperI; i++)
            {
                dSumVal = 0;
                iAuxlim = iBaseInd + RF;
                // Sums RF consecutive Y values starting at iBaseInd.
                for (int j = iBaseInd; j != iAuxlim; j++)
                {
                    dSumVal += spectPoints[j].Y;
                }
                specRebinOut.Add(new PointPair(spectPoints[i].X, dSumVal));
                if (dSumVal < minY)
                {
                    minY = dSumVal;
                    // minX and maxX hold the source index of the group's first point, not an X
                    // value.
                    minX = iBaseInd;
                }
                if (maxY < dSumVal)
                {
                    maxY = dSumVal;
                    maxX = iBaseInd;
                }
                // Advances to the first point of the next group.
                iBaseInd = iAuxlim;
            }
        }
		//---------------------------------------------------------------------------

        public unsafe void GetFWHM(double[] doubleArrayX, double[] doubleArrayY, out double amplitude, out double centroid, out double fwhmvalue)
        {            
            double _ampl = 0;
            double _cent = 0;
            double _sigma = 0;
            double _integral = 0;
            double _chi2 = 0;

            try
            {
                fixed (double* _InData_X = doubleArrayX, _InData_Y = doubleArrayY)
                {
                    // The bin count passed is one less than the array length, and the fit range
                    // runs from the first X to the last X; the results come back through the
                    // addresses of the locals.
                    PeakFitGauss(doubleArrayX.Length - 1, _InData_X, _InData_Y, doubleArrayX[0], doubleArrayX[doubleArrayX.Count() - 1], &_ampl, &_cent, &_sigma, &_integral, &_chi2);
                }
            }
            catch (Exception e)
            {
                // Any failure, including an empty array at doubleArrayX[0], only shows a message,
                // and the outputs below are then taken from the zero-initialised locals.
                MessageBox.Show(e.Message, "Getting FWHM");
            }

            // 2.355 approximates 2·√(2·ln 2), the ratio of a Gaussian's FWHM to its sigma.
            fwhmvalue = 2.355 * _sigma;
            centroid = _cent;
            amplitude = _ampl;
        }
		//---------------------------------------------------------------------------

        public unsafe List<ROI> DoPeakSearch(double sigma, double threshold, Spectrum spect, double[] NETVals)
        {
            // PeakSearch writes ROI edges, given as bin indices, into these caller-owned buffers.
            int[] _ROILeftEdges = new int[MAX_ROIS_NUM];
            int[] _ROIRightEdges = new int[MAX_ROIS_NUM];

            int foundpeaks = 0;
            int length = NETVals.Length;
            
            List<ROI> ROIList = new List<ROI>();

            double[] _x = spect.BinEdges;

            // The flag is cleared before the search runs, whatever its outcome.
            Mc2Settings.peakSearch = false;
            try
            {
                fixed (double* _InData_X = _x, _InData_Y = NETVals)
                {
                    fixed (int* _ARLE = _ROILeftEdges, _ARRE = _ROIRightEdges)
                    {
                        // The return value is the number of ROIs found, and the first that many
                        // slots of each edge buffer hold their edges.
                        foundpeaks = PeakSearch(sigma, threshold, _InData_X, _InData_Y, length, _ARLE, _ARRE, true);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Peak Search");
            }

            // If the native call failed, foundpeaks is still 0, so an empty list is returned and
            // peakSearchOption is left unchanged.
            if (foundpeaks > 0)
            {
                Mc2Settings.peakSearchOption = General.PeakSearchOption.Found;

                int[] _nROILeftEdges = new int[foundpeaks];
                Array.Copy(_ROILeftEdges, _nROILeftEdges, foundpeaks);
                // The clone is required because the temporary array is reused for the right edges
                // next; without it, both references would end up holding the right edges.
                _ROILeftEdges = (int[])_nROILeftEdges.Clone();
                Array.Copy(_ROIRightEdges, _nROILeftEdges, foundpeaks);
                _ROIRightEdges = (int[])_nROILeftEdges.Clone();

                int rebinVal, lleftVal, rrightVal, tmplimit;
                for (int j = 0; j < _ROILeftEdges.Length; j++)
                {
                    rebinVal = spect.rebin.rebinFactor;
                    // Edges are scaled back to unrebinned channels: with rebinFactor 2 and length
                    // 512, edges 10 and 15 become 20 and 30 and are checked against a limit of
                    // 1024.
                    lleftVal = _ROILeftEdges[j] * rebinVal;
                    rrightVal = _ROIRightEdges[j] * rebinVal;
                    tmplimit = length * rebinVal;                    

                    // A pair whose edges are both zero is treated as empty and skipped.
                    if (lleftVal != 0 || rrightVal != 0)
                    {
                        // Both edges must lie below the scaled length, or the ROI is dropped.
                        if (lleftVal < tmplimit && rrightVal < tmplimit)
                        {
                            ROI newROI = new ROI(spect, lleftVal, rrightVal);
                            ROIList.Add(newROI);
                        }
                    }
                }                
            }

            return ROIList;
        }
		//---------------------------------------------------------------------------

        public unsafe void BackGroundRem(double[] doubleArrayX, double[] doubleArrayY, int BKGStart, int BKGEnd, out List<double> listYOut, int niters)
        {
            // The bin count comes from the Y array, so the X array must have at least as many
            // entries.
            int nBins = doubleArrayY.Length;
            double[] _InData_Y = doubleArrayY;
            double[] _OutData_Y = new double[nBins];
            double[] _InData_X = doubleArrayX;

            try
            {
                // All three arrays stay pinned for the whole native call, which writes the
                // background into _OutData_Y.
                fixed (double* pin_InData_X = _InData_X, pin_InData_Y = _InData_Y, pout_OutData_Y = _OutData_Y)
                {
                    BackGroundRemoval(nBins, pin_InData_X, pin_InData_Y, BKGStart, BKGEnd, pout_OutData_Y, niters);
                }
            }
            catch (Exception e)
            {
                // The out parameter has to be assigned before the exception leaves the method.
                listYOut = null;
                throw e;
            }
            
            // Copies the native output into a new list of the same length.
            List<double> Out = new List<double>();
            for (int i = 0; i < _OutData_Y.Length; i++)
            {
                Out.Add(_OutData_Y[i]);
            }

            listYOut = Out;
        }
		//---------------------------------------------------------------------------

        /// <summary> Gets the background over the spectrum and saves the values on the Spectrum instance.
        /// </summary>
        /// <param name="doubleArrayX">The x-points of the spectrum (channels).</param>
        /// <param name="doubleArrayY">The y-points of the spectrum (counts per channel).</param>
        /// <param name="spect">The Spectrum instance where the spectrum is for.</param>
        /// <param name="listYOut">The by reference parameter to save the resultant spectrum.</param>
        public void BackGroundRem(double[] doubleArrayX, double[] doubleArrayY, Spectrum spect, out List<double> listYOut)
        {
            // Assigned first so that a null spect still returns an empty list.
            listYOut = new List<double>();

            if (spect == null)
                return;

            // The limits are truncated to whole channels.
            int llddefLocal = (int)spect.LLD;
            int ulddefLocal = (int)spect.ULD;
            int niters = (int)spect.niters;

            if (spect.rebin.isRebinned)
            {
                int rebinFactor = spect.rebin.rebinFactor;
                // Converts channel limits to rebinned bin indices: LLD 100 and ULD 1000 with
                // factor 4 give 25 and 250.
                llddefLocal /= rebinFactor;
                ulddefLocal /= rebinFactor;
            }

            BackGroundRem(doubleArrayX, doubleArrayY, llddefLocal, ulddefLocal, out listYOut, niters);
            
            // Stores the background on the spectrum in addition to returning it through listYOut.
            spect.BKGSpectrum = listYOut.ToArray();
        }
    }
}
