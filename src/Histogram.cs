/*
 * Loads gamma spectra from N42, ASCII and plain text files, writes them back as N42 or text, and
 * draws every loaded spectrum on one shared ZedGraph pane with a movable pointer line, ROIs, fits
 * and an optional background curve. Every reader funnels its parsed counts into
 * GetSpectrumFromParameters, which assigns colours, ROIs and calibration points. Display state
 * lives in the static pane, the static pointer curve and Mc2Settings.ActiveSpectrum, and most
 * methods change axis scales and then call RefreshZedGraph, which rebuilds the whole curve list
 * unless the control's PreventRefresh flag is set. Batched updates therefore save that flag, set
 * it, do their work, restore it and refresh once. Online spectra are tied to boardParameters
 * through their channel's board id and channel number, and acquisition commands go to
 * ConnectDevice.Instance with those ids.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BarionControls;
using ZedGraph;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Xml;
using System.Diagnostics;
using welroNor.Util;

namespace welroNor
{
    public partial class Histogram : DockContent
    {
        #region declarations
            /// <summary>
            /// Shared vertical cursor. DrawPointer replaces it with a two-point curve on the pane;
            /// both points share the pointer bin as X, and SetYScaleHeight stretches their Y values
            /// to the axis minimum and maximum so the line spans the whole plot height.
            /// GetPointerPosition reads the bin back from its first point.
            /// </summary>
            private static 	LineItem pointer = new LineItem("");
            /// <summary>
            /// Static, so every Histogram instance shares the pane that the most recent DrawPointer
            /// call took from its zg control.
            /// </summary>
            private static GraphPane gpane;
            /// <summary>
            /// Click counter for ROI creation in zg_MouseDownEvent: 1 after the first click of a
            /// pair, back to 0 after the second, so odd clicks store the start point and even
            /// clicks close the pair.
            /// </summary>
            int allowCreateRegionPointer = 0;
            /// <summary>
            /// Static list of loaded spectra; its indices are the indices passed to the parent's
            /// spectrum list (RemoveSpectrum hands the same index to DeleteSpectrumFromSpectrList)
            /// and the last entry becomes active in SetActiveSpectrumIndex.
            /// </summary>
            public static List<Spectrum> spectrumObjects = new List<Spectrum>();       
            /// <summary>
            /// Indexed by board id: AddParametersForConnectDevice appends one entry per connected
            /// board, and GetBoardIDChannelID's device id is used directly as an index into this
            /// list and into Mc2Settings.lcd.
            /// </summary>
            public static List<Board> boardParameters = new List<Board>();
            /// <summary>
            /// Vertical markers placed while an ROI is being created; RefreshZedGraph inserts their
            /// lines first, and a third click clears the two markers of the previous pair before
            /// adding a new one, so at most two are held.
            /// </summary>
            List<VMarker> regionPointers = new List<VMarker>();            
            /// <summary>
            /// Calibration window opened by GetEnergyCalibrationValues; while
            /// Mc2Settings.energyCalibrate is set, zg_MouseDownEvent pushes the clicked channel
            /// into its text boxes, so it must exist before clicks happen in that mode.
            /// </summary>
            EnergyCalibrationForm energyFormObj;
  
            /// <summary>
            /// Set by the N42 reader when ROI rows are found; the ASCII reader resets it and uses
            /// it as its "inside the ROI section" flag.
            /// </summary>
            bool checkForROI = false;
            bool checkForCalibration = false;
            /// <summary>
            /// Sixteen colours each. A spectrum takes entry colorCount modulo sixteen from all
            /// three banks; at every index the three banks hold three different colours, so a
            /// spectrum, its ROIs and its ROI background never share a colour.
            /// </summary>
            List<Color> spectrumColorBank = new List<Color>(); //List of colors add more for sectrum colors
            List<Color> regionColorBank = new List<Color>(); //List of colors
            List<Color> regionBackgroundColorBank = new List<Color>(); //List of colors
            
            /// <summary>
            /// Main window that receives every display update (cursor text, ROI editor, property
            /// panel, status images).
            /// </summary>
            public welroNorMain m_parent; 

            public static int xPosition;
            /// <summary>
            /// Bin the pointer was last placed on, after SetPointerAtBin clamped it to the active
            /// spectrum; zg_MouseDownEvent uses it to index the clicked point when storing the
            /// first ROI corner.
            /// </summary>
            public static int pointerPositionBin = 0;

            /// <summary>
            /// Number of spectra created so far; nothing in this class resets it, so colours cycle
            /// over the life of the form: the seventeenth spectrum (count 16) reuses the first
            /// colours.
            /// </summary>
            private int colorCount = 0;
            /// <summary>
            /// Counts encoding of an N42 ChannelData element: with CountedZeroes a "0" token is
            /// followed by the length of a run of zeros. The writer always declares None.
            /// </summary>
            public enum N42CompressionCodes
            {
                None = 0,
                CountedZeroes = 1,
            }


            /// <summary>
            /// True as soon as any spectrum, online or from a file, is loaded.
            /// </summary>
            public static bool atLeastOneSpectrumAdded
            {
                get
                {
                    return (spectrumObjects.Count > 0);
                }
            }

            /// <summary>
            /// Scans every loaded spectrum and returns true at the first one whose Type is Online;
            /// an empty list gives false.
            /// </summary>
            public static bool atLeastOneOnlineSpectrumAdded
            {
                get
                {
                    foreach (Spectrum s in spectrumObjects)
                    {
                        if (s.Type == SpectrumType.Online)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            #endregion

            #region startup_stop
        /// <summary>
        /// InitializeComponent must run before DrawPointer, because DrawPointer takes the pane from
        /// the zg control it creates; the colour banks are filled afterwards but before any
        /// spectrum can be added.
        /// </summary>
        public Histogram(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;            
            // Sets the static gpane and pointer for the pane of this form's graph control.
            DrawPointer();

            #region colors
            //List of colors each time new spectrum added select color from this list
            spectrumColorBank.Add(Color.Blue);
            spectrumColorBank.Add(Color.DarkRed);
            spectrumColorBank.Add(Color.Green);
            spectrumColorBank.Add(Color.Brown); 
            spectrumColorBank.Add(Color.BlueViolet);
            spectrumColorBank.Add(Color.Crimson);
            spectrumColorBank.Add(Color.DarkSlateGray);
            spectrumColorBank.Add(Color.DarkSlateBlue);
            spectrumColorBank.Add(Color.Maroon);
            spectrumColorBank.Add(Color.Indigo);
            spectrumColorBank.Add(Color.DarkMagenta);
            spectrumColorBank.Add(Color.DarkOliveGreen);
            spectrumColorBank.Add(Color.DarkOrange);
            spectrumColorBank.Add(Color.DimGray);            
            spectrumColorBank.Add(Color.Chocolate);
            spectrumColorBank.Add(Color.SaddleBrown);

            // Same colours as the spectrum bank, shifted by one position, so entry i here differs
            // from entry i of the spectrum bank.
            regionColorBank.Add(Color.DarkRed);
            regionColorBank.Add(Color.Green);
            regionColorBank.Add(Color.Brown); 
            regionColorBank.Add(Color.BlueViolet);
            regionColorBank.Add(Color.Crimson);
            regionColorBank.Add(Color.DarkSlateGray);
            regionColorBank.Add(Color.DarkSlateBlue);
            regionColorBank.Add(Color.Maroon);
            regionColorBank.Add(Color.Indigo);
            regionColorBank.Add(Color.Blue);
            regionColorBank.Add(Color.DarkOliveGreen);
            regionColorBank.Add(Color.DarkOrange);
            regionColorBank.Add(Color.DimGray);          
            regionColorBank.Add(Color.Chocolate);
            regionColorBank.Add(Color.SaddleBrown);
            regionColorBank.Add(Color.DarkMagenta);
      


            // Shifted by two positions relative to the spectrum bank, giving the third distinct
            // colour used for ROI backgrounds.
            regionBackgroundColorBank.Add(Color.Green);
            regionBackgroundColorBank.Add(Color.Brown);
            regionBackgroundColorBank.Add(Color.BlueViolet);
            regionBackgroundColorBank.Add(Color.Crimson);
            regionBackgroundColorBank.Add(Color.DarkSlateGray);
            regionBackgroundColorBank.Add(Color.DarkSlateBlue);
            regionBackgroundColorBank.Add(Color.Maroon);
            regionBackgroundColorBank.Add(Color.Indigo);
            regionBackgroundColorBank.Add(Color.Blue);
            regionBackgroundColorBank.Add(Color.DarkRed);
            regionBackgroundColorBank.Add(Color.DarkOrange);
            regionBackgroundColorBank.Add(Color.DimGray);
            regionBackgroundColorBank.Add(Color.Chocolate);
            regionBackgroundColorBank.Add(Color.SaddleBrown);
            regionBackgroundColorBank.Add(Color.DarkMagenta);
            regionBackgroundColorBank.Add(Color.DarkOliveGreen);
            #endregion
        }

        /// <summary>
        /// A MaxGrace of zero makes the X axis end exactly at the largest data value, with no extra
        /// empty space to the right of the last bin.
        /// </summary>
        private void Histogram_Load(object sender, EventArgs e)
        {
            gpane.XAxis.Scale.MaxGrace = 0.0;
        }

        /// <summary>
        /// Recomputes the coefficients from the points in Mc2Settings for the active spectrum's
        /// curve type. When the energy axis is not shown, or at least two points exist, the
        /// Mc2Settings points are copied into the spectrum. When the axis is shown with one point
        /// or none, calibration display is switched off through the parent and the spectrum is
        /// updated after that (with no points its calibration is cleared); with two or more the
        /// energy labels, peak details and ROI editor are recomputed.
        /// </summary>
        public void RecalcCalibration() //Recalculate the parameters of the calibration curve and update accordings any possible ongoing displayed spectra (do not reset energy parameters)
        {
            EnergyCalibrationForm.RecalcCalibrationCoefficients(Mc2Settings.ActiveSpectrum.energyCalibration.LinearOrQuadratic);
            if (!Mc2Settings.enableDisableCalibration || Mc2Settings.channel.Count > 1)
            {
                SetEnergyCalibrationValues();
            }

            // Update Ongoign Calib
            if (Mc2Settings.enableDisableCalibration)
            {
                if (Mc2Settings.channel.Count <= 1)
                {
                    DisableCalibration();
                    SetEnergyCalibrationValues();
                }
                else
                {
                    EnableEnergyCalibration();
                    ShowPeakAndCountDetails();
                    RefreshROIEditor();
                }
            }
        }

        /// <summary>
        /// Builds one flag per loaded spectrum, in list order, true when the spectrum is bound to a
        /// board channel, and hands the list to the parent so it can mark each row online or
        /// offline.
        /// </summary>
        public void UpdateSpectrumModeOnSpectrumList()
        {
            List<bool> listOnline = new List<bool>();
            for (int i = 0; i < spectrumObjects.Count; ++i)
            {
                if (spectrumObjects[i].channel != null)
                {
                    listOnline.Add(true);
                }
                else
                {
                    listOnline.Add(false);
                }
            }
            m_parent.UpdateSpectrumModeOnSpectrumList(listOnline);
        }
            #endregion
            #region Spectrum Handling
        /// <summary>
        /// Common builder for all readers. It copies the counts, derives bin count and count
        /// extremes, attaches colours, ROIs, calibration and property fields, and returns a
        /// Spectrum that is not yet added to spectrumObjects. The spectrum is wired to this form's
        /// graph control and pane. A bin count that General.GetPow2 rejects throws before anything
        /// else is filled.
        /// </summary>
        public Spectrum GetSpectrumFromParameters(int rebinFactor, PointPairList list, List<int> countsList, string spectrumName, decimal lld, decimal uld, decimal niters, double realTime, double deadTime, EnergyCalibration EnCal, List<int> ROIstartPoints, List<int> ROIendPoints, double pulseDeadTime = 0.0, double realRate = 0.0, EditPropertyFields EditProperties=null)
        {
            //create spectrum and draw data related to this spectrum
        
            Spectrum newSpectrum = new Spectrum();
            // Start time is the moment of loading, not a time from the file. The realTime and
            // deadTime arguments reach only IntegralSpectrumStats below; the spectrum's own
            // realTime and deadTime fields start at zero.
            newSpectrum.startDateTime = DateTime.Now;
            newSpectrum.realTime = 0; //spectrum file has no realTime acquisition information. Byte set to corresponding value when data comes off online board
            newSpectrum.deadTime = 0;
            newSpectrum.visible = true;
            newSpectrum.energyCalibration.LinearOrQuadratic = welroNor.Util.General.EnergyCalibrationType.Linear;
            newSpectrum.zg = zg;            
            newSpectrum.gpane = gpane;
            // Sum of all counts; it is truncated to uint for HistoCounts, so for example a total
            // of 1234.0 stores 1234.
            double totalCounts = 0;

            for(int i = 0; i < list.Count; ++i)
            {
                totalCounts += list[i].Y;
            }

            newSpectrum.rebin.rebinFactor = rebinFactor;
            // Cloned so later edits of the caller's list do not change the stored spectrum.
            newSpectrum.spectrumList = list.Clone();
            // Sorted in place, so the caller's counts list is reordered; after sorting its first
            // and last items are the smallest and largest count.
            countsList.Sort();
            int numberOfBins = countsList.Count;
            // A negative result from General.GetPow2 marks a bin count that is not accepted, and
            // the whole load fails with an exception.
            int pow2 = General.GetPow2(numberOfBins);
            if (pow2 < 0) // For some reason the number of bins read is invalid
            {
                throw new Exception("Invalid number of bins.");
            }
            
            newSpectrum.spectrumName = spectrumName;
            newSpectrum.LLD = lld;
            newSpectrum.ULD = uld;
            newSpectrum.niters = niters;
            // Channels are numbered from 0, so 1024 bins give channels 0 to 1023.
            newSpectrum.spectrumMaxChannel = numberOfBins - 1;
            newSpectrum.spectrumMinChannel = 0;
            newSpectrum.spectrumMaxCount = countsList[numberOfBins - 1];
            newSpectrum.spectrumMinCount = countsList[0];        
            newSpectrum.IntegralSpectrumStats.Realtime = realTime;
            // Live time is derived, e.g. 60 s real time and 1.5 s dead time give 58.5 s.
            newSpectrum.IntegralSpectrumStats.Livetime = realTime - deadTime;
            newSpectrum.IntegralSpectrumStats.HistoCounts = (uint) totalCounts;

            // Example: with colorCount 18, entry 18 % 16 = 2 is taken from each bank. The modulo
            // uses the spectrum bank's count, which equals the other two banks' count of sixteen.
            newSpectrum.spectrumColor = spectrumColorBank[colorCount % spectrumColorBank.Count];
            newSpectrum.spectrumROIColor = regionColorBank[colorCount % spectrumColorBank.Count];            
            newSpectrum.spectrumROIBackGroundColor = regionBackgroundColorBank[colorCount % spectrumColorBank.Count];

            ++colorCount; //Changes the color each time a new spectrum is added

            //Read ROI if any
            for (int ri = 0; ri < ROIstartPoints.Count; ++ri)
            {
                // Each start/end pair is passed with the new spectrum to the ROI constructor; the
                // returned object is not kept in this method. ROIendPoints must hold at least as
                // many entries as ROIstartPoints.
                new ROI(newSpectrum, ROIstartPoints[ri], ROIendPoints[ri]);
            }

            //Read calibration points
            if (EnCal != null)
            {
                // Synthetic calibration points are built here only when the file gave coefficients
                // but no channel/energy points, so a spectrum with a curve always ends up with
                // points the calibration window can edit.
                List<double> calibrationChannels = new List<double>();
                List<double> calibrationEnergies = new List<double>();

                double thirdCoeffValue = 0;
                bool exists = false;
                // Reading the third coefficient throws when fewer than three are present; that is
                // caught and leaves exists false, so an empty calibration, as the text reader
                // passes, skips this whole block unchanged.
                try
                {
                    thirdCoeffValue = EnCal.equationABCValues[2];
                    exists = true;
                }
                catch (Exception) { exists = false; }
                if (exists)
                {
                    // A nonzero third coefficient means a quadratic curve, which needs three
                    // points; a zero one means linear with two points.
                    if (thirdCoeffValue != 0)
                    {
                        EnCal.LinearOrQuadratic = welroNor.Util.General.EnergyCalibrationType.Quadratic;

                        if (EnCal.energies.Count <= 0)
                        {
                            // Points sit at 30, 50 and 70 percent of the unrebinned bin count
                            // divided by the rebin factor; e.g. 1024 bins with rebin factor 2 puts
                            // the middle point at 512 / 2 = 256.
                            calibrationChannels.Add((double)(General.DoubleToInt(list.Count * 0.3) / rebinFactor)); //1st calib point
                            calibrationChannels.Add((double)(General.DoubleToInt(list.Count * 0.5) / rebinFactor)); //2nd calib point
                            calibrationChannels.Add((double)(General.DoubleToInt(list.Count * 0.7) / rebinFactor)); //3rd calib point

                            // Energies come from the file's own curve through EnCal.Transform, so
                            // the synthetic points lie exactly on that curve and refitting them
                            // reproduces it.
                            calibrationEnergies.Add(EnCal.Transform(((int)calibrationChannels[0])));
                            calibrationEnergies.Add(EnCal.Transform(((int)calibrationChannels[1])));
                            calibrationEnergies.Add(EnCal.Transform(((int)calibrationChannels[2])));
                        }
                        
                    }
                    else
                    {
                        EnCal.LinearOrQuadratic = welroNor.Util.General.EnergyCalibrationType.Linear;

                        if (EnCal.energies.Count <= 0)
                        {
                            // Linear case: two points at 30 and 70 percent of the bin count,
                            // divided by the rebin factor.
                            calibrationChannels.Add((double)(General.DoubleToInt(list.Count * 0.3) / rebinFactor)); //1st calib point
                            calibrationChannels.Add((double)(General.DoubleToInt(list.Count * 0.7) / rebinFactor)); //2nd calib point
                            
                            calibrationEnergies.Add(EnCal.Transform(((int)calibrationChannels[0])));
                            calibrationEnergies.Add(EnCal.Transform(((int)calibrationChannels[1])));                            
                        }
                    }
                    
                    // When the file already had points both lists are empty, so its points are
                    // kept as read.
                    for (int cci = 0; cci < calibrationChannels.Count; ++cci)
                    {
                        EnCal.energies.Add(calibrationChannels[cci], calibrationEnergies[cci]);
                    }
                    
                }
            }
            // The caller's calibration object replaces the default set above, so the Linear
            // default only survives if EnCal itself says Linear.
            newSpectrum.energyCalibration = EnCal;

            newSpectrum.PulseDeadTime = pulseDeadTime;
            newSpectrum.RealRate = realRate;

            // Files without instrument and detector information get a default property set built
            // from pow2.
            if (EditProperties == null)
            {
                EditProperties = new EditPropertyFields(pow2, 7, 0, 0, 0);
            }
            newSpectrum.EditProperties = EditProperties;

            return newSpectrum;
        }        

        /// <summary>
        /// Returns null when the file does not exist; otherwise reads the whole XML into a DataSet,
        /// where each element type becomes a table, and pulls counts, calibration, ROIs, background
        /// settings, times and rates from those tables before calling GetSpectrumFromParameters.
        /// Missing optional tables fall back to defaults, but missing ChannelData or a bin count
        /// GetPow2 rejects throws. A nonzero NBins replaces the file's counts with that many empty
        /// bins while still reading the rest.
        /// </summary>
        public Spectrum ReadSpectrumFromN42File(string fileName, uint NBins = 0)
        {
            //Receive file location to create a new spectrum
            //Read the .N42 file and update parameters and spectrum accordingly
            FileInfo finfo = new FileInfo(fileName); //Path finfo
            Spectrum newSpectrum = null;
            if (finfo.Exists)
            {
                //Read Spectrum values
                List<string> dataList = new List<string>();
                DataSet dS = new DataSet();
                int rebinFactor = 1;
                PointPairList spectrumToBeRead = new PointPairList();
                List<int> countsToBeRead = new List<int>();
                string spectrName = "";

                decimal lldOut = -1;
                decimal uldOut = -1;
                decimal nitersOut = -1;

                double realtimeOut = 0.0f;
                double livetimeOut = 0.0f;
                double deadtimeOut = 0.0f;
                double pulseDeadTime;

                N42CompressionCodes compressionCode = N42CompressionCodes.None;

                try
                {
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // DTDs are ignored and no resolver is set, so DataSet.ReadXml loads only the
                    // file itself and fetches nothing it refers to.
                    xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                    xmlSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(fileName, xmlSettings))
                    {
                        // DataSet.ReadXml maps attributes to columns and an element's text to a
                        // column named after the element with a "_Text" suffix, which is why the
                        // counts are read from ChannelData_Text.
                        dS.ReadXml(xmlReader);
                    }
                }
                catch (Exception exc)
                {
                    throw exc;
                }
                
                string instrument_Id_Text= "";

                if (NBins == 0)   //Normal read file, NBins == 0 is default
                {
                    if (dS.Tables["ChannelData"] == null) throw new Exception("Can't find Channel Data inside file " + fileName + ".");
                    try
                    {
                        // A file without the compressionCode attribute has no such column, so this
                        // line throws, the catch below swallows it, and the counts are read
                        // uncompressed.
                        instrument_Id_Text = dS.Tables["ChannelData"].Rows[0]["compressionCode"].ToString();
                        if (instrument_Id_Text.Equals("CountedZeroes"))
                        {
                            compressionCode = N42CompressionCodes.CountedZeroes;
                        } else
                        {
                            compressionCode = N42CompressionCodes.None;
                        }
                    } catch(Exception compExc)
                    {
                        //This exception ocurs is n42 does not have compression field, so set to default
                    }

                    instrument_Id_Text = dS.Tables["ChannelData"].Rows[0]["ChannelData_Text"].ToString();
                    char[] delimitors = new char[] { '\n', ' ', '\r' };
                    // Counts are split on newline, space and carriage return; tabs are not
                    // separators here, which is why tokens are trimmed of tabs in the compressed
                    // path.
                    string[] allCountsToBeRead = instrument_Id_Text.Split(delimitors, StringSplitOptions.RemoveEmptyEntries);
                    if (compressionCode == N42CompressionCodes.CountedZeroes)
                    {
                        char[] delimitorsCounterZeroes = new char[] { '\n', ' ', '\r', '\t' };
                        List<string> uncompressedCountsToBeRead = new List<string>();
                        for (int i = 0; i < allCountsToBeRead.Length; ++i)
                        {
                            // CountedZeroes decoding: a "0" token is followed by the length of a
                            // zero run. Example: tokens "5 0 3 7" expand to 5, 0, 0, 0, 7, because
                            // the run length 3 is consumed by the extra ++i and never emitted as a
                            // count.
                            string count = allCountsToBeRead[i].Trim(delimitorsCounterZeroes);
                            if (count.Equals("0"))
                            {
                               ++i;
                               int numZeroesFound = Int32.Parse(allCountsToBeRead[i]);
                               for(int j=0;j<numZeroesFound;++j)
                                {
                                    uncompressedCountsToBeRead.Add("0");
                                }
                            }
                            else
                            {
                                uncompressedCountsToBeRead.Add(count);
                            }
                            
                        }
                        allCountsToBeRead = uncompressedCountsToBeRead.ToArray();
                    }

                    dataList.AddRange(allCountsToBeRead);

                    int count2 = 0;
                    // Tokens that are not integers are skipped silently, and X comes from count2
                    // rather than i, so a skipped token leaves no gap in the channel numbers.
                    for (int i = 0; i < dataList.Count; ++i) //convert string to integer
                    {
                        try
                        {
                            int parsedData = Convert.ToInt32(dataList[i]);
                            spectrumToBeRead.Add(count2, parsedData);
                            countsToBeRead.Add(parsedData);
                            ++count2;
                        }
                        catch
                        {
                        } 
                    }

                } else //NBins!=0 (Occurs when converting a SPU file to n42
                {
                    // Placeholder spectrum: NBins bins, all zero, used when only the surrounding
                    // N42 structure is needed.
                    for(int i=0;i<NBins;++i)
                    {
                        spectrumToBeRead.Add(i, 0);
                        countsToBeRead.Add(0);
                    }     
                }
                //Reading Calibration Data, optional
                //Create a valid structure at start to avoid problems when saving back to n42 file
                EnergyCalibration read_energyCalib = new EnergyCalibration();
                // The coefficient row is read only when the EnergyCalibration table exists; an
                // empty coefficient text leaves equationABCValues empty, which later skips the
                // synthetic points.
                if (dS.Tables["EnergyCalibration"] != null)
                {


                    instrument_Id_Text = dS.Tables["EnergyCalibration"].Rows[0]["CoefficientValues"].ToString();
                    if (!string.IsNullOrEmpty(instrument_Id_Text))
                    {
                        string[] percentageABC = new string[3];
                        // The coefficients are expected as three values separated by single
                        // spaces; General.StringToDouble converts each.
                        percentageABC = instrument_Id_Text.Split(' ');
                        double aValue = General.StringToDouble(percentageABC[0]);
                        double bValue = General.StringToDouble(percentageABC[1]);
                        double cValue = General.StringToDouble(percentageABC[2]);
                        read_energyCalib.equationABCValues.Add(aValue);
                        read_energyCalib.equationABCValues.Add(bValue);
                        read_energyCalib.equationABCValues.Add(cValue);
                    }

                    try
                    {
                        // Channel and energy lists are matched by position and are used only when
                        // they have the same length. A parse failure, or a missing
                        // CalibrationPoints table, is swallowed, keeping any points already added.
                        string[] calibrationChannelsToBeRead = dS.Tables["CalibrationPoints"].Rows[0]["ChannelsList"].ToString().Split();
                        string[] calibrationEnergiesToBeRead = dS.Tables["CalibrationPoints"].Rows[0]["EnergiesList"].ToString().Split();
                        if (calibrationChannelsToBeRead.Length == calibrationEnergiesToBeRead.Length)
                        {
                            for (int i = 0; i < calibrationChannelsToBeRead.Length; ++i)
                            {
                                double channelValue = double.Parse(calibrationChannelsToBeRead[i]);
                                double energyValue = double.Parse(calibrationEnergiesToBeRead[i]);
                                read_energyCalib.energies.Add(new ZedGraph.PointPair(channelValue, energyValue));
                                // Each point is stored twice: as a (channel, energy) pair in
                                // energies and keyed by energy in energyValues.
                                read_energyCalib.energyValues.Add(energyValue, channelValue);
                            }
                        }
                    }
                    catch (Exception) { }
                }

                List<int> ROIstartPoints = new List<int>();
                List<int> ROIendPoints = new List<int>();
                //Reading region part, optional
                if (dS.Tables["RegionOfInterest"] != null)
                {
                    // The presence test is on the RegionOfInterest table, but the rows come from
                    // the ROI table, one row per region with its Start and End bins.
                    for (int i = 0; i < (dS.Tables["ROI"]).Rows.Count; ++i) //Number of Regions can't be read because of no ''
                    {
                        instrument_Id_Text = dS.Tables["ROI"].Rows[i]["Start"].ToString();
                        ROIstartPoints.Add(General.StringToInt(instrument_Id_Text));
                        instrument_Id_Text = dS.Tables["ROI"].Rows[i]["End"].ToString();
                        ROIendPoints.Add(General.StringToInt(instrument_Id_Text));
                    }
                    if (dS.Tables["ROI"].Rows.Count > 0)
                        checkForROI = true;
                }

                try
                {
                    // A file without a spectrum name, or without the RadInstrumentData table, is
                    // named by its full path.
                    spectrName = dS.Tables["RadInstrumentData"].Rows[0]["SpectrumName"].ToString();
                }
                catch (Exception fe)
                {
                    spectrName = fileName;
                }

                if (dS.Tables["RadInstrumentData"] != null)
                {
                    try
                    {
                        // GetRebinFactor accepts only 1, 2, 4, 8 and 16; anything else, or a
                        // missing column, gives 1.
                        rebinFactor = GetRebinFactor(dS.Tables["RadInstrumentData"].Rows[0]["RebinFactor"].ToString());
                    }
                    catch
                    {
                        rebinFactor = 1;
                    }
                }
                else
                {
                    rebinFactor = 1;
                }

                if (dS.Tables["ConfigureBackground"] != null)
                {
                    try
                    {
                        // Each background setting is read separately; a missing or unparsable one
                        // stays at -1 and is replaced by a default further down.
                        lldOut = Convert.ToDecimal((dS.Tables["ConfigureBackground"].Rows[0]["LLD"].ToString()));
                    }
                    catch
                    { }
                    try
                    {
                        uldOut = Convert.ToDecimal((dS.Tables["ConfigureBackground"].Rows[0]["ULD"].ToString()));
                    }
                    catch
                    {}
                    try
                    {
                        nitersOut = Convert.ToDecimal((dS.Tables["ConfigureBackground"].Rows[0]["NITERS"].ToString()));
                    }
                    catch
                    {}
                }

                if (dS.Tables["RadMeasurement"] != null)
                {
                    // Durations are xs:duration text such as "PT60S", converted by XmlConvert
                    // through GetTimeSpan; a bad value counts as zero seconds.
                    instrument_Id_Text = dS.Tables["RadMeasurement"].Rows[0]["RealTimeDuration"].ToString();
                    string realTimeSTR = instrument_Id_Text;
                    TimeSpan realTime_span;
                    try
                    {
                        realTime_span = GetTimeSpan(realTimeSTR);
                        realtimeOut = realTime_span.TotalSeconds;
                    }
                    catch
                    {
                        realtimeOut = 0;
                    }

                    if (dS.Tables["Spectrum"] != null)
                    {
                        instrument_Id_Text = dS.Tables["Spectrum"].Rows[0]["LiveTimeDuration"].ToString();
                        string liveTimeSTR = instrument_Id_Text;
                        TimeSpan liveTime_span;
                        try
                        {
                            liveTime_span = GetTimeSpan(liveTimeSTR);
                            livetimeOut = liveTime_span.TotalSeconds;
                        }
                        catch
                        {
                            livetimeOut = 0;
                        }

                    }

                    // Live time is capped at real time, so dead time is never negative; e.g. real
                    // 60 s and live 58.5 s give dead time 1.5 s after rounding to three decimals,
                    // and a missing live time makes all of the real time dead.
                    livetimeOut = Math.Min(livetimeOut, realtimeOut);


                    deadtimeOut = Math.Round(realtimeOut - livetimeOut, 3);
                }
                try
                {
                    // Optional: any failure, including a missing DerivedDataExtension table, gives
                    // a pulse dead time of 0.
                    pulseDeadTime = double.Parse(dS.Tables["DerivedDataExtension"].Rows[0]["PulseDeadTime"].ToString());
                }
                catch (Exception dtExc)
                {
                    pulseDeadTime = 0.0;
                }

                // Checked here as well as in GetSpectrumFromParameters because pow2 is needed for
                // the property fields built next.
                int pow2 = General.GetPow2(countsToBeRead.Count); //Get pow2 of the number of bins if number of bins differs from 2^n it is a non_valid spectrum
                if (pow2 < 0) // For some reason the number of bins read is invalid
                {
                    throw new Exception("Invalid number of bins");
                }

                EditPropertyFields EditProperties = new EditPropertyFields(pow2, 7, 0, 0, 0);

                try
                {
                    // Any missing table or column throws into the empty catch, and any code the
                    // mapping does not know yields -1; in both cases the default property set
                    // built above stays.
                    string MeasClass = dS.Tables["RadMeasurement"].Rows[0]["MeasurementClassCode"].ToString();
                    string InstrumentClass = dS.Tables["RadInstrumentInformation"].Rows[0]["RadInstrumentClassCode"].ToString();
                    string RadCategory = dS.Tables["RadDetectorInformation"].Rows[0]["RadDetectorCategoryCode"].ToString();
                    string RadKind = dS.Tables["RadDetectorInformation"].Rows[0]["RadDetectorKindCode"].ToString();

                    int nMeas =	EditPropertyFields.N42PropertyFieldValue(N42PropertyFields.MeasureType, MeasClass);
                    int ninstClass = EditPropertyFields.N42PropertyFieldValue(N42PropertyFields.InstrumentType, InstrumentClass);
                    int nradType = EditPropertyFields.N42PropertyFieldValue(N42PropertyFields.RadiationType, RadCategory);
                    int nradType2 = EditPropertyFields.N42PropertyFieldValue(N42PropertyFields.DetectorType, RadKind);

                    if (nMeas != -1 && ninstClass != -1 && nradType != -1 && nradType2 != -1)
                    {
                        EditProperties = new EditPropertyFields(pow2, ninstClass, nradType, nradType2, nMeas);
                    }
                }
                catch (Exception exx) { }

                //Read dead border
                if (lldOut < 0)
                {
                    // Defaults: LLD at 1 percent and ULD at 99 percent of the bin count times the
                    // rebin factor, e.g. 4096 bins with factor 1 give 40.96 and 4055.04; the
                    // iteration count defaults to 50.
                    lldOut = (decimal)(countsToBeRead.Count * 0.01 * rebinFactor);
                }
                if (uldOut < 0)
                {
                    uldOut = (decimal)(countsToBeRead.Count * 0.99 * rebinFactor);
                }
                if (nitersOut < 0)
                {
                    nitersOut = 50;
                }
                //Support for N42 Rates
                double rate;
                // The count rate comes from the file when present; otherwise it is total counts
                // over live time, e.g. 12000 counts in 60 s give 200, and a zero live time gives a
                // rate of 0.
                try
                {
                    rate = double.Parse(dS.Tables["DerivedDataExtension"].Rows[0]["RealRate"].ToString());
                }
                catch(Exception e)
                {
                    if (livetimeOut != 0)
                    {
                        int ct = 0;
                        foreach (int i in countsToBeRead) { ct += i; }
                        rate = ct / livetimeOut;
                    }
                    else
                    {
                        rate = 0;
                    }
                }


                // The spectrum keeps the file path only as a fallback name; its colours and ROIs
                // are assigned inside GetSpectrumFromParameters.
                newSpectrum = GetSpectrumFromParameters(rebinFactor, spectrumToBeRead, countsToBeRead, spectrName, lldOut, uldOut, nitersOut, realtimeOut, deadtimeOut, read_energyCalib, ROIstartPoints, ROIendPoints,pulseDeadTime, rate, EditProperties);
            }
            return newSpectrum;
        }

        /// <summary>
        /// Writes the spectrum as the N42 document ReadSpectrumFromN42File reads back: name, rebin
        /// factor, times, unrebinned counts, calibration, ROIs, background settings, rates and, for
        /// an online spectrum, its channel configuration (read by General.LoadCCS). The user's save
        /// reports errors in a box; the automatic save throws them to its caller.
        /// </summary>
        public void SaveSpectrumToN42File(string fileName, Spectrum spect, bool userSave)
        {
            try
            {
                // The element names and nesting below are the ones the N42 reader looks up as
                // DataSet tables, so renaming any of them breaks reading the file back.
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlElement root = doc.CreateElement("RadInstrumentData");
                doc.AppendChild(root);
                // Group elements; the valued ones go through General.AddSubElement.
                Func<XmlNode, string, XmlElement> group = (parent, name) => (XmlElement)parent.AppendChild(doc.CreateElement(name));
                Action<XmlNode, string, string> add = (parent, name, text) => General.AddSubElement(doc, name, text, parent);
                // Spectra without property fields are written with a default set derived from
                // their bin count.
                EditPropertyFields props = spect.EditProperties ?? new EditPropertyFields(General.GetPow2(spect.spectrumList.Count));

                add(root, "SpectrumName", spect.spectrumName);
                add(root, "RebinFactor", spect.rebin.rebinFactor.ToString());
                add(group(root, "RadInstrumentInformation"), "RadInstrumentClassCode", EditPropertyFields.N42PropertyFieldName(N42PropertyFields.InstrumentType, props.instrumentType));
                XmlElement detector = group(root, "RadDetectorInformation");
                add(detector, "RadDetectorCategoryCode", EditPropertyFields.N42PropertyFieldName(N42PropertyFields.RadiationType, props.radiationType));
                add(detector, "RadDetectorKindCode", EditPropertyFields.N42PropertyFieldName(N42PropertyFields.DetectorType, props.detectorType));

                EnergyCalibration cal = spect.energyCalibration;
                // The calibration block is written only when there is a curve or at least one
                // point, so an uncalibrated spectrum reads back without an EnergyCalibration
                // table.
                if (cal.equationABCValues.Count > 0 || cal.energies.Count > 0)
                {
                    XmlElement calib = group(root, "EnergyCalibration");
                    List<string> abc = new List<string>();
                    // Always three coefficients, padded with 0, because the reader takes exactly
                    // three tokens; "R" keeps full double precision for a round trip.
                    for (int i = 0; i < 3; i++)
                        abc.Add((i < cal.equationABCValues.Count ? cal.equationABCValues[i] : 0).ToString("R"));
                    add(calib, "CoefficientValues", string.Join(" ", abc));
                    List<string> channels = new List<string>();
                    List<string> energies = new List<string>();
                    foreach (PointPair pp in cal.energies)
                    {
                        channels.Add(pp.X.ToString("R"));
                        energies.Add(pp.Y.ToString("R"));
                    }
                    XmlElement points = group(calib, "CalibrationPoints");
                    add(points, "ChannelsList", string.Join(" ", channels));
                    add(points, "EnergiesList", string.Join(" ", energies));
                }

                XmlElement meas = group(root, "RadMeasurement");
                add(meas, "MeasurementClassCode", EditPropertyFields.N42PropertyFieldName(N42PropertyFields.MeasureType, props.measureType));
                add(meas, "StartDateTime", General.getDateTimeN42Format(spect.startDateTime));
                // Written as xs:duration text, e.g. 90 s becomes "PT1M30S", which GetTimeSpan
                // parses back on read.
                add(meas, "RealTimeDuration", XmlConvert.ToString(TimeSpan.FromSeconds(spect.realTime)));
                XmlElement spectrumNode = group(meas, "Spectrum");
                // Live time is stored as real minus dead time; the reader derives dead time again
                // from the pair.
                add(spectrumNode, "LiveTimeDuration", XmlConvert.ToString(TimeSpan.FromSeconds(spect.realTime - spect.deadTime)));
                List<string> counts = new List<string>();
                // Counts come from the unrebinned list, truncated to integers; the rebin factor
                // written above lets the reader rebuild the rebinned view.
                foreach (PointPair pp in spect.spectrumList)
                    counts.Add(((int)pp.Y).ToString());
                XmlElement channelData = group(spectrumNode, "ChannelData");
                channelData.InnerText = string.Join(" ", counts);
                // Stored as an attribute, which DataSet turns into the compressionCode column the
                // reader checks; with None the reader takes the counts as they are.
                channelData.SetAttribute("compressionCode", N42CompressionCodes.None.ToString());

                if (spect.ROI.Count > 0)
                {
                    XmlElement regions = group(root, "RegionOfInterest");
                    foreach (ROI r in spect.ROI)
                    {
                        XmlElement roi = group(regions, "ROI");
                        // ROI bounds are written in unrebinned bins.
                        add(roi, "Start", r.startBin.ToString());
                        add(roi, "End", r.endBin.ToString());
                    }
                }

                XmlElement bkg = group(root, "ConfigureBackground");
                add(bkg, "LLD", spect.LLD.ToString());
                add(bkg, "ULD", spect.ULD.ToString());
                add(bkg, "NITERS", spect.niters.ToString());

                XmlElement derived = group(root, "DerivedDataExtension");
                add(derived, "PulseDeadTime", spect.PulseDeadTime.ToString("R"));
                add(derived, "RealRate", spect.RealRate.ToString("R"));

                // Only online spectra carry the board channel's acquisition parameters.
                if (spect.channel != null)
                {
                    General.FillConfigurationNode(group(root, "config"), spect.channel.dppParameters, doc);
                }

                // An existing file of the same name is overwritten.
                doc.Save(fileName);
            }
            catch (Exception exc)
            {
                // Automatic saves rethrow with the original stack; only saves started by the user
                // end in a message box.
                if (!userSave)
                    throw;
                MessageBox.Show(exc.Message, "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads a marker-sectioned text file: each marker line switches on one section flag, and
        /// later lines are routed to the last section in the fixed order name, rebin factor,
        /// calibration, ROI, LLD/ULD/NITERS, data. A marker never switches a flag off, so once a
        /// later section has started, earlier markers no longer change where lines go. Real and
        /// dead time stay zero for this format. Returns null when the file does not exist.
        /// </summary>
        public Spectrum ReadSpectrumFromASCIIFile(string fileName) //Spectrum object, new ReadSpectrum function
        {
            //Receive file location to create a new spectrum
            //Read the ASCII file and update parameters and spectrum accordingly
            FileInfo finfo = new FileInfo(fileName); //Path finfo
            Spectrum newSpectrum = null;
            if (finfo.Exists)
            {
                //Read Spectrum values
                int rebinFactor = 1;
                PointPairList spectrumToBeRead = new PointPairList();
                List<int> countsToBeRead = new List<int>();
                string spectrName = "";

                decimal lldOut = -1;
                decimal uldOut = -1;
                decimal nitersOut = -1;

                double realtimeOut = 0.0f;
                double deadtimeOut = 0.0f;

                int numberOfBins = 0;
                Hashtable backgroundSpectrumHash = new Hashtable();

                bool backgroundFlag = false;
                bool checkForSpectrumName = false;
                bool checkForRebinFactor = false;
                bool checkLLD_ULD_Niters = false;
                // These two are form fields shared with the N42 reader, so they are reset before
                // every ASCII read.
                checkForCalibration = false;
                checkForROI = false;

                List<string> allReadLines = new List<string>();

                List<int> ROIstartPoints = new List<int>();
                List<int> ROIendPoints = new List<int>();

                EnergyCalibration read_energyCalib = new EnergyCalibration();

                if (finfo.Exists)
                {
                    StreamReader openedStream = File.OpenText(fileName);

                    char[] delimitors = new[] { '\n' };
                    // Split on newline only, so Windows line endings leave a trailing carriage
                    // return on each line; the name and rebin handlers cut at it.
                    allReadLines.AddRange(openedStream.ReadToEnd().Split(delimitors, StringSplitOptions.RemoveEmptyEntries));
                    openedStream.Close();
                }

                //Read each line and update properties
                foreach (string readLine in allReadLines)
                {
                    // Marker lines themselves are never parsed as data; the data flag checks are
                    // what route every other line.
                    if (readLine.Contains("<<Spectrum Name>>"))
                    {
                        checkForSpectrumName = true;
                    }
                    else if (readLine.Contains("<<Rebin Factor>>"))
                    {
                        checkForRebinFactor = true;
                    }
                    else if (!checkForCalibration && readLine.Contains("<<CALIBRATION>>"))
                    {
                        checkForCalibration = true;
                    }
                    else if (!checkForROI && readLine.Contains("<<ROI>>"))
                    {
                        checkForROI = true;
                    }
                    else if (!checkLLD_ULD_Niters && readLine.Contains("<<LLD ULD NITERS>>"))
                    {
                        checkLLD_ULD_Niters = true;
                    }
                    else if (!backgroundFlag && readLine.Contains("<<DATA>>"))
                    {
                        backgroundFlag = true;
                    }
                    else
                    {
                        //Update Spectrum Name
                        if (checkForSpectrumName && !checkForRebinFactor && !checkForCalibration && !checkForROI && !checkLLD_ULD_Niters && !backgroundFlag && !readLine.Equals(""))
                        {
                            // Every non-empty line of the name section overwrites the name, so the
                            // last one wins.
                            spectrName = readLine;
                            if (spectrName.Contains("\r"))
                            {
                                spectrName = spectrName.Remove(spectrName.IndexOf("\r"));
                            }
                        }
                        //Update Rebin factor
                        if (checkForRebinFactor && !checkForCalibration && !checkForROI && !checkLLD_ULD_Niters && !backgroundFlag && !readLine.Equals(""))
                        {
                            // The factor is parsed only when the line still holds a carriage
                            // return; a line without one leaves the default factor of 1.
                            string rebinFactorConverted = readLine;
                            if (rebinFactorConverted.Contains("\r"))
                            {
                                rebinFactorConverted = rebinFactorConverted.Remove(rebinFactorConverted.IndexOf("\r"));
                                rebinFactor = GetRebinFactor(rebinFactorConverted);
                            }
                        }

                         //Update Calibration points
                        if (checkForCalibration && !checkForROI && !checkLLD_ULD_Niters && !backgroundFlag && !readLine.Equals(""))
                        {
                            // Each non-empty calibration line appends three coefficients; the
                            // first three space-separated tokens are used.
                            string[] percentageABC = new string[3];
                            percentageABC = readLine.Split(' ');
                            double aValue = General.StringToDouble(percentageABC[0]);
                            double bValue = General.StringToDouble(percentageABC[1]);
                            double cValue = General.StringToDouble(percentageABC[2]);
                            read_energyCalib.equationABCValues.Add(aValue);
                            read_energyCalib.equationABCValues.Add(bValue);
                            read_energyCalib.equationABCValues.Add(cValue);
                        }

                        //Update region parameters
                        if (checkForROI && !checkLLD_ULD_Niters && !backgroundFlag && !readLine.Equals(""))
                        {
                            // Each non-empty ROI line gives one region from its first two
                            // space-separated tokens: start bin and end bin.
                            string[] startEndRegion = new string[5];
                            startEndRegion = readLine.Split(' ');

                            ROIstartPoints.Add(General.StringToInt(startEndRegion[0]));
                            ROIendPoints.Add(General.StringToInt(startEndRegion[1]));
                        }
                        else if (checkLLD_ULD_Niters && !backgroundFlag && !readLine.Equals(""))
                        {
                            // One line with LLD, ULD and NITERS separated by spaces; each value
                            // that fails to convert falls back to -1 and gets its default below.
                            string[] LLD_ULD_NITERS = new string[3];
                            LLD_ULD_NITERS = readLine.Split(' ');

                            try
                            {
                                lldOut = Convert.ToDecimal(LLD_ULD_NITERS[0]);
                            }
                            catch
                            {
                                lldOut = -1;
                            }
                            try
                            {
                                uldOut = Convert.ToDecimal(LLD_ULD_NITERS[1]);
                            }
                            catch
                            {
                                uldOut = -1;
                            }
                            try
                            {
                                nitersOut = Convert.ToDecimal(LLD_ULD_NITERS[2]);
                            }
                            catch
                            {
                                nitersOut = -1;
                            }
                        }
                        //Update spectrum values
                        if (backgroundFlag && !readLine.Equals(""))
                        {
                            // Each non-empty data line is one bin count; X is the running bin
                            // number, so bins are numbered from 0 in file order.
                            double doubleXASCII = numberOfBins;
                            int intYASCII = General.StringToInt(readLine);
                            ++numberOfBins;
                            spectrumToBeRead.Add(doubleXASCII, intYASCII);
                            countsToBeRead.Add(intYASCII);
                            backgroundSpectrumHash.Add(doubleXASCII, intYASCII);
                        }
                    }
                }
                //If newSpectrumName is empty
                if ((spectrName.Equals("")))
                {
                    // Without a name section the full file path is used as the name.
                    spectrName = fileName;
                }
                //Read dead border
                if (lldOut < 0)
                {
                    // Same defaults as the N42 reader: 1 and 99 percent of bins times rebin
                    // factor, 50 iterations.
                    lldOut = (decimal)(countsToBeRead.Count * 0.01 * rebinFactor);
                }
                if (uldOut < 0)
                {
                    uldOut = (decimal)(countsToBeRead.Count * 0.99 * rebinFactor);
                }
                if (nitersOut < 0)
                {
                    nitersOut = 50;
                }

                newSpectrum = GetSpectrumFromParameters(rebinFactor, spectrumToBeRead, countsToBeRead, spectrName, lldOut, uldOut, nitersOut, realtimeOut, deadtimeOut, read_energyCalib, ROIstartPoints, ROIendPoints);
            }

            return newSpectrum;
        }

        /// <summary>
        /// Reads one count per line, taking the last space-separated token, so "12 345" and "345"
        /// both give 345. A line whose last token is not an integer, an empty line included, makes
        /// Int32.Parse throw out of this method. The spectrum is named after the file without its
        /// extension, has no calibration or ROIs, and rebin factor 1. Returns null when the file
        /// does not exist.
        /// </summary>
        public Spectrum ReadSpectrumTxtFile(string fileName)
        {
            //Receive file location to create a new spectrum
            //Read the text file and update parameters and spectrum accordingly
            FileInfo finfo = new FileInfo(fileName); //Path finfo
            Spectrum newSpectrum = null;
            if (finfo.Exists)
            {
                //Read Spectrum values
                int rebinFactor = 1;
                PointPairList spectrumToBeRead = new PointPairList();
                List<int> countsToBeRead = new List<int>();
                string spectrName = Path.GetFileNameWithoutExtension(fileName); ;

                decimal lldOut = -1;
                decimal uldOut = -1;
                decimal nitersOut = -1;

                double realtimeOut = 0.0f;
                double deadtimeOut = 0.0f;

                List<string> allReadLines = new List<string>();

                List<int> ROIstartPoints = new List<int>();
                List<int> ROIendPoints = new List<int>();


                if (finfo.Exists)
                {
                    int chan = 0;
                    StreamReader openedStream = File.OpenText(fileName);
                    String line;
                    while ((line = openedStream.ReadLine()) != null)
                    {
                        String[] tokens = line.Split(' ');
                        int val = Int32.Parse(tokens[tokens.Length - 1]);
                        spectrumToBeRead.Add(chan, val);
                        countsToBeRead.Add(val);
                        ++chan;
                    }
                    
                    openedStream.Close();
                }


                //Read dead border
                if (lldOut < 0)
                {
                    lldOut = (decimal)(countsToBeRead.Count * 0.01 * rebinFactor);
                }
                if (uldOut < 0)
                {
                    uldOut = (decimal)(countsToBeRead.Count * 0.99 * rebinFactor);
                }
                if (nitersOut < 0)
                {
                    nitersOut = 50;
                }

                newSpectrum = GetSpectrumFromParameters(rebinFactor, spectrumToBeRead, countsToBeRead, spectrName, lldOut, uldOut, nitersOut, realtimeOut, deadtimeOut, new EnergyCalibration(), ROIstartPoints, ROIendPoints);
            }

            return newSpectrum;
        }


        /// <summary>
        /// Converts text to a rebin factor, accepting only 1, 2, 4, 8 or 16: "8" gives 8, while
        /// "3", "32" or unparsable text give 1.
        /// </summary>
        private int GetRebinFactor(string rf)
        {
            int rebinFactor = 1;
            try
            {
                rebinFactor = Convert.ToInt32(rf);
            }
            catch
            {
                rebinFactor = 1;
            }
            switch (rebinFactor)
            {
                case 2: break;
                case 4: break;
                case 8: break;
                case 16: break;
                default:
                    {
                        rebinFactor = 1;
                    } break;
            }

            return rebinFactor;
        }

        /// <summary>
        /// XmlConvert.ToTimeSpan throws on text that is not an xs:duration; every caller in this
        /// class catches that and uses zero.
        /// </summary>
        private TimeSpan GetTimeSpan(string str)
        {
            return (XmlConvert.ToTimeSpan(str));
        }

        /// <summary>
        /// Sets up fonts, margins, grid and fills of the shared pane and creates the pointer curve.
        /// It stores the pane in the static gpane, so it must run before any other method touches
        /// the pane. The tick formatter it installs turns channel ticks into energy labels: with
        /// TextLabels set, a tick at 512 shows TextLabels[512], while a tick outside the array, or
        /// no labels at all, returns null and keeps the numeric label.
        /// </summary>
        public void DrawPointer()
        {
            #region graph_config
            gpane = zg.GraphPane;
            gpane.Title.Text = "";

            gpane.XAxis.Title.Text = "Channels";
            gpane.XAxis.Title.FontSpec.Size = 8;
            gpane.YAxis.Title.Text = "Counts";
            gpane.YAxis.Title.FontSpec.Size = 8;

            gpane.XAxis.Scale.FontSpec.IsAntiAlias = true;
            gpane.YAxis.Scale.FontSpec.IsAntiAlias = true;
            gpane.XAxis.Scale.FontSpec.Size = 8;
            gpane.YAxis.Scale.FontSpec.Size = 8;

            gpane.Margin.Left = 0;
            gpane.Margin.Bottom = 0;
            gpane.XAxis.Title.Gap = 0;
            gpane.YAxis.Title.Gap = 0;
            gpane.XAxis.MajorTic.Size = 1;
            gpane.YAxis.MajorTic.Size = 1;
            gpane.XAxis.Scale.IsSkipFirstLabel = true;
            gpane.YAxis.Scale.IsSkipFirstLabel = true;
            gpane.XAxis.Scale.IsSkipLastLabel = true;
            gpane.YAxis.Scale.IsSkipLastLabel = true;
            // While the energy labels are set, a tick on the channel axis shows its channel's energy
            // (ZedGraph draws TextLabels only on a Text axis, which would plot curves by point index).
            gpane.XAxis.ScaleFormatEvent += (pane, axis, val, index) =>
                axis.Scale.TextLabels != null && val >= 0 && val < axis.Scale.TextLabels.Length ? axis.Scale.TextLabels[(int)val] : null;

            // Create pointer in position zero
            PointPairList list = new PointPairList();
            // The pointer starts at bin 0 with a height of 1; SetYScaleHeight later moves these Y
            // values to the axis limits.
            list.Add(0, 0);
            list.Add(0, 1);

            // The pointer is a curve rather than a line object so RefreshZedGraph can put it back
            // into the rebuilt curve list every time.
            pointer = gpane.AddCurve("", list, Color.Black);
            pointer.Symbol.Type = SymbolType.None;
            pointer.Symbol.Fill = new Fill(Color.Black);
            pointer.Symbol.Size = 5;

            gpane.XAxis.IsVisible = true;
            gpane.YAxis.IsVisible = true;

           
            gpane.XAxis.MajorGrid.IsVisible = true;
            gpane.YAxis.MajorGrid.IsVisible = true;

            MC2Fill chartfill = new MC2Fill(Color.White);
            chartfill.FGImage = welroNor.Properties.Resources.MC2_FGImage;
            gpane.Chart.Fill = chartfill;
            gpane.Fill = new Fill(Color.LightBlue, Color.FromArgb(0, 178, 238), 45f);


            gpane.Legend.Position = LegendPos.Bottom;
            gpane.Legend.FontSpec.Size = 8;

            #endregion
        }


        private void Histogram_Resize(object sender, EventArgs e)
        {
            SetSize();
        }

        #endregion        

        #region canvas
        /// <summary>
        /// Sizes the graph to the whole client area whenever the form is resized.
        /// </summary>
        private void SetSize()
        {
            zg.Location = new System.Drawing.Point(10, 50);
            zg.Size = new System.Drawing.Size(
            ClientRectangle.Width, ClientRectangle.Height);
        }
        #endregion

        #region FileHandling

        public void SetActiveSpectrumIndex()
        {
            // The last spectrum in the list becomes active; with none left there is no active spectrum.
            Mc2Settings.ActiveSpectrum = spectrumObjects.Count > 0 ? spectrumObjects[spectrumObjects.Count - 1] : null;
        }

        /// <summary>
        /// Validates a spectrum before a text save and opens the output file. The rebinned list is
        /// used when the spectrum is rebinned, and its length must equal nbins. Each failure shows
        /// a message and returns false with no file open; on success the caller owns the open
        /// writer and must close it. Opening the writer replaces any existing file of that name.
        /// </summary>
        private bool SaveFileChecks(string name, Spectrum spect, out PointPairList PList, out StreamWriter str)
        {
            PList = null;
            str = null;

            if (spect == null)
            {
                MessageBox.Show("Invalid spectrum.", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (spect.rebin.isRebinned)
            {
                PList = spect.rebin.spectrumRebin;
            }
            else
            {
                PList = spect.spectrumList;
            }

            if (PList == null)
            {
                MessageBox.Show("Cannot retrieve spectrum data.", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (PList.Count != spect.nbins)
            {
                MessageBox.Show("This spectrum contains invalid data.", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                str = new StreamWriter(name);

                if (str == null)
                {
                    throw new Exception("Unknown error opening file " + name + " for writing.");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one line per bin: an optional first column (the integer channel, or the
        /// calibrated lower bin edge), then the count. The energy column needs BinEdgesCalibrated
        /// with exactly nbins + 1 edges, one more than bins because the last edge closes the last
        /// bin; without them the already opened file is closed and left empty. Values use "N3",
        /// which adds group separators of the current culture, e.g. 1234.5 becomes "1,234.500" in
        /// an English culture.
        /// </summary>
        public void SaveSpectrumToTxtFile(string name, Spectrum spect, TXTSaveColumnTypes ColType, TXTSaveModes SaveMode)
        {
            PointPairList PList;
            StreamWriter str;

            if (!SaveFileChecks(name, spect, out PList, out str))
            {
                return;
            }

            double[] BinEdgesPerEngshw = null;

            if (ColType == TXTSaveColumnTypes.DoubleColumnEnergy)
            {
                BinEdgesPerEngshw = spect.BinEdgesCalibrated;
                if (BinEdgesPerEngshw == null)
                {
                    str.Close();
                    MessageBox.Show("This spectrum does not have calibration data.", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (BinEdgesPerEngshw.Length != spect.nbins + 1)
                {
                    str.Close();
                    MessageBox.Show("This spectrum contains invalid calibration edges.", "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            for (int i = 0; i < PList.Count; ++i)
            {
                if (ColType == TXTSaveColumnTypes.DoubleColumnADCCh)
                {
                    // Example ADC line for bin 12 with 340 counts in Normal mode: "12 340".
                    str.Write(((int)PList[i].X).ToString() + " ");
                }
                else if (ColType == TXTSaveColumnTypes.DoubleColumnEnergy)
                {
                    str.Write(BinEdgesPerEngshw[i].ToString("N3") + " ");
                }

                // In modes other than Normal, the first two rows carry timing instead of
                // counts. Row 0 holds the real time. Row 1 holds the dead time under BeginRealDead
                // and the live time otherwise. The counts of bins 0 and 1 are not written in these
                // modes.
                if ((SaveMode != TXTSaveModes.Normal) && (i < 2))
                {
                    // Example: real time 60.5 s and dead time 1.5 s write "60.500" on row 0 and
                    // "1.500" (BeginRealDead) or "59.000" (other non-Normal modes) on row 1.
                    if (i == 0)
                    {
                        str.Write(spect.realTime.ToString("N3"));
                    }
                    else
                    {
                        if (SaveMode == TXTSaveModes.BeginRealDead)
                        {
                            str.Write(spect.deadTime.ToString("N3"));
                        }
                        else
                        {
                            str.Write((spect.realTime - spect.deadTime).ToString("N3"));
                        }
                    }
                }
                else
                {
                    str.Write((int)PList[i].Y);
                }
                str.Write(str.NewLine);
            }
            
            str.Close();
        }


        /// <summary>
        /// Looks up the spectrum by its list index; an invalid index raises an exception that is
        /// shown in a message box and ends the call.
        /// </summary>
        public void SaveSpectrumToTxtFile(string name, int spectrumIndex, TXTSaveColumnTypes ColType, TXTSaveModes SaveMode)
        {
            Spectrum spect;
            try
            {
                spect = spectrumObjects[spectrumIndex];
            }

            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save Spectrum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SaveSpectrumToTxtFile(name, spect, ColType, SaveMode);
        }
        
        /// <summary>
        /// Seconds to xs:duration text, e.g. 90 becomes "PT1M30S".
        /// </summary>
        private string GetTime(double time)
        {
            TimeSpan time_span = TimeSpan.FromSeconds(time);
            string time_str = XmlConvert.ToString(time_span);
            return time_str;
        }
        #endregion

        /// <summary>
        /// Hands the graph image to ZedGraph's SaveAsBitmap on the control.
        /// </summary>
        public void CopyImage()
        {
            zg.SaveAsBitmap();
        }

        #region StaticFunctions
        /// <summary>
        /// Math.Round with its default to-even rule at midpoints, so 2.125 gives 2.12; values are
        /// not always rounded upward.
        /// </summary>
        public static double RoundUp(double valueToRound)
        {
            return Math.Round(valueToRound, 2);
        }

        #endregion
        
        #region PeakAndCountDetails
        /// <summary>
        /// Feeds the parent's peak panel from the selected ROI of the active spectrum. Without an
        /// active spectrum, ROIs or a selected ROI that is in the list, the panel is cleared (and
        /// the ROI row selection is removed when ROIs exist). The rate is net counts over live
        /// time, e.g. 1200 net counts with real time 65 s and dead time 5 s give 20 Cnt/s, and
        /// stays 0 when live time is not positive.
        /// </summary>
        public void ShowPeakAndCountDetails()
        {
            Spectrum Spect = Mc2Settings.ActiveSpectrum;
            if (Spect == null)
            {
                m_parent.MakePeakAndCountDetailsNull();
                return;
            }

            if (Spect.ROI.Count > 0)
            {
                ROI selectedROI = Spect.SelectedROI;
                int selectedROIIndex = -1;
                if (selectedROI != null)
                {
                    // IndexOf gives -1 when the selected ROI is no longer in the list, which takes
                    // the clearing branch below.
                    selectedROIIndex = Spect.ROI.IndexOf(selectedROI);
                }

                if (selectedROIIndex >= 0)
                {

                    ROI currentROI = Spect.ROI[selectedROIIndex];
                    string units = Mc2Settings.units;
                    string uncertainty = currentROI.uncertainty.ToString("N2");
                    string centroid = (currentROI.centroid).ToString("N2") + units;
                    string fwhm = (currentROI.fwhm).ToString("N2") + units;
                    string roiRange = currentROI.regionRange + units;
                    string grossTotal = (currentROI.grossTotal).ToString() + " Cnt";
                    string netTotal = (currentROI.netTotal).ToString() + " Cnt";
                    string peak = (currentROI.peak).ToString();
                    double rate = 0.0;
                    if ((Spect.realTime - Spect.deadTime) > 0)
                    {
                        rate = (Spect.ROI[selectedROIIndex].netTotal) / (Spect.realTime - Spect.deadTime);
                    }
                    string cps = General.DoubleToStringWithUnitOfMeasurement(rate,"Cnt/s");


                    m_parent.ShowPeakAndCountDetails(uncertainty, centroid, fwhm, roiRange, grossTotal, netTotal, cps, peak);
                    m_parent.SelectROIRow(selectedROIIndex);
                }
                else
                {
                    m_parent.MakePeakAndCountDetailsNull();
                    m_parent.SelectROIRow(-1);
                }

            }
            else
            {
                m_parent.MakePeakAndCountDetailsNull();
            }
            m_parent.UpdateROIEditorLayout();
        }

        /// <summary>
        /// Clears the ROI editor when no spectrum is active, otherwise lets the parent reload it
        /// from the active spectrum.
        /// </summary>
        public void RefreshROIEditor()
        {
            if (Mc2Settings.ActiveSpectrum == null)
            {
                m_parent.ClearROIEditor();
            }
            else
            {
                m_parent.UpdateROIEditor();
            }
        }
        #endregion

        #region BGCorrection
        /// <summary>
        /// Runs advanced background removal on the active spectrum's displayed list, rebinned when
        /// it is rebinned. An active spectrum is required, and the list needs at least two points
        /// for the X fix-up below. Errors are shown with a title that tells peak search and plain
        /// background removal apart; other background modes do nothing here.
        /// </summary>
        public void ConfigureSpectrumBackGround()
        {
            List<double> yBKGValues = new List<double>();
            if (Mc2Settings.background == welroNor.Util.General.BackGroundRemovalType.Advanced)
            {
                ConnectRebin connectRebin = new ConnectRebin();
                PointPairList spectrumFromZGList;
                Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;
                if (openedSpectrum.rebin.isRebinned)
                {
                    spectrumFromZGList = openedSpectrum.rebin.spectrumRebin;
                }
                else
                {
                    spectrumFromZGList = openedSpectrum.spectrumList;
                }
                
                double[] X = new double[spectrumFromZGList.Count];
                double[] Y = new double[spectrumFromZGList.Count];  
                

                for (int j = 0; j < spectrumFromZGList.Count; ++j)
                {
                    X[j] = spectrumFromZGList[j].X;
                    Y[j] = spectrumFromZGList[j].Y;
                }
                //Dummy point to add spectramax-spectramin during rebin
                double newPoint = X[X.Length - 2] + 1;
                // The last X is replaced by the one before it plus one; for consecutive channels
                // such as ..., 1022, 1023 this writes 1023 again, so only lists with gaps change.
                X[X.Length - 1] = newPoint;
                
                try
                {
                    connectRebin.BackGroundRem(X, Y, openedSpectrum, out yBKGValues);
                }
                catch (Exception exc)
                {
                    if (Mc2Settings.peakSearch)
                    {
                        MessageBox.Show(exc.Message, "Peak Search");
                    }
                    else
                    {
                        MessageBox.Show(exc.Message, "Back Ground Removal");
                    }
                    
                }
            }   
        }
        #endregion

        #region temporary
        /// <summary>
        /// Lower Y limit for scale changes: the current axis minimum when autoscale is off, 0 when
        /// it is on, and never below 1 on a logarithmic axis, which cannot show zero or negative
        /// values; e.g. autoscale on with a log axis gives 1.
        /// </summary>
        public double GetMinYScaleForActiveYScale()
        {
            double value;
            if(!m_parent.CheckAutoscale())
            {
                value = gpane.YAxis.Scale.Min;
            } else
            {
                value = 0;
            }

            if (zg.GraphPane.YAxis.Scale.IsLog)
            {
                if (value < 1)
                {
                    value = 1;
                }
            }

            return value;
        }

        /// <summary>
        /// Unbinds an online spectrum from its board channel, reconfigures the board unless told
        /// not to, and asks the parent to delete the list entry; the entry is not removed from
        /// spectrumObjects in this method. An out-of-range index skips all of that but still runs
        /// the empty-list reset and the ROI editor refresh.
        /// </summary>
        public void RemoveSpectrum(int index, bool reconfigureBoard=true)
        {
            if (index >= 0 && index < spectrumObjects.Count)
            {
                Spectrum spect = spectrumObjects[index];
                // ROIs and the peak panel are cleared first, while the spectrum is still reachable
                // by index.
                RemoveAllRegions(spect);
                if (spect.channel != null)
                {
                    int devId, chId;
                    GetBoardIDChannelID(spect, out devId, out chId);
                    boardParameters[devId].channels[chId].spectrumCreated = false;
                    boardParameters[devId].channels[chId].spectrum = null;
                    boardParameters[devId].channels[chId].enabled = false;

                    // DeleteAllSpectrumsOfBoard passes its own flag here, so deleting every
                    // spectrum of a board can avoid one reconfiguration per channel.
                    if (reconfigureBoard) //Don't reconfigure it when deliting all from the same board
                    {
                        ConnectDevice.Instance.SetBoardConfiguration(boardParameters[devId]);
                    }
                }
                m_parent.DeleteSpectrumFromSpectrList(index);
                // The last remaining spectrum becomes active, or none when the list is empty.
                SetActiveSpectrumIndex();
            }

            if (spectrumObjects.Count == 0) //Restore the Histogram
            {
                // With no spectra left, the pointer goes back to bin 0 and the axis, labels,
                // properties panel and cursor text are returned to their empty state.
                SetPointerAtBin(0);
                if (Mc2Settings.enableDisableCalibration)
                {
                    if (gpane.XAxis.Scale.IsReverse)
                    {
                        gpane.XAxis.Scale.IsReverse = false;
                    }
                    m_parent.LabelChannel("Channel");
                    gpane.XAxis.Title.Text = "Channels";
                    m_parent.DisableEnergyCalibrationIcon();
                    // With the energy axis shown, the X axis is un-reversed, retitled to channels
                    // and its scale restored; otherwise only the axes are recomputed and redrawn.
                    zg.RestoreScale(gpane);
                }
                else
                {
                    zg.AxisChange();
                    RefreshZedGraph();
                }
                m_parent.ShowSpectrumProperties(false, "", "", "", 0, 0, 0, 0, 0, 0, 0, 0, "",false, CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform);
                m_parent.XPosition("");
                m_parent.YPosition("");
                
                m_parent.EnableDisableROIEditor();
                m_parent.Rebinningtext(false);
            }
            RefreshROIEditor();
        }
        #endregion

        #region EnergyCalibration
        /// <summary>
        /// Opens the calibration window for the active spectrum. The energyCalibrate flag blocks a
        /// second window. The spectrum's points are copied into the parallel Mc2Settings.channel
        /// and Mc2Settings.count lists (count holds each point's energy) together with the three
        /// coefficients; without points the coefficients are zeroed and the curve type set to
        /// Unknown. Existing points require three stored coefficients. The spectrum list stays
        /// disabled while the window is open.
        /// </summary>
        public void GetEnergyCalibrationValues()
        {
            if (Mc2Settings.energyCalibrate)
            {
                return;
            }

            Mc2Settings.energyCalibrate = true;
            Mc2Settings.channel.Clear();
            Mc2Settings.count.Clear();

            Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;
            if (activeSpectrum.energyCalibration.energies.Count > 0)
            {
                PointPairList list = new PointPairList();
                list = activeSpectrum.energyCalibration.energies;
                for (int i = 0; i < list.Count; ++i)
                {
                    double channelToBeRead = list[i].X;
                    Mc2Settings.channel.Add(channelToBeRead);
                    Mc2Settings.count.Add(list[i].Y);
                }
                Mc2Settings.A = activeSpectrum.energyCalibration.equationABCValues[0];
                Mc2Settings.B = activeSpectrum.energyCalibration.equationABCValues[1];
                Mc2Settings.C = activeSpectrum.energyCalibration.equationABCValues[2];
            }
            else
            {
                Mc2Settings.A = 0.0;
                Mc2Settings.B = 0.0;
                Mc2Settings.C = 0.0;

                activeSpectrum.energyCalibration.LinearOrQuadratic = General.EnergyCalibrationType.Unknown;
            }
           
            
            // The edit lists are appended to, not cleared, here.
            Mc2Settings.channelEdit.AddRange(Mc2Settings.channel);
            Mc2Settings.countEdit.AddRange(Mc2Settings.count);
            m_parent.EnableDisableSpectrumList(false); //Not allows changing a spectrum while in calibration (options changing with spectrum)
            energyFormObj = new EnergyCalibrationForm(this);
            energyFormObj.Show(ParentForm);
        }
        
        ////////////////////////////////Calibration Curve/////////////////////////////////
        public void SetEnergyCalibrationValues() //Reads the List updated in the energy calibration form and sets the Spectrum Values
        {
            // Copies the window's parallel channel/energy lists and coefficients A, B, C back into
            // the active spectrum's calibration, replacing its lists; when the window holds no
            // points but the spectrum does, the spectrum's points and coefficients are cleared
            // instead. Mc2Settings.count must hold at least as many entries as
            // Mc2Settings.channel.
            Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;
            if (Mc2Settings.channel.Count > 0) //Ignores the calls if no values are set
            {
                PointPairList list = new PointPairList();
                List<double> calibEquationValues = new List<double>();
                for (int i = 0; i < Mc2Settings.channel.Count; ++i)
                {
                    list.Add(Mc2Settings.channel[i], Mc2Settings.count[i]);
                }

                calibEquationValues.Add(Mc2Settings.A);
                calibEquationValues.Add(Mc2Settings.B);
                calibEquationValues.Add(Mc2Settings.C);
                activeSpectrum.energyCalibration.energies = list;
                activeSpectrum.energyCalibration.equationABCValues = calibEquationValues;
            }
            else if (activeSpectrum.energyCalibration.energies.Count > 0)
            {
                activeSpectrum.energyCalibration.energies.Clear();
                activeSpectrum.energyCalibration.equationABCValues.Clear();
            }
        }

        /// <summary>
        /// Switches the X axis to energy labels for the active spectrum. At least two calibration
        /// points are needed; with fewer a message is shown and nothing changes. The flag is set
        /// before the labels are computed and cleared again when CalcEnergyLabels gives null, so
        /// the axis never shows energy without labels.
        /// </summary>
        public void EnableEnergyCalibration()
        {
            Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;
            int calibrationPoints = activeSpectrum.energyCalibration.energies.Count;

            if (calibrationPoints <= 1)
            {
                if (calibrationPoints == 0)
                {
                    MessageBox.Show("Enter values in Energy Calibration window and continue.", "Information");
                    return;
                }
                if (calibrationPoints == 1)
                {
                    MessageBox.Show("Enter at least two values in energy calibration window.", "Information");
                }
                return;
            }

            Mc2Settings.enableDisableCalibration = true;

            if (activeSpectrum.energyCalibration.energies.Count > 0)
            {
                activeSpectrum.CalcBinEdgesCalibrated();
                string[] engLabels = activeSpectrum.CalcEnergyLabels();
                if (engLabels == null)
                {
                    Mc2Settings.enableDisableCalibration = false;
                    return;
                }

                // On a logarithmic axis, refresh is held off while the labels change; the previous
                // state is restored before the single redraw.
                bool currZPrevRefState = GetZedGraphPreventRefresh();
                if (gpane.YAxis.Type == AxisType.Log)
                {
                    SetZedGraphPreventRefresh(true);
                }
                // These labels are what the tick formatter installed by DrawPointer shows in place
                // of channel numbers.
                gpane.XAxis.Scale.TextLabels = engLabels;

                //Set to Energy (Default)
                gpane.XAxis.Title.Text = "Energy (" + Mc2Settings.units + ")";

                // Re-placing the pointer at its current bin makes the cursor window show the
                // energy of that bin instead of its channel.
                SetPointerAtBin(GetPointerPosition());
                SetZedGraphPreventRefresh(currZPrevRefState);
                RefreshZedGraph();
            }


        }

        /// <summary>
        /// Reverse of EnableEnergyCalibration: clears the flag and the energy labels, retitles the
        /// axis to channels and re-places the pointer so the cursor window shows a channel number
        /// again.
        /// </summary>
        public void DisableEnergyCalibration()
        {
            bool currZPrevRefState = GetZedGraphPreventRefresh();
            if (gpane.YAxis.Type == AxisType.Log)
            {
                SetZedGraphPreventRefresh(true);
            }

            Mc2Settings.enableDisableCalibration = false;
            gpane.XAxis.Scale.TextLabels = null;
            m_parent.LabelChannel("Channel");

            //Set to Channels (Default)
            gpane.XAxis.Title.Text = "Channels";

            SetPointerAtBin(GetPointerPosition());
            SetZedGraphPreventRefresh(currZPrevRefState);
            RefreshZedGraph();
        }
        #endregion
        #region YScale
        /// <summary>
        /// On a logarithmic axis, forces one redraw even while refresh is held off, then restores
        /// the previous hold state; linear axes are left alone.
        /// </summary>
        public void RefreshLog() //When rebinning zgcontrol screen must be updated to show the new sizes                                         
        {
            if (gpane.YAxis.Type == AxisType.Log)
            {
                bool prevState = GetZedGraphPreventRefresh();
                SetZedGraphPreventRefresh(false);
                RefreshZedGraph();
                SetZedGraphPreventRefresh(prevState);
            }

        }
            #endregion
        #region Regions
        /// <summary>
        /// Clears the spectrum's ROI list and the peak panel; a null spectrum is ignored. No redraw
        /// happens here.
        /// </summary>
        public void RemoveAllRegions(Spectrum spect)
        {
            if (spect == null) return;

            m_parent.MakePeakAndCountDetailsNull();
            spect.ROI.Clear();
        }
            #endregion

        #region ChildFormCommands
        /// <summary>
        /// Closing from the MDI parent while it is not itself closing returns without cancelling.
        /// When the parent is closing, the form is disposed. Any other close hides the form and the
        /// parent's main view and cancels, so the same instance can be shown again.
        /// </summary>
        private void Histogram_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Histogram cannot be closed when main form is running
            if (e.CloseReason.ToString() == "MdiFormClosing" && !Mc2Settings.closingParentForm) //Causes problems while the main form isn't running
            {
                return;
            }

            if (Mc2Settings.closingParentForm)
            {
                Dispose(true); //Closes the form
                return;
            }
            m_parent.MakeMainFHide();
            this.Hide();

            e.Cancel = true; //Don't close the form
        }

        /// <summary>
        /// Sends the active spectrum's details to the parent's properties panel; nothing happens
        /// without an active spectrum or with a statistics type other than integral or partial. For
        /// a rebinned spectrum the bin count is divided by the factor, e.g. 4096 bins at factor 4
        /// show 1024. Online spectra also report board model, serial number, channel and the
        /// board's acquisition mode.
        /// </summary>
        public void ShowSpectrumproperties()
        {
            Spectrum spect = Mc2Settings.ActiveSpectrum;
            if (spect == null)
            {
                return;
            }

            string serialNumber = "";
            string modelName = "";
            string channelId = "";
            int numberOfBins = spect.spectrumList.Count;
            if (spect.rebin.isRebinned && (spect.rebin.rebinFactor != 0))
            {
                numberOfBins = numberOfBins / spect.rebin.rebinFactor;
            }
            double NetCounts = spect.histoCounts;

            CAENDPP_AcqMode_t Mode = CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram;
            
            bool online = false;

            if (spect.channel != null)
            {
                int devId, chId;

                GetBoardIDChannelID(spect, out devId, out chId);
                modelName = boardParameters[devId].boardInfo.modelName;
                serialNumber = boardParameters[devId].boardInfo.serialNumber;
                channelId = chId.ToString();
                Mode = spect.channel.board.hardcodedParameters.acqMode;
                online = true;
            }

            Spectrum.BaseSpectrumStats Stats = null;

            switch (Mc2Settings.StatisticsType)
            {
                case Mc2Settings.StatsType.INTEGRAL:
                    Stats = spect.IntegralSpectrumStats;
                    break;
                case Mc2Settings.StatsType.PARTIAL:
                    Stats = spect.PartialSpectrumStats;
                    break;
                default:
                    return;
            }

            // The value passed as Livetime is the integral real time multiplied by the integral
            // ICR.
            double Livetime = spect.IntegralSpectrumStats.Realtime * spect.IntegralSpectrumStats.ICR;
            // Offline spectra are shown by file name, online ones by spectrum name.
            string SpectrumName = spect.channel == null ? spect.fileName : spect.spectrumName;
            m_parent.ShowSpectrumProperties(spect.channel != null, modelName, serialNumber, channelId,
                                                    numberOfBins, spect.IntegralSpectrumStats.Realtime, spect.IntegralSpectrumStats.Livetime,
                                                    Stats.ICR, Stats.OCR, Stats.DeadtimePercentual, NetCounts, Livetime,
                                                    SpectrumName, online, Mode);

        }

        /// <summary>
        /// Refreshes everything tied to the active spectrum, which must already be set: properties
        /// panel, ROI editor, statistics via Process, online status images and read-out rate, peak
        /// panel, energy labels and finally the pointer height. Process runs before
        /// ShowPeakAndCountDetails so the peak panel shows freshly computed ROI values.
        /// </summary>
        public void MakeSpectrumActive()
        {
            //spect is not null for sure
            Spectrum spect = Mc2Settings.ActiveSpectrum;

            ShowSpectrumproperties();

            m_parent.ReloadROIEditor();

            spect.Process();

            if (spect.channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spect, out devId, out chId);

                // The read-out rate and on/off image need a connected device for the spectrum's
                // board; a failed statistics read shows a rate of 0.00.
                if (Mc2Settings.lcd.Count > 0 && Mc2Settings.lcd[devId] != null)
                {
                    // Update read out rate on the control bar
                    statistics_t statistics = new statistics_t();
                    if (ConnectDevice.Instance.GetAcqStats(boardParameters[devId].channels[chId], out statistics) == 0)
                    {
                        m_parent.ReadOutRate(statistics.ThroughputRate.ToString("N2"));
                    }
                    else
                    {
                        m_parent.ReadOutRate("0.00");
                    }

                    if (boardParameters[devId].channels[chId].enabled && boardParameters[devId].channels[chId].acqState)
                    {
                        m_parent.ONImage();
                    }
                    else if (!boardParameters[devId].channels[chId].enabled || !boardParameters[devId].channels[chId].acqState)
                    {
                        m_parent.OFFImage();
                    }
                }
                m_parent.OnlineImage();
            }
            else
            {
                m_parent.OFFImage();
                m_parent.OfflineImage();
                m_parent.ReadOutRate("0.00");
            }

            ShowPeakAndCountDetails();

            //Updates the properties of the Calibration Window
            if (Mc2Settings.enableDisableCalibration && (spect.energyCalibration.energies.Count > 0))
            {
                EnableEnergyCalibration();
            }

            if (!(Mc2Settings.enableDisableCalibration))
            {
                zg.AxisChange();
                RefreshZedGraph();
            }           
            SetPointer();
        }
        #endregion

        #region graph_zoom
        /// <summary>
        /// Sets the Y axis range and stretches the pointer line to it. Equal limits would make a
        /// zero-height scale, so max becomes min + 1, e.g. 0 and 0 give 0 to 1. Refresh is held off
        /// while the axis changes and the previous hold state is restored before the final redraw.
        /// </summary>
        public void SetYScaleHeight(double min, double max)
        {
            bool currZPrevRefState = GetZedGraphPreventRefresh();

            SetZedGraphPreventRefresh(true);

            if (max == min)
            {
                max = min + 1; //Prevent scale min = max causes freeze condition
            }
            // Both pointer points are moved to the new limits right after each limit is set, so
            // the cursor line always spans the full visible height.
            gpane.YAxis.Scale.Max = max;
            gpane.YAxis.Scale.MaxGrace = 0.2;
            //Pointer
            pointer[1].Y = gpane.YAxis.Scale.Max; //Updates pointer size
            gpane.YAxis.Scale.Min = min;
            gpane.YAxis.Scale.MinGrace = 0;
            pointer[0].Y = gpane.YAxis.Scale.Min; //Updates pointer size
            
            
            zg.AxisChange();

            SetZedGraphPreventRefresh(currZPrevRefState);
            RefreshZedGraph();
        }

        /// <summary>
        /// Lets ZedGraph choose new tick steps for the X axis after the bin count changed.
        /// </summary>
        public void AdjustXaxisAfterRebin()
        {
            gpane.XAxis.Scale.MajorStepAuto = true;
            gpane.XAxis.Scale.MinorStepAuto = true;
            zg.AxisChange();
            RefreshZedGraph();
        }

        /// <summary>
        /// Raises the Y axis to 110 percent of the tallest spectrum when autoscale is on or the
        /// current top is below that spectrum's largest count; otherwise only redraws. The list of
        /// maximum counts is sorted so its last entry is the tallest. At least one spectrum must be
        /// loaded. Both acqState terms of the test compare the same values, so the result depends
        /// only on autoscale and the current top.
        /// </summary>
        public void AdjustYaxisAfterRebin(bool acqState)
        {
            //Verify if there is any spectrum larger than it picked at MaxYScale
            List<int> auxMaxYValues = new List<int>();

            for(int i=0;i<spectrumObjects.Count;++i)
            {
                auxMaxYValues.Add((spectrumObjects[i]).spectrumMaxCount);
            }

            auxMaxYValues.Sort();

            //If autoscale is pressed or Y axis is smaller than the maximum spectrum height, Ymax = spectrumMax*1.1, else keep the height the same and reajust the scale
            if ((m_parent.CheckAutoscale() == true) || (!acqState && (gpane.YAxis.Scale.Max < auxMaxYValues[auxMaxYValues.Count - 1])) || (acqState && (gpane.YAxis.Scale.Max < auxMaxYValues[auxMaxYValues.Count - 1])))
            {
                // This applies when autoscale is on or the axis is lower than the tallest
                // spectrum. The new top is 110% of the tallest count, e.g. 5000 becomes 5500.
                SetYScaleHeight(GetMinYScaleForActiveYScale(), auxMaxYValues[auxMaxYValues.Count - 1] * 1.1);
                
            }
            else
            {
                zg.AxisChange();
                RefreshZedGraph();
            }
            
        }
        /// <summary>
        /// Builds the rebinned view of a spectrum and its count extremes; a factor of 1 leaves the
        /// spectrum unchanged. The highest rebinned channel is bins / factor - 1, e.g. 4096 bins at
        /// factor 4 give 1023. This method does not set rebin.isRebinned.
        /// </summary>
        public void RebinSpectrum(Spectrum Spect)
        {
            PointPairList auxList = new PointPairList();
            ConnectRebin connectRebin = new ConnectRebin();
            if (Spect.rebin.rebinFactor != 1)
            {
                double auxMinX;
                double auxMinY;
                double auxMaxX;
                double auxMaxY;

                connectRebin.RebinningValues(Spect.rebin.rebinFactor, Spect.spectrumList, out auxList, out auxMinX, out auxMinY, out auxMaxX, out auxMaxY);

                int auxChannelsLimit = (Spect.spectrumList.Count/Spect.rebin.rebinFactor)-1;

                Spect.rebin.spectrumRebin = auxList;
                Spect.spectrumMinChannel = (int)auxMinX;
                Spect.spectrumMinCount = (int)auxMinY;
                Spect.spectrumMaxChannel = auxChannelsLimit;
                Spect.spectrumMaxCount = (int)auxMaxY;

            }
        }

        /// <summary>
        /// Re-enables the ROI editor and the spectrum list after an operation that locked them.
        /// </summary>
        public void ReleaseActive()
        {
            m_parent.EnableDisableROIEditor(true);
            m_parent.EnableDisableSpectrumList(true);
        }
        
        /// <summary>
        /// Re-enables only the spectrum list, e.g. after the calibration window has locked it.
        /// </summary>
        public void ReleaseSpectrumList()
        {
            m_parent.EnableDisableSpectrumList(true);
        }

        /// <summary>
        /// Shows bins 0 to nbins of the active spectrum, or 0 to 1 without one; the top is nbins
        /// rather than nbins - 1 so the forward step of the last bin stays visible.
        /// </summary>
        public void FullHorizontalRange() 
        {
            bool currZPrevRefState = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);
            
            double minBin = 0;
            double maxBin = 1;
            
            Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;

            if (openedSpectrum != null)
            {
                maxBin = openedSpectrum.nbins;
            }
           gpane.XAxis.Scale.Min = minBin;
           gpane.XAxis.Scale.Max = maxBin;

           gpane.XAxis.Scale.MajorStepAuto = true;
           gpane.XAxis.Scale.MinorStepAuto = true;

           gpane.AxisChange();

           SetZedGraphPreventRefresh(currZPrevRefState);
           RefreshZedGraph();
        }

        /// <summary>
        /// Fits the Y axis to the active spectrum's largest count inside the visible X range plus
        /// 10 percent; a maximum of 0, or no active spectrum, becomes 1, giving a top of 1.1.
        /// </summary>
        public void AutoScaleVerticalRange()
        {
            double max = 0;
            bool currZPrevRefState = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);

            Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;

            if (openedSpectrum != null)
            {
                max = openedSpectrum.GetYMaxInXRange(gpane.XAxis.Scale.Min, gpane.XAxis.Scale.Max);
            }


            if (max == 0) max = 1;           

            SetYScaleHeight(GetMinYScaleForActiveYScale(), (max) * 1.1); //Causes problems when Max = 0

            gpane.AxisChange();

            SetZedGraphPreventRefresh(currZPrevRefState);
            RefreshZedGraph();
        }
        /// <summary>
        /// Full X range followed by vertical autoscale; with refresh held off for the whole
        /// sequence, the inner redraws leave the curve list unchanged and only the final call
        /// rebuilds it.
        /// </summary>
        public void RestoresScale()
        {
            bool currZPrevRefState = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);

            FullHorizontalRange();
            AutoScaleVerticalRange();
            
            SetZedGraphPreventRefresh(currZPrevRefState);
            RefreshZedGraph();
        }

        /// <summary>
        /// Toggles the Y axis between linear and logarithmic. The return value is false when the
        /// axis has just become logarithmic and true otherwise. Afterwards the minimum is raised to
        /// the floor from GetMinYScaleForActiveYScale, which is at least 1 on a log axis.
        /// </summary>
        public bool MakeYAxisLogarithmicOrLinear()
        {
            bool before = true;
            if(gpane.YAxis.Type == AxisType.Linear)
            {
                gpane.YAxis.Type = AxisType.Log;
                before = false;
            }
            else if(gpane.YAxis.Type == AxisType.Log)
            {
                gpane.YAxis.Type = AxisType.Linear;
            }
            if (gpane.YAxis.Scale.Min < GetMinYScaleForActiveYScale())
            {
                gpane.YAxis.Scale.Min = GetMinYScaleForActiveYScale();
            }
            zg.AxisChange();

            SetPointer();

            return before;
        }
            #endregion

        #region MakeSpectrumActive
        //Reprocess spectrum(s) and refresh display
        public void UpdateAndReprocessSpectrum(Spectrum spect)
        {
            // Refresh is held through the parent while Process recomputes the statistics, then the
            // parent's previous state is restored and the parent redraws. A null spectrum is
            // ignored.
            if (spect == null) return;

            //Make sure spectrum is not displayed while computing statistics
            bool prevZgStatus = m_parent.GetZedGraphPreventRefresh();
            m_parent.SetZedGraphPreventRefresh(true);

            spect.Process();

            //Restore zedgraph status
            m_parent.SetZedGraphPreventRefresh(prevZgStatus);
            m_parent.RefreshZedGraph();
        }
        /// <summary>
        /// Reprocesses every loaded spectrum with refresh held off. Each inner call restores the
        /// held state, so only the final redraw here rebuilds the curves; the hold is then released
        /// unconditionally, whatever it was before.
        /// </summary>
        public void UpdateAndReprocessAllSpectrums()
        {

            //Make sure spectrums are not displayed while computing statistics
            SetZedGraphPreventRefresh(true);

            foreach (Spectrum spect in spectrumObjects)
            {
                UpdateAndReprocessSpectrum(spect);
            }

            //Restore zedgraph status
            SetZedGraphPreventRefresh(false);
            RefreshZedGraph();
        }

        /// <summary>
        /// Clears the device histogram of an online spectrum and reprocesses it; offline spectra,
        /// or a run without any connected device, are left untouched. With delete set, a running
        /// acquisition on that channel is stopped first. A disconnected board shows a message, and
        /// a nonzero library result shows its code and description.
        /// </summary>
        public void ClearCurrentHistogram(int index, bool delete) //delete: Defines if the board and channel entities will be deleted from the list. Later used for deleting all spectrums
        {
            if (spectrumObjects[index].channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spectrumObjects[index], out devId, out chId);
                int ret = -1;

                if (Mc2Settings.lcd.Count > 0)
                {
                    if (Mc2Settings.lcd[devId] != null)
                    {
                        if (delete)
                        {
                            StopSignalInspectorAcquisition(devId, chId);
                        }

                        ret = ConnectDevice.Instance.ClearCurrentHistogram(boardParameters[devId].channels[chId].DPPLibChId);
                        
                        if (ret == 0)
                        {
                            UpdateAndReprocessSpectrum(spectrumObjects[index]);
                            RefreshZedGraph();
                        }
                        if (ret != 0)
                        {
                            MessageBox.Show("Clear Current Histogram failed with error " + ret.ToString() + ": " + General.getDPPLibErrorDescription(ret), "Status");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Current Histogram cannot be cleared as the device is disconnected.", "Status");
                    }
                }

            }
        }

        //Option 0 for starting acq, 1 for arming, 2 for Stoping
        public int ChannelStartStopAcquisition(Channel CH, int option)
        {
            // Returns -1 without any device call for a null channel, a disconnected board or an
            // unknown option. Only a successful start sets the channel's acqState and tells the
            // parent; arming and stopping leave acqState as it is.
            int ret = -1;
            if (CH != null)
            {
                int devId = CH.board.DPPLibBid;
                int chId = CH.boardChNum;
                if (Mc2Settings.lcd.Count > 0 && Mc2Settings.lcd[devId] != null)
                {
                    if (option == 0)
                    {
                        ret = ConnectDevice.Instance.StartAcquisition(boardParameters[devId].channels[chId]);
                        if (ret == 0)
                        {
                            boardParameters[devId].channels[chId].acqState = true;
                            m_parent.StartAcquisition();
                        }
                    }
                    else if (option == 1)
                    {
                        ret = ConnectDevice.Instance.ArmAcquisition(boardParameters[devId].channels[chId].DPPLibChId);
                    }
                    else if (option == 2)
                    {
                        ret = ConnectDevice.Instance.StopAcquisition(boardParameters[devId].channels[chId].DPPLibChId);
                    }
                    if (ret != 0)
                    {
                        if (option == 0) //Starting acquisition
                        {
                            MessageBox.Show("Acquisition cannot be started for current channel.", "Status");
                        }
                        else if (option == 1) //Arming acquisition
                        {
                            MessageBox.Show("Arm Acquisition cannot be started for current channel.", "Status");
                        }
                        else if (option == 2) //Stoping acquisition
                        {
                            MessageBox.Show("Acquisition cannot be Stopped for current channel.", "Status");
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns -1 for offline spectra or boards that are not connected. While acquisition runs
        /// nothing is sent and 0 is returned; otherwise the device result of setting the criterion
        /// is returned.
        /// </summary>
        public int SetStopCriteria(Spectrum spect, StopCriteria StopCriteria, ulong value)
        {
            int ret = -1;
            if (spect.channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spect, out devId, out chId);
                if ((devId >= 0) && (devId < Mc2Settings.lcd.Count) && (Mc2Settings.lcd[devId] != null))
                {
                    Channel ch = boardParameters[devId].channels[chId];
                    ret = 0;
                    if (ch.acqState == false)
                    {
                        ret = ConnectDevice.Instance.CAENDPP_SetStopCriteria(ch.DPPLibChId, StopCriteria, value);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the parent's cursor label to channel units.
        /// </summary>
        public void LabelTextToChannel()
        {
            m_parent.LabelChannel("Channel");
        }

        /// <summary>
        /// Sets the parent's cursor label to energy with the configured units, e.g. "Energy (keV)"
        /// when the units are keV.
        /// </summary>
        public void LabelTextToEnergy()
        {
            m_parent.LabelChannel("Energy (" + Mc2Settings.units + ")");
        }
        #endregion

        //ZedGraph Zoom
        private void zg_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // On a text axis ZedGraph does not choose steps itself, so a quarter of the range is
            // used for major ticks and a fortieth for minor ones, e.g. a range of 0 to 1024 gives
            // steps of 256 and 25.6.
            if (gpane.XAxis.Scale.Type == AxisType.Text)
            {
                gpane.XAxis.Scale.MajorStep = (gpane.XAxis.Scale.Max - gpane.XAxis.Scale.Min) / 4;
                gpane.XAxis.Scale.MinorStep = (gpane.XAxis.Scale.Max - gpane.XAxis.Scale.Min) / 40;
            }

            SetPointer();
            
        }

        /// <summary>
        /// Stretches the pointer to the current Y range; with rebin set the extra axis
        /// recomputation and redraw are skipped.
        /// </summary>
        public void SetPointer(bool rebin=false) //rebin=false,updates MainF status bar
        {
            //Updates the pointer size (Needed for paint pointer upon X axis when zooming in majorsteps)
            SetYScaleHeight(GetMinYScaleForActiveYScale(), gpane.YAxis.Scale.Max);
            if (!rebin)
            {
                zg.AxisChange();
                RefreshZedGraph();
            }   
        }
        /// <summary>
        /// Moves the pointer line to a bin of the active spectrum (clamped to its range) and feeds
        /// the cursor window with the bin, or its energy when calibrated, and the counts there.
        /// </summary>
        public void SetPointerAtBin(int bin)
        {
            // Example: with 1024 bins, bin 2000 becomes 1023 and bin -3 becomes 0; without an
            // active spectrum the bin is only clamped at 0 and the cursor text is left as it was.
            Spectrum spect = Mc2Settings.ActiveSpectrum;
            PointPairList list = null;
            if (spect != null)
                list = spect.rebin.isRebinned ? spect.rebin.spectrumRebin : spect.spectrumList;
            if (list != null && list.Count > 0)
                bin = Math.Min(bin, list.Count - 1);
            bin = Math.Max(bin, 0);

            pointerPositionBin = bin;
            pointer[0].X = bin;
            pointer[1].X = bin;

            if (list != null && list.Count > 0)
            {
                // With the energy axis shown, the cursor text is the lower energy edge of the bin;
                // otherwise it is the bin number.
                double[] edges = Mc2Settings.enableDisableCalibration ? spect.BinEdgesCalibrated : null;
                m_parent.XPosition(edges != null ? edges[bin].ToString("N2") : bin.ToString());
                m_parent.YPosition(list[bin].Y.ToString());
                ShowPeakAndCountDetails();
            }
            SetPointer();
        }

        //ZedGraph key handling
        private void zg_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            #region keyDown
            // The arrows (37-40) are the graph's own keys, so they do not move the focus away.
            e.IsInputKey = e.KeyValue >= 37 && e.KeyValue <= 40;
            // Left and right move the pointer by one bin, clamped by SetPointerAtBin; up and down
            // change only the Y axis top.
            if (e.KeyValue == 37) //Left arrow
            {
                int bin = GetPointerPosition() - 1;
                SetPointerAtBin(bin);
            }
            else if (e.KeyValue == 38) //Up arrow
            {
                ZoomIn();
            }
            else if (e.KeyValue == 39) //Right arrow
            {
                int bin = GetPointerPosition() + 1;
                SetPointerAtBin(bin);
            }
            else if (e.KeyValue == 40) //Down arrow
            {
                ZoomOut();
            }
            else if ((e.KeyValue == 107) || (e.KeyValue == 187))
            {
                // Both key values run the horizontal zoom-in centred on the pointer; the next pair
                // runs the matching zoom-out.
                ZoomHIn();
            }
            else if ((e.KeyValue == 109) || (e.KeyValue == 189))
            {
                ZoomHOut();
            }
            else if (e.KeyValue == 65) //A key
            {
                m_parent.AutoScaleClick();
            }
            else if (e.KeyValue == 80) //P key
            {
                //P key is reset zoom to its default 'small' region, zooming out too much make a slow behaviour of the scale
                zg.ZoomOut(gpane);
            }
            else if (e.KeyValue == 82)
            {
                // This key value restores the full horizontal range and fits the vertical one.
                RestoresScale();
            }
            #endregion
        }

        /// <summary>
        /// Replaces ZedGraph's built-in "undo all" and "set default" entries, found by their tags,
        /// with this form's own versions. Items are collected first and removed after the loop
        /// because a collection cannot change while foreach runs over it. The new "UnZoom All"
        /// entry is enabled only while the pane is zoomed, looked up by its name.
        /// </summary>
        private void zg_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            #region context_menu
            List<ToolStripItem> zoomOptionsToBeDeleted = new List<System.Windows.Forms.ToolStripItem>();
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if ((string)item.Tag == ("set_default") || ((string)item.Tag == "undo_all"))
                {
                    zoomOptionsToBeDeleted.Add((ToolStripItem)item);
                }
            }

            if (zoomOptionsToBeDeleted.Count > 0)
            {
                for (int i = 0; i < zoomOptionsToBeDeleted.Count; ++i)
                {
                    menuStrip.Items.Remove(zoomOptionsToBeDeleted[i]);
                }            
            }

            //Insert Zoom Options
            ToolStripMenuItem undoAll = new ToolStripMenuItem();
            undoAll.Name = "undo_all";
            undoAll.Tag = "undo_all";
            undoAll.Text = "UnZoom All";
            undoAll.Click += new EventHandler(UnZoomAll);
            menuStrip.Items.Add(undoAll);

            ToolStripMenuItem setScaleToDefault = new ToolStripMenuItem();
            setScaleToDefault.Name = "Set_Scale_to_Default";
            setScaleToDefault.Tag = "Set_Scale_to_Default";
            setScaleToDefault.Text = "Set Scale to Default ";
            setScaleToDefault.Click += new System.EventHandler(SetScaleToDefault);
            menuStrip.Items.Add(setScaleToDefault);

            if (gpane.IsZoomed) 
            {
                menuStrip.Items["undo_all"].Enabled = true;
            }
            else
            {
                menuStrip.Items["undo_all"].Enabled = false;
            }
            #endregion
        }
            #region graph_context_menu
        /// <summary>
        /// Context menu entry: full X range and fitted Y range.
        /// </summary>
        protected void SetScaleToDefault(object sender, EventArgs e)
        {
            RestoresScale();
        }


        /// <summary>
        /// With the energy axis shown, the scale is restored directly instead of walking back
        /// ZedGraph's zoom history.
        /// </summary>
        protected void UnZoomAll(object sender, EventArgs e)
        {
            if (Mc2Settings.enableDisableCalibration)
            {
                RestoresScale();
            }
            else
            {
                zg.ZoomOutAll(gpane);
            }
        }

            #endregion

        #region Zoom
        /// <summary>
        /// Lowers the Y top to 90 percent, e.g. 1000 becomes 900, then stretches the pointer to the
        /// new range.
        /// </summary>
        public void ZoomIn()
        {
            gpane.YAxis.Scale.Max = gpane.YAxis.Scale.Max * 0.9;
            SetPointer();
        }
        /// <summary>
        /// Raises the Y top by 10 percent only while the active spectrum's largest count is at or
        /// above the current top, e.g. with a peak of 5000 a top of 4000 becomes 4400 but a top of
        /// 6000 stays; without an active spectrum it always grows.
        /// </summary>
        public void ZoomOut()
        {
            Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;
            if (openedSpectrum != null)
            {
                if (openedSpectrum.spectrumMaxCount >= gpane.YAxis.Scale.Max)
                {
                    gpane.YAxis.Scale.Max = gpane.YAxis.Scale.Max * 1.1;
                }
            }
            else
            {
                gpane.YAxis.Scale.Max = gpane.YAxis.Scale.Max * 1.1;
            }
          
            SetPointer();
        }

        /// <summary>
        /// Narrows the X range to 80 percent around the pointer, stopping once the range is 16 bins
        /// or fewer. The window is then shifted back inside 0 to bins / rebin factor. Example:
        /// range 0 to 1024 with the pointer at 100 becomes -309.6 to 509.6 and is shifted to 0 to
        /// 819.2.
        /// </summary>
        public void ZoomHIn()
        {
            Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;
            if (openedSpectrum != null)
            {
                double minBin = 0;
                double maxBin = (openedSpectrum.spectrumList.Count) / (openedSpectrum.rebin.rebinFactor);
                double oldRange;

                oldRange = gpane.XAxis.Scale.Max - gpane.XAxis.Scale.Min;
                if(oldRange <=16)
                {
                    return;
                }

                double newrange = oldRange * 0.8;
                int pointerPos = GetPointerPosition();

                gpane.XAxis.Scale.Min = pointerPos - newrange / 2;
                gpane.XAxis.Scale.Max = pointerPos + newrange / 2;

                //Check if zoom is going out of the spectrum limits, avoid it
                if (gpane.XAxis.Scale.Min < minBin)
                {
                    double aux = minBin - gpane.XAxis.Scale.Min;
                    gpane.XAxis.Scale.Max = gpane.XAxis.Scale.Max + aux;
                    gpane.XAxis.Scale.Min = gpane.XAxis.Scale.Min + aux;
                }

                if (gpane.XAxis.Scale.Max > maxBin)
                {
                    double aux = gpane.XAxis.Scale.Max - maxBin;
                    gpane.XAxis.Scale.Max = gpane.XAxis.Scale.Max - aux;
                    gpane.XAxis.Scale.Min = gpane.XAxis.Scale.Min - aux;
                }
                zg.AxisChange();
            }   

            SetPointer();
        }
        /// <summary>
        /// Widens the X range to 120 percent around the pointer and refuses once it is already
        /// wider than the spectrum. Each side is shifted back inside in turn, and a range still
        /// outside after both shifts means it is wider than the spectrum, so the full range is
        /// used. Example with 1024 bins, range 0 to 900 and pointer 500: 1080 wide gives -40 to
        /// 1040, shifted to 0 to 1080, then to -56 to 1024, and ends as the full range.
        /// </summary>
        public void ZoomHOut()
        {
            #region ZoomInOutH
            Spectrum openedSpectrum = Mc2Settings.ActiveSpectrum;
            if (openedSpectrum != null)
            {

                double minBin = 0;
                double maxBin = (openedSpectrum.spectrumList.Count) / (openedSpectrum.rebin.rebinFactor);
                double oldRange;

                oldRange = gpane.XAxis.Scale.Max - gpane.XAxis.Scale.Min;
                if (oldRange > (maxBin - minBin))
                {
                    return;
                }
                double newrange = oldRange * 1.2;
                int pointerPos = GetPointerPosition();

                gpane.XAxis.Scale.Min = pointerPos - newrange / 2;
                gpane.XAxis.Scale.Max = pointerPos + newrange / 2;

                //Check if zoom is going out of the spectrum limits, avoid it
                if (gpane.XAxis.Scale.Min < minBin)
                {
                    double aux = minBin - gpane.XAxis.Scale.Min;
                    gpane.XAxis.Scale.Max = gpane.XAxis.Scale.Max + aux;
                    gpane.XAxis.Scale.Min = gpane.XAxis.Scale.Min + aux;
                }

                if (gpane.XAxis.Scale.Max > maxBin)
                {
                    double aux = gpane.XAxis.Scale.Max - maxBin;
                    gpane.XAxis.Scale.Max = gpane.XAxis.Scale.Max - aux;
                    gpane.XAxis.Scale.Min = gpane.XAxis.Scale.Min - aux;
                }

                if (gpane.XAxis.Scale.Min < minBin || gpane.XAxis.Scale.Max > maxBin)
                {
                    FullHorizontalRange();
                }
                else
                {
                    zg.AxisChange();
                }

            }   
            
            #endregion
            SetPointer();
        }
            #endregion

        /// <summary>
        /// Reports whether the active spectrum is online and, if so, its board and channel ids;
        /// otherwise both ids are 0.
        /// </summary>
        public bool CheckOnlineSpectrum(out int boardId, out int channelId)
        {
            bool online = false;
            Spectrum spect = Mc2Settings.ActiveSpectrum;
            boardId = 0;
            channelId = 0;
            if (spect != null && spect.channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spect, out devId, out chId);
                boardId = devId; channelId = chId;
                online = true;
            }

            return online;
        }

        /// <summary>
        /// Blends 40 percent toward white at half opacity; used for the ROI under the pointer and
        /// error bands.
        /// </summary>
        public Color LighterColor(Color color) //ErrorBands color
        {
            const float DEFAULT_CORRECTION_FACTOR = 0.4f;
            const int DEFAULT_ALPHA = 127;
            return GetColor(color, DEFAULT_CORRECTION_FACTOR, DEFAULT_ALPHA);
        }

        /// <summary>
        /// Blends only 20 percent toward white; used for the area fill under step curves.
        /// </summary>
        public Color LightestColor(Color color) //Fill color
        {
            const float DEFAULT_CORRECTION_FACTOR = 0.2f;
            const int DEFAULT_ALPHA = 127;
            return GetColor(color, DEFAULT_CORRECTION_FACTOR, DEFAULT_ALPHA);
        }

        /// <summary>
        /// Keeps the colour unchanged but at alpha 127, roughly half opaque.
        /// </summary>
        public Color TransparentColor(Color color)
        {
            const float DEFAULT_CORRECTION_FACTOR = 0.0f; //Little colors remaining
            const int DEFAULT_ALPHA = 127; //127 - transparent, aspect "smoothed"
            return GetColor(color, DEFAULT_CORRECTION_FACTOR, DEFAULT_ALPHA);
        }

        #region color
        /// <summary>
        /// Moves each channel toward 255 by the factor and sets the alpha. Example: DarkRed (139,
        /// 0, 0) with factor 0.4 gives red 139 + 116 * 0.4 = 185.4, truncated to 185, green and
        /// blue 102.
        /// </summary>
        private Color GetColor(Color color, float correctionFactor, int alpha)
        {
            float red = (255 - color.R) * correctionFactor + color.R;
            float green = (255 - color.G) * correctionFactor + color.G;
            float blue = (255 - color.B) * correctionFactor + color.B;
            return Color.FromArgb(alpha, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// Recolours one spectrum by list index and redraws; the index must be valid.
        /// </summary>
        public void SpectrumColorChange(Color color, int index)
        {
            spectrumObjects[index].spectrumColor = color;
            RefreshZedGraph();
        }

        /// <summary>
        /// Changes the ROI colour of the active spectrum, which must be set, and redraws.
        /// </summary>
        public void ROIColorChange(Color color)
        {
            Mc2Settings.ActiveSpectrum.spectrumROIColor = color;
            RefreshZedGraph();
        }
        #endregion

        #region SpectrumHandling
        /// <summary>
        /// Makes the spectrum at the given index active, ignoring an invalid index. If the energy
        /// axis is shown and the new spectrum has no calibration points, the toolbar button is
        /// clicked in code to switch calibration off. The pointer keeps its relative place: bin
        /// 1000 of a 2048-bin spectrum becomes bin 500 of a 1024-bin one, and without a previous
        /// active spectrum it starts in the middle.
        /// </summary>
        public void SetActiveSpectrum(int specIndex)
        {
            if (specIndex < 0 || specIndex >= spectrumObjects.Count)
            {
                return;
            }

            Spectrum newActive = spectrumObjects[specIndex];
            Spectrum oldActive = Mc2Settings.ActiveSpectrum;
            if (Mc2Settings.enableDisableCalibration && (newActive.energyCalibration.energies.Count <= 0))
            {
                MessageBox.Show("The selected spectrum does not have a calibration curve. Calibration will be disabled.", "Status");
                ((ToolStripButton)((ToolStrip)m_parent.Controls["toolStripTop"]).Items["tsbEnableDisableCalibration"]).PerformClick();

            }


            int newPointerPos;
            if (oldActive != null)
            {
                double ratio = (double)newActive.nbins / (double)oldActive.nbins;
                newPointerPos = (int)(GetPointerPosition() * ratio);
            }
            else
            {
                newPointerPos = (int)(newActive.nbins / 2.0);
            }

            // The active spectrum must change before SetPointerAtBin, which clamps and reads
            // counts against it.
            Mc2Settings.ActiveSpectrum = newActive;
            SetPointerAtBin(newPointerPos);
            m_parent.Rebinningtext((newActive.rebin.isRebinned));
            MakeSpectrumActive();
        }

        /// <summary>
        /// Shows or hides one spectrum by list index and redraws; the index must be valid.
        /// </summary>
        public void MakeSpectrumVisible(int specIndex, bool isVisible)
        {
            spectrumObjects[specIndex].visible = isVisible;
            RefreshZedGraph();
        }

        /// <summary>
        /// For an online spectrum, selects its board in Mc2Settings before opening the modal board
        /// information dialog; offline spectra only get a message.
        /// </summary>
        public void BoardInfo(Spectrum spect)
        {
            if (spect.channel != null)
            {
                int boardId, channelId;
                GetBoardIDChannelID(spect, out boardId, out channelId);

                Mc2Settings.activeDevice = boardId;

                using (BoardInfoForm bif = new BoardInfoForm())
                {
                    bif.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("Not an online curve.", "Status");
            }
        }
        /// <summary>
        /// Removes the spectrums of the online channels that belong to the given board
        /// </summary>
        /// <param name="index"></param>
        public void DeleteAllSpectrumsOfBoard(int index, bool reconfigBoard=true) //When on disconnecting spectrum is going to be deleted
        {
            // Walks backward so removing an entry does not shift the indices still to be visited.
            // Acquisition is stopped, and waveform signals released, for each online spectrum that
            // is reached, whatever its board; only spectra on the given board are removed.
            if (spectrumObjects.Count > 0)
            {
                for (int i = spectrumObjects.Count - 1; i >= 0; --i)
                {
                    if (spectrumObjects[i].channel != null)
                    {
                        int devId, chId;
                        GetBoardIDChannelID(spectrumObjects[i], out devId, out chId);

                        StopSignalInspectorAcquisition(devId, chId);

                        if (boardParameters[devId].hardcodedParameters.acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                        {
                            m_parent.DeAllocateSignals();
                        }

                        if (devId == index)
                        {
                            RemoveSpectrum(i, reconfigBoard);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the channel only when its acqState is set; acqState itself is not changed here.
        /// </summary>
        private void StopSignalInspectorAcquisition(int boardId, int channelId)
        {
            if (boardParameters[boardId].channels[channelId].acqState)
            {
                ConnectDevice.Instance.StopAcquisition(boardParameters[boardId].channels[channelId].DPPLibChId);
            }
        }
        /// <summary>
        /// Requires an online spectrum: the channel must not be null.
        /// </summary>
        public void GetBoardIDChannelID(Spectrum spect, out int devOut, out int chOut)
        {
            devOut = spect.channel.board.DPPLibBid;
            chOut = spect.channel.boardChNum;
        }
        /// <summary>
        /// True when at least one online spectrum belongs to the given board.
        /// </summary>
        public bool CheckBoardSpectrums(int index)
        {
            bool right = false;
            if (spectrumObjects.Count > 0)
            {
                for (int i = spectrumObjects.Count - 1; i >= 0; --i)
                {
                    if (spectrumObjects[i].channel != null)
                    {
                        int devId, chId;
                        GetBoardIDChannelID(spectrumObjects[i], out devId, out chId);

                        if (devId == index)
                        {
                            right = true;
                            break;
                        }
                    }
                }
            }
            return right;
        }
        /// <summary>
        /// Like DeleteAllSpectrumsOfBoard, but spectra of the given board keep their data and
        /// become offline by losing their channel binding.
        /// </summary>
        public void MakeAllSpectrumsOfBoardOffline(int index) //Discards the device and channel Classes inside spectrum class that was onlike, spectrum object remains
        {
            if (spectrumObjects.Count > 0)
            {
                for (int i = spectrumObjects.Count - 1; i >= 0; --i)
                {
                    if (spectrumObjects[i].channel != null)
                    {
                        int devId, chId;
                        GetBoardIDChannelID(spectrumObjects[i], out devId, out chId);
                        //Stop acquistion if running
                        StopSignalInspectorAcquisition(devId, chId);

                        if (boardParameters[devId].hardcodedParameters.acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform)
                        {
                            m_parent.DeAllocateSignals();
                        }
                        //Spectrum offline
                        if (devId == index)
                        {

                            boardParameters[devId].channels[chId].spectrumCreated = false;
                            boardParameters[devId].channels[chId].spectrum = null;
                            spectrumObjects[i].channel = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unbinds one online spectrum from its channel after stopping acquisition; the channel is
        /// also marked disabled, and its settings remain.
        /// </summary>
        public void MakeSpectrumOffilneForChannel(int specIndex)
        {
            if (spectrumObjects[specIndex].channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spectrumObjects[specIndex], out devId, out chId);

                StopSignalInspectorAcquisition(devId, chId);

                boardParameters[devId].channels[chId].spectrumCreated = false;
                boardParameters[devId].channels[chId].spectrum = null;
                boardParameters[devId].channels[chId].enabled = false; //For setting chanel after deactivate spECTRUM

                spectrumObjects[specIndex].channel = null;
            }
        }

        /// <summary>
        /// Marks an online spectrum's channel as stopped without calling the device.
        /// </summary>
        public void SetAcqStateToStop(int specIndex)
        {
            if (spectrumObjects[specIndex].channel != null)
            {
                int devId, chId;
                GetBoardIDChannelID(spectrumObjects[specIndex], out devId, out chId);
                boardParameters[devId].channels[chId].acqState = false;
            }
        }
        #endregion

        #region Misc
        /// <summary>
        /// The sender's Tag names the help page; the form's Tag holds one, so help asked from the
        /// form opens that page.
        /// </summary>
        private void Histogram_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_parent.ShowHelpWindow(((Control)sender).Tag.ToString());
            hlpevent.Handled = true;
        }
        #endregion

        /// <summary>
        /// Drops the ROI creation markers and redraws without them.
        /// </summary>
        public void RemoveROIPointers()
        {
            if (regionPointers.Count > 0)
            {
                regionPointers.Clear();
            }
            RefreshZedGraph();
        }

        /// <summary>
        /// Forwards to the parent, which owns the calibration toolbar state.
        /// </summary>
        public void DisableCalibration()
        {
            m_parent.DisableCalibration();
        }

        /// <summary>
        /// Static so other classes can read the pointer bin; returns 0 when the pointer has no
        /// points.
        /// </summary>
        public static int GetPointerPosition()
        {
            int position = 0;
            if (pointer != null && pointer.Points.Count > 0)
            {
                return (int)pointer.Points[0].X;
            }
            return position;
        }
        /// <summary>
        /// Handles clicks on the chart. Without an active spectrum, or outside the chart rectangle,
        /// it returns true at once. Otherwise the pixel is turned into axis values. A click within
        /// the spectrum's channel range moves the pointer and, in calibration or ROI creation mode,
        /// fills the open window's text boxes. While creating an ROI, each click adds a red marker
        /// and odd clicks store the start point in Mc2Settings.pair1. Refresh is held during the
        /// work and restored before the final redraw.
        /// </summary>
        private bool zg_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e) //Mouse Click in a ZedGraph Control return true to avoid zedgraph F3 dialogue or zoom problems
        {
            Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;
            sender.Focus();     // Mono does not focus a clicked ZedGraph control; its keys need the focus

            if (activeSpectrum == null) //No spectrum created
            {
                return true;
            }
            bool currZPrevRefState = GetZedGraphPreventRefresh();
            SetZedGraphPreventRefresh(true);
            PointF clickedPoint = new PointF((float)e.Location.X, (float)e.Location.Y);
            if (sender.MasterPane.FindChartRect(clickedPoint) == null) //Picked outside axes, ignore pick
            {
                SetZedGraphPreventRefresh(currZPrevRefState);
                return true;
            }
            double xClickedPoint = 0;
            double yClickedPoint;
            // ReverseTransform converts the click's pixel position into X and Y values of the
            // pane's axes.
            sender.MasterPane[0].ReverseTransform(clickedPoint, out xClickedPoint, out yClickedPoint);
            pointerPositionBin = 0;

            bool clickedOutsideXAxis = true;
            //Non calibrated spectrum
            double x = xClickedPoint; //Positive X            
            // Inside range means between the first and last channel of the unrebinned list; the
            // bin is the truncated X value, e.g. 301.8 gives 301.
            if ((x >= activeSpectrum.spectrumList[0].X) && (x <= activeSpectrum.spectrumList[activeSpectrum.spectrumList.Count - 1].X))
            {
                int bin = 0;
                bin = (int)x;
                if (Mc2Settings.energyCalibrate)
                {
                    energyFormObj.TextBoxesChannelAndCount(x.ToString());
                }
                clickedOutsideXAxis = false;
                if (ROIEditor.creatingROI)
                {
                    string s = "";
                    s = bin.ToString();
                    m_parent.TextBoxesStartEnd(s);
                }
            }
            else
                clickedOutsideXAxis = true;

            // The pointer moves for any click inside the range, and for any click at all while
            // creating an ROI.
            if (ROIEditor.creatingROI || (!ROIEditor.creatingROI & (!clickedOutsideXAxis)))
            {
                SetPointerAtBin((int)xClickedPoint);

                if (ROIEditor.creatingROI)
                {
                    // An out-of-range click during ROI creation shows a warning and leaves the
                    // click counter and markers untouched.
                    if (clickedOutsideXAxis)
                    {
                        //Clicking outside the scale will not open the input boxes
                        MessageBox.Show("Out of " + activeSpectrum.spectrumName + " Curve Range", "Warning");
                        SetZedGraphPreventRefresh(currZPrevRefState);
                        return true;
                    }

                    allowCreateRegionPointer += 1;

                    //Remove Pointers if a new ROI is to be created
                    if (regionPointers.Count == 2)
                    {
                        // A full pair of markers is cleared before the next click's marker, so a
                        // third click starts a new pair.
                        RemoveROIPointers();
                    }
                    if (allowCreateRegionPointer == 2)
                    {
                        int startBin = General.DoubleToInt(Mc2Settings.pair1.X);
                        int endBin = General.DoubleToInt(xClickedPoint);
                        if (startBin > endBin)
                        {
                            int temp = startBin;
                            startBin = endBin;
                            endBin = temp;
                        }
                    }
                    VMarker regionPointer = new VMarker();
                    
                    regionPointer.Line.Color = Color.Red;
                    regionPointer.ShowMarker = true;
                    regionPointer.Symbol = new Symbol(SymbolType.TriangleDown, Color.Red);
                    regionPointer.Symbol.Fill = new Fill(Color.Red);
                    regionPointer.Value = xClickedPoint;
                    regionPointer.Min = GetMinYScaleForActiveYScale();
                    regionPointer.Max = gpane.YAxis.Scale.Max;

                    regionPointers.Add(regionPointer);

                    if (allowCreateRegionPointer == 1)
                    {
                        // The first corner uses the X of the clamped pointer bin and the raw Y of
                        // the click.
                        Mc2Settings.pair1 = new PointPair(activeSpectrum.spectrumList[pointerPositionBin].X, yClickedPoint);
                    }

                    if (allowCreateRegionPointer == 2)
                    {
                        allowCreateRegionPointer = 0;
                    }
                }
            }

            //Do not change the scale after the pointer is pressed;
            zg.AxisChange();
            // The scale is recomputed but not zoomed by the click before the held refresh state is
            // restored.
            SetZedGraphPreventRefresh(currZPrevRefState);
            RefreshZedGraph();


            //Avoid ZedGraph behavior
            return false;
        }
        #region calledByConnectDevice

        /// <summary>
        /// Name of the active spectrum, which must be set.
        /// </summary>
        public string GetSpectrumName()
        {
            return Mc2Settings.ActiveSpectrum.spectrumName;
        }



        /// <summary>
        /// Builds the Board and its Channel objects for a newly connected device and loads its
        /// configuration. Channel ids are global: DPPLibChannelID adds this channel number to the
        /// channel counts of boards already in boardParameters. The board is appended only after
        /// configuration has succeeded, so a thrown error leaves boardParameters unchanged.
        /// </summary>
        public void AddParametersForConnectDevice(int boardId, BoardInfo boardInfo)
        {

            List<Channel> channelList = new List<Channel>();

            Board newBoard = new Board();
            newBoard.boardInfo = boardInfo;
            newBoard.DPPLibBid = boardId;

            // Default setting of input range
            for (int i = 0; i < General.StringToInt(boardInfo.channels); ++i)
            {
                // When the device does not report an input range, the board's first listed range
                // is set, or the 9.5 Vpp range if none is listed; if setting it fails too, the
                // channel records the unknown range.
                int ret = 0;
                Channel newChannel = new Channel(newBoard, DPPLibChannelID(boardId, i), i);
                ret = ConnectDevice.Instance.GetInputRange(newChannel);
                if (ret != 0)
                {
                    CAENDPP_InputRange_t defaultInputRange = CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN;
                    if (newBoard.boardInfo.inputRanges.Count > 0)
                    {
                        defaultInputRange = newBoard.boardInfo.inputRanges[0].ToDPPInputRange();
                    }
                    else
                    {
                        defaultInputRange = CAENDPP_InputRange_t.CAENDPP_InputRange_9_5Vpp;
                    }
                    ret = ConnectDevice.Instance.SetInputRange(newChannel.DPPLibChId, defaultInputRange);
                    if (ret != 0)
                    {
                        MessageBox.Show("Error setting Input Range for channel " + newChannel.DPPLibChId.ToString() + ": " + ret.ToString(), "Input Rage Error");
                        defaultInputRange = CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN;
                    }
                    newChannel.dppParameters.InputRange = defaultInputRange;
                }
                channelList.Add(newChannel);
            }
            newBoard.channels = channelList;

            // Stop all in case we have just switched from DPP-CI to DPP-CI
            if (!(newBoard.IsStandalone))
            {
                // Boards that are not standalone get every channel stopped before their
                // configuration is loaded.
                for (int i = 0; i < newBoard.channels.Count; ++i)
                {
                    ConnectDevice.Instance.StopAcquisition(newBoard.channels[i].DPPLibChId);
                }
            }

            if (newBoard.SupportsHV)
            {
                for (int i = 0; i < newBoard.HVChannelsNumber; ++i)
                {
                    HVChannel newHVChannel = new HVChannel(newBoard, i);
                    newBoard.HVChannels.Add(newHVChannel);
                    m_parent.AddHVChannel(newHVChannel);
                }

            }

            //Check if configuration exist (keep it simple). If not user will have to configure the board.
            bool configured = false; //So a configuring error won't break the loop

            // The saved settings file for this board is tried first and the default configuration
            // file otherwise; at least one must exist or the call throws.
            string CBSPath = m_parent.GetDefaultSaveBoardSettingsFileName(boardInfo, false);
            if (!File.Exists(CBSPath))
            {
                CBSPath = General.GetDefaultBoardConfigurationFilePath(newBoard);
            }
            if (File.Exists(CBSPath))
            {
                DataSet CBSDS = new DataSet();
                while (!configured)
                {
                    try
                    {
                        // First we read the file, nto towards the classes
                        CBSDS.Clear();
                        // Each attempt rereads the file from scratch into the cleared DataSet,
                        // with DTDs ignored and no resolver set.
                        XmlReaderSettings xmlSettings = new XmlReaderSettings();
                        xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                        xmlSettings.XmlResolver = null;
                        using (XmlReader xmlReader = XmlReader.Create(CBSPath, xmlSettings))
                        {
                            CBSDS.ReadXml(xmlReader);
                        }

                        // Now we apply the settings of the file towards the board
                        if (!(newBoard.IsStandalone))
                        {
                            // Non-standalone boards get the file's settings applied through the
                            // wrapper and sent with SetBoardConfiguration; only a zero result
                            // counts as configured.
                            welroNor.Util.BoardParametersWrapper boardParametersWrapper = new welroNor.Util.BoardParametersWrapper(newBoard);
                            General.LoadCBS(boardParametersWrapper, CBSDS);
                            boardParametersWrapper.SetValuesToBoardClass();

                            int ret = ConnectDevice.Instance.SetBoardConfiguration(newBoard);
                            if (ret == 0)
                            {
                                configured = true;
                            }
                        }
                        else
                        {
                            // Standalone boards read their configuration from the device instead,
                            // and count as configured even when that read fails, after an error
                            // message.
                            int ret = ConnectDevice.Instance.GetConfig(newBoard);
                            if (ret != 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Error (" + ret.ToString() + ") getting configuration from board. The board is left in unknown state.", "Get config error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            configured = true;
                        }

                    }
                    catch
                    {
                        configured = false;
                    }

                    //CANT USE MC2MESSAGE BOX!!
                    if (!configured)
                    {
                        // A failing saved file is replaced by the default file for one more
                        // attempt; a failing default file throws, so the loop runs at most twice.
                        if (CBSPath != General.GetDefaultBoardConfigurationFilePath(newBoard))
                        {
                            MessageBox.Show(this, "ERROR: configuration error using board settings from file \"" + CBSPath + "\"." + System.Environment.NewLine + "Default Configuration file will be used.", "Configure Board", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CBSPath = General.GetDefaultBoardConfigurationFilePath(newBoard);
                        }
                        else
                        {
                            throw new Exception("ERROR: configuration error using board settings from default configuration file \"" + CBSPath + "\"." + System.Environment.NewLine + "Please contact technical support (support@vendor.example).");
                        }
                    }
                }
            }
            else // This file should always be present;
            {
                throw new Exception("Cannot find required configuration file " + CBSPath);
            }

            //added to list when configured
            boardParameters.Add(newBoard);
        }
        #endregion
        /// <summary>
        /// Global channel number: the sum of the channel counts of all boards before boardId, plus
        /// the channel. Example: boards with 2 and 4 channels, boardId 2 and channel 1 give 2 + 4 +
        /// 1 = 7. Board ids past the end of boardParameters add nothing.
        /// </summary>
        public static int DPPLibChannelID(int boardId, int channelId)
        {
            int id = 0;
            int maxSize = boardParameters.Count;
            for (int i = 0; i < boardId; ++i)
            {
                if (i > maxSize - 1)
                {
                    break;
                }
                id += boardParameters[i].channels.Count;
            }
            id += channelId;
            return id;

        }

        /// <summary>
        /// Reads the stop criterion of an online spectrum on a connected board. Otherwise it
        /// returns -1 with criterion Manual and value 0. The index must be valid.
        /// </summary>
        public int GetStopCriteria(int active, out StopCriteria StopCriteriaOut, out ulong valueOut)
        {
            int ret = -1;
            StopCriteria StopCriteria = StopCriteria.Manual;
            ulong value = 0;
            if (spectrumObjects[active].channel != null) //Online Spectrum
            {
                int devId, chId;
                GetBoardIDChannelID(spectrumObjects[active], out devId, out chId);

                if (Mc2Settings.lcd.Count > 0 && Mc2Settings.lcd[devId] != null)
                {
                    ret = ConnectDevice.Instance.GetStopCriteria(boardParameters[devId].channels[chId].DPPLibChId, out StopCriteria, out value);
                }
            }
            StopCriteriaOut = StopCriteria;
            valueOut = value;

            return ret;
        }

        /// <summary>
        /// As regular strutures are used and liste devices by ConnectDevice.Instance.ConnectDevices must match both in order
        /// in the structures and the number returned by GetChannelIndexActive
        /// should return -1 if it does not find a match
        /// </summary>
        /// <param name="acqActiveSpectrum"></param>
        public static int GetChannelIndexActive(int acqActiveSpectrum)
        {

            // Walks connected boards and their channels in order. count numbers every channel of a
            // connected board, while index numbers only channels with a created spectrum, and
            // index is returned when a created channel's count equals the argument. Example: one
            // board with channels created, not created, created and argument 2 returns 1. Without
            // such a match, the number of created channels minus one is returned, -1 when there
            // are none.
            int index = -1;
            int count = 0;

            for (int i = 0; i < Mc2Settings.lcd.Count; ++i)
            {
                for (int j = 0; j < boardParameters[i].channels.Count; ++j)
                {
                    if (Mc2Settings.lcd[i] != null)
                    {
                        if (boardParameters[i].channels[j].spectrumCreated)
                        {
                            ++index;
                            if (count == acqActiveSpectrum)
                            {
                                return index;
                            }

                        }
                        ++count;
                    }
                }
            }

            return index;
        }

        #region region_peak_search
        /// <summary>
        /// Starts the peak search flow for the active spectrum, which must be set. Its current ROIs
        /// are kept in Mc2Settings.existingROIList so ImplementPeakSearchedROIs can add them back
        /// or restore them, then they are cleared from the plot and editor. Other forms are
        /// disabled until the options window finishes; it gets the bin count after rebinning.
        /// </summary>
        public void PeakSearchOptions()
        {
            Spectrum eSpect = Mc2Settings.ActiveSpectrum;
            General.CopyROIList(Mc2Settings.existingROIList, eSpect.ROI);
            //Remove all ROIs before doing the search
            if (eSpect.ROI.Count > 0)
            {
                RemoveAllRegions(eSpect);
                RefreshZedGraph();
                m_parent.ClearROIEditor();
            }
            m_parent.EnableDisableForms(false);

            int numberOfBins = (eSpect.spectrumList.Count) / (eSpect.rebin.rebinFactor);

            PeakSearchOptions peakSearch = new PeakSearchOptions(this, numberOfBins);
            peakSearch.Show();
        }

        /// <summary>
        /// Applies the user's choice after a peak search. Replace keeps only the found ROIs; Add
        /// puts the earlier ROIs in front of them and empties the saved list; Cancel drops the
        /// found ROIs and copies the saved ones back. In each case the list is sorted, peak search
        /// mode ends, forms are re-enabled and the spectrum reprocessed with refresh held off.
        /// </summary>
        public void ImplementPeakSearchedROIs()
        {
            bool currSuppRefreshState = m_parent.GetZedGraphPreventRefresh();
            m_parent.SetZedGraphPreventRefresh(true);

            Spectrum eSpect = Mc2Settings.ActiveSpectrum;

            if (Mc2Settings.peakSearchOption == General.PeakSearchOption.Replace)
            {

            }
            else if (Mc2Settings.peakSearchOption == General.PeakSearchOption.Add)
            {
                eSpect.ROI.InsertRange(0, Mc2Settings.existingROIList);
                Mc2Settings.existingROIList.Clear();
            }
            else if (Mc2Settings.peakSearchOption == General.PeakSearchOption.Cancel)
            {
                RemoveAllRegions(eSpect);
                m_parent.ClearROIEditor();
                General.CopyROIList(eSpect.ROI, Mc2Settings.existingROIList);
                RefreshZedGraph();
            }
            eSpect.SortROIList();

            Mc2Settings.peakSearch = false;
            m_parent.EnableDisableForms(true);
            m_parent.ReloadROIEditor();
            eSpect.Process();

            m_parent.SetZedGraphPreventRefresh(currSuppRefreshState);
            m_parent.RefreshZedGraph();

        }

        /// <summary>
        /// Searches peaks on the active spectrum's counts with its background subtracted, and the
        /// found ROIs replace its ROI list. Peak search mode is switched on here and off again only
        /// on an exception; otherwise ImplementPeakSearchedROIs ends it. The displayed list must
        /// hold at least as many points as the background array.
        /// </summary>
        public void PeakSearch(double sigma, double threshold)
        {
            Spectrum eSpect = Mc2Settings.ActiveSpectrum;

            //Remove Previous ROIs before peak search
            if (eSpect.ROI.Count > 0)
            {
                RemoveAllRegions(eSpect);
                RefreshZedGraph();
                m_parent.ClearROIEditor();
            }
            PointPairList eList;
            if (eSpect.rebin.isRebinned)
            {
                eList = eSpect.rebin.spectrumRebin;
            }
            else
            {
                eList = eSpect.spectrumList;
            }

            double[] spectrumData = new double[eList.Count];
            for (int j = 0; j < eList.Count; ++j)
            {
                spectrumData[j] = eList[j].Y;
            }

            Mc2Settings.peakSearch = true;
            try
            {
                ConnectRebin connectSearch = new ConnectRebin();
                double[] BKG = eSpect.BKGSpectrum;
                int numberOfBins = BKG.Length;
                double[] subSpectrum = new double[numberOfBins];
                for (int j = 0; j < numberOfBins; ++j)
                {
                    // Negative differences are clamped, e.g. 120 counts over a background of 150
                    // give 0 rather than -30.
                    subSpectrum[j] = spectrumData[j] - BKG[j];
                    if (subSpectrum[j] < 0)
                    {
                        subSpectrum[j] = 0;
                    }
                }

                eSpect.ROI = connectSearch.DoPeakSearch(sigma, threshold, eSpect, subSpectrum);
                if (eSpect.ROI.Count > 0)
                {
                    m_parent.ReloadROIEditor();
                    eSpect.Process();
                }
                else
                {
                    MessageBox.Show("No ROI found.", "Peak Search", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Peak Search");
                Mc2Settings.peakSearch = false;
            }
        }
        #endregion

        #region EventsOfStreaming
        /// <summary>
        /// Holding refresh makes RefreshZedGraph leave the curve list as it is.
        /// </summary>
        public void SetZedGraphPreventRefresh(bool prevent)
        {
            zg.PreventRefresh = prevent;
        }

        /// <summary>
        /// A missing graph control counts as not held.
        /// </summary>
        public bool GetZedGraphPreventRefresh()
        {
            return (zg != null) && (zg.PreventRefresh);
        }

        /// <summary>
        /// Clones the points and repeats the last count one channel further, e.g. a last point
        /// (1023, 7) adds (1024, 7), so the forward step draws the last bin at full width. The list
        /// must not be empty. The curve is filled with the lightest shade of its colour.
        /// </summary>
        private LineItem CreateDefaultStepLine(PointPairList PList, Color Col)
        {
            PointPairList CalcList = PList.Clone();
            CalcList.Add(new PointPair((CalcList[CalcList.Count - 1].X + 1), CalcList[CalcList.Count - 1].Y)); //Always adds a last point to the step
            LineItem newLine = new LineItem("", CalcList, Col, SymbolType.None);

            newLine.Line.Color = Col;
            newLine.Symbol.Border.Color = Col;
            newLine.Line.Fill = new Fill(LightestColor(Col), LightestColor(Col), 45F);
            newLine.Line.StepType = StepType.ForwardStep;
            newLine.Symbol.Fill = new Fill(Col);
            newLine.Symbol.Size = 1f;
            return newLine;
        }

        /// <summary>
        /// Zeroes the drawn spectrum from the ROI's rebinned start bin up to but not including its
        /// rebinned end bin, so the separately drawn ROI curve is not covered. Only the line's own
        /// cloned points change, not the spectrum data. Point indices equal bin numbers because the
        /// step line keeps the list order.
        /// </summary>
        public void SetValuesUnderROIsNull(ROI R, LineItem spectrumLine)
        {
            //Clears the values of a displayed spectrum under the ROIs
            int regionStart = R.startBinRebinned;
            int regionEnd = R.endBinRebinned; //Needs index one more value because of region range
            // Example: rebinned bins 200 to 240 zero points 200 through 239.
            for (int i = regionStart; i < regionEnd; ++i)
            {
                spectrumLine[i].Y = 0;
            }
        }

        /// <summary>
        /// Builds the Gaussian fit of an ROI on top of its background: y = amplitude * exp(-(x -
        /// centroid)^2 / (2 sigma^2)) + background. Sigma is the uncalibrated FWHM divided by
        /// 2.355, e.g. a FWHM of 23.55 gives sigma 10, and one sigma from the centroid the peak
        /// part is about 0.607 of the amplitude. Rebinned or plain values follow the active
        /// spectrum's state.
        /// </summary>
        private LineItem GetROIFit(ROI R)
        {
            Spectrum Spect = Mc2Settings.ActiveSpectrum;
            Color Col = Spect.spectrumColor;
            //Displaying the ROI fit
            PointPairList list = new PointPairList();
            double sigma = R.fwhmUncalibrated / 2.355; //fwhm =2,355 sigmas
            double centroidUncalibrated = R.centroidUncalibrated;
            double amplitude = R.amplitude;

            double constant = -1.0 / (2.0 * sigma * sigma);
            double[] backgroundYValues;
            PointPairList regionValues;
            PointPairList spectrumValues;
            if (Spect.rebin.isRebinned)
            {
                backgroundYValues = R.bkgRebinnedYValues;
                regionValues = R.regionRebinnedValues;
                spectrumValues = R.Spectrum.rebin.spectrumRebin;
            }
            else
            {
                backgroundYValues = R.bkgYValues;
                regionValues = R.regionValues;
                spectrumValues = R.Spectrum.spectrumList;
            }
            double[] spectrumYValues = R.Spectrum.BKGSpectrum;

            regionValues = regionValues.Clone();
            //This array adds a fake point to properly draw a curve with the step type
            double[] backgroundFit = backgroundYValues;
            // One extra point, the first bin after the region, carries the background from the
            // spectrum's background array, so the fit curve reaches the region's right edge like
            // the step curves do. That bin must exist in the spectrum.
            backgroundYValues = new double[backgroundFit.Length + 1];
            Array.Copy(backgroundFit, backgroundYValues, backgroundFit.Length);
            int regionEnd = (int)regionValues[regionValues.Count - 1].X + 1;
            PointPair lastPoint = spectrumValues[regionEnd];
            regionValues.Add(lastPoint);
            backgroundYValues[backgroundYValues.Length - 1] = spectrumYValues[regionEnd];

            for (int i = 0; i < regionValues.Count; ++i)
            {
                double binNo = regionValues[i].X;
                double exponent = binNo - centroidUncalibrated;
                exponent *= exponent;
                exponent *= constant;
                exponent = amplitude * Math.Exp(exponent);
                exponent += backgroundYValues[i];
                list.Add(new PointPair(binNo, exponent));
            }

            // Drawn as a smooth line without fill, unlike the step curves.
            return new LineItem("", list, Col, SymbolType.None, 1f) { Line = { Fill = new Fill(Color.Transparent), StepType = StepType.NonStep, IsSmooth = true } };
        }




           
        //Updates display list
        public void RefreshZedGraph()
        {
            // Rebuilds the whole curve list unless refresh is held. Curves inserted near the front
            // are drawn on top in ZedGraph, so the order is ROI markers, pointer, then for the
            // active spectrum its background, each ROI's fit, background and region, and the
            // spectrum itself; inactive spectra are appended at the end with no fill, behind
            // everything. The control is repainted in both cases.
            bool currZPrevRefState = GetZedGraphPreventRefresh();

            int curveInsertIndex = 0;

            if (!currZPrevRefState)
            {
                gpane.CurveList.Clear();

                foreach (VMarker regionPointer in regionPointers)
                {
                    zg.GraphPane.CurveList.Insert(curveInsertIndex++, regionPointer.Line);
                }

                zg.GraphPane.CurveList.Insert(curveInsertIndex++, pointer);

                
                int pointerPos = GetPointerPosition();
                Spectrum activeSpectrum = Mc2Settings.ActiveSpectrum;

                for (int i = 0; i < spectrumObjects.Count; ++i)
                {
                    Spectrum Spect = spectrumObjects[i];
                    if (Spect != null)
                    {
                        if (Spect.visible)
                        {
                            bool isActive = (Spect == activeSpectrum);

                            PointPairList pList;
                            if (Spect.rebin.isRebinned)
                            {
                                pList = Spect.rebin.spectrumRebin;
                            }
                            else
                            {
                                pList = Spect.spectrumList;
                            }
                            LineItem spectrumLine = CreateDefaultStepLine(pList, Spect.spectrumColor);

                            if (isActive)
                            {
                                //Display the background correction
                                if (Mc2Settings.configureBackGroundOpen)
                                {
                                    // The background array is indexed like the displayed list, so
                                    // it must have at least one value per displayed point.
                                    double[] backgroundValues = Spect.BKGSpectrum;
                                    PointPairList auxBKGList = new PointPairList();

                                    for (int j = 0; j < pList.Count; ++j)
                                    {
                                        auxBKGList.Add(pList[j].X, backgroundValues[j]);
                                    }
                                    LineItem spectrumBacLine = CreateDefaultStepLine(auxBKGList, Spect.spectrumROIBackGroundColor);
                                    zg.GraphPane.CurveList.Insert(curveInsertIndex++, spectrumBacLine);
                                }

                                //If there are any active regions display them
                                foreach (ROI activeROI in Spect.ROI)
                                {
                                    PointPairList RegionPList;

                                    if (Spect.rebin.isRebinned)
                                    {
                                        RegionPList = activeROI.regionRebinnedValues;
                                    }
                                    else
                                    {
                                        RegionPList = activeROI.regionValues;
                                    }
                                    // A region narrower than one rebinned bin has no points to draw.
                                    if (RegionPList.Count == 0)
                                        continue;

                                    double[] regionBKGValue;
                                    PointPairList regionBKGPairs = new PointPairList();

                                    if (Spect.rebin.isRebinned)
                                    {
                                        regionBKGValue = activeROI.bkgRebinnedYValues;
                                    }
                                    else
                                    {
                                        regionBKGValue = activeROI.bkgYValues;
                                    }


                                    for (int j = 0; j < RegionPList.Count; ++j)
                                    {
                                        regionBKGPairs.Add(RegionPList[j].X, regionBKGValue[j]);
                                    }


                                    Color ROIColor = Spect.spectrumROIColor;

                                    // ROI bounds are stored unrebinned, so they are divided by the
                                    // factor before comparing with the pointer: bins 400 to 480 at
                                    // factor 2 give 200 to 240, and a pointer at 220 adds the fit
                                    // and lightens the region colour.
                                    int ROIStart = activeROI.startBin / Spect.rebin.rebinFactor;
                                    int ROIEnd = activeROI.endBin / Spect.rebin.rebinFactor;

                                    if ((pointerPos >= ROIStart) && (pointerPos < ROIEnd))
                                    {
                                        LineItem regionFit = GetROIFit(activeROI);
                                        zg.GraphPane.CurveList.Insert(curveInsertIndex++, regionFit);
                                        ROIColor = LighterColor(ROIColor);
                                    }

                                    LineItem regionLine = CreateDefaultStepLine(RegionPList, ROIColor);
                                    LineItem regionBKGLine = CreateDefaultStepLine(regionBKGPairs, Spect.spectrumROIBackGroundColor);

                                    zg.GraphPane.CurveList.Insert(curveInsertIndex++, regionBKGLine);
                                    zg.GraphPane.CurveList.Insert(curveInsertIndex++, regionLine);


                                    //Set the Spectrum values under the ROI to null
                                    SetValuesUnderROIsNull(activeROI, spectrumLine);
                                }
                                // The active spectrum goes in after its ROI curves, with the bins
                                // under each ROI already zeroed.
                                zg.GraphPane.CurveList.Insert(curveInsertIndex++, spectrumLine);
                            }
                            else
                            {
                                spectrumLine.Line.Fill = new Fill(Color.Transparent);
                                zg.GraphPane.CurveList.Add(spectrumLine);
                            }
                        }
                    }
                }




            }
            zg.Refresh();
        }

        public void SetXMaxBin(int bin)
        {
            //Ignore an X max that is not larger than the current X min
            if (bin > zg.GraphPane.XAxis.Scale.Min)
            {
                zg.GraphPane.XAxis.Scale.Max = bin;
            }
        }

        /// <summary>
        /// The current X axis maximum, truncated to a whole bin.
        /// </summary>
        public int GetXMaxBin()
        {
            return (int)zg.GraphPane.XAxis.Scale.Max;
        }

        public void SetXMinBin(int bin)
        {
            //Ignore an X min that is not smaller than the current X max
            if (bin < zg.GraphPane.XAxis.Scale.Max)
            {
                zg.GraphPane.XAxis.Scale.Min = bin;
            }
        }

        /// <summary>
        /// The current X axis minimum, truncated to a whole bin.
        /// </summary>
        public int GetXMinBin()
        {
            return (int)zg.GraphPane.XAxis.Scale.Min;
        }

        /// <summary>
        /// Finds a spectrum by reference identity, not by content; -1 when it is not in the list.
        /// </summary>
        public int GetSpectumIndex(Spectrum spect)
        {
            for (int i = 0; i < spectrumObjects.Count; ++i)
            {
                if (ReferenceEquals(spectrumObjects[i], spect))
                {
                    return i;
                }
            }
            return -1;
        }
            #endregion
    }
}
