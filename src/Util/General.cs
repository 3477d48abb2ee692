/*
 * Gathers static helpers for an acquisition front end: number and string conversions, casts
 * between integer indexes and the CAENDPP_* enum types, combo box lookups, a moment-based Gaussian
 * peak estimate and small math and formatting routines. Most converters report a failure in a
 * message box and return zero. The main data path is XML persistence of settings.
 * FillConfigurationNode and LoadCCS write and read one channel's DppParameters, while WriteCBS and
 * LoadCBS write and read a board's other parameter groups. Both readers go through DataSet's
 * inferred tables, so every element name a writer emits must match the name its reader looks up.
 * Board and channel lookups search the shared Histogram.boardParameters list; the class keeps no
 * state of its own and all its methods are static.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace welroNor.Util
{
    /// <summary>
    /// Holds only constants, nested enums and static methods; several of the methods read the
    /// shared Histogram.boardParameters list and WinForms controls passed in by the caller.
    /// </summary>
    public class General
    {

        #region Constants
        // 2*sqrt(2*ln(2))
        public const double sigmaToFWHMFactor = 2.355;

        public const double RecLenFactor = 5.0;

        public const string NotAvailableString = "N/A";
        public const string EmptyValue = "";

        /// <summary>
        /// Sentinel returned by GetChannelBoardId and GetChannelId(ComboBox, int) when the
        /// requested combo box index is out of range, for example -1 while nothing is selected.
        /// </summary>
        public const int INVALID_CHANNEL_INDEX = -3;
        #endregion

        #region Power of 2 verification
        /// <summary>
        /// Clearing the lowest set bit with num &amp; (num - 1) leaves zero only when exactly one
        /// bit was set: 8 &amp; 7 = 0 gives true, while 6 &amp; 5 = 4 gives false. Zero is rejected
        /// first because 0 &amp; -1 is also zero.
        /// </summary>
        public static Boolean IsPow2(int num)
        {
            if (num == 0)
            {
                return false;
            }
            
            return ((num & (num - 1)) == 0);
        }

        /// <summary>
        /// Returns the exponent of a power of two by counting right shifts until 1 is left. For
        /// example 32 shifts five times and gives 5, and 1 gives 0. Any input that IsPow2 rejects,
        /// such as 0 or 12, gives -1.
        /// </summary>
        public static int GetPow2(int num)
        {
            int pow = 0;
            if (IsPow2(num))
            {
                while (num != 1)
                {
                    num >>= 1;
                    pow++;
                }
                return pow;
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Replaces dest's contents with source's elements in the same order. Passing the same list
        /// as both arguments leaves it empty, because Clear runs before the loop reads source.
        /// </summary>
        public static void CopyROIList(List<ROI> dest, List<ROI> source)
        {
            dest.Clear();
            foreach (ROI r in source)
            {
                dest.Add(r);
            }
        }
       
        /// <summary>
        /// Returns the current time in Seconds
        /// </summary>
        /// <returns></returns>
        public static double getCurrentTimeSeconds()
        {
            //100 nanoseconds == 0.1 microseconds == 0.0001 milliseconds;
            return DateTime.Now.Ticks / 10000000.0;
        }

        /// <summary>
        /// Estimates Gaussian peak parameters by moments rather than by iterative fitting. The
        /// centroid is the y-weighted mean of x, and sigma is the square root of the y-weighted
        /// mean squared distance from it. The amplitude is the mean of the points within one sigma
        /// after dividing out the Gaussian shape. xList must ascend and yList must be at least as
        /// long, because the index searches stop at the first x past a bound.
        /// </summary>
        public static void GetSimplePeakFitParameters(double[] xList, double[] yList, out double amplitudeOut, out double centroidOut, out double sigmaOut)
        {
            double centroid = 0.0;
            double sigma = 0.0;
            double amplitude = 0.0;

            double sumBins = 0.0;
            double z = 0.0;
            int i;

            //Compute Centroid
            for (i = 0; i < xList.Length - 1; i++)
            {
            
                // Worked example for x = 0,1,2,3,4 and y = 0,1,2,1,0: the weighted sum is 0+1+4+3
                // = 8 over a total of 4, so the centroid is 2 before the shift below.
                centroid += xList[i] * yList[i];
                sumBins += yList[i];
            }

            // When the counts sum to zero or less there is no weighted mean, so the centroid falls
            // back to the midpoint of the first and last x.
            if (sumBins > 0.0)
                centroid /= sumBins;
            else
                centroid = (xList[xList.Length-1] + xList[0]) / 2.0;
                


            /* Make Centroid x-Axis Bin Value(not index) */
            for (i = 0; i < xList.Length && xList[i] < centroid; i++);
            // The empty loop above leaves i at the first x not below the centroid, and the
            // centroid then moves up by half the step between that x and the one before it. In the
            // example i stops at x = 2, so the centroid becomes 2 + (2 - 1) / 2 = 2.5. When the
            // centroid is at or below the first x, or beyond the last one, no shift is made.
            if (i > 0 && i < xList.Length)
                centroid += (xList[i] - xList[i - 1]) / 2.0; 


            for (i = 0; i < xList.Length - 1; i++)
            {

                // Sigma is measured from the shifted centroid. In the example the squared
                // distances 6.25, 2.25, 0.25 and 0.25 are weighted by 0, 1, 2 and 1, which sums to
                // 3, so sigma = sqrt(3 / 4), about 0.866.
                z = xList[i] - centroid;
                sigma += z * z * yList[i];
            }
            sigma = Math.Sqrt(sigma / sumBins);

            /* Compute Amplitude */
            int l = 0, n = 0;
            // v1 is the Gaussian exponent factor -1 / (2 sigma squared); in the example it is -1 /
            // 1.5, about -0.667.
            double v1 = -1.0f / (2.0f * sigma * sigma);
            double d;
            // total bounds both index searches below, so l and n stay under xList.Length - 1 and
            // under the fixed cap.
            int total = Math.Min(xList.Length - 1, 16386);

            // l becomes the first index whose x is at least centroid - sigma; in the example that
            // bound is about 1.634, so l = 2.
            for (l = 0; (l < total) && (xList[l] < (centroid - sigma)); l++) ;

            for (n = l; n < total && xList[n] < (centroid + sigma); n++)	/* Sum Around Peak */
            {

                // Each y inside the one-sigma window is divided by exp(v1 * d squared), the
                // Gaussian's height relative to its top at distance d, so every point yields its
                // own estimate of the peak height. In the example x = 2 and x = 3 both lie 0.5
                // from the centroid and the factor is about 0.846, giving estimates of 2.363 and
                // 1.181.
                d = xList[n] - centroid;
                d *= d;
                d *= v1;
                d = Math.Exp(d);

                amplitude += yList[n] / d;
            }

            // n - l is the number of points summed, so the amplitude is their mean: (2.363 +
            // 1.181) / 2, about 1.772, in the example.
            amplitude /= (double)(n - l);



            amplitudeOut = amplitude;
            centroidOut = centroid;
            sigmaOut = sigma;
        }

        /// <summary>
        /// Appends an element named eleName holding the text eleValue as the last child of
        /// parameterNode. Both new nodes are created by doc, so parameterNode must belong to doc as
        /// well, since XmlNode.AppendChild rejects a node created by another document. Most XML
        /// writers in this class build their leaf elements through this helper.
        /// </summary>
        public static void AddSubElement(XmlDocument doc, String eleName, String eleValue, XmlNode parameterNode)

        {

            XmlNode node = doc.CreateElement(eleName);


            node.AppendChild(doc.CreateTextNode(eleValue));

            parameterNode.AppendChild(node);

        }

        /// <summary>
        /// Builds a DppParameters for the given board from a per-channel file in the layout
        /// FillConfigurationNode writes. DataSet.ReadXml infers one table per element name, so each
        /// parameter is read from table &lt;name&gt;, row 0, column value. Parameters whose table
        /// is absent keep what the DppParameters constructor set. On success channelEnabled is 1
        /// and the object is returned. On any exception a message box shows the error,
        /// channelEnabled is 0 and null is returned, so callers must check for null.
        /// </summary>
        public static DppParameters LoadCCS(string fname, out int channelEnabled, Board BRD=null)
        {
            DataSet ds = new DataSet();
            DppParameters dpp = new DppParameters(BRD);

            int chEn = 0;
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With DTD processing prohibited and no resolver, the reader neither expands
                // document type definitions nor fetches external resources named in the file.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fname, readerSettings))
                {
                    ds.ReadXml(reader);
                }
                // The flag is set as soon as the file parses, so a readable file that holds none
                // of the expected tables still returns enabled with constructor defaults.
                chEn = 1;

                if (ds.Tables["DCOffset"] != null)
                {
                    // Values above 100 are rescaled in proportion to 16384, which maps 16384 to
                    // 100; for example 8192 becomes 50. Values of 100 or less are kept as they
                    // are.
                    double dcOffset = Convert.ToDouble(ds.Tables["DCOffset"].Rows[0]["value"]);
                    if (dcOffset > 100) dcOffset = (dcOffset *100.0f)/16384.0f;
                    dpp.DCoffset = Convert.ToDecimal(dcOffset);
                }
                if (ds.Tables["InputDigitalGain"] != null)
                {
                    // Numbers and booleans are parsed by Convert using the current culture,
                    // matching the culture-dependent ToString output of FillConfigurationNode when
                    // both run under the same settings.
                    dpp.dgain = Convert.ToDecimal(ds.Tables["InputDigitalGain"].Rows[0]["value"]);
                }
                if (ds.Tables["Decimation"] != null)
                {
                    dpp.decimation = Convert.ToDecimal(ds.Tables["Decimation"].Rows[0]["value"]);
                }
                if (ds.Tables["PulsePolarity"] != null)
                {
                    // Polarity and input range are stored as the enum's numeric value and
                    // converted back by a plain cast; the option-n children written beside them
                    // are not read.
                    dpp.PulsePolarity = PulsePolarity(Convert.ToInt32(ds.Tables["PulsePolarity"].Rows[0]["value"]));
                }
                if (ds.Tables["InputRange"] != null)
                {
                    dpp.InputRange = InputRange(Convert.ToInt32(ds.Tables["InputRange"].Rows[0]["value"]));
                }
                if (ds.Tables["InputImpedance"] != null)
                {
                    // Impedance is stored as a member name, so Enum.Parse needs a defined name or
                    // a number. Any other text throws into the catch, which discards everything
                    // read so far.
                    dpp.InputImpedance = (CAENDPP_InputImpedance_t)Enum.Parse(typeof(CAENDPP_InputImpedance_t),
                            ds.Tables["InputImpedance"].Rows[0]["value"].ToString());
                }
                if (ds.Tables["DecayTime"] != null)
                {
                    dpp.M = Convert.ToDecimal(ds.Tables["DecayTime"].Rows[0]["value"]);
                }
                if (ds.Tables["TrapRiseTime"] != null)
                {
                    dpp.k = Convert.ToDecimal(ds.Tables["TrapRiseTime"].Rows[0]["value"]);
                }
                if (ds.Tables["TrapFlatTop"] != null)
                {
                    dpp.m = Convert.ToDecimal(ds.Tables["TrapFlatTop"].Rows[0]["value"]);
                }
                if (ds.Tables["InputRiseTime"] != null)
                {
                    dpp.b = Convert.ToDecimal(ds.Tables["InputRiseTime"].Rows[0]["value"]);
                }
                if (ds.Tables["BLMean"] != null)
                {
                    dpp.nsbl = Convert.ToDecimal(ds.Tables["BLMean"].Rows[0]["value"]);
                }
                if (ds.Tables["TrapeziodGain"] != null)
                {
                    dpp.enf = Convert.ToDecimal(ds.Tables["TrapeziodGain"].Rows[0]["value"]);
                }
                if (ds.Tables["OTREJ"] != null)
                {
                    dpp.otrej = Convert.ToDecimal(ds.Tables["OTREJ"].Rows[0]["value"]);
                }
                if (ds.Tables["PeakMean"] != null)
                {
                    dpp.nspk = Convert.ToInt32(ds.Tables["PeakMean"].Rows[0]["value"]);
                }
                if (ds.Tables["BLHoldoff"] != null)
                {
                    dpp.blho = Convert.ToDecimal(ds.Tables["BLHoldoff"].Rows[0]["value"]);
                }
                if (ds.Tables["PeakHoldoff"] != null)
                {
                    dpp.pkho = Convert.ToDecimal(ds.Tables["PeakHoldoff"].Rows[0]["value"]);
                }
                if (ds.Tables["Threshold"] != null)
                {
                    dpp.thr = Convert.ToDecimal(ds.Tables["Threshold"].Rows[0]["value"]);
                }
                if (ds.Tables["RC-CR2Smoothing"] != null)
                {
                    dpp.a = Convert.ToDecimal(ds.Tables["RC-CR2Smoothing"].Rows[0]["value"]);
                }
                if (ds.Tables["FlatTopDelay"] != null)
                {
                    dpp.ftd = Convert.ToDecimal(ds.Tables["FlatTopDelay"].Rows[0]["value"]);
                }
                if (ds.Tables["TriggerHoldoff"] != null)
                {
                    dpp.trgho = Convert.ToDecimal(ds.Tables["TriggerHoldoff"].Rows[0]["value"]);
                }
                if (ds.Tables["TREnabled"] != null)
                {
                    // Transistor reset settings are split: the enable flag, threshold and length
                    // go into transistorResetParameters, while the gain is a direct DppParameters
                    // member.
                    dpp.transistorResetParameters.Enabled = Convert.ToBoolean(ds.Tables["TREnabled"].Rows[0]["value"]);
                }
                if (ds.Tables["TRGain"] != null)
                {
                    dpp.TRGain = Convert.ToInt32(ds.Tables["TRGain"].Rows[0]["value"]);
                }
                if (ds.Tables["TRThreshold"] != null)
                {
                    dpp.transistorResetParameters.Threshold = Convert.ToInt32(ds.Tables["TRThreshold"].Rows[0]["value"]);
                }
                if (ds.Tables["TRHoldoff"] != null)
                {
                    dpp.transistorResetParameters.Length = Convert.ToDecimal(ds.Tables["TRHoldoff"].Rows[0]["value"]);
                }
                if (ds.Tables["EnergySkim"] != null)
                {
                    // Energy skim keeps its three settings as separate columns of one row, named
                    // enabled, LLD and ULD, rather than in a value column.
                    dpp.energySkimParameters.Enabled = Convert.ToBoolean(ds.Tables["EnergySkim"].Rows[0]["enabled"]);
                    dpp.energySkimParameters.LLD = Convert.ToDecimal(ds.Tables["EnergySkim"].Rows[0]["LLD"]);
                    dpp.energySkimParameters.ULD = Convert.ToDecimal(ds.Tables["EnergySkim"].Rows[0]["ULD"]);
                }

                if (ds.Tables["FastTriggerCorrectionEnabled"] != null)
                {
                    dpp.FastTriggerCorrectionEnabled = Convert.ToBoolean(ds.Tables["FastTriggerCorrectionEnabled"].Rows[0]["value"]);
                }
                if (ds.Tables["BaselineClipEnabled"] != null)
                {
                    dpp.BaselineClipEnabled = Convert.ToBoolean(ds.Tables["BaselineClipEnabled"].Rows[0]["value"]);
                }
                if (ds.Tables["BaselineAdjust"] != null)
                {
                    dpp.BaselineAdjust = Convert.ToDecimal(ds.Tables["BaselineAdjust"].Rows[0]["value"]);
                }
                if (ds.Tables["ACPoleZero"] != null)
                {
                    dpp.ACPoleZero = Convert.ToDecimal(ds.Tables["ACPoleZero"].Rows[0]["value"]);
                }
                if (ds.Tables["InputCoupling"] != null)
                {
                    // Coupling is read by member name, following the same rules as the impedance
                    // above.
                    dpp.InputCoupling = (CAENDPP_INCoupling_t)Enum.Parse(typeof(CAENDPP_INCoupling_t), ds.Tables["InputCoupling"].Rows[0]["value"].ToString());
                }
                
            }
            catch (Exception ee)
            {
                // Any parsing or conversion exception ends the load here, and the partly filled
                // dpp is dropped.
                MessageBox.Show(ee.Message , "Load CCS file");

                channelEnabled = 0;
                return null;
            }
            channelEnabled = chEn;
            return dpp;
        }

        /// <summary>
        /// Converts microseconds to whole nanoseconds, so 1.5 becomes 1500. Convert.ToInt32 rounds
        /// half to even, so 0.0025 µs (2.5 ns) gives 2. A result outside int range shows a message
        /// box and returns 0, which callers cannot tell apart from a real zero.
        /// </summary>
        public static int UsDecimalToNsInt(decimal dec)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(Convert.ToDouble(dec)*1000);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Decimal Us To Int Ns");
            }

            return value;
        }

        /// <summary>
        /// Decodes a fixed-size, NUL-terminated buffer by decoding the whole array as ASCII and
        /// cutting at the first zero byte, so { 65, 66, 0, 67 } gives "AB". Bytes above 127 decode
        /// as '?'. Without a zero byte the full length is kept.
        /// </summary>
        public static string ByteArrayToString(byte[] arr)
        {
            string astr;
            astr = Encoding.ASCII.GetString(arr, 0,arr.Length);
            if (astr.IndexOf('\0') >= 0)
            {
                astr = astr.Substring(0, astr.IndexOf('\0'));
            }
            return astr;
        }

        /// <summary>
        /// Converts whole nanoseconds to microseconds, reversing UsDecimalToNsInt: 1500 gives 1.5
        /// and -250 gives -0.25.
        /// </summary>
        public static decimal NsIntToUsDecimal(int val)
        {
            try
            {
                return Convert.ToDecimal(val / 1000.0);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Int Ns To Decimal Us");
            }

            return new decimal(0);
        }

        /// <summary>
        /// Rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4. A value
        /// outside int range raises an overflow, which is shown in a message box, and 0 is
        /// returned. The converters below follow the same pattern: a failed conversion is reported
        /// in a box titled with the conversion's name, and zero is returned.
        /// </summary>
        public static int DecimalToInt(decimal dec)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(dec);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Decimal To Int");
            }

            return value;
        }

        /// <summary>
        /// Rounds like DecimalToInt; NaN, the infinities and values beyond int range overflow and
        /// yield 0 after the message box.
        /// </summary>
        public static int DoubleToInt(double num)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(num);
                
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Double To Int");
            }

            return value;
        }

        /// <summary>
        /// Inputs below -0.5 or at least 4294967295.5 overflow and give 0, while -0.4 rounds to 0
        /// without any error.
        /// </summary>
        public static UInt32 DoubleToUInt(double num)
        {
            UInt32 value = 0;
            try
            {
                value = Convert.ToUInt32(num);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Double To UInt");
            }

            return value;
        }

        /// <summary>
        /// NaN, the infinities and magnitudes beyond decimal's range (about 7.9e28) overflow and
        /// give 0. Convert.ToDecimal keeps at most 15 significant digits of the double.
        /// </summary>
        public static decimal DoubleToDecimal(double num)
        {
            decimal dec = new decimal(0);

            try
            {
                dec = Convert.ToDecimal(num);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Double To Decimal");
            }

            return dec;
        }


        public static double DecimalToDouble(decimal num)
        {
            double dbl = 0.0;
            try
            {
                dbl = Convert.ToDouble(num);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Decimal To Double");
            }

            return dbl;
        }

        public static double IntToDouble(int num)
        {
            double dbl = 0.0;
            try
            {
                dbl = Convert.ToDouble(num);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Int To Double");
            }

            return dbl;
        }

        /// <summary>
        /// Parses with the current culture's number format, so "1.5" reads as 15 where '.' is the
        /// group separator. A null string gives 0 without an error because Convert treats null as
        /// zero. Empty or malformed text shows a message box and also gives 0.
        /// </summary>
        public static double StringToDouble(string str)
        {
            double dbl = 0.0;
            try
            {
                dbl = Convert.ToDouble(str);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert string To Double");
            }

            return dbl;
        }

        /// <summary>
        /// Follows the same rules as StringToDouble, but the text must be an integer: "12" gives
        /// 12, while "12.0" fails with a message box and returns 0.
        /// </summary>
        public static int StringToInt(string str)
        {
            int num = 0;
            try
            {
                num = Convert.ToInt32(str);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert string To Int");
            }
            return num;
        }

        public static decimal StringToDecimal(string str)
        {

            decimal num = new decimal(0);
            try
            {
                num = Convert.ToDecimal(str);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert string To Decimal");
            }
            return num;
        }

        /// <summary>
        /// A minus sign on a nonzero number, as in "-1", overflows and gives 0 after the message
        /// box.
        /// </summary>
        public static UInt32 StringToUInt(string str)
        {
            UInt32 num = 0;
            try
            {
                num = Convert.ToUInt32(str);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert string To UInt");
            }
            return num;
        }

        /// <summary>
        /// Negative inputs overflow, so -1 gives 0 after the message box rather than 4294967295.
        /// </summary>
        public static UInt32 IntToUINT(int num)
        {
            UInt32 value = 0;
            try
            {
                value = Convert.ToUInt32(num);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Convert Int To UInt32");
            }

            return value;
        }

        #region Get Data Structures and Info
        /// <summary>
        /// A board named "B1" with channel 3 gives "B1 - CH 3"; the number shown is the board-local
        /// boardChNum.
        /// </summary>
        public static string GetDefaultSpectrumName(Channel channel)
        {
            return channel.board.boardName + " - CH " + (channel.boardChNum);
        }

        public enum PeakSearchOption
        {
            Cancel,
            Add,
            Replace,
            Found
        };

        public enum PeakFittingType
        {
            Simple,
            Advanced
        }

        public enum BackGroundRemovalType
        {
            Simple,
            Advanced
        }

        public enum EnergyCalibrationType
        {
            Linear,
            Quadratic,
            Unknown
        }

        public enum ImportExportFormType
        {
            ExportBoard,
            ImportBoard,
            ExportChannel,
            ImportChannel,
            ImportDefaultChannel,
            Unknown
        }
        #region Acq Mode
        /// <summary>
        /// Index and enum share the same integer, so any list addressed through these helpers must
        /// follow the enum's numeric order. No range check is made, and an out-of-range index
        /// yields an undefined enum value rather than an error.
        /// </summary>
        public static int AcqModeIndex(CAENDPP_AcqMode_t acqMode)
        {
            return (int)acqMode;
        }
        public static CAENDPP_AcqMode_t AcqMode(int index)
        {
            return (CAENDPP_AcqMode_t)index;
        }
        #endregion Acq Mode

        #region VP1
        public static int Vp1Index(CAENDPP_PHA_VirtualProbe1_t vp1)
        {
            return (int)vp1;
        }
        public static CAENDPP_PHA_VirtualProbe1_t Vp1(int index)
        {
            return (CAENDPP_PHA_VirtualProbe1_t)index;
        }
        /// <summary>
        /// Resolves a probe object for analog trace 1, with null meaning no probe. Any other object
        /// must be a VirtualProbe, because the as-cast otherwise leaves vp null and the call on it
        /// throws. A probe of another type raises ArgumentException.
        /// </summary>
        public static CAENDPP_PHA_VirtualProbe1_t Vp1(Object obj)
        {
            if (obj == null) return CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_None;

            VirtualProbe vp = obj as VirtualProbe;
            if (vp.GetProbeType() == VirtualProbe.VPType.AnalogProbe1)
                return Vp1(vp.ToDPPVirtualProbe());
            else
                throw new ArgumentException("Invalid Probe Type.");
        }
        #endregion VP1

        #region VP2
        public static int Vp2Index(CAENDPP_PHA_VirtualProbe2_t vp2)
        {
            return (int)vp2;
        }
        public static CAENDPP_PHA_VirtualProbe2_t Vp2(int index)
        {
            return (CAENDPP_PHA_VirtualProbe2_t)index;
        }

        /// <summary>
        /// Works like Vp1(Object) for analog trace 2: null gives None, and only an AnalogProbe2
        /// probe is accepted.
        /// </summary>
        public static CAENDPP_PHA_VirtualProbe2_t Vp2(Object obj)
        {
            if (obj == null) return CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_None;

            VirtualProbe vp = obj as VirtualProbe;
            if (vp.GetProbeType() == VirtualProbe.VPType.AnalogProbe2)
                return Vp2(vp.ToDPPVirtualProbe());
            else
                throw new ArgumentException("Invalid Probe Type.");
        }
        #endregion VP2

        #region DP1
        public static int Dp1Index(CAENDPP_PHA_DigitalProbe1_t dp)
        {
            return (int)dp;
        }
        public static CAENDPP_PHA_DigitalProbe1_t Dp1(int index)
        {
            return (CAENDPP_PHA_DigitalProbe1_t)index;
        }
        /// <summary>
        /// Works like Vp1(Object) for digital trace 1: null gives None, and only a DigitalProbe1
        /// probe is accepted.
        /// </summary>
        public static CAENDPP_PHA_DigitalProbe1_t Dp1(Object obj)
        {
            if (obj == null) return CAENDPP_PHA_DigitalProbe1_t.CAENDPP_PHA_DigitalProbe1_None;

            VirtualProbe vp = obj as VirtualProbe;
            if (vp.GetProbeType() == VirtualProbe.VPType.DigitalProbe1)
                return Dp1(vp.ToDPPVirtualProbe());
            else
                throw new ArgumentException("Invalid Probe Type.");
        }
        #endregion DP1

        #region DP2
        public static int Dp2Index(CAENDPP_PHA_DigitalProbe2_t dp)
        {
            return (int)dp;
        }
        public static CAENDPP_PHA_DigitalProbe2_t Dp2(int index)
        {
            return (CAENDPP_PHA_DigitalProbe2_t)index;
        }
        /// <summary>
        /// Works like Vp1(Object) for digital trace 2: null gives None, and only a DigitalProbe2
        /// probe is accepted.
        /// </summary>
        public static CAENDPP_PHA_DigitalProbe2_t Dp2(Object obj)
        {
            if (obj == null) return CAENDPP_PHA_DigitalProbe2_t.CAENDPP_PHA_DigitalProbe2_None;

            VirtualProbe vp = obj as VirtualProbe;
            if (vp.GetProbeType() == VirtualProbe.VPType.DigitalProbe2)
                return Dp2(vp.ToDPPVirtualProbe());
            else
                throw new ArgumentException("Invalid Probe Type.");
        }
        #endregion DP2

        #region MOP
        public static int MopIndex(CAENDPP_PHA_MonOutProbe_t mop)
        {
            return (int)mop;
        }
        public static CAENDPP_PHA_MonOutProbe_t Mop(int index)
        {
            return (CAENDPP_PHA_MonOutProbe_t)index;
        }
        /// <summary>
        /// Unlike the trace probes, a null object here gives the Input monitor probe rather than a
        /// None member.
        /// </summary>
        public static CAENDPP_PHA_MonOutProbe_t Mop(Object obj)
        {
            if (obj == null) return CAENDPP_PHA_MonOutProbe_t.CAENDPP_PHA_MONOUTPROBE_Input;

            VirtualProbe vp = obj as VirtualProbe;
            if (vp.GetProbeType() == VirtualProbe.VPType.MonOutProbe)
                return Mop(vp.ToDPPVirtualProbe());
            else
                throw new ArgumentException("Invalid Probe Type.");
        }
        #endregion MOP

        #region Board and Channel ID's
        /// <summary>
        /// Reads the Board stored in the item at selectedIndex and returns its library board id.
        /// Unlike the channel helpers below, an out-of-range index is not caught and throws to the
        /// caller.
        /// </summary>
        public static int GetBoardId(ComboBox cmb, int selectedIndex)
        {            
            Board BRD = (cmb.Items[selectedIndex] as ComboboxItem).Value as Board;
            return BRD.DPPLibBid;
        }

        /// <summary>
        /// Finds the first board in the shared Histogram.boardParameters list whose DPPLibBid
        /// matches, or returns null when none does.
        /// </summary>
        public static Board GetBoardFromDPPLibId(int DPPLibId)
        {
            return Histogram.boardParameters.Find(delegate(Board Brd) { return Brd.DPPLibBid == DPPLibId; });
        }

        /// <summary>
        /// Returns the library board id of the Channel held by the item. An index out of range,
        /// such as -1 while nothing is selected, yields INVALID_CHANNEL_INDEX. Only
        /// ArgumentOutOfRangeException is caught, so an item holding something other than a Channel
        /// still throws.
        /// </summary>
        public static int GetChannelBoardId(ComboBox cmb, int selectedIndex)
        {
            try
            {
                return ((Channel)((ComboboxItem)cmb.Items[selectedIndex]).Value).board.DPPLibBid;
            }
            catch (ArgumentOutOfRangeException)
            {
                return General.INVALID_CHANNEL_INDEX;
            }
        }

        /// <summary>
        /// Does the same lookup for the board-local channel number. Here as-casts are used, so a
        /// wrong item type ends in a NullReferenceException rather than a cast error, and neither
        /// is caught.
        /// </summary>
        public static int GetChannelId(ComboBox cmb, int selectedIndex)
        {
            try
            {
                ComboboxItem item = cmb.Items[selectedIndex] as ComboboxItem;
                Channel channel = item.Value as Channel;
                return channel.boardChNum;
            }
            catch (ArgumentOutOfRangeException)
            {
                return General.INVALID_CHANNEL_INDEX;
            }
        }

        /// <summary>
        /// Translates a library channel id into the board-local channel number by a linear search
        /// of brd.channels, taking the first match. When no channel matches, 0 is returned, which
        /// is the same result as a match on channel 0.
        /// </summary>
        public static int GetChannelId(Board brd, int DPPLibChId)
        {
            int chId = 0;
            
            for(int i = 0; i<brd.channels.Count; ++i)
            {
                if(DPPLibChId == brd.channels[i].DPPLibChId)
                {
                    chId = brd.channels[i].boardChNum;
                    break;
                }
            }

            return chId;
        }

        /// <summary>
        /// boardId is used as a position in Histogram.boardParameters, not compared with DPPLibBid
        /// as in GetBoardFromDPPLibId; a position outside the list throws.
        /// </summary>
        public static int GetChannelId(int boardId, int DPPLibChId)
        {
            return GetChannelId(Histogram.boardParameters[boardId], DPPLibChId);
        }
        #endregion Board and Channel ID's

        #region List
        public static int SaveModeIndex(CAENDPP_ListSaveMode_t saveMode)
        {
            return (int)saveMode;
        }
        public static CAENDPP_ListSaveMode_t SaveMode(int index)
        {
            return (CAENDPP_ListSaveMode_t)index;
        }
        #endregion List
        #region DPPParameters
        public static int PulsePolarityIndex(CAENDPP_PulsePolarity_t pulsePolarity)
        {
            return (int)pulsePolarity;
        }
        /// <summary>
        /// Without a combo box, returns the enum's numeric value. With one, returns the position of
        /// the first item whose ToDPPInputRange equals inputRange, and every item must be an
        /// InputRange or the cast throws. When nothing matches, the first item (0) is chosen, or -1
        /// for an empty box. Positions and numeric values differ whenever the box lists only some
        /// of the ranges.
        /// </summary>
        public static int InputRangeIndex(CAENDPP_InputRange_t inputRange, ComboBox CB=null)
        {
            if (CB == null)
            {
                return (int)inputRange;
            }
            else
            {
                for (int i = 0; i < CB.Items.Count; i++)
                {
                    if (((InputRange)CB.Items[i]).ToDPPInputRange() == inputRange)
                    {
                        return i;
                    }
                }

                if (CB.Items.Count > 0)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            
        }

        public static CAENDPP_PulsePolarity_t PulsePolarity(int index)
        {
            return (CAENDPP_PulsePolarity_t)index;
        }
        public static CAENDPP_InputRange_t InputRange(int index)
        {
            return (CAENDPP_InputRange_t)index;
        }

        public static CAENDPP_CoincOp_t CoincidenceOperation(int index)
        {
            return (CAENDPP_CoincOp_t)index;
        }

        /// <summary>
        /// Matches the text exactly and case-sensitively against the member names, which is how
        /// WriteCBS stores the value through ToString. Enum.GetNames and Enum.GetValues are both
        /// ordered by value, so the same index picks the matching value. An unknown name throws
        /// ArgumentException.
        /// </summary>
        public static CAENDPP_CoincOp_t CoincidenceOperation(string operation)
        {
            string[] names = Enum.GetNames(typeof(CAENDPP_CoincOp_t));
            Array values = Enum.GetValues(typeof(CAENDPP_CoincOp_t));

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Equals(operation))
                {
                    return (CAENDPP_CoincOp_t)values.GetValue(i);
                }
            }

            throw new ArgumentException(operation + " is not a valid 'CAENDPP_CoincOp_t' enumeration value");
        }
        public static CAENDPP_CoincLogic_t CoincidenceLogic(int index)
        {
            return (CAENDPP_CoincLogic_t)index;
        }
        /// <summary>
        /// Uses the same exact-name lookup as CoincidenceOperation(string), here for the
        /// coincidence logic type.
        /// </summary>
        public static CAENDPP_CoincLogic_t CoincidenceLogic(string logic)
        {
            string[] names = Enum.GetNames(typeof(CAENDPP_CoincLogic_t));
            Array values = Enum.GetValues(typeof(CAENDPP_CoincLogic_t));

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Equals(logic))
                {
                    return (CAENDPP_CoincLogic_t)values.GetValue(i);
                }
            }

            throw new ArgumentException(logic + " is not a valid 'CAENDPP_CoincLogic_t' enumeration value");
        }
        public static int IOlevIndex(CAENDPP_IOLevel_t iOlev)
        {
            return (int)iOlev;
        }
        public static CAENDPP_IOLevel_t IOlev(int index)
        {
            return (CAENDPP_IOLevel_t)index;
        }

        /// <summary>
        /// Maps a record length linearly from the range Minimum to Maximum onto 0 to maxIndex and
        /// rounds. With Minimum 100, Maximum 1100 and maxIndex 100, a length of 600 ns gives 50.
        /// Lengths outside the range give indices outside 0 to maxIndex, because nothing is
        /// clamped.
        /// </summary>
        public static int RecordLengthNanoToIndex(int recordLength, ParameterInfo rlInfo, int maxIndex)
        {
            return (int)Math.Round((double)(recordLength - rlInfo.Minimum) * maxIndex / (double)(rlInfo.Maximum - rlInfo.Minimum));
        }

        /// <summary>
        /// Is not the exact inverse of RecordLengthNanoToIndex. The index is mapped onto the inner
        /// band that leaves a tenth of the range unused at each end, then snapped to a whole number
        /// of Resolution steps above Minimum. With Minimum 100, Maximum 1100, Resolution 8 and
        /// maxIndex 100, borderStep is 100, and indices 0, 50 and 100 give 196, 596 and 996 ns.
        /// Feeding 596 back into RecordLengthNanoToIndex gives 50 again.
        /// </summary>
        public static int IndexToRecordLengthNano(int index, ParameterInfo rlInfo, int maxIndex)
        {
            double borderStep = (rlInfo.Maximum - rlInfo.Minimum) / 10.0;
            double start = rlInfo.Minimum + borderStep;
            // The int cast truncates toward zero, so partial steps are dropped; for index 50 the
            // offset of 500 ns is 62.5 steps and becomes 62.
            int actIndex = (int)(((rlInfo.Maximum - borderStep - start) * index / maxIndex + start - rlInfo.Minimum) / rlInfo.Resolution);

            return (int)Math.Round(rlInfo.Minimum + actIndex * rlInfo.Resolution);
        }
        #endregion DPPParameters

        #region XML
        /// <summary>
        /// Writes one channel's DppParameters under destNode as five groups: InputSignal,
        /// EnergyFilter, Trigger, TransistorReset and NewPHA. Each parameter is an element holding
        /// a value child, except EnergySkim, which holds enabled, LLD and ULD. LoadCCS finds
        /// parameters by element name alone and ignores the groups, so each element name here must
        /// stay identical to the one LoadCCS reads. destNode must belong to doc.
        /// </summary>
        public static void FillConfigurationNode(XmlNode destNode, DppParameters dpp, XmlDocument doc)
        {
            XmlNode groupNode, parameterNode;

            groupNode = doc.CreateElement("InputSignal");

            parameterNode = doc.CreateElement("DCOffset");
            AddSubElement(doc, "value", dpp.DCoffset.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("InputDigitalGain");
            AddSubElement(doc, "value", dpp.dgain.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("Decimation");
            AddSubElement(doc, "value", dpp.decimation.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("PulsePolarity");
            // The option-n children list polarity names by position for anyone reading the file;
            // LoadCCS reads only the value, which is the numeric enum value.
            string[] names = Enum.GetNames(typeof(CAENDPP_PulsePolarity_t));
            for (int i = 0; i < names.Length; i++)
            {
                AddSubElement(doc, "option-" + i.ToString(), names[i], parameterNode);
            }
            AddSubElement(doc, "value", PulsePolarityIndex(dpp.PulsePolarity).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("InputImpedance");
            // Impedance is written by member name so that LoadCCS can parse it back with
            // Enum.Parse.
            AddSubElement(doc, "value", dpp.InputImpedance.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("InputRange");

            // Unlike polarity, each input range option is keyed by the member's numeric value, so
            // the suffixes skip numbers wherever the enum's values are not consecutive. The value
            // is that numeric value too, because InputRangeIndex returns it unchanged when no
            // combo box is given.
            names = Enum.GetNames(typeof(CAENDPP_InputRange_t));
            Array values = Enum.GetValues(typeof(CAENDPP_InputRange_t));
            for (int i = 0; i < names.Length; i++)
            {
                AddSubElement(doc, "option-" + ((int)values.GetValue((i))).ToString(), names[i], parameterNode);
            }
            AddSubElement(doc, "value", InputRangeIndex(dpp.InputRange,null).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            destNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("EnergyFilter");

            parameterNode = doc.CreateElement("DecayTime");
            AddSubElement(doc, "value", dpp.M.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("TrapRiseTime");
            AddSubElement(doc, "value", dpp.k.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("FlatTopDelay");
            AddSubElement(doc, "value", dpp.ftd.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("TrapFlatTop");
            AddSubElement(doc, "value", dpp.m.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            
            parameterNode = doc.CreateElement("BLMean");
            AddSubElement(doc, "value", dpp.nsbl.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("TrapeziodGain");
            AddSubElement(doc, "value", dpp.enf.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("OTREJ");
            AddSubElement(doc, "value", dpp.otrej.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("PeakMean");
            AddSubElement(doc, "value", dpp.nspk.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("BLHoldoff");
            AddSubElement(doc, "value", dpp.blho.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("PeakHoldoff");
            AddSubElement(doc, "value", dpp.pkho.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            destNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("Trigger");
            parameterNode = doc.CreateElement("Threshold");
            AddSubElement(doc, "value", dpp.thr.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("RC-CR2Smoothing");
            AddSubElement(doc, "value", dpp.a.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("InputRiseTime");
            AddSubElement(doc, "value", dpp.b.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);
            

            parameterNode = doc.CreateElement("TriggerHoldoff");
            AddSubElement(doc, "value", dpp.trgho.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            destNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("TransistorReset");

            parameterNode = doc.CreateElement("TREnabled");
            AddSubElement(doc, "value", dpp.transistorResetParameters.Enabled.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("TRGain");
            AddSubElement(doc, "value", dpp.TRGain.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("TRThreshold");
            AddSubElement(doc, "value", dpp.transistorResetParameters.Threshold.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("TRHoldoff");
            AddSubElement(doc, "value", dpp.transistorResetParameters.Length.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            destNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("NewPHA");

            parameterNode = doc.CreateElement("EnergySkim");
            AddSubElement(doc, "enabled", dpp.energySkimParameters.Enabled.ToString(), parameterNode);
            AddSubElement(doc, "LLD", dpp.energySkimParameters.LLD.ToString(), parameterNode);
            AddSubElement(doc, "ULD", dpp.energySkimParameters.ULD.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("FastTriggerCorrectionEnabled");
            AddSubElement(doc, "value", dpp.FastTriggerCorrectionEnabled.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("BaselineClipEnabled");
            AddSubElement(doc, "value", dpp.BaselineClipEnabled.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("BaselineAdjust");
            AddSubElement(doc, "value", dpp.BaselineAdjust.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("ACPoleZero");
            AddSubElement(doc, "value", dpp.ACPoleZero.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("InputCoupling");
            AddSubElement(doc, "value", dpp.InputCoupling.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            destNode.AppendChild(groupNode);
        }

        #endregion XML

        /// <summary>
        /// Copies characters into a fixed-size, NUL-terminated byte buffer. At most dest.Length - 1
        /// characters are copied and followed by a zero byte, so "abcd" into a 3-byte buffer gives
        /// 'a', 'b', 0. Bytes after the terminator keep their old contents. An empty source, or a
        /// buffer of one byte or less, zeroes the whole buffer instead. Convert.ToByte throws
        /// OverflowException for a character above 255.
        /// </summary>
        public static void CharArrayToByteArray(char[] src, ref byte[] dest)
        {
            int lenMin = Math.Min(src.Length, dest.Length - 1);
            if (lenMin < 1)
            {
                Array.Clear(dest, 0, dest.Length);
                return;
            }

            for (int i = 0; i < lenMin; i++)
            {
                dest[i] = Convert.ToByte(src[i]);
            }
            dest[lenMin] = 0;

        }


        #region Demo Code
        /// <summary>
        /// Derives the last two address parts from the serial number, using serial * 4 divided by
        /// 256 for the third part and its remainder plus 2 for the fourth. Serial 70 gives 280, so
        /// the third part is 1 and the fourth is 26.
        /// </summary>
        public static string CalculateIPFromSerial(int serialnum)
        {
            int third = serialnum * 4 / 256;
            int fourth = serialnum * 4 % 256 + 2;
            return "172.24." + third.ToString() + "." + fourth.ToString();
        }

        #endregion Demo Code

        /// <summary>
        /// Writes no time zone offset and no fractional seconds, and ignores the DateTime's Kind.
        /// </summary>
        public static string getDateTimeN42Format(DateTime dt)
        {
            // Month and day are zero-padded; for example, March 5 gives
            // 2020-03-05T14:07:00.
            return dt.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        /// <summary>
        /// The cast does not validate, so an int with no matching member reaches the default case
        /// and gives "Unknown Error.".
        /// </summary>
        public static string getDPPLibErrorDescription(int retCode)
        {
            return getDPPLibErrorDescription((CAENDPP_RetCode_t)retCode);
        }

        /// <summary>
        /// Maps each listed return code to a short user-facing message; OK maps to "Success."
        /// rather than to an empty string.
        /// </summary>
        public static string getDPPLibErrorDescription(CAENDPP_RetCode_t retCode)
        {
            switch (retCode)
            {
                case CAENDPP_RetCode_t.CAENDPP_RetCode_AcquisitionRunning:
                    return "Invalid acquisition status.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_Autoset:
                    return "Autoset failed.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_AutosetStatus:
                    return "Invalid Autoset status.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BadHistoState:
                    return "Invalid histogram status.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BadMessage:
                    return "Invalid Message.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BoardChannelIndex:
                    return "Invalid board channel index.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BoardInitFail:
                    return "Board init failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BoardNotConfigured:
                    return "Board not configured.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BoardStart:
                    return "Start failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_BoardThread:
                    return "Invalid board thread.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_Calibration:
                    return "Calibration error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_ChannelEnable:
                    return "Invalid Channel enable status.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_ConfigError:
                    return "Configuration Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_DecodeWaveform:
                    return "Decode Waveform Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_GenericError:
                    return "Generic Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_HistoAlloc:
                    return "Histogram allocation Error."; 
                case CAENDPP_RetCode_t.CAENDPP_RetCode_HistoIndex:
                    return "Invalid istogram index.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidBoardIndex:
                    return "Invalid board index.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidChannelIndex:
                    return "Invalid channel index.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidCommand:
                    return "Invalid command.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidHandle:
                    return "Invalid handle.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidHVChannel:
                    return "Invalid HV Channel index.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_InvalidParameter:
                    return "Invalid Parameter.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NoBoardsAdded:
                    return "No boards Added.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NoMoreHistograms:
                    return "No more histograms."; 
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NotHVBoard:
                    return "HV not supported.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NotInHistoMode:
                    return "Not in histogram mode.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NotInListMode:
                    return "Not in list mode.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NotInWaveMode:
                    return "Not in waveform mode.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NotYetImplemented:
                    return "Not yet implemented.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_NumBins:
                    return "Invalid number of bins.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_OK:
                    return "Success.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_OpenDigitizer:
                    return "Open Digitizer failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_OpenDumper:
                    return "Open Dumper failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_OutOfMemory:
                    return "Out of memory.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_ProcessFail:
                    return "Process failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_ReadFail:
                    return "Read failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_SocketReceive:
                    return "Socket receive Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_SocketSend:
                    return "Socket send Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_TimeoutError:
                    return "Timeout Error.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_TooManyInstances:
                    return "Too many instances.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_UnsupportedFeature:
                    return "Unsupported feature.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_UnsupportedFirmware:
                    return "Unsupported firmware.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_WriteFail:
                    return "Write failure.";
                case CAENDPP_RetCode_t.CAENDPP_RetCode_WrongManufacture:
                    return "Wrong manufacturer."; 
                default:
                    return "Unknown Error.";
            }
        }

        /// <summary>
        /// Appends a GenericWrites element to node, holding GWEnable and one GenericWrite child per
        /// item of BRD.gwParameters in array order. New elements are created from
        /// node.OwnerDocument so that they can be attached to node. The address is printed as at
        /// least four uppercase hex digits (0x1A gives "001A"), while data and mask use as many
        /// digits as they need. A null board or node returns without writing anything.
        /// </summary>
        public static void AppendGenericWritesParametersToNode(Board BRD, XmlNode node)
        {
            if (BRD == null) return;
            if (node == null) return;

            XmlDocument doc = node.OwnerDocument;

            GenericWriteParameters gwp = BRD.gwParameters;

            GenericWrite[] gws = gwp.Items;

            XmlNode gwsNode = doc.CreateElement("GenericWrites");
            AddSubElement(doc, "GWEnable", gwp.Enabled.ToString(), gwsNode);
            
            for (int i = 0; i < gws.Length; i++)
            {
                XmlNode gwNode =  doc.CreateElement("GenericWrite");
                AddSubElement(doc, "GWaddr", gws[i].Address.ToString("X4"), gwNode);
                AddSubElement(doc, "GWdata", gws[i].Data.ToString("X"), gwNode);
                AddSubElement(doc, "GWmask", gws[i].Mask.ToString("X"), gwNode);

                gwsNode.AppendChild(gwNode);
            }

            node.AppendChild(gwsNode);
        }

        /// <summary>
        /// Serializes a board's settings into a new XML document rooted at config and saves it to
        /// the path name. Group and element names are the keys LoadCBS looks up in its DataSet, so
        /// the two methods must change together. Per-channel DPP settings are not part of this
        /// file; those are written by FillConfigurationNode.
        /// </summary>
        public static void WriteCBS(string name, Board BRD)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode decl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(decl);

            XmlNode configNode = doc.CreateElement("config");
            doc.AppendChild(configNode);

            XmlNode groupNode, parameterNode, valueNode;
            groupNode = doc.CreateElement("acquisitionsettings");

            parameterNode = doc.CreateElement("AcquisitonMode");
            XmlNode temp = doc.CreateElement("option-0");
            temp.AppendChild(doc.CreateTextNode("Oscilloscope"));
            parameterNode.AppendChild(temp);

            temp = doc.CreateElement("option-1");
            temp.AppendChild(doc.CreateTextNode("Histogram"));
            parameterNode.AppendChild(temp);

            valueNode = doc.CreateElement("value");
            // Only waveform and histogram modes are encoded, as 0 and 1, and any other mode leaves
            // value empty. LoadCBS casts the number straight to CAENDPP_AcqMode_t, so a round trip
            // holds only while those two members have the values 0 and 1.
            if (BRD.hardcodedParameters.acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                valueNode.AppendChild(doc.CreateTextNode("0"));
            else if(BRD.hardcodedParameters.acqMode  == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram)
                valueNode.AppendChild(doc.CreateTextNode("1"));
            parameterNode.AppendChild(valueNode);

            groupNode.AppendChild(parameterNode);

            parameterNode = doc.CreateElement("Pre-Triggers");
            AddSubElement(doc, "value", BRD.waveformParameters.preTrigger.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("RecordLength");
            AddSubElement(doc, "value", BRD.waveformParameters.recordLength.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);
            configNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("CoincidenceSettings");
            // Writes one element per channel, named CoincidenceParametersChannel<n>. Logic and
            // operation are written by member name for CoincidenceLogic(string) and
            // CoincidenceOperation(string), and the rest as numbers.
            for (int channel = 0; channel < BRD.coincidenceParameters.channelParameters.Length; channel++)
            {
                parameterNode = doc.CreateElement("CoincidenceParametersChannel" + channel.ToString());
                AddSubElement(doc, "CoincidenceLogic", BRD.coincidenceParameters.channelParameters[channel].CoincLogic.ToString(), parameterNode);
                AddSubElement(doc, "CoincidenceOperation", BRD.coincidenceParameters.channelParameters[channel].CoincOp.ToString(), parameterNode);
                AddSubElement(doc, "CoincidenceMask", BRD.coincidenceParameters.channelParameters[channel].CoincChMask.ToString(), parameterNode);
                AddSubElement(doc, "MajorityLevel", BRD.coincidenceParameters.channelParameters[channel].MajLevel.ToString(), parameterNode);
                AddSubElement(doc, "TriggerWindow", BRD.coincidenceParameters.channelParameters[channel].TrgWin.ToString(), parameterNode);
                groupNode.AppendChild(parameterNode);
            }
            configNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("WaveformSettings");
            parameterNode = doc.CreateElement("DualTrace");
            AddSubElement(doc, "option-0", "no", parameterNode);
            AddSubElement(doc, "option-1", "yes", parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("AnalogTrace1");
            // Option names come from Signals.AnalogTrace1Names indexed over the enum's member
            // count, so that array needs at least as many entries as the enum has members. The
            // three traces below work the same way with their own name arrays, and each stores the
            // numeric enum value.
            for (int i = 0; i < Enum.GetValues(typeof(CAENDPP_PHA_VirtualProbe1_t)).Length; i++)
            {
                AddSubElement(doc, "option-" + (i).ToString(), Signals.AnalogTrace1Names[i], parameterNode);
            }
            AddSubElement(doc, "value", Vp1Index(BRD.waveformParameters.vp1).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("AnalogTrace2");
            for (int i = 0; i < Enum.GetValues(typeof(CAENDPP_PHA_VirtualProbe2_t)).Length; i++)
            {
                AddSubElement(doc, "option-" + (i).ToString(), Signals.AnalogTrace2Names[i], parameterNode);
            }
            AddSubElement(doc, "value", Vp2Index(BRD.waveformParameters.vp2).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("DigitalTrace1");
            for (int i = 0; i < Enum.GetValues(typeof(CAENDPP_PHA_DigitalProbe1_t)).Length; i++)
            {
                AddSubElement(doc, "option-" + (i).ToString(), Signals.DigitalTrace1Names[i], parameterNode);
            }
            AddSubElement(doc, "value", Dp1Index(BRD.waveformParameters.dp1).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("DigitalTrace2");
            for (int i = 0; i < Enum.GetValues(typeof(CAENDPP_PHA_DigitalProbe2_t)).Length; i++)
            {
                AddSubElement(doc, "option-" + (i).ToString(), Signals.DigitalTrace2Names[i], parameterNode);
            }
            AddSubElement(doc, "value", Dp2Index(BRD.waveformParameters.dp2).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);
            configNode.AppendChild(groupNode);

            groupNode = doc.CreateElement("MonOutSettings");
                // Monitor output settings are written as direct children of the group, with no
                // option lists. LoadCBS reads them as columns of a single MonOutSettings row and
                // parses the probe by name.
                AddSubElement(doc, "Enabled", BRD.monOutParameters.enabled.ToString(), groupNode);
                AddSubElement(doc, "MonOutProbe", BRD.monOutParameters.mop.ToString(), groupNode);
                AddSubElement(doc, "MonOutChannel", BRD.monOutParameters.channel.ToString(), groupNode);
            configNode.AppendChild(groupNode);



            groupNode = doc.CreateElement("listparameters");
            // The option-n entries are labels only; LoadCBS reads just the value child.
            parameterNode = doc.CreateElement("EnableListMode");
            AddSubElement(doc, "option-0", "no", parameterNode);
            AddSubElement(doc, "option-1", "yes", parameterNode);
            AddSubElement(doc, "value", BRD.listParameters.enabled.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("Mode");
            AddSubElement(doc, "option-0", "no", parameterNode);
            AddSubElement(doc, "option-1", "yes", parameterNode);
            // The value holds the save mode's numeric value, which LoadCBS casts back to
            // CAENDPP_ListSaveMode_t.
            AddSubElement(doc, "value", ((int)BRD.listParameters.saveMode).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("Filename");
            AddSubElement(doc, "value", BRD.listParameters.fileName, parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("MaxNumEvtsBLT");
            AddSubElement(doc, "value", BRD.listParameters.maxBuffNumEvents.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("SaveMask");
            AddSubElement(doc, "value", BRD.listParameters.saveMask.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("EnableFakes");
            AddSubElement(doc, "value", BRD.listParameters.enableFakes.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("IOLevel");
            AddSubElement(doc, "option-0", "NIM", parameterNode);
            AddSubElement(doc, "option-1", "TTL", parameterNode);
            // The I/O level is stored as its numeric enum value and cast back by LoadCBS.
            AddSubElement(doc, "value", ((int)BRD.hardcodedParameters.IOlev).ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);


            parameterNode = doc.CreateElement("MinEvtsNum");
            AddSubElement(doc, "value", BRD.hardcodedParameters.EventAggr.ToString(), parameterNode);
            groupNode.AppendChild(parameterNode);

            configNode.AppendChild(groupNode);

            // Generic writes are appended as a GenericWrites element directly under config.
            AppendGenericWritesParametersToNode(BRD, configNode);

            #region Temperature Correction Parameters
            // LoadCBS reads these three settings as one row of TemperatureCorrectionSettings, with
            // LLD and ULD converted to int.
            groupNode = doc.CreateElement("TemperatureCorrectionSettings");
                AddSubElement(doc, "Enabled", BRD.temperatureCorrectionParameters.enabled.ToString(), groupNode);
                AddSubElement(doc, "LLD", BRD.temperatureCorrectionParameters.LLD.ToString(), groupNode);
                AddSubElement(doc, "ULD", BRD.temperatureCorrectionParameters.ULD.ToString(), groupNode);
            configNode.AppendChild(groupNode);
            #endregion Temperature Correction Parameters

            #region Gate Parameters
            groupNode = doc.CreateElement("GateParameters");
            // Each Channel element carries its position in BRD.channels as an index attribute.
            // LoadCBS uses that attribute to find the channel and skips indices beyond the board's
            // channel count.
            for (int channel = 0; channel < BRD.channels.Count; ++channel)
            {
                XmlElement channelNode = doc.CreateElement("Channel");
                channelNode.SetAttribute("index", channel.ToString());
                AddSubElement(doc, "Enabled", BRD.channels[channel].gateParameters.Enabled.ToString(), channelNode);
                AddSubElement(doc, "GateLogic", BRD.channels[channel].gateParameters.GateLogic.ToString(), channelNode);
                AddSubElement(doc, "Polarity", BRD.channels[channel].gateParameters.Polarity.ToString(), channelNode);
                AddSubElement(doc, "ShapeTime", BRD.channels[channel].gateParameters.ShapeTime.ToString(), channelNode);
                groupNode.AppendChild(channelNode);
            }
            configNode.AppendChild(groupNode);
            #endregion Gate Parameters

            #region Run Specifications
            // Each run setting becomes a direct child of RunSpecifications and is read back from
            // the first row of that table.
            groupNode = doc.CreateElement("RunSpecifications");

            AddSubElement(doc, "Name", BRD.runSpecifications.RunName, groupNode);
            AddSubElement(doc, "DurationSec", BRD.runSpecifications.DurationSec.ToString(), groupNode);
            AddSubElement(doc, "PauseSec", BRD.runSpecifications.PauseSec.ToString(), groupNode);
            AddSubElement(doc, "CyclesCount", BRD.runSpecifications.CyclesCount.ToString(), groupNode);
            AddSubElement(doc, "ClearHistos", BRD.runSpecifications.ClearHistos.ToString(), groupNode);
            AddSubElement(doc, "GPSEnable", BRD.runSpecifications.GPSEnable.ToString(), groupNode);
            AddSubElement(doc, "SaveLists", BRD.runSpecifications.SaveLists.ToString(), groupNode);
            

            configNode.AppendChild(groupNode);
            #endregion Run Specifications


            #region General Purpose IO
            groupNode = doc.CreateElement("GPIOConfig");
                AddSubElement(doc, "TriggerControl", BRD.gpioParameters.TRGControl.ToString(), groupNode);
                AddSubElement(doc, "GPIOLogic", BRD.gpioParameters.GPIOLogic.ToString(), groupNode);
                AddSubElement(doc, "TimeWindow", BRD.gpioParameters.TimeWindow.ToString(), groupNode);
                AddSubElement(doc, "TransResetLength", BRD.gpioParameters.TransResetLength.ToString(), groupNode);
                AddSubElement(doc, "TransResetPeriod", BRD.gpioParameters.TransResetPeriod.ToString(), groupNode);

                // Writes one GPIO element per entry, in list order. LoadCBS assigns table rows to
                // GPIOs by position, so this order is the only link between a row and its GPIO.
                for (int i = 0; i < BRD.gpioParameters.GPIOs.Count; i++)
			    {
			        parameterNode = doc.CreateElement("GPIO");

                    AddSubElement(doc, "GPIOMode", BRD.gpioParameters.GPIOs[i].Mode.ToString(), parameterNode);
                    AddSubElement(doc, "SignalOut", BRD.gpioParameters.GPIOs[i].SigOut.ToString(), parameterNode);
                    AddSubElement(doc, "DACInvert", BRD.gpioParameters.GPIOs[i].DACInvert.ToString(), parameterNode);
                    AddSubElement(doc, "DACOffset", BRD.gpioParameters.GPIOs[i].DACOffset.ToString(), parameterNode);

                    groupNode.AppendChild(parameterNode);
			    }
            configNode.AppendChild(groupNode);
            #endregion General Purpose IO

            // XmlDocument.Save creates or overwrites the file, and any I/O exception propagates to
            // the caller because nothing here catches it.
            doc.Save(name);
        }

        /// <summary>
        /// Reads the enable flag from the first GenericWrites row, then each GenericWrite row in
        /// table order, parsing address, data and mask as hex, the form
        /// AppendGenericWritesParametersToNode writes. Each triple is passed to AddGenericWrite.
        /// Malformed hex or a missing column throws to the caller; LoadCBS catches it and skips its
        /// remaining sections.
        /// </summary>
        public static void LoadGenericWritesParametersFromDataset(DataSet ds, GenericWriteParameters gwParams)
        {
            if (ds.Tables["GenericWrites"] != null)
            {
                string GWenable = ds.Tables["GenericWrites"].Rows[0]["GWEnable"].ToString();
                gwParams.Enabled = Convert.ToBoolean(GWenable);
            }

            if (ds.Tables["GenericWrite"] != null)
            {
                int gwIdx = ds.Tables["GenericWrite"].Rows.Count;
                for (int i = 0; i < gwIdx; i++)
                {
                    // Base-16 parsing accepts an optional 0x prefix, so "001A" and "0x1A" both
                    // give 26.
                    UInt32 addr = Convert.ToUInt32(ds.Tables["GenericWrite"].Rows[i]["GWaddr"].ToString(), 16);
                    UInt32 data = Convert.ToUInt32(ds.Tables["GenericWrite"].Rows[i]["GWdata"].ToString(), 16);
                    UInt32 mask = Convert.ToUInt32(ds.Tables["GenericWrite"].Rows[i]["GWmask"].ToString(), 16);

                    gwParams.AddGenericWrite(new GenericWrite(addr, data, mask));
                }
            }
        }

        /// <summary>
        /// Applies a board settings file, already read into ds, to the board's parameter objects in
        /// place. References to each parameter group are taken first, then the matching tables
        /// overwrite their fields, and a missing table leaves its group untouched. All sections run
        /// in a fixed order inside one try. An exception in any section shows a message box and
        /// skips every later section, while earlier sections stay applied.
        /// </summary>
        public static void LoadCBS(BoardParametersWrapper boardParameters, DataSet ds)
        {
            ListParameters LP = boardParameters.listParameters;

            HardcodedParameters HP = boardParameters.hardcodedParameters;
            WaveformParameters WP = boardParameters.waveformParameters;

            MonOutParameters MOP = boardParameters.monOutParameters;
            CoincidenceParameters CP = boardParameters.coincidenceParameters;

            TemperatureCorrectionParameters TCP = boardParameters.temperatureCorrectionParameters;
            // GPs holds each channel's gate parameter object so that the gate section can address
            // it by the index attribute in the file.
            GateParameters[] GPs = new GateParameters[boardParameters.channels.Count];
            for (int i = 0; i < GPs.Length; ++i)
                GPs[i] = boardParameters.channels[i].gateParameters;
            RunSpecifications RSpec = boardParameters.runSpecifications;
            GPIOParameters GPIO = boardParameters.gpioParameters;

            GenericWriteParameters gwParams = boardParameters.gwParameters;

            try
            {


                // Each table is looked up by the element name WriteCBS used, and that name must
                // match the writer exactly; row 0's value column is then converted.
                if (ds.Tables["AcquisitonMode"] != null)
                {
                    HP.acqMode = Util.General.AcqMode(Convert.ToInt32(ds.Tables["AcquisitonMode"].Rows[0]["value"]));
                }
                if (ds.Tables["Pre-Triggers"] != null)
                {
                    WP.preTrigger = Convert.ToDecimal(ds.Tables["Pre-Triggers"].Rows[0]["value"]);
                }
                if (ds.Tables["RecordLength"] != null)
                {
                    WP.recordLength = Convert.ToDecimal(ds.Tables["RecordLength"].Rows[0]["value"]);
                }

                if (ds.Tables["AnalogTrace1"] != null)
                {
                    WP.vp1 = Vp1(Convert.ToInt32(ds.Tables["AnalogTrace1"].Rows[0]["value"]));
                }

                if (ds.Tables["AnalogTrace2"] != null)
                {
                    WP.vp2 = Vp2(Convert.ToInt32(ds.Tables["AnalogTrace2"].Rows[0]["value"]));
                }

                if (ds.Tables["DigitalTrace1"] != null)
                {
                    WP.dp1 = Dp1(Convert.ToInt32(ds.Tables["DigitalTrace1"].Rows[0]["value"]));
                }

                if (ds.Tables["DigitalTrace2"] != null)
                {
                    WP.dp2 = Dp2(Convert.ToInt32(ds.Tables["DigitalTrace2"].Rows[0]["value"]));
                }

                if (ds.Tables["MonOutSettings"] != null)
                {
                    MOP.mop = (CAENDPP_PHA_MonOutProbe_t)Enum.Parse(typeof(CAENDPP_PHA_MonOutProbe_t), ds.Tables["MonOutSettings"].Rows[0]["MonOutProbe"].ToString());
                    MOP.channel = Convert.ToInt32(ds.Tables["MonOutSettings"].Rows[0]["MonOutChannel"].ToString());
                    // Only the Enabled flag has its own catch: a missing or unparsable value
                    // leaves the monitor output disabled instead of aborting the load. The probe
                    // and channel above it have no such guard.
                    bool status = false;
                    try
                    {
                        status = Convert.ToBoolean(ds.Tables["MonOutSettings"].Rows[0]["Enabled"].ToString());
                    }
                    catch (Exception)
                    {
                    }
                    MOP.enabled = status;
                }

                if (ds.Tables["EnableListMode"] != null)
                {
                    LP.enabled = Convert.ToByte(ds.Tables["EnableListMode"].Rows[0]["value"]);
                }

                if (ds.Tables["Mode"] != null)
                {
                    LP.saveMode = (CAENDPP_ListSaveMode_t)Convert.ToInt32(ds.Tables["Mode"].Rows[0]["value"]);
                }
                if (ds.Tables["Filename"] != null)
                {
                    LP.fileName = ds.Tables["Filename"].Rows[0]["value"].ToString();
                }

                if (ds.Tables["MaxNumEvtsBLT"] != null)
                {
                    LP.maxBuffNumEvents = Convert.ToUInt32(ds.Tables["MaxNumEvtsBLT"].Rows[0]["value"]);
                }

                if (ds.Tables["SaveMask"] != null)
                {
                    LP.saveMask = Convert.ToUInt32(ds.Tables["SaveMask"].Rows[0]["value"]);
                }

                if (ds.Tables["EnableFakes"] != null)
                {
                    LP.enableFakes = Convert.ToByte(ds.Tables["EnableFakes"].Rows[0]["value"]);
                }

                if (ds.Tables["MinEvtsNum"] != null)
                {
                    HP.EventAggr = Convert.ToDecimal(ds.Tables["MinEvtsNum"].Rows[0]["value"]);
                }

                if (ds.Tables["IOLevel"] != null)
                {
                    HP.IOlev = (CAENDPP_IOLevel_t)Convert.ToInt32(ds.Tables["IOLevel"].Rows[0]["value"]);
                }

                #region GenericWrites
                General.LoadGenericWritesParametersFromDataset(ds, gwParams);
                #endregion

                #region Coincidence Parameters
                // Channels 0 to 16 are tried, each inside its own try, so a channel missing from
                // the file or holding a bad value is skipped and the loop moves on. Fields already
                // assigned for that channel before the failure keep their new values.
                if (ds.Tables["CoincidenceSettings"] != null)
                {
                    for (int channel = 0; channel < 16 + 1; channel++)
                    {
                        try
                        {
                            String tableName = "CoincidenceParametersChannel" + channel.ToString();
                            // The string casts need the cell to hold text, which is how
                            // DataSet.ReadXml stores columns it infers.
                            CP.channelParameters[channel].CoincLogic = CoincidenceLogic((string)ds.Tables[tableName].Rows[0]["CoincidenceLogic"]);
                            CP.channelParameters[channel].CoincOp = CoincidenceOperation((string)ds.Tables[tableName].Rows[0]["CoincidenceOperation"]);
                            CP.channelParameters[channel].CoincChMask = Convert.ToUInt32(ds.Tables[tableName].Rows[0]["CoincidenceMask"]);
                            CP.channelParameters[channel].MajLevel = Convert.ToUInt32(ds.Tables[tableName].Rows[0]["MajorityLevel"]);
                            CP.channelParameters[channel].TrgWin = Convert.ToUInt32(ds.Tables[tableName].Rows[0]["TriggerWindow"]);
                        }
                        catch (Exception) { }
                    }
                }
                #endregion Coincidence Parameters

                #region Temperature Correction Parameters
                if (ds.Tables["TemperatureCorrectionSettings"] != null)
                {
                    DataTable tccDT = ds.Tables["TemperatureCorrectionSettings"];
                    // Enabled is parsed as a boolean, such as "True" or "False" from WriteCBS, and
                    // the two limits as int.
                    TCP.enabled = Convert.ToBoolean(tccDT.Rows[0]["Enabled"]);
                    TCP.LLD = Convert.ToInt32(tccDT.Rows[0]["LLD"]);
                    TCP.ULD = Convert.ToInt32(tccDT.Rows[0]["ULD"]);
                }
                #endregion Temperature Correction Parameters

                #region Gate Parameters
                if (ds.Tables["GateParameters"] != null)
                {
                    // The gate table is written back out as XML and loaded into an XmlDocument, so
                    // its Channel elements and their index attributes can be walked through XPath.
                    System.IO.StringWriter sw = new System.IO.StringWriter();
                    ds.Tables["GateParameters"].WriteXml(sw);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(sw.ToString());
                    var nodes = doc.SelectSingleNode("//config/GateParameters").ChildNodes;
                    foreach (XmlNode node in nodes)
                    {
                        int idx = int.Parse(node.Attributes["index"].Value);
                        // Indices beyond this board's channels are ignored, so a file from a board
                        // with more channels still loads.
                        if (idx >= GPs.Length)
                            continue;

                        GPs[idx].Enabled = Convert.ToBoolean(node.SelectSingleNode("Enabled").InnerText);
                        GPs[idx].GateLogic = (CAENDPP_ExtLogic_t)Enum.Parse(typeof(CAENDPP_ExtLogic_t), node.SelectSingleNode("GateLogic").InnerText);
                        GPs[idx].Polarity = (CAENDPP_PulsePolarity_t)Enum.Parse(typeof(CAENDPP_PulsePolarity_t), node.SelectSingleNode("Polarity").InnerText);
                        GPs[idx].ShapeTime = Convert.ToDecimal(node.SelectSingleNode("ShapeTime").InnerText);
                    }
                    // The serialized gate XML is also echoed to console output.
                    string t = sw.ToString();
                    Console.Out.Write(t);
                }
                #endregion Gate Parameters

                #region Run Specifications
                if (ds.Tables["RunSpecifications"] != null)
                {
                    DataTable rsDT = ds.Tables["RunSpecifications"];
                    RSpec.RunName = Convert.ToString(rsDT.Rows[0]["Name"]);
                    RSpec.DurationSec = Convert.ToInt32(rsDT.Rows[0]["DurationSec"]);
                    RSpec.PauseSec = Convert.ToInt32(rsDT.Rows[0]["PauseSec"]);
                    RSpec.CyclesCount = Convert.ToInt32(rsDT.Rows[0]["CyclesCount"]);
                    RSpec.ClearHistos = Convert.ToBoolean(rsDT.Rows[0]["ClearHistos"]);
                    RSpec.GPSEnable = Convert.ToBoolean(rsDT.Rows[0]["GPSEnable"]);
                    RSpec.SaveLists = Convert.ToBoolean(rsDT.Rows[0]["SaveLists"]);
                }
                #endregion Run Specifications

                #region GPIO Config
                if (ds.Tables["GPIOConfig"] != null)
                {
                    DataTable gpioDT = ds.Tables["GPIOConfig"];
                    // Trigger control and GPIO logic are parsed by member name; the numeric
                    // settings use Convert.ToUInt32, so negative text fails.
                    GPIO.TRGControl = (CAENDPP_TriggerControl_t)Enum.Parse(typeof(CAENDPP_TriggerControl_t), (string)gpioDT.Rows[0]["TriggerControl"]);
                    GPIO.GPIOLogic = (CAENDPP_GPIOLogic_t)Enum.Parse(typeof(CAENDPP_GPIOLogic_t), (string)gpioDT.Rows[0]["GPIOLogic"]);
                    GPIO.TimeWindow = Convert.ToUInt32(gpioDT.Rows[0]["TimeWindow"]);
                    GPIO.TransResetLength = Convert.ToUInt32(gpioDT.Rows[0]["TransResetLength"]);
                    GPIO.TransResetPeriod = Convert.ToUInt32(gpioDT.Rows[0]["TransResetPeriod"]);

                    gpioDT = ds.Tables["GPIO"];
                    if (gpioDT != null)
                    {
                        // Rows map to GPIOs by position, with row i going to GPIOs[i]. A file with
                        // more GPIO rows than the board has GPIOs throws on the index and stops
                        // the rest of the load.
                        for (int i = 0; i < gpioDT.Rows.Count; i++)
                        {
                            GPIO.GPIOs[i].DACInvert = Convert.ToBoolean(gpioDT.Rows[i]["DACInvert"]);
                            GPIO.GPIOs[i].DACOffset = Convert.ToUInt32(gpioDT.Rows[i]["DACOffset"]);
                            GPIO.GPIOs[i].Mode = (CAENDPP_GPIOMode_t)Enum.Parse(typeof(CAENDPP_GPIOMode_t), (string)gpioDT.Rows[i]["GPIOMode"]);
                            GPIO.GPIOs[i].SigOut = (CAENDPP_OUTSignal_t)Enum.Parse(typeof(CAENDPP_OUTSignal_t), (string)gpioDT.Rows[i]["SignalOut"]);
                        }
                    }
                }
                #endregion GPIO Config
            }

            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Loading CBS file");
            }
        }
        #endregion XML

        /// <summary>
        /// The path lies in the executable's folder, whatever the current working directory; for
        /// example, "config files\defaultBoard_&lt;family&gt;.cbs" there.
        /// </summary>
        public static string GetDefaultBoardConfigurationFilePath(Board B)
        {
            string fname = "defaultBoard_" + B.BoardFamilyName + ".cbs";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config files", fname);
        }

        /// <summary>
        /// Lies in the same folder as the default board file and is named
        /// defaultSpectrum_&lt;family&gt;.n42.
        /// </summary>
        public static string GetDefaultSpectrumFilePath(Board B)
        {
            string fname = "defaultSpectrum_" + B.BoardFamilyName + ".n42";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config files", fname);
        }

        /// <summary>
        /// Unboxes the selected item's Value as int. When nothing is selected, the item is not a
        /// ComboboxItem, or Value is not a boxed int, the exception is swallowed and 0 is returned.
        /// </summary>
        public static int CMB_GetSelectedValue(ComboBox cmb)
        {
            int idx = 0;
            try
            {
                idx = ((int)((ComboboxItem)cmb.SelectedItem).Value);
            }
            catch (Exception) { }

            return idx;
        }

        /// <summary>
        /// Selects the item whose Value equals the enum's numeric value; when no item does,
        /// SelectedItem becomes null and the selection is cleared.
        /// </summary>
        public static void CMB_SelectValue(ComboBox cmb, CAENDPP_InputImpedance_t value)
        {
            int val = (int)value;
            ComboboxItem item = GetItemFromValue(cmb, val);
            cmb.SelectedItem = item;
        }

        public static void CMB_SelectValue(ComboBox cmb, CAENDPP_INCoupling_t value)
        {
            int val = (int)value;
            ComboboxItem item = GetItemFromValue(cmb, val);
            cmb.SelectedItem = item;
        }

        /// <summary>
        /// When no item holds value, the item at defIdxIfNotFound is chosen instead, and the
        /// default of -1 clears the selection. A fallback index outside the list throws.
        /// </summary>
        public static void CMB_SelectValue(ComboBox cmb, int value, int defIdxIfNotFound = -1)
        { 
            ComboboxItem item = GetItemFromValue(cmb, value);
            if (item == null && defIdxIfNotFound != -1)
                item = (ComboboxItem)cmb.Items[defIdxIfNotFound];

            cmb.SelectedItem = item;
        }

        /// <summary>
        /// Returns the first item whose Value unboxes to an int equal to value, or null when none
        /// does. The inner catch skips items whose Value is not a boxed int. An entry that is not a
        /// ComboboxItem fails the foreach cast, and the outer catch then ends the search with null
        /// even if a later item would match.
        /// </summary>
        public static ComboboxItem GetItemFromValue(ComboBox cbx, int value)
        {
            try
            {
                foreach (ComboboxItem item in cbx.Items)
                {
                    try
                    {
                        if ((int)item.Value == value)
                            return item;
                    }
                    catch (System.Exception) { }
                }
            }
            catch (System.Exception) { }

            return null;
        }

        /// <summary>
        /// The struct constraint cannot restrict T to enums at compile time, so the type is checked
        /// at run time. The member is found by the value's name. A value with no single member
        /// name, such as a combination of flags, finds nothing and falls back to ToString.
        /// </summary>
        public static string GetDescription<T>(T enumerationValue)
            where T : struct
        {
            Type type = enumerationValue.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", "enumerationValue");
            }

            //Tries to find a DescriptionAttribute for a potential friendly name
            //for the enum
            MemberInfo[] memberInfo = type.GetMember(enumerationValue.ToString());
            if (memberInfo != null && memberInfo.Length > 0)
            {
                object[] attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    //Pull out the description value
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }
            //If we have no description attribute, just return the ToString of the enum
            return enumerationValue.ToString();
        }

        /// <summary>
        /// Looks up the field named by value.ToString() and returns the text of its first
        /// DescriptionAttribute, or otherwise the name itself. value must be a single named member,
        /// because for an undefined number or a flag combination GetField finds no field and
        /// returns null.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }


        /// <summary>
        /// Multiplies 2 through N in long arithmetic, so 0, 1 and negative N give 1. Results are
        /// exact through N = 20 (2432902008176640000), and 21! exceeds the range of long.
        /// </summary>
        public static long Factorial(int N)
        {
            long result = 1;
            for (int i = 2; i <= N; i++)
            {
                result *= i;
            }
            return result;
        }

        /// <summary>
        /// Gives the probability of exactly N events when lambda are expected, e^-lambda * lambda^N
        /// / N!. For lambda = 2 and N = 3 that is e^-2 * 8 / 6, about 0.180. N is limited by
        /// Factorial's range.
        /// </summary>
        public static double Poisson(double lambda, int N)
        {
            long fac = Factorial(N);
            return (Math.Exp(-lambda) * Math.Pow(lambda, N)) / (fac);
        }

        /// <summary>
        /// Sets a NumericUpDown's bounds, value and step, each rounded to two decimals through
        /// "0.##". Both bounds are widened by incrTolerance steps, so min 0, max 10, incr 0.5 and
        /// tolerance 2 give a range of -1 to 11.
        /// </summary>
        public static void SetControlRange(NumericUpDown nud, double min, double max, double incr, double val, int incrTolerance)
        {
            decimal incrDec = Convert.ToDecimal(incr.ToString("0.##"));
            decimal minDec = Convert.ToDecimal(min.ToString("0.##")) - incrTolerance*incrDec;
            decimal maxDec = Convert.ToDecimal(max.ToString("0.##")) + incrTolerance * incrDec;
            decimal valDec = Convert.ToDecimal(val.ToString("0.##"));

            // NumericUpDown moves its value when a bound passes it and throws when Value is set
            // outside the bounds. So the range is first widened to include the current value,
            // whose minimum can never pass it, then the value is set, and only then are the final
            // bounds applied. valDec must lie inside the widened range or the assignment throws.
            decimal minTemp = nud.Value;
            nud.Minimum = Math.Min(minTemp, minDec);
            nud.Maximum = Math.Max(minTemp, maxDec);
            
            nud.Value = valDec;
            
            nud.Minimum = minDec;
            nud.Maximum = maxDec;
            
            nud.Increment = incrDec;
        }

        /// <summary>
        /// Works the same with no tolerance, so the bounds are exactly min and max rounded to two
        /// decimals.
        /// </summary>
        public static void SetControlRange(NumericUpDown nud, double min, double max, double incr, double val)
        {
            SetControlRange(nud, min, max, incr, val, 0);
        }

        /// <summary>
        /// Returns the first board in the shared list whose model name matches exactly and whose
        /// serial string equals serial's decimal text, so 42 matches "42" but not "0042". Returns
        /// null when none matches.
        /// </summary>
        public static Board GetBoardFromNameAndSerial(string model, int serial)
        {
            foreach (Board BRD in Histogram.boardParameters)
            {
                if (BRD.boardInfo.modelName == model && BRD.boardInfo.serialNumber == serial.ToString())
                {
                    return BRD;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks a decimal prefix from the truncated thousands exponent. For 1500, log10 is about
        /// 3.18, and divided by 3 that is about 1.06, so the exponent is 1 and unit "Hz" gives
        /// "1.500 kHz". Exponents 1 to 5 scale the value by k, M, G, T or P, and any other exponent
        /// keeps the value unscaled. N3 formatting uses the current culture's separators.
        /// </summary>
        public static string DoubleToStringWithUnitOfMeasurement(double value, string uom)
        {
            if (uom == null) uom = string.Empty;

            int Exp = (int)(Math.Log10(value) / 3);

            switch (Exp)
            {
                case 1:
                    uom = "k" + uom;
                    value = value / 1000;
                    break;
                case 2:
                    uom = "M" + uom;
                    value = value / 1000000;
                    break;
                case 3:
                    uom = "G" + uom;
                    value = value / 1000000000;
                    break;
                case 4:
                    uom = "T" + uom;
                    value = value / 1000000000000;
                    break;
                case 5:
                    uom = "P" + uom;
                    value = value / 1000000000000000;
                    break;
                default:
                    // Nonzero values below 0.1 switch to exponent notation with three decimals, so
                    // 0.05 gives "5.000e-002"; other unscaled values use N3, so 12.5 gives
                    // "12.500". With no unit, this branch adds no trailing space, though prefixed
                    // results still have a space before the prefix.
                    string valueStrNoUom = (value < 0.1 && value != 0.0) ? value.ToString("e3") : value.ToString("N3");
                    return (uom == String.Empty) ? valueStrNoUom : (valueStrNoUom + " " + uom);
            }

            return value.ToString("N3") + " " + uom;
        }
    }
}
