/*
 * Holds static state shared across the program: calibration flags and display units, connected
 * devices, waveform trace choices with their per-count scale factors, the active spectrum with the
 * channel and board derived from it, and run status gathered from Histogram.spectrumObjects. Trace
 * selection goes through SetAnalogTrace1 and SetAnalogTrace2. Each stores the probe and recomputes
 * its full-scale factor from the board's bit widths, so the read-only analogTrace and atFullScale
 * properties stay paired. SelectedChannel and SelectedBoard are computed on every read from
 * ActiveSpectrum, whose setter only accepts spectra listed in Histogram.spectrumObjects.
 * LastSavePath is filled lazily on its first read.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using welroNor;
using System.IO;

namespace welroNor.Util
{
    static class Mc2Settings
    {
        public enum StatsType { INTEGRAL = 0, PARTIAL = 1 };
        private const int   GAMMASTREAM_WAVEFORM_NBITS  = 14;

        public static bool keV = true;
        /// <summary>
        /// Suffix for displayed energy values. It is empty whenever calibration is disabled,
        /// whatever keV holds; otherwise it is " keV" or " MeV", with a leading space so it can be
        /// appended directly to a number.
        /// </summary>
        public static string units
        {
            get
            {
                if (enableDisableCalibration)
                    return keV ? " keV" : " MeV";
                else
                    return "";
            }
        }

        public static ZedGraph.PointPair pair1;

        public static List<double> channel = new List<double>();
        public static List<double> channelEdit = new List<double>();
        public static List<double> count = new List<double>();
        public static List<double> countEdit = new List<double>();
        public static double A, B, C;

        public static bool energyCalibrate = false;
        public static bool enableDisableCalibration = false;
        public static bool manuallyEnableCalibration = false;

        public static int deleteOrMakeOffline = -1;

        /// <summary>
        /// Connected devices by slot, where a null entry marks an empty slot.
        /// atLeastOneChannelEnabled uses a slot's index to reach Histogram.boardParameters at the
        /// same index.
        /// </summary>
        public static List<ConnectDevice> lcd = new List<ConnectDevice>();

        public static bool startAcquisition = false;

        public static int activeDevice = -1;

        public static double realTime, deadTime;
        public static UInt32 histoCounts;

        public static PointPairList histogramFromDevice = new PointPairList();

        public static General.BackGroundRemovalType background = General.BackGroundRemovalType.Simple;

        public static General.PeakFittingType peakFitting = General.PeakFittingType.Simple;

        public static General.ImportExportFormType importExportFormType = General.ImportExportFormType.Unknown;

        public static List<Channel> channelList = new List<Channel>();

        public static List<bool> checkedBoard = new List<bool>();

        public static int autoActiveChannel = -1;

        public static List<string> autoSetChannelsList = new List<string>();

        public static int cursorRedPos = 0;

        public static int cursorLimePos = 0;

        public static bool configureBackGroundOpen = false;

        public static bool continueAutoSet = false;

        #region Waveform vars
        public static int recordLength = 1024;
        public static CAENDPP_PHA_DigitalProbe1_t digitalTrace1;
        public static CAENDPP_PHA_DigitalProbe2_t digitalTrace2;

        public static CAENDPP_PHA_VirtualProbe1_t mAnalogTrace1;
        public static CAENDPP_PHA_VirtualProbe2_t mAnalogTrace2;
        public static double tsample = 2.0;
        #endregion

        public static List<short[]> anologTraces = new List<short[]>();
        public static List<byte[]> digitalTraces = new List<byte[]>();

        public static UInt32 NS = 0;                                          //for 732 Boards 22/08/2014

        public static bool cursorsEnabled = true;

        /// <summary>
        /// SetAnalogTrace1 keeps this in step with mAnalogTrace1; writing it directly leaves the
        /// two unpaired.
        /// </summary>
        public static double mAt1FullScale;                           //The full scale value of the A1 trace (absolute, divide by 2 if symmetric range).
        public static double mAt2FullScale;                           //The full scale value of the A2 trace (absolute, divide by 2 if symmetric range).

        public static General.PeakSearchOption peakSearchOption = General.PeakSearchOption.Cancel;

        public static List<ROI> existingROIList = new List<ROI>();

        public static StatsType StatisticsType = StatsType.INTEGRAL;

        public static bool peakSearch = false;

        private static Spectrum mActiveSpectrum = null;
        private static string mLastSavePath = null;

        public static bool closingParentForm = false;

        public static CAENDPP_PHA_VirtualProbe1_t analogTrace1 { get { return mAnalogTrace1; } }
        public static CAENDPP_PHA_VirtualProbe2_t analogTrace2 { get { return mAnalogTrace2; } }

        public static int[] AttachedBoardIds = null;

        public static double at1FullScale { get { return mAt1FullScale; } }                           //The full scale value of the A1 trace (absolute, divide by 2 if symmetric range).
        public static double at2FullScale { get { return mAt2FullScale; } }                           //The full scale value of the A2 trace (absolute, divide by 2 if symmetric range).

        /// <summary>
        /// Returns 100 / (2^N - 1), where 2^N - 1 is the largest unsigned N-bit value, giving the
        /// scale of one count on a 100-unit full range. For boards outside the XX7GS family, N is
        /// EnergyMaxNBits for the trapezoid, trapezoid baseline, energy-out and baseline-corrected
        /// trapezoid probes, and ADCNBits for every other probe. For example, ADCNBits = 14 gives
        /// 100 / 16383 ≈ 0.0061 per count.
        /// </summary>
        public static double getFullScale(CAENDPP_PHA_VirtualProbe1_t value, BoardInfo bInfos)
        {
            // XX7GS boards ignore the probe-specific widths. The input probe always uses 12 bits
            // (100 / 4095 ≈ 0.0244). Other probes use 11 bits when ADCNBits is below 12 (100 /
            // 2047 ≈ 0.0489), and 12 bits otherwise.
            if (bInfos.family == CAENDPP_BoardFamilyCode_t.XX7GS)
                switch (value)
                {
                    case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Input:
                        return 100.0 / ((1 << 12) - 1);
                    default:
                        return bInfos.ADCNBits < 12 ? 100.0 / ((1 << 11) - 1) : 100.0 / ((1 << 12) - 1);
                }
            else switch (value)
                {
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Input:
                        return 100.0 / ((1 << (int)bInfos.ADCNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Delta:
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Delta2:
                        return 100.0 / ((1 << (int)bInfos.ADCNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Trapezoid:
                        return 100.0 / ((1 << (int)bInfos.EnergyMaxNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_FastTrap:
                        return 100.0 / ((1 << (int)bInfos.ADCNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_TrapBaseline:
                        return 100.0 / ((1 << (int)bInfos.EnergyMaxNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_EnergyOut:
                        return 100.0 / ((1 << (int)bInfos.EnergyMaxNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_TrapBLCorr:
                        return 100.0 / ((1 << (int)bInfos.EnergyMaxNBits) - 1);
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_None:
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_FastTrigger:
                case CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_SlowTrigger:
                default:
                        // None, the two trigger probes and any unlisted value fall back to the ADC
                        // width.
                        return 100.0 / ((1 << (int)bInfos.ADCNBits) - 1);
                }
        }

        /// <summary>
        /// Same scaling as the VirtualProbe1 overload. The four trapezoid, baseline and energy-out
        /// probes use EnergyMaxNBits (EnergyMaxNBits = 15 gives 100 / 32767 ≈ 0.00305), and every
        /// other probe uses ADCNBits.
        /// </summary>
        public static double getFullScale(CAENDPP_PHA_VirtualProbe2_t value, BoardInfo bInfos)
        {
            if (bInfos.family == CAENDPP_BoardFamilyCode_t.XX7GS)
                switch (value)
                {
                    case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Input:
                        return 100.0 / ((1 << 12) - 1);
                    default:
                        return bInfos.ADCNBits < 12 ? 100.0 / ((1 << 11) - 1) : 100.0 / ((1 << 12) - 1);
                }
            else switch (value)
                {
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_TrapBLCorr:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_TrapBaseline:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Trapezoid:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_EnergyOut:
                        return 100.0 / ((1 << (int)bInfos.EnergyMaxNBits) - 1);
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Input:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_S3:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_None:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Delta:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_FastTrap:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Delta2:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_FastTrigger:
                case CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_SlowTrigger:
                default:
                        return 100.0 / ((1 << (int)bInfos.ADCNBits) - 1);
                }
        }

        /// <summary>
        /// Stores the probe and its full-scale factor together. bInfos must describe the board the
        /// trace comes from, because the factor depends on its family and bit widths.
        /// </summary>
        public static void SetAnalogTrace1(CAENDPP_PHA_VirtualProbe1_t value, BoardInfo bInfos)
        {
            mAnalogTrace1 = value;
            mAt1FullScale = getFullScale(value, bInfos);
        }
        /// <summary>
        /// Counterpart of SetAnalogTrace1 for the second analog trace, filling mAnalogTrace2 and
        /// mAt2FullScale.
        /// </summary>
        public static void SetAnalogTrace2(CAENDPP_PHA_VirtualProbe2_t value, BoardInfo bInfos)
        {
            mAnalogTrace2 = value;
            mAt2FullScale = getFullScale(value, bInfos);
        }
        internal static bool verticalAutoScale = false;

        #region GetterSetters

        /// <summary>
        /// Active spectrum object
        /// </summary>
        public static Spectrum ActiveSpectrum {
            get { return mActiveSpectrum; }
            // Assigning the current spectrum again does nothing. Any other value is kept only if
            // it is non-null and present in Histogram.spectrumObjects; otherwise the selection is
            // cleared to null, so a spectrum not yet added to that list cannot become active.
            set {
                if (mActiveSpectrum != value)
                {
                    if (value != null && Histogram.spectrumObjects.Contains(value))
                        mActiveSpectrum = value;
                    else
                        mActiveSpectrum = null;
                }
            }
        }

        /// <summary>
        /// Selected channel
        /// </summary>
        public static Channel SelectedChannel
        {
            // Null when no spectrum is active; the channel is read from the spectrum on each
            // access, not cached.
            get
            {
                Channel chSelected = null;
                Spectrum s = ActiveSpectrum;
                if (s != null)
                    chSelected = s.channel;
                return chSelected;
            }
        }

        /// <summary>
        /// Selected board
        /// </summary>
        public static Board SelectedBoard
        {
            // Follows ActiveSpectrum to its channel and then to the channel's board, returning
            // null as soon as either link is missing.
            get
            {
                Board bdSelected = null;
                Channel chSelected = SelectedChannel;
                if (chSelected != null)
                    bdSelected = chSelected.board;
                return bdSelected;
            }
        }

        public static bool atLeastOneBoardConnected
        {
            get
            {
                // Any non-null slot counts as connected. An empty list, or one holding only null
                // entries, yields false.
                for (int i = 0; i < lcd.Count; i++)
                    if (lcd[i] != null)
                        return true;
                return false;
            }
        }

        public static bool atLeastOneChannelRunning
        {
            get
            {
                // Spectra with no channel are skipped, so only channel-backed spectra can make
                // this true.
                for (int i = 0; i < Histogram.spectrumObjects.Count; i++)
                {
                    Channel ch = Histogram.spectrumObjects[i].channel;

                    if (ch != null && ch.acqState)
                        return true;
                }
                return false;
            }
        }

        public static bool allChannelsRunning
        {
            get
            {
                // Spectra without a channel are skipped, so an empty spectrum list, or one with no
                // channels, yields true. ChannelsRunStatus checks atLeastOneChannelRunning first,
                // so that case still reports NoChannelRunning.
                for (int i = 0; i < Histogram.spectrumObjects.Count; i++)
                {
                    Channel ch = Histogram.spectrumObjects[i].channel;

                    if (ch != null && !ch.acqState)
                        return false;
                }
                return true;
            }
        }

        public static bool atLeastOneChannelEnabled
        {
            get
            {
                // Histogram.boardParameters must have an entry at every index that holds a
                // connected device in lcd. The loop returns at the first enabled channel it finds.
                for (int i = 0; i < lcd.Count; i++)
                    if (lcd[i] != null)
                        for (int j = 0; j < Histogram.boardParameters[i].channels.Count; j++)
                            if (Histogram.boardParameters[i].channels[j].enabled == true)
                                return true;
                return false;
            }
        }

        public static ChannelsRunStatus ChannelsRunStatus
        {
            get
            {
                // Worked cases with three channel-backed spectra: two running gives
                // AtLeastOneChannelRunning, and all three running gives AllChannelsRunning. None
                // running, or no spectra at all, gives NoChannelRunning.
                bool atLeastOneRunning = atLeastOneChannelRunning;
                bool allRunning = allChannelsRunning;
                if (atLeastOneRunning)
                    if (allRunning)
                        return ChannelsRunStatus.AllChannelsRunning;
                    else
                        return ChannelsRunStatus.AtLeastOneChannelRunning;
                else
                    return ChannelsRunStatus.NoChannelRunning;
            }
        }

        public static string LastSavePath
        {
            get
            {
                // When the cached value is null, this read computes the full path of the user's
                // personal folder, or C:\ if resolving that throws. Later reads return the cached
                // value.
                if (mLastSavePath == null)
                    try
                    {
                        mLastSavePath = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    }
                    catch (Exception)
                    {
                        mLastSavePath = "C:\\";
                    }

                return mLastSavePath;
            }

            // Setting null makes the next read recompute the default folder.
            set { mLastSavePath = value; }
        }

        #endregion

        public static char directorySeparatorChar = Path.DirectorySeparatorChar;
    }
}
