/*
 * Wraps the native DPP library: it opens a local or remote library handle, adds boards, converts
 * the application's Board and Channel parameter objects to fixed-size interop structs and back,
 * and drives acquisition, histograms, waveforms and high-voltage channels. Every native call uses
 * the handle in mHandle, so a constructor must succeed first. SetBoardConfiguration overlays model
 * values on allocateDgtzParameters defaults, pauses running channels, sends the struct and resumes
 * them, while GetConfig reads the struct back into the model. Histogram and waveform data pass
 * through static Mc2Settings fields, so GetConfig must size the trace buffers before GetWaveform
 * runs. Most wrappers report failures by return code and message box; some throw.
 */
using welroNor.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using System.Reflection;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Data;

namespace welroNor
{
    /// <summary>
    /// Holds one library handle. StopBoardAcquisition, ResumeBoardAcquisition,
    /// SetBoardConfiguration and GetWaveform reach the library partly through the static Instance
    /// field rather than through this, so Instance must refer to the connected object.
    /// </summary>
    public class ConnectDevice
    {
        #region constants

        /// <summary>
        /// Starts null; the static board helpers and the input range and waveform steps call
        /// through it, so using them before it is assigned throws NullReferenceException.
        /// </summary>
        public static ConnectDevice Instance = null;

        /// <summary>
        /// Upper bound on histogram bit depth: 14 bits gives 1 &lt;&lt; 14 = 16384 bins, the same
        /// 14-bit span used for the default upper energy-skim limit of (1 &lt;&lt; 14) - 1.
        /// </summary>
        public const int MAX_HISTOBITS = 14;
        /// <summary>
        /// GetWaveform also uses this value as its retry count, so it makes at most 10 attempts.
        /// </summary>
        public const int MIN_ADCNBITS = 10;
        public const int MAX_NUMB = 20;
        /// <summary>
        /// Length of every per-channel array in the interop structs; allocateDgtzParameters sizes
        /// them to 16 so they match the SizeConst the marshaller expects. AttachRemoteInstance
        /// reuses it as the 16-byte length of the IP text buffer.
        /// </summary>
        public const int MAX_NUMCHB = 16;
        public const int MAX_NUMCHB_COINC = 8;
        public const int MAX_INRANGES = 15;
        public const int MAX_PROBES_NUM = 20;
        /// <summary>
        /// CoincParams gets this many slots, one more than MAX_NUMCHB.
        /// </summary>
        public const int MAX_NUMCHB_COINCIDENCE = 17; //N. of channels combinations
        public const int MAX_GPIO_NUM = 2;
        public const int MAX_BRDNAME_LEN = 12;
        public const int MAX_FWVER_LENGTH = 20;
        public const int MAX_LICENSE_DIGITS = 8;
        public const int MAX_LICENSE_LENGTH = 17;
        /// <summary>
        /// Length of the three generic-write arrays, and also the factor of 1000 by which
        /// SetBoardConfiguration scales decimal timing values into integers, so 2.5 becomes 2500.
        /// </summary>
        public const int MAX_GW = 1000;
        public const int IP_ADDR_LEN = 255;

        /// <summary>
        /// Passing -1 as the channel to the start and stop calls addresses all channels at once, as
        /// StartAcquisition() and StopAcquisition() do.
        /// </summary>
        public const int CHANNEL_IDX_ALL = -1;
        public const int HISTO_IDX_CURRENT = -1;
        public const int HISTO_IDX_ALL = -2;
        /// <summary>
        /// Size of the list-file name buffer including its terminating NUL, so
        /// SetBoardConfiguration disables list mode for names longer than 154 characters.
        /// </summary>
        public const int MAX_LISTFILE_LENGTH = 155;
        /// <summary>
        /// Buffer size handed to the library for the HV status text in GetHVStatusString.
        /// </summary>
        public const int MAX_HVSTATUS_LENGTH = 100;

        // Dump masks for GetListEvent
        public const int DUMP_MASK_TTT = 0x1;
        public const int DUMP_MASK_ENERGY = 0x2;
        public const int DUMP_MASK_EXTRAS = 0x4;
        /// <summary>
        /// Each mask is a distinct bit; allocateDgtzParameters ORs all four into a default saveMask
        /// of 0x1 | 0x2 | 0x4 | 0x8 = 0xF.
        /// </summary>
        public const int DUMP_MASK_ENERGYSHORT = 0x8;

        // Max num of extras value retrieved by GetListEvent
        public const int MAX_LIST_VALS = 15;

        public const int MAX_RUNNAME = 128;     // WhoAmI string len
        /// <summary>
        /// Number of HV channel entries allocateCAENDPPInfo preallocates; GetDPPBoardInfo copies
        /// info.HVChannels of them, so that count must not exceed this size.
        /// </summary>
        public const int MAX_HVCHB = 2;
        /// <summary>
        /// Number of range records preallocated inside each HV channel entry.
        /// </summary>
        public const int MAX_HVRANGES = 3;
        
        /// <summary>
        /// One logger severity bit per level; InitLibrary builds a mask with the lowest n bits set
        /// from the CAEN_LOG_LEVEL environment variable.
        /// </summary>
        public const int DPPLIB_LOGMASK_ERROR = 0x1;
        public const int DPPLIB_LOGMASK_WARNING = 0x2;
        public const int DPPLIB_LOGMASK_INFO = 0x4;
        public const int DPPLIB_LOGMASK_DEBUG = 0x8;
        /// <summary>
        /// Union of the four bits, 0xF; InitLibrary clamps the environment-derived mask to this
        /// value.
        /// </summary>
        public const int DPPLIB_LOGMASK_ALL = (DPPLIB_LOGMASK_ERROR | DPPLIB_LOGMASK_WARNING | DPPLIB_LOGMASK_INFO | DPPLIB_LOGMASK_DEBUG);
        public const int DPPLIB_LOGMASK_NONE = 0;


        /// <summary>
        /// Every DllImport below binds to this file; it is resolved on the first imported call, and
        /// if it cannot be loaded that call throws DllNotFoundException, which most wrappers catch
        /// and show in a message box.
        /// </summary>
        private const string DPPLibraryDLL = "CAENDPPLib.dll";

        /// <summary>
        /// Histogram slot passed to SetHistogram; it is always 0 and is exposed read-only through
        /// HistoIndex.
        /// </summary>
        private const int mHistoIndex = 0;

        // GPIO output
        public const CAENDPP_OUTSignal_t CAENDPP_OUTSignal_Digital_First = CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Digital_Trigger;
        /// <summary>
        /// The First/Last pairs name the two ends of the digital and the analog output-signal
        /// choices of CAENDPP_OUTSignal_t.
        /// </summary>
        public const CAENDPP_OUTSignal_t CAENDPP_OUTSignal_Digital_Last = CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Digital_SCA2;

        public const CAENDPP_OUTSignal_t CAENDPP_OUTSignal_Analog_First = CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Analog_Input;
        public const CAENDPP_OUTSignal_t CAENDPP_OUTSignal_Analog_Last = CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Analog_TrapCorrected;

        #endregion

        /// <summary>
        /// Read-only view of mHistoIndex, the slot SetHistogram writes into.
        /// </summary>
        public int HistoIndex
        {
            get
            {
                return mHistoIndex;
            }
        }

        /// <summary>
        /// Library handle written by InitLibrary or by AttachRemoteInstance; it stays -1 until one
        /// of them succeeds.
        /// </summary>
        public int Handle { get { return mHandle; } }
        /// <summary>
        /// True only after the remote constructor attached successfully.
        /// </summary>
        public bool IsRemoteInstance { get { return mIsRemoteInstance; } }

        // local fields
        private int mHandle = -1;
        private bool mIsRemoteInstance = false;
        /// <summary>
        /// Bin count of the last histogram read or written; GetHistogram and SetHistogram both
        /// overwrite it before sizing their buffers.
        /// </summary>
        private UInt32 mNumBins;                // cfg.histoNBins;

        //
        // Constructor & destructor
        //
        public ConnectDevice ()
        {
            // Opens a local library instance: InitLibrary writes the new handle into mHandle by
            // ref, and any result other than OK throws, so construction only completes once the
            // library reported OK.
            CAENDPP_RetCode_t err;

            if ((err = InitLibrary ())!= CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new Exception ("Can't init local library instance: error " + err + ".");
            }
            mIsRemoteInstance = false;
        }

        public ConnectDevice (string IP, UInt16 port)
        {
            welroNor.Util.Mc2Settings.AttachedBoardIds = null;
            CAENDPP_RetCode_t err;

            // The attached board ids are written straight into Mc2Settings.AttachedBoardIds
            // through the out parameter; they stay null when the library reports no boards, and a
            // non-OK code throws with that code in the message.
            if ((err = AttachRemoteInstance (IP, port, out welroNor.Util.Mc2Settings.AttachedBoardIds)) != CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new Exception ("Can't init remote library instance: error " + err + ".");
            }
            mIsRemoteInstance = true;
        }

        /// <summary>
        /// Energy histogram bit depth as reported in the board's BoardInfo.
        /// </summary>
        public int HISTONBITS (Board Brd)
        {
            return (int)Brd.boardInfo.EnergyMaxNBits;
        }

        /// <summary>
        /// Bin count is 2 to the power of HISTONBITS, so a board reporting 14 bits gives 1 &lt;&lt;
        /// 14 = 16384 bins.
        /// </summary>
        public int HISTONBINS (Board Brd)
        {
            return (1 << HISTONBITS (Brd));
        }

        //
        // "Service methods"
        //

        public BoardInfo GetDPPBoardInfo (int boardId)
        {
            // Reads the board description from the library and converts it into a BoardInfo of
            // display strings and lists. On a non-OK code or an exception it shows a message box
            // and returns null, so callers must check for null before using the result.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetDPPBoardInfo");
            int retV = 0;
            BoardInfo brdInfo = new BoardInfo ();
            // The info struct must come from allocateCAENDPPInfo so that its fixed-size arrays are
            // present and at the lengths the library fills through the ref argument.
            CAENDPP_Info_t info = allocateCAENDPPInfo ();

            try
            {
                retV = CAENDPP_GetDPPInfo (mHandle, boardId, ref info);
                if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                {
                    System.Windows.Forms.MessageBox.Show ("Cannot get Board Infos: ERR " + retV, "Get Board Info",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get DPP Info");
                return null;
            }

            // convert values to user friendly values
            byte [] modelNameBuffer = new byte [MAX_BRDNAME_LEN];
            modelNameBuffer = info.ModelName;
            // Byte buffers are turned into strings with Util.General.ByteArrayToString; the model
            // name, both firmware releases and the license all go through it.
            brdInfo.modelName = Util.General.ByteArrayToString (modelNameBuffer);

            brdInfo.model = info.Model.ToString ();

            brdInfo.channels = info.Channels.ToString ();

            byte[] fwVer = new byte[MAX_FWVER_LENGTH];
            fwVer = info.ROC_FirmwareRel;
            brdInfo.ROC_FirmwareRel = Util.General.ByteArrayToString (fwVer);

            fwVer = info.AMC_FirmwareRel;
            brdInfo.AMC_FirmwareRel = Util.General.ByteArrayToString (fwVer);

            byte[] licVer = new byte[MAX_LICENSE_LENGTH];
            licVer = info.License;
            brdInfo.license = Util.General.ByteArrayToString (licVer);

            brdInfo.serialNumber = info.SerialNumber.ToString ();

            brdInfo.status = info.Status.ToString ();

            // The family arrives as a raw number and is cast to the family enum.
            brdInfo.family = (CAENDPP_BoardFamilyCode_t)info.FamilyCode;

            // Only the first InputRangeNum of the MAX_INRANGES (15) slots hold valid ranges, so
            // the loop stops there.
            brdInfo.inputRanges.Clear ();
            for (int i = 0; i < info.InputRangeNum; i++)
            {
                brdInfo.inputRanges.Add (new InputRange (info.InputRanges[i]));
            }

            // All probe kinds go into one list in a fixed order: analog probes 1, analog probes 2,
            // digital probes 1, digital probes 2, then monitor-output probes. Each count says how
            // many leading slots of its array are valid, and each raw value is cast to the enum of
            // its kind.
            brdInfo.virtualProbes.Clear ();
            for (int i = 0; i < info.NumVirtualProbes1; i++)
            {
                brdInfo.virtualProbes.Add (new VirtualProbe ((CAENDPP_PHA_VirtualProbe1_t)info.SupportedVirtualProbes1[i]));
            }
            for (int i = 0; i < info.NumVirtualProbes2; i++)
            {
                brdInfo.virtualProbes.Add (new VirtualProbe ((CAENDPP_PHA_VirtualProbe2_t)info.SupportedVirtualProbes2[i]));
            }
            for (int i = 0; i < info.NumDigitalProbes1; i++)
            {
                brdInfo.virtualProbes.Add (new VirtualProbe ((CAENDPP_PHA_DigitalProbe1_t)info.SupportedDigitalProbes1[i]));
            }
            for (int i = 0; i < info.NumDigitalProbes2; i++)
            {
                brdInfo.virtualProbes.Add (new VirtualProbe ((CAENDPP_PHA_DigitalProbe2_t)info.SupportedDigitalProbes2[i]));
            }
            for (int i = 0; i < info.NumMonOutProbes; i++)
            {
                brdInfo.virtualProbes.Add (new VirtualProbe ((CAENDPP_PHA_MonOutProbe_t)info.SupportedMonOutProbes[i]));
            }

            brdInfo.TSample = info.Tsample;
            brdInfo.ADCNBits = info.ADC_NBits;
            brdInfo.EnergyMaxNBits = info.Energy_MaxNBits;

            // HVInfos is sized to the reported HV channel count and filled from the first entries
            // of the preallocated array; a count above its MAX_HVCHB (2) slots would make
            // Array.Copy throw ArgumentException, outside the try block.
            brdInfo.NumHVChannels = info.HVChannels;
            brdInfo.HVInfos = new CAENDPP_HVChannelInfo_t[info.HVChannels];
            Array.Copy (info.HVChannelInfo, brdInfo.HVInfos, brdInfo.HVInfos.Length);
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetDPPBoardInfo"); 
            return brdInfo;
        }

        //
        // HW connection methods
        //
        public int CheckBoardCommunication (int boardId)
        {
            // Returns the library's result for the board's communication test, or -1 after a
            // message box if the call throws, for example when the DLL cannot be loaded.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> CheckBoardCommunication"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_CheckBoardCommunication (mHandle, boardId);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Check Board Communication");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- CheckBoardCommunication"); 
            return retV;
        }

        //
        // Configuration
        //
        public static CAENDPP_ExtraParameters newX770ExtraDPPParameters ()
        {
            // setting default values
            CAENDPP_ExtraParameters ret;
            // Default extra parameters for one channel. ret is declared without new, so every
            // field must be assigned before return and a new field needs a default here. The GPIO
            // array is allocated to MAX_GPIO_NUM so the nested ByValArray marshals at its declared
            // length; SetBoardConfiguration later overwrites entry 0's GPIO block.
            ret.trigK = 26;
            ret.trigm = 10;
            ret.trigMODE = 0;
            ret.energyFilterMode = 0;
            ret.InputImpedance = CAENDPP_InputImpedance_t.CAENDPP_InputImpedance_1K;
            ret.CRgain = 0;
            ret.TRgain = 0;
            ret.SaturationHoldoff = 26000;

            ret.GPIOConfig = new CAENDPP_GPIOConfig_t ();
            ret.GPIOConfig.GPIOs = new CAENDPP_GPIO_t [MAX_GPIO_NUM];

            return ret;
        }

        public static CAENDPP_TRReset newResetDetector()
        {
            // Reset detection defaults to off, detecting both kinds of reset;
            // SetBoardConfiguration replaces Enabled, thrhold and reslength from the channel and
            // forces reslenmin to 100.
            CAENDPP_TRReset ret = new CAENDPP_TRReset();
            ret.Enabled = 0;
            ret.ResetDetectionMode = CAENDPP_ResetDetectionMode_t.CAENDPP_ResetDetectionMode_Both;
            ret.reslenmin = 2;
            ret.reslength = 2000;
            ret.thrhold = 10000;
            return ret;
        }

        public static CAENDPP_SpectrumControl newSpectrumControl()
        {
            // Energy spectrum mode with time scale 1; SetBoardConfiguration leaves SpectrumControl
            // untouched, so every channel is sent this default.
            CAENDPP_SpectrumControl ret = new CAENDPP_SpectrumControl();
            ret.SpectrumMode = CAENDPP_SpectrumMode_t.CAENDPP_SpectrumMode_Energy;
            ret.TimeScale = 1;
            return ret;
        }

        public static CAENDPP_TempCorrParams_t newTempCorrParameters()
        {
            // Temperature correction is off with zero limits; only channel slot 0 is later set
            // from the board-wide settings.
            CAENDPP_TempCorrParams_t ret = new CAENDPP_TempCorrParams_t();
            ret.enabled = 0;
            ret.LLD = 0;
            ret.ULD = 0;
            return ret;
        }

        public static CAENDPP_GateParams_t newGateParameters()
        {
            // Gate off, veto logic, positive polarity and zero shape time; SetBoardConfiguration
            // overwrites each configured channel's entry from its gateParameters.
            CAENDPP_GateParams_t ret = new CAENDPP_GateParams_t();
            ret.GateEnable = 0;
            ret.GateLogic = CAENDPP_ExtLogic_t.CAENDPP_Ext_Veto;
            ret.Polarity = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive;
            ret.ShapeTime = 0;
            return ret;
        }

        public static CAENDPP_RunSpecs_t newRunSpecifications()
        {
            CAENDPP_RunSpecs_t ret = new CAENDPP_RunSpecs_t();
            // RunName is allocated at 128 bytes to match MAX_RUNNAME for the ByValArray, then
            // seeded with a placeholder name through Util.General.CharArrayToByteArray.
            ret.RunName = new byte[128];
            Util.General.CharArrayToByteArray("UNNAMED".ToCharArray(), ref ret.RunName);
            // One cycle, no pause, zero duration and every flag off.
            ret.CyclesCount = 1;
            ret.PauseSec = 0;
            ret.RunDurationSec = 0;
            ret.ClearHistos = 0;
            ret.GPSEnable = 0;
            ret.SaveLists = 0;
            return ret;
        }

        /// <summary>
        /// Builds a complete digitizer-parameter struct with each array allocated to the SizeConst
        /// of its MarshalAs attribute, because the marshaller needs every embedded array at its
        /// declared length. SetBoardConfiguration starts from it and overlays model values;
        /// GetConfig uses it so the library has buffers to fill.
        /// </summary>
        public static CAENDPP_DgtzParams_t allocateDgtzParameters ()
        {
            CAENDPP_DgtzParams_t dpp_params;
            dpp_params = new CAENDPP_DgtzParams_t ();
            dpp_params.GWaddr = new UInt32 [MAX_GW];
            dpp_params.GWdata = new UInt32 [MAX_GW];
            dpp_params.GWmask = new UInt32 [MAX_GW];
            dpp_params.PulsePolarity = new CAENDPP_PulsePolarity_t [MAX_NUMCHB];
            dpp_params.DCoffset = new int [MAX_NUMCHB];
            dpp_params.TempCorrParameters = new CAENDPP_TempCorrParams_t [MAX_NUMCHB];
            dpp_params.RunSpecifications = newRunSpecifications();
            dpp_params.InputCoupling = new CAENDPP_INCoupling_t[MAX_NUMCHB];

            // Coincidence settings have MAX_NUMCHB_COINCIDENCE (17) slots rather than MAX_NUMCHB.
            dpp_params.CoincParams = new CAENDPP_CoincParams_t[MAX_NUMCHB_COINCIDENCE];

            dpp_params.GateParams = new CAENDPP_GateParams_t[MAX_NUMCHB];

            dpp_params.SpectrumControl = new CAENDPP_SpectrumControl[MAX_NUMCHB];

            dpp_params.ResetDetector = new CAENDPP_TRReset[MAX_NUMCHB];

            dpp_params.DPPParams.M = new int [MAX_NUMCHB];
            dpp_params.DPPParams.m = new int [MAX_NUMCHB];
            dpp_params.DPPParams.k = new int [MAX_NUMCHB];
            dpp_params.DPPParams.ftd = new int [MAX_NUMCHB];
            dpp_params.DPPParams.a = new int [MAX_NUMCHB];
            dpp_params.DPPParams.b = new int [MAX_NUMCHB];
            dpp_params.DPPParams.thr = new int[MAX_NUMCHB];
            dpp_params.DPPParams.nsbl = new int [MAX_NUMCHB];
            dpp_params.DPPParams.nspk = new int [MAX_NUMCHB];
            dpp_params.DPPParams.pkho = new int [MAX_NUMCHB];
            dpp_params.DPPParams.blho = new int [MAX_NUMCHB];
            dpp_params.DPPParams.trgho = new int [MAX_NUMCHB];
            dpp_params.DPPParams.dgain = new int [MAX_NUMCHB];
            dpp_params.DPPParams.enf = new float [MAX_NUMCHB];
            dpp_params.DPPParams.decimation = new int [MAX_NUMCHB];
            dpp_params.DPPParams.enskim = new int [MAX_NUMCHB];
            dpp_params.DPPParams.eskimlld = new int [MAX_NUMCHB];
            dpp_params.DPPParams.eskimuld = new int [MAX_NUMCHB];
            dpp_params.DPPParams.blrclip = new int [MAX_NUMCHB];
            dpp_params.DPPParams.dcomp = new int [MAX_NUMCHB];
            dpp_params.DPPParams.trapbsl = new int [MAX_NUMCHB];
            dpp_params.DPPParams.pz_dac = new UInt32[MAX_NUMCHB];

            dpp_params.DPPParams.X770_extraparameters = new CAENDPP_ExtraParameters[MAX_NUMCHB];

            // No generic writes by default; the three GW arrays, each MAX_GW long, are zeroed.
            dpp_params.GWn = 0;
            Array.Clear (dpp_params.GWaddr, 0, dpp_params.GWaddr.Length);
            Array.Clear (dpp_params.GWdata, 0, dpp_params.GWaddr.Length);
            Array.Clear (dpp_params.GWmask, 0, dpp_params.GWaddr.Length);

            dpp_params.ListParams.enabled = 0;
            // List mode off, binary file saving, all four dump fields in the save mask (0xF) and
            // an empty MAX_LISTFILE_LENGTH name buffer.
            dpp_params.ListParams.saveMode = CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_FileBinary;
            dpp_params.ListParams.maxBuffNumEvents = 0;
            dpp_params.ListParams.saveMask = DUMP_MASK_TTT | DUMP_MASK_ENERGY | DUMP_MASK_EXTRAS | DUMP_MASK_ENERGYSHORT;
            dpp_params.ListParams.fileName = new byte [MAX_LISTFILE_LENGTH];

            // No channel enabled and NIM I/O level until SetBoardConfiguration fills in the real
            // mask.
            dpp_params.ChannelMask = 0x0000;
            dpp_params.EventAggr = 0;
            dpp_params.IOlev = CAENDPP_IOLevel_t.CAENDPP_IOLevel_NIM;

            // Waveform defaults: dual trace, with trapezoid and input as the analog probes and
            // armed and trigger as the digital probes.
            dpp_params.WFParams.dualTraceMode = 1;
            dpp_params.WFParams.vp1 = CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Trapezoid;
            dpp_params.WFParams.vp2 = CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Input;
            dpp_params.WFParams.dp1 = CAENDPP_PHA_DigitalProbe1_t.CAENDPP_PHA_DigitalProbe1_Armed;
            dpp_params.WFParams.dp2 = CAENDPP_PHA_DigitalProbe2_t.CAENDPP_PHA_DigitalProbe2_Trigger;

            // Default record length 50000 and pre-trigger 500; GetConfig later copies the board's
            // record length into Mc2Settings to size the trace buffers.
            dpp_params.WFParams.recordLength = 50000;
            dpp_params.WFParams.preTrigger = 500;

            dpp_params.WFParams.probeSelfTriggerVal = 150;
            dpp_params.WFParams.probeTrigger = CAENDPP_PHA_ProbeTrigger_t.CAENDPP_PHA_PROBETRIGGER_MainTrig;

            // default values
            for (int i = 0; i < MAX_NUMCHB; i++)
            {
                // The loop fills all MAX_NUMCHB slots, including channels the board does not have,
                // so every nested struct, such as the GPIO array inside the extra parameters, is
                // allocated before marshalling.
                dpp_params.DCoffset[i] = 58980;
                dpp_params.PulsePolarity[i] = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive;

                // X740 - X730 (MC2)
                dpp_params.DPPParams.M[i] = (int)(50000 * 10);
                dpp_params.DPPParams.m[i] = 1000;
                dpp_params.DPPParams.k[i] = 1000;
                dpp_params.DPPParams.ftd[i] = 500;
                dpp_params.DPPParams.a[i] = 8;
                dpp_params.DPPParams.b[i] = 200;
                dpp_params.DPPParams.thr[i] = 100;
                dpp_params.DPPParams.nsbl[i] = 4;
                dpp_params.DPPParams.nspk[i] = 0;
                dpp_params.DPPParams.pkho[i] = 1000;
                dpp_params.DPPParams.blho[i] = 100;
                dpp_params.DPPParams.trgho[i] = 1300;
                dpp_params.DPPParams.dgain[i] = 0;
                dpp_params.DPPParams.enf[i] = 1.0f;
                dpp_params.DPPParams.decimation[i] = 0;
                dpp_params.DPPParams.enskim[i] = 0;
                dpp_params.DPPParams.eskimlld[i] = 0;
                // Upper energy-skim limit defaults to (1 << 14) - 1 = 16383, the top bin of a
                // 14-bit histogram.
                dpp_params.DPPParams.eskimuld[i] = (1 << 14) - 1;
                dpp_params.DPPParams.blrclip[i] = 0;
                dpp_params.DPPParams.dcomp[i] = 0;
                dpp_params.DPPParams.trapbsl[i] = 0;
                dpp_params.DPPParams.pz_dac[i] = 0;
                dpp_params.ResetDetector[i] = newResetDetector();
                dpp_params.DPPParams.X770_extraparameters[i] = newX770ExtraDPPParameters ();
                dpp_params.SpectrumControl[i] = newSpectrumControl();
                dpp_params.TempCorrParameters[i] = newTempCorrParameters();
                dpp_params.GateParams[i] = newGateParameters();
                dpp_params.InputCoupling[i] = CAENDPP_INCoupling_t.CAENDPP_INCoupling_DC;
            }

            return dpp_params;
        }

        /// <summary>
        /// Pre-allocates every fixed array of the info struct so it can be passed by ref to
        /// CAENDPP_GetDPPInfo: byte buffers for names, firmware and license, input ranges, four
        /// probe lists, and MAX_HVCHB HV channel entries each holding MAX_HVRANGES (3) range
        /// records with empty parameter descriptors and initial family and range codes.
        /// </summary>
        public CAENDPP_Info_t allocateCAENDPPInfo()
        {
            CAENDPP_Info_t ret = new CAENDPP_Info_t();
            ret.ModelName = new byte[MAX_BRDNAME_LEN];
            ret.ROC_FirmwareRel = new byte[MAX_FWVER_LENGTH];
            ret.AMC_FirmwareRel = new byte[MAX_FWVER_LENGTH];
            ret.License = new byte[MAX_LICENSE_LENGTH];
            ret.InputRanges = new CAENDPP_InputRange_t[MAX_INRANGES];
            ret.SupportedVirtualProbes1 = new UInt32[MAX_PROBES_NUM];
            ret.SupportedVirtualProbes2 = new UInt32[MAX_PROBES_NUM];
            ret.SupportedDigitalProbes1 = new UInt32[MAX_PROBES_NUM];
            ret.SupportedDigitalProbes2 = new UInt32[MAX_PROBES_NUM];
            ret.HVChannelInfo = new CAENDPP_HVChannelInfo_t[MAX_HVCHB];

            for (int i = 0; i < ret.HVChannelInfo.Length; ++i)
            {
                ret.HVChannelInfo[i].HVFamilyCode = CAENDPP_HVFamilyCode_t.CAENDPP_HVFamilyCode_V6521;
                ret.HVChannelInfo[i].RangeInfos = new CAENDPP_HVRangeInfo_t[MAX_HVRANGES];

                for (int j = 0; j < ret.HVChannelInfo[i].RangeInfos.Length; ++j)
                {
                    ret.HVChannelInfo[i].RangeInfos[j].VSetInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].ISetInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].RampUpInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].RampDownInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].VMaxInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].VMonInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].IMonInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].VExtInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].RTMPInfo = new CAENDPP_ParamInfo_t();
                    ret.HVChannelInfo[i].RangeInfos[j].HVRangeCode = CAENDPP_HVRange_t.CAENDPP_HVRange_HPGe;
                }
            }
            return ret;
        }

        //
        // GPIO configuration
        //
        private CAENDPP_GPIO_t GPIO_MC2toDPPLib (welroNor.GPIO gpio)
        {
            CAENDPP_GPIO_t retV = new CAENDPP_GPIO_t ();
            // The boolean DACInvert becomes byte 1 or 0; mode, output signal and DAC offset are
            // copied unchanged.
            retV.DACInvert = (gpio.DACInvert == true) ? (byte)0x01 : (byte)0x00;
            retV.DACOffset = gpio.DACOffset;
            retV.Mode = gpio.Mode;
            retV.SigOut = gpio.SigOut;

            return retV;
        }

        /// <summary>
        /// Inverse of GPIO_MC2toDPPLib, used by GetConfig to rebuild the model's GPIO entries.
        /// </summary>
        private GPIO GPIO_DPPLibToMC2 (CAENDPP_GPIO_t gpio)
        {
            GPIO retV = new GPIO ();

            // Only the byte value 1 reads back as true; any other nonzero value counts as false.
            retV.DACInvert = (gpio.DACInvert == 0x01);
            retV.DACOffset = gpio.DACOffset;
            retV.Mode = gpio.Mode;
            retV.SigOut = gpio.SigOut;

            return retV;
        }


        //
        // 
        //
        public int SetBoardConfiguration (Board Brd)
        {
            // Pushes a board's whole configuration: it builds the default struct, overlays
            // board-wide and per-channel model values, stops running channels, sends the struct,
            // applies input ranges per enabled channel and restarts the stopped channels. Returns
            // -1 for a null board or an exception, a negative stop result, the library's
            // configuration error, or otherwise the last input range result, replaced by the
            // resume result when that was 0.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetBoardConfiguration");            
            if (Brd == null)
            {
                return -1;
            }

            List<Channel> channels = Brd.channels;
            int dppLibBid = Brd.DPPLibBid;
            ListParameters listParams = Brd.listParameters;
            HardcodedParameters hwParams = Brd.hardcodedParameters;
            WaveformParameters wavParams = Brd.waveformParameters;
            MonOutParameters monoutParams = Brd.monOutParameters;
            CoincidenceParameters coincParams = Brd.coincidenceParameters;
            GenericWriteParameters gwParams = Brd.gwParameters;

            // Fields the overlay below does not set, such as spectrum control, most extra
            // parameters and slots beyond the board's channel count, go out with their default
            // values.
            CAENDPP_DgtzParams_t p = allocateDgtzParameters ();
            CAENDPP_AcqMode_t acqMode = hwParams.acqMode;
            int retV = 0;

            // LIST Parameters
            p.ListParams.enabled = listParams.enabled;
            // The name is NUL-terminated before the length check, so with MAX_LISTFILE_LENGTH at
            // 155 a 154-character name fits while a 155-character one (156 with the NUL) disables
            // list mode.
            String listFilename = listParams.fileName + "\0";
            if (listFilename.Length > MAX_LISTFILE_LENGTH)
            {
                // The warning appears only when list mode was requested; either way an oversized
                // name turns list mode off instead of being truncated.
                if (p.ListParams.enabled != 0)
                {
                    System.Windows.Forms.MessageBox.Show ("Filename " + listParams.fileName + " is too long. Maximum number of character is: " + (MAX_LISTFILE_LENGTH - 1).ToString () + ". List Mode will be ignored.",
                            "List Filename", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                p.ListParams.enabled = 0;
            }
            else
            {
                Util.General.CharArrayToByteArray (listFilename.ToCharArray (), ref p.ListParams.fileName);
            }
            p.ListParams.saveMode = listParams.saveMode;
            p.ListParams.maxBuffNumEvents = listParams.maxBuffNumEvents;
            p.ListParams.saveMask = listParams.saveMask;
            p.ListParams.enableFakes = listParams.enableFakes;

            // Hardcoded 
            p.ChannelMask = 0;
            // Event aggregation and the other decimal model values are converted to integers
            // through Util.General.DecimalToInt.
            p.EventAggr = Util.General.DecimalToInt(hwParams.EventAggr);
            p.IOlev = hwParams.IOlev;

            // GW (X740-X730 since May 2013)
            if (gwParams.Enabled)
            {
                // Each generic write fills one slot of the three parallel arrays and GWn tells the
                // library how many slots are valid; more than MAX_GW (1000) items index past the
                // arrays and throw IndexOutOfRangeException before any library call.
                GenericWrite[] gwArray = gwParams.Items;

                p.GWn = gwArray.Length;
                for (int i = 0; i < gwArray.Length; ++i)
                {
                    p.GWaddr[i] = (uint)gwArray[i].Address;
                    p.GWdata[i] = (uint)gwArray[i].Data;
                    p.GWmask[i] = (uint)gwArray[i].Mask;
                }
            }
            else
            {
                // Disabled generic writes are sent as a count of 0, with the arrays left zeroed.
                p.GWn = 0;
            }
            


            // Waveform (X740-X730 since May 2013)
            p.WFParams.vp1 = wavParams.vp1;
            p.WFParams.vp2 = wavParams.vp2;
            p.WFParams.dp1 = wavParams.dp1;
            p.WFParams.dp2 = wavParams.dp2;
            p.WFParams.recordLength = Util.General.DecimalToInt(wavParams.recordLength);
            p.WFParams.preTrigger = Util.General.DecimalToInt(wavParams.preTrigger);

            // Monitor output (X740-X730 since May 2013)
            // mop settings sets only the MONITOR OUTPUT Switch
            // which is NOT SUPPORTED in histogram mode
            p.MonOutParams.enabled = (acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram) ? 0 : ((monoutParams.enabled) ? 1 : 0);
            p.MonOutParams.channel = monoutParams.channel;
            p.MonOutParams.probe = monoutParams.mop;

            // Coincidence Parameters (X740-X730 since May 2013)
            Array.Copy (coincParams.channelParameters, p.CoincParams, coincParams.channelParameters.Length);

            // Temperature correction
            TemperatureCorrectionParameters temperatureCorrectionParameters = Brd.temperatureCorrectionParameters;
            // Temperature correction is board-wide in the model, so only slot 0 of
            // TempCorrParameters is set; the other slots keep the disabled defaults.
            p.TempCorrParameters[0].enabled = temperatureCorrectionParameters.enabled ? 1 : 0;
            p.TempCorrParameters[0].LLD = temperatureCorrectionParameters.LLD;
            p.TempCorrParameters[0].ULD = temperatureCorrectionParameters.ULD;

            // Run Specifications
            RunSpecifications runSpecs = Brd.runSpecifications;
            // The run name is copied into the 128-byte buffer from newRunSpecifications, and the
            // three flags become byte 1 or 0.
            Util.General.CharArrayToByteArray (runSpecs.RunName.ToCharArray (), ref p.RunSpecifications.RunName);
            p.RunSpecifications.RunDurationSec = runSpecs.DurationSec;
            p.RunSpecifications.PauseSec = runSpecs.PauseSec;
            p.RunSpecifications.CyclesCount = runSpecs.CyclesCount;
            p.RunSpecifications.ClearHistos = runSpecs.ClearHistos ? (byte)0x01 : (byte)0x00;
            p.RunSpecifications.GPSEnable = runSpecs.GPSEnable ? (byte)0x01 : (byte)0x00;
            p.RunSpecifications.SaveLists = runSpecs.SaveLists ? (byte)0x01 : (byte)0x00;

            //
            // GPIO handling
            //
            GPIOParameters gpioParams = Brd.gpioParameters;
            // Board-wide GPIO settings live only in extra-parameter slot 0; both MAX_GPIO_NUM (2)
            // entries are converted, so gpioParams.GPIOs must hold at least two.
            for (int i = 0; i < MAX_GPIO_NUM; ++i)
            {
                p.DPPParams.X770_extraparameters[0].GPIOConfig.GPIOs[i] = GPIO_MC2toDPPLib (gpioParams.GPIOs[i]);
            }
            p.DPPParams.X770_extraparameters[0].GPIOConfig.GPIOLogic = gpioParams.GPIOLogic;
            // Times are multiplied by MAX_GW (1000) here and divided by 1000.0 in GetConfig, so a
            // TimeWindow of 1.5 goes out as 1500; TransResetPeriod uses the literal 1000 for the
            // same factor.
            p.DPPParams.X770_extraparameters[0].GPIOConfig.TimeWindow = (UInt32)(gpioParams.TimeWindow * MAX_GW);
            p.DPPParams.X770_extraparameters[0].GPIOConfig.TransResetLength = (UInt32)(gpioParams.TransResetLength * MAX_GW);
            p.DPPParams.X770_extraparameters[0].GPIOConfig.TransResetPeriod = gpioParams.TransResetPeriod * 1000;
            p.DPPParams.X770_extraparameters[0].GPIOConfig.TRGControl = gpioParams.TRGControl;

            //
            // Per channel parameters
            //

            for (int i = 0; i < channels.Count; i++)
            {
                // Channel index i maps straight to array slot i, so a board with more than
                // MAX_NUMCHB (16) channels would throw IndexOutOfRangeException in this loop.
                DppParameters Params = channels[i].dppParameters;

                p.PulsePolarity[i] = Params.PulsePolarity;
                // DCoffset is a percentage of the 16-bit range: 50 gives 50 * 65535 / 100 =
                // 32767.5 before DecimalToInt, and GetConfig reverses it with * 100.0 / 65535.
                p.DCoffset[i] = Util.General.DecimalToInt (Params.DCoffset * (UInt16.MaxValue) / 100);  // percentage to int16
                // Timing values are decimals scaled by MAX_GW into integers, so M = 2.5 is sent as
                // 2500; GetConfig divides by 1000.0 to restore them.
                p.DPPParams.M[i] = Util.General.DecimalToInt (Params.M * MAX_GW);
                p.DPPParams.m[i] = Util.General.DecimalToInt (Params.m * MAX_GW);
                p.DPPParams.k[i] = Util.General.DecimalToInt (Params.k * MAX_GW);
                p.DPPParams.b[i] = Util.General.DecimalToInt (Params.b * MAX_GW);
                p.DPPParams.pkho[i] = Util.General.DecimalToInt (Params.pkho * MAX_GW);
                p.DPPParams.blho[i] = Util.General.DecimalToInt (Params.blho * MAX_GW);
                p.DPPParams.trgho[i] = Util.General.DecimalToInt (Params.trgho * MAX_GW);

                // ftd is a percentage of m: ftd 80 with m 2 gives 80 * 2 * 1000 / 100 = 1600, and
                // GetConfig turns 1600 against a stored m of 2000 back into 80.
                p.DPPParams.ftd[i] = Util.General.DecimalToInt (Params.ftd * Params.m * MAX_GW / 100);
                p.DPPParams.a[i] = Util.General.DecimalToInt (Params.a);
                p.DPPParams.thr[i] = Util.General.DecimalToInt (Params.thr);
                p.DPPParams.nsbl[i] = Util.General.DecimalToInt (Params.nsbl);
                p.DPPParams.nspk[i] = Util.General.DecimalToInt (Params.nspk);
                p.DPPParams.dgain[i] = Util.General.DecimalToInt (Params.dgain);
                p.DPPParams.enf[i] = (float)((float)Params.enf);
                p.DPPParams.decimation[i] = Util.General.DecimalToInt (Params.decimation);

                // Enable, threshold and a length scaled by 1000 come from the channel; the minimum
                // length is always 100, replacing the default of 2.
                p.ResetDetector[i].Enabled = (uint)(Params.transistorResetParameters.Enabled ? 1 : 0);
                p.ResetDetector[i].thrhold = (uint)Params.transistorResetParameters.Threshold;
                p.ResetDetector[i].reslength = (uint)(Params.transistorResetParameters.Length * MAX_GW);
                p.ResetDetector[i].reslenmin = 100;

                // trigK receives the same scaled b value as DPPParams.b; TRgain and InputImpedance
                // also come from the channel, while the remaining extra parameters keep their
                // defaults.
                p.DPPParams.X770_extraparameters[i].trigK = Util.General.DecimalToInt (Params.b * MAX_GW);
                p.DPPParams.X770_extraparameters[i].TRgain = (uint)Params.TRGain;
                p.DPPParams.X770_extraparameters[i].InputImpedance = Params.InputImpedance;

                p.DPPParams.blrclip[i] = Params.BaselineClipEnabled ? 1 : 0;
                p.DPPParams.dcomp[i] = Params.FastTriggerCorrectionEnabled ? 1 : 0;

                // Energy skimming is sent as enabled only when the user enabled it and the board
                // is in waveform acquisition mode, otherwise 0; the LLD and ULD limits are copied
                // either way.
                p.DPPParams.enskim[i] = 
                    (Params.energySkimParameters.Enabled 
                    && (acqMode == CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform))
                    ? 1 : 0;

                p.DPPParams.eskimlld[i] = (int)Params.energySkimParameters.LLD;
                p.DPPParams.eskimuld[i] = (int)Params.energySkimParameters.ULD;
                p.DPPParams.trapbsl[i] = (int)Params.BaselineAdjust;

                // Exactly one mode holds: DC when the coupling is DC, transistor reset when it is
                // not DC and reset detection is enabled, AC otherwise; only AC mode sends a
                // nonzero pole-zero value.
                bool DCMode = (Params.InputCoupling == CAENDPP_INCoupling_t.CAENDPP_INCoupling_DC);
                bool TRMode = !DCMode && Params.transistorResetParameters.Enabled;
                bool ACMode = !DCMode && !TRMode;

                p.InputCoupling[i] = Params.InputCoupling;
                // ACPoleZero is a percentage of 4095: 50 gives 50 * 4095 / 100 = 2047.5, truncated
                // by the int cast to 2047, which GetConfig reads back as about 49.98.
                p.DPPParams.pz_dac[i] = (UInt32)(ACMode ? (int)((Params.ACPoleZero * 4095) / 100) : 0);

                GateParameters CHGateParams = channels[i].gateParameters;

                p.GateParams[i].GateEnable = (uint)(CHGateParams.Enabled ? 1 : 0);
                p.GateParams[i].GateLogic = CHGateParams.GateLogic;
                p.GateParams[i].Polarity = CHGateParams.Polarity;
                // Gate shape time is multiplied by 1000 here and divided by 1000.0 in GetConfig.
                p.GateParams[i].ShapeTime = (uint)(CHGateParams.ShapeTime * 1000);
            }

            // Bit i is set for each enabled channel, so channels 0 and 2 give 0b101 = 5; with no
            // channel enabled the mask becomes -1, every bit set, rather than 0.
            int enabledMask = 0;
            for (int i = 0; i < Brd.channels.Count; i++)
            {
                if (Brd.channels[i].enabled)
                {
                    enabledMask |= 1 << i;
                }
            }
            p.ChannelMask = (enabledMask == 0) ? -1 : enabledMask;

            // Running channels are stopped before the configuration is written, and the returned
            // mask records which ones to restart; a negative result is an error and aborts before
            // anything is sent.
            int stoppedMask = StopBoardAcquisition (Brd);
            if (stoppedMask < 0)
            {
                return stoppedMask;
            }

            try
            {
                retV = CAENDPP_SetBoardConfiguration (mHandle, dppLibBid, acqMode, ref p);

                if (retV != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                {
                    // A bad firmware license code gets its own message; every other code is
                    // described through Util.General.getDPPLibErrorDescription.
                    if (retV == (int)CAENDPP_RetCode_t.CAENDPP_RetCode_BadFirmwareLicense)
                    {
                        System.Windows.Forms.MessageBox.Show("The board seems to have an unsupported firmware. You may need to update the board firmware or WelroNor. " +
                            "Check www.vendor.example for latest versions.", "Configuration Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Board configuration failed with error " + retV + ": " + Util.General.getDPPLibErrorDescription((CAENDPP_RetCode_t)retV),
                            "Configuration Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Returning here skips ResumeBoardAcquisition, so the channels stopped above
                    // remain stopped.
                    return retV;
                }

                // Input ranges are set channel by channel after the board configuration, only for
                // enabled channels with a known range on boards that support input ranges.
                for (int i = 0; i < channels.Count; i++)
                {
                    Channel CH = channels[i];
                    DppParameters Params = CH.dppParameters;

                    if (Brd.SupportsInputRange &&
                        Params.InputRange != CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN &&
                        CH.enabled)
                    {
                        // Goes through the static Instance rather than this, so it targets
                        // whichever object Instance holds.
                        retV = Instance.SetInputRange (CH.DPPLibChId, Params.InputRange);
                        if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                        {
                            // On failure the board's first listed input range is tried instead and
                            // written back into the channel's parameters, so the model keeps that
                            // fallback even if it also fails; with no listed ranges only the error
                            // box appears.
                            if (Brd.boardInfo.inputRanges.Count > 0)
                            {
                                InputRange ir = new InputRange (Params.InputRange);
                                System.Windows.Forms.MessageBox.Show ("Error setting Input Range " + ir.ToString () + " for channel " + i
                                                                    + " (" + retV + "). It is possible the board doesn't support it. Will try to use Default Value "
                                                                    + Brd.boardInfo.inputRanges[0].ToString () + ".",
                                                                    "Input Range Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Params.InputRange = Brd.boardInfo.inputRanges[0].ToDPPInputRange ();
                                retV = Instance.SetInputRange (CH.DPPLibChId, Params.InputRange);
                            }
                            if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                            {
                                System.Windows.Forms.MessageBox.Show ("Error setting Input Range for " + CH.ToString () + ": " + retV, "Set Input Range");
                            }
                        }
                    }
                }

                // retV now holds the last input range attempt, or the configuration result if none
                // ran, so an earlier channel's input range failure shows only as a message box; a
                // resume failure replaces retV only while it is 0.
                int resumeRet = ResumeBoardAcquisition (Brd, (UInt32)stoppedMask);
                if (retV == 0 && resumeRet != 0)
                {
                    retV = resumeRet;
                }

                // Both refresh calls run only after the library accepted the configuration,
                // whatever the resume result was.
                AcquisitionSetup.UpdateEditableValueForBoard(Brd);
                welroNorMain.UpdateListModeEnabled();
            }
            catch (Exception ex)
            {
                // Any exception from the library calls or the refresh steps ends up here as -1,
                // and channels stopped earlier are not restarted on this path.
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set Board Configuration");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetBoardConfiguration");
            return retV;
        }

        /// <summary>
        /// Starts every channel through CHANNEL_IDX_ALL; a failure shows a message box and returns
        /// early without the exit log line, and no result reaches the caller.
        /// </summary>
        public void StartAcquisition ()
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StartAcquisition"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_StartAcquisition (mHandle, CHANNEL_IDX_ALL);
                if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                {
                    System.Windows.Forms.MessageBox.Show ("Cannot start Acquisition: ERR " + retV, "Start Acquisition",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Start Acquisition");
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StartAcquisition"); 
        }

        /// <summary>
        /// Stops every channel through CHANNEL_IDX_ALL; as in StartAcquisition(), errors surface
        /// only as message boxes.
        /// </summary>
        public void StopAcquisition ()
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StopAcquisition"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_StopAcquisition (mHandle, CHANNEL_IDX_ALL);
                if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
                {
                    System.Windows.Forms.MessageBox.Show ("Cannot stop Acquisition: ERR " + retV, "Stop Acquisition",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Stop Acquisition");
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StopAcquisition"); 
        }

        // histo[] size shall be: 2^nBits
        public int GetHistogram (int channel, int chLength, out bool acqStatusParam)
        {
            // Reads one channel's current histogram into the static Mc2Settings fields and returns
            // the library code, with acqStatusParam telling whether the channel is still
            // acquiring. UpdateSpectrumFromLibrary copies those shared fields right after the
            // call, and the next call overwrites them.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHistogram"); 
            
            UInt32 counts = 0;
            UInt64 realTime_ns = 0;
            UInt64 deadTime_ns = 0;

            // Only power-of-two sizes from 1024 to 32768 bins are accepted; any other length
            // throws here, outside the try block, before the library is called.
            if (chLength != 1024 && chLength != 2048 && chLength != 4096 &&
                chLength != 8192 && chLength != 16384 && chLength != 32768)
            {
                throw new Exception("Unsupported histogram number of bins.");
            }
            mNumBins = (UInt32)chLength;

            // The buffer is sized to the requested bin count and filled by the library; its length
            // decides how many bins are copied into Mc2Settings below.
            UInt32[] histo = new UInt32[mNumBins];
            
            // Starts as Stopped, so if the call throws, acqStatusParam reports that the channel is
            // not acquiring.
            CAENDPP_AcqStatus_t acqStatus = CAENDPP_AcqStatus_t.CAENDPP_AcqStatus_Stopped;
            int retV = 0;

            try
            {
                retV = CAENDPP_GetCurrentHistogram(mHandle, channel, histo, ref counts, ref realTime_ns, ref deadTime_ns, ref acqStatus);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get Current Histogram");
                retV = -1;
            }

            // Any status other than Stopped, including Unknown, counts as acquiring.
            if (acqStatus == CAENDPP_AcqStatus_t.CAENDPP_AcqStatus_Stopped)
            {
                acqStatusParam = false;
            }
            else
            {
                acqStatusParam = true;
            }

            // Dead time is clamped to real time, so the stored dead time never exceeds the stored
            // real time.
            if (deadTime_ns > realTime_ns)
            {
                deadTime_ns = realTime_ns;
            }

            // Nanoseconds become seconds: 2 500 000 000 ns gives 2.5.
            Mc2Settings.realTime = (realTime_ns) / (Math.Pow (10, 9));
            Mc2Settings.deadTime = (deadTime_ns) / (Math.Pow (10, 9));

            Mc2Settings.histoCounts = counts;
            // The shared list is rebuilt with one point per bin, x being the bin index and y its
            // count.
            Mc2Settings.histogramFromDevice.Clear();

            // copying xValues and yValues from "histo" UInt32[]
            for (int i = 0; i < mNumBins; i++)
            {
                Mc2Settings.histogramFromDevice.Add((double)i, (double)histo[i]);
            }

            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHistogram"); 

            return retV;
        }

        /// <summary>
        /// Asks the library for one channel's acquisition state through a pointer to a local. A
        /// nonzero code is turned into an exception and caught here, so the caller gets no error
        /// code, only a message box and whatever acq holds, which starts as Unknown.
        /// </summary>
        public unsafe CAENDPP_AcqStatus_t IsChannelAcquiring (int dppLibChId)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> IsChannelAcquiring"); 
            int ret = 0;
            CAENDPP_AcqStatus_t acq = CAENDPP_AcqStatus_t.CAENDPP_AcqStatus_Unknown;

            try
            {
                ret = CAENDPP_IsChannelAcquiring (mHandle,  dppLibChId, &acq);
                if(ret != 0)
                    throw new Exception("Error Getting Channel Acquisition Status: "+ ret);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get Channel Acquisition Status");
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- IsChannelAcquiring"); 
            return acq;
        }

        /// <summary>
        /// Describes one parameter of one channel; the values array is preallocated to MAX_INRANGES
        /// (15) doubles for the library to fill. Any failure shows a message box, sets info to null
        /// and returns -100, so callers must check the result before using info.
        /// </summary>
        public int GetParameterInfo(int dppLibChId, CAENDPP_ParamID_t param, out ParameterInfo info)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> IsChannelAcquiring"); 
            int ret = 0;
            CAENDPP_ParamInfo_t cInfo = new CAENDPP_ParamInfo_t();
            cInfo.values = new double[MAX_INRANGES];
            
            try
            {
                ret = CAENDPP_GetParameterInfo(mHandle, dppLibChId, param, ref cInfo);
                if (ret != 0)
                    throw new Exception("Error Getting Parameter Info (CH=" + dppLibChId + ", PARAM=" + param + "): " + ret);
                info = new ParameterInfo(cInfo);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Get Channel Acquisition Status");
                info = null;
                ret = -100;
            }

            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- IsChannelAcquiring");
            return ret;
        }
        
        /// <summary>
        /// Unlike most wrappers this one throws SystemException: CommandNotAllowed produces a
        /// message about running acquisition, any other non-OK code carries the library's error
        /// description.
        /// </summary>
        public void BoardADCCalibration(Board brd)
        {
            int ret = CAENDPP_BoardADCCalibration(mHandle, brd.DPPLibBid);
           
            if (ret == (int)CAENDPP_RetCode_t.CAENDPP_RetCode_CommandNotAllowed)
            {
                throw new SystemException(brd.boardName + ": Can't calibrate ADC while acquisition is running.");
            }
            else if (ret != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new SystemException("CAENDPP_BoardADCCalibration failed for board " + brd.boardName + " with error " + ret + ": " + Util.General.getDPPLibErrorDescription(ret));
            }

        }

        /// <summary>
        /// Returns true when the library reports a nonzero acquiring flag; a non-OK code throws
        /// SystemException with the texts below.
        /// </summary>
        public bool IsBoardAcquiring(Board brd)
        {
            int acq = 0;
            int ret = CAENDPP_IsBoardAcquiring(mHandle, brd.DPPLibBid, ref acq);

            if (ret == (int)CAENDPP_RetCode_t.CAENDPP_RetCode_CommandNotAllowed)
            {
                throw new SystemException(brd.boardName + ": Can't calibrate ADC while acquisition is running.");
            }
            else if (ret != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new SystemException("CAENDPP_BoardADCCalibration failed for board " + brd.boardName + " with error " + ret + ": " + Util.General.getDPPLibErrorDescription(ret));
            }

            return acq != 0;
        }

        /// <summary>
        /// temp is preset to 0 to satisfy the out parameter before the library writes it;
        /// CommandNotAllowed and other non-OK codes throw SystemException with different messages.
        /// </summary>
        public void GetChannelTemperature(Channel channel, out double temp)
        {
            temp = 0;
            int ret = CAENDPP_GetChannelTemperature(mHandle, channel.DPPLibChId, ref temp);

            if (ret == (int)CAENDPP_RetCode_t.CAENDPP_RetCode_CommandNotAllowed)
            {
                throw new SystemException(channel.board.boardName + " - " + channel.ToString() + ": Can't get ADC temperature while acquisition is running.");
            }
            else if (ret != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new SystemException("CAENDPP_GetChannelTemperature failed for channel " + channel.board.boardName + " - " + channel.ToString() + " with error " + ret + ": " + Util.General.getDPPLibErrorDescription(ret));
            }
        }

        /// <summary>
        /// Fills a DAQ information struct for one channel and throws SystemException on any non-OK
        /// code.
        /// </summary>
        public CAENDPP_DAQInfo_t GetDAQInfo(Channel channel)
        {
            CAENDPP_DAQInfo_t daq = new CAENDPP_DAQInfo_t();
            int ret = CAENDPP_GetDAQInfo(mHandle, channel.DPPLibChId, ref daq);
            if (ret != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new SystemException("CAENDPP_GetDAQInfo failed for channel " + channel.board.boardName + " - " + channel.ToString() + " with error " + ret + ": " + Util.General.getDPPLibErrorDescription(ret));
            }
            return daq;
        }

        /// <summary>
        /// Returns OK whenever it returns at all, because every other code throws.
        /// </summary>
        public int ResetConfiguration(Board board)
        {
            int ret = CAENDPP_ResetConfiguration(mHandle, board.DPPLibBid);
            if (ret != (int)CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                throw new SystemException("CAENDPP_ResetConfiguration failed for board " + board.boardName + " with error " + ret + ": " + Util.General.getDPPLibErrorDescription(ret));
            }
            return ret;
        }

        /// <summary>
        /// Refreshes a Spectrum from the board: the spectrum's current list length picks the bin
        /// count, GetHistogram fills Mc2Settings, and the times, counts, a copy of the shared
        /// histogram and the running flag are copied into the spectrum and its channel. Returns -1
        /// for a null spectrum, -2 for a spectrum without channel, or the library code.
        /// </summary>
        public int UpdateSpectrumFromLibrary (Spectrum spect)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> UpdateSpectrumFromLibrary");  
            int retV = 0;
            if (spect == null)
            {
                System.Windows.Forms.MessageBox.Show ("Cannot update Histogram from Device: Invalid spectrum", "Update Spectrum");
                return -1;
            }

            if (spect.channel == null)
            {
                System.Windows.Forms.MessageBox.Show ("Cannot update Histogram from Device: Invalid spectrum", "Update Spectrum");
                return -2;
            }

            // The bin count comes from the spectrum's existing list, so it must already be one of
            // the sizes GetHistogram accepts; otherwise GetHistogram throws and nothing here
            // catches it.
            int chLength = spect.spectrumList.Count;
            bool acqStatusParam;
            retV = GetHistogram (spect.channel.DPPLibChId, chLength, out acqStatusParam);
            if (retV != (int) CAENDPP_RetCode_t.CAENDPP_RetCode_OK)
            {
                System.Windows.Forms.MessageBox.Show ("GetHistogram failed with error " + retV + ": " + Util.General.getDPPLibErrorDescription (retV),
                                                        "Update Spectrum");
                return retV;
            }

            spect.realTime = Mc2Settings.realTime;
            spect.deadTime = Mc2Settings.deadTime;
            spect.histoCounts = Mc2Settings.histoCounts;
            spect.spectrumList.Clear();
            // Clone gives the spectrum its own list, so the next GetHistogram clearing the shared
            // list does not empty it.
            spect.spectrumList = Mc2Settings.histogramFromDevice.Clone();
            spect.channel.acqState = acqStatusParam;
            spect.Running = acqStatusParam;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- UpdateSpectrumFromLibrary"); 
            return retV;
        }

        /// <summary>
        /// Loads a histogram into the library for one channel: the counts are copied into an array,
        /// the times converted from seconds to nanoseconds, and the array pinned while the native
        /// call reads it. Returns the library code, or -1 on exception.
        /// </summary>
        public unsafe int SetHistogram(int channel, double realTime, double deadTime, List<UInt32> yValues)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetHistogram");             
            mNumBins = (uint)yValues.Count;

            UInt32[] yBuffer = new UInt32[(int)mNumBins];
            UInt64 timeConstant = 1000000000;
            
            // 1.5 s becomes 1 500 000 000 ns; the cast to UInt64 drops any fraction of a
            // nanosecond.
            UInt64 realTime_ns = (UInt64)(realTime * timeConstant);
            UInt64 deadTime_ns = (UInt64)(deadTime * timeConstant);

            int retV;
            for (int i = 0; i < mNumBins; i++)
            {
                yBuffer[i] = yValues[i]; // setting the spectrum counts to be sent to the board
            }
            retV = 0;
            try
            {
                // fixed pins yBuffer so the garbage collector cannot move it while the library
                // holds the pointer.
                fixed (UInt32* her = yBuffer)
                {
                    // Always writes to histogram slot HistoIndex, which is 0.
                    retV = CAENDPP_SetHistogram(mHandle, channel, HistoIndex, realTime_ns, deadTime_ns, mNumBins, her);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set Histogram");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetHistogram"); 
            return retV;
        }
        //
        // Connection
        //
        public int ConnectTheDevice (CAENDPP_ConnectionParams_t connParam, out int dppLibId)
        {
            // Adds a board to the library instance and reports its library id through dppLibId. If
            // the call throws, dppLibId stays -1 and -1 is returned; otherwise dppLibId receives
            // whatever the library wrote into tmp and the library's code is returned.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> ConnectTheDevice"); 
            int retV = 0;
            dppLibId = -1;
            int tmp = -2;

            try
            {
                retV = CAENDPP_AddBoard (mHandle, connParam, ref tmp);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Add Board");
                return -1;
            }

            dppLibId = tmp;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- ConnectTheDevice"); 
            return retV;
        }

        /// <summary>
        /// Attaches to a remote library instance: the address text is copied into a MAX_NUMCHB (16)
        /// byte buffer, both buffers are pinned for the native call, and the returned code reaches
        /// the remote constructor. When no board is reported, mHandle and boardIds are left
        /// unchanged and only that code tells the outcome.
        /// </summary>
        private unsafe CAENDPP_RetCode_t AttachRemoteInstance (string IPs, UInt16 port, out int[] boardIds)
        {
            boardIds = null;
            int err;

            try
            {
                byte[] IP = new byte [MAX_NUMCHB];
                Util.General.CharArrayToByteArray (IPs.ToCharArray (), ref IP);

                int handle;
                int numBrd;
                // Room for up to 20 board ids written by the library; only the first numBrd are
                // copied out.
                int[] ids = new int[20];

                fixed (byte* her1 = IP)
                {
                    fixed (int* her2 = ids)
                    {
                        err = CAENDPP_AttachBoards (her1, port, &handle, &numBrd, her2);
                    }
                }
                if (numBrd > 0)
                {
                    // The remote handle replaces the local one only when at least one board was
                    // reported.
                    mHandle = handle;
                    boardIds = new int[numBrd];
                    Array.Copy ((Array)ids, (Array)boardIds, numBrd);
                }
            }
            catch(Exception ex)
            {
                // Exceptions map to GenericError, which the constructor reports as a failed
                // attach.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Attach Remote Instance");
                return CAENDPP_RetCode_t.CAENDPP_RetCode_GenericError;
            }
            return (CAENDPP_RetCode_t)err;
        }

        //
        // Logger tools
        //
        private void SetLoggerSeverityMask(int mask)
        {
            // Any nonzero library code becomes an exception carrying the requested mask.
            if (CAENDPP_SetLoggerSeverityMask(mHandle, mask) != 0)
            {
                throw new Exception("Can't set logger severity mask to " + mask);
            }
        }

        /// <summary>
        /// mask is preset to 0 for the out parameter; a nonzero library code throws.
        /// </summary>
        private void GetLoggerSeverityMask(out int mask)
        {
            mask = 0;

            if (CAENDPP_GetLoggerSeverityMask(mHandle, ref mask) != 0)
            {
                throw new Exception("Can't get logger severity mask.");
            }
        }

        //
        // Connection
        //

        public void CloseConnection()
        {
            // Ends the library instance behind mHandle; the field keeps its old value afterwards,
            // and a thrown call only shows a message box.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> CloseConnection");
            try
            {
                
                CAENDPP_EndLibrary(mHandle);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Close Connection");
            }
        }

        //
        // Library tools
        //
        private CAENDPP_RetCode_t InitLibrary()
        {
            // Opens a local library instance, writing the handle into mHandle by ref, with a
            // logger mask taken from the CAEN_LOG_LEVEL environment variable.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StartConnection");
            int ret = 0;
            string logLevelStr = System.Environment.GetEnvironmentVariable("CAEN_LOG_LEVEL");
            int logLevel = 0;

            try
            {
                if (logLevelStr != null)
                {
                    // The variable holds a level count n, turned into a mask of the lowest n bits:
                    // 2 gives (1 << 2) - 1 = 3, error and warning; 5 gives 31, clamped to
                    // DPPLIB_LOGMASK_ALL = 15; 0 gives 0.
                    Int32 pow = Int32.Parse(logLevelStr);
                    logLevel = (1 << pow) - 1;

                    if (logLevel < 0)
                        logLevel = 0;

                    if (logLevel > DPPLIB_LOGMASK_ALL)
                        logLevel = DPPLIB_LOGMASK_ALL;
                }
            }
            catch(OverflowException)
            {
            }
            catch(FormatException)
            {
            }

            // An unset variable, or text that fails to parse as an Int32, leaves logLevel at 0, so
            // library logging stays off.
            try
            {
                // Exceptions, such as a missing DLL, become -1, which the local constructor turns
                // into its init exception.
                ret = (int)CAENDPP_InitLibrary(ref mHandle, logLevel);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Start Connection");
                ret = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StartConnection"); 
            return (CAENDPP_RetCode_t)ret;
        }

        
        //
        // HV methods
        //
        public int GetHVChannelConfiguration(int boardId, int channelId, out string[] resultout)
        {
            // Reads an HV channel configuration and returns five strings in the fixed order VSet,
            // ISet, VMax, RampUp, RampDown. The strings are built even when the call fails, from
            // whatever the struct holds, so callers must check the returned code.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHVChannelConfiguration"); 
            CAENDPP_HVChannelConfig_t res = new CAENDPP_HVChannelConfig_t();
            int retV = 0;

            try
            {
                retV = CAENDPP_GetHVChannelConfiguration(mHandle, boardId, channelId, ref res);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get HV Channel Configuration");
                retV = -1;
            }

            string[] result = new string[5];            // put data in this array

            result[0] = res.VSet.ToString();
            result[1] = res.ISet.ToString();
            result[2] = res.VMax.ToString();
            result[3] = res.RampUp.ToString();
            result[4] = res.RampDown.ToString ();

            resultout = result;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHVChannelConfiguration"); 
            return retV;
        }

        /// <summary>
        /// Fallback HV settings: zero voltage and current, ramped power-down, ramp down 1, ramp up
        /// 10 and VMax 10.
        /// </summary>
        private static CAENDPP_HVChannelConfig_t getDefaultHVConfig()
        {
          return new CAENDPP_HVChannelConfig_t(){ ISet = 0.0, VSet = 0.0, PWDownMode = CAENDPP_PWDownMode_t.CAENDPP_PWDownMode_Ramp, RampDown = 1.0, RampUp = 10.0, VMax = 10.0 };
        }

        /// <summary>
        /// Struct-returning variant: any nonzero code, including -1 from an exception, replaces the
        /// result with getDefaultHVConfig, so the caller cannot tell a value read from the board
        /// from the fallback.
        /// </summary>
        public CAENDPP_HVChannelConfig_t GetHVChannelConfiguration (int boardId, int channelId)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHVChannelConfiguration");
            CAENDPP_HVChannelConfig_t hvconfig = new CAENDPP_HVChannelConfig_t();
            int retV = 0;

            try
            {
                retV = CAENDPP_GetHVChannelConfiguration(mHandle, boardId, channelId, ref hvconfig);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Get HV Channel Configuration");
                retV = -1;
            }
            if (retV != 0)
            {
                hvconfig = getDefaultHVConfig();
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHVChannelConfiguration");
            return hvconfig;
        }

        /// <summary>
        /// Sends the configuration by value; returns the library code, or -1 on exception.
        /// </summary>
        public int SetHVChannelConfiguration(int boardId, int channelId, CAENDPP_HVChannelConfig_t config)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetHVChannelConfiguration"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_SetHVChannelConfiguration(mHandle, boardId, channelId, config);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set HV Channel Configuration");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetHVChannelConfiguration"); 
            return retV;
        }

        /// <summary>
        /// Sets the maximum voltage of one HV channel; returns the library code, or -1 on
        /// exception.
        /// </summary>
        public int SetHVChannelVMax(int boardId, int channelId, double vMax)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetHVChannelVMax"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_SetHVChannelVMax(mHandle, boardId, channelId, vMax);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set HVC hannel VMax");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetHVChannelVMax"); 
            return retV;
        }

        /// <summary>
        /// The library writes the voltage and current monitor readings through pointers to locals,
        /// which are then copied to the out parameters; after an exception both stay 0.
        /// </summary>
        public unsafe int ReadHVChannelMonitoring(int boardId, int channelId, out double vmonout, out double imonout)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> ReadHVChannelMonitoring"); 
            double vmon = 0;
            double imon = 0;
            int retV = 0;
            try
            {
                retV = CAENDPP_ReadHVChannelMonitoring(mHandle, boardId, channelId, &vmon, &imon);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Read HV Channel Monitoring");
                retV = -1;
            }
            vmonout = vmon;
            imonout = imon;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- ReadHVChannelMonitoring"); 
            return retV;
        }

        /// <summary>
        /// UInt16.MaxValue marks an unknown status and is placed in status on any nonzero code,
        /// including -1 from an exception.
        /// </summary>
        public unsafe int GetHVChannelStatus(int boardId, int channelId, out UInt16 status)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHVChannelStatus"); 
            UInt16 hvStatus = UInt16.MaxValue;
            int retV = 0;
            try
            {
                retV = CAENDPP_GetHVChannelStatus(mHandle, boardId, channelId, &hvStatus);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get HV Channel Status");
                retV = -1;
            }
            if (retV != 0)
            {
                status = UInt16.MaxValue;
            }
            else
            {
                status = hvStatus;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHVChannelStatus"); 
            return retV;
        }

        /// <summary>
        /// The library writes the status text into a 100-byte buffer pinned for the call; the bytes
        /// are decoded as ASCII with every NUL removed, and any failure returns the text UNKNOWN
        /// instead.
        /// </summary>
        public unsafe string GetHVStatusString(Board brd, UInt16 status)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHVStatusString"); 
            int retV = 0;
            byte[] statusString = new byte[MAX_HVSTATUS_LENGTH];

            try
            {
                fixed (byte* her = statusString)
                {
                    retV = CAENDPP_GetHVStatusString(mHandle, brd.DPPLibBid, status, her);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get HV Status String");
                retV = -1;
            }
            if (retV != 0)
            {
                return "UNKNOWN";
            }

            string tmp = System.Text.Encoding.ASCII.GetString(statusString).Replace ("\0", "");
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHVStatusString"); 
            return tmp;
        }

        /// <summary>
        /// on receives the local any, which is preset to 3, so after a thrown call it reads 3
        /// rather than 0 or 1.
        /// </summary>
        public unsafe int GetHVChannelPowerOn(int boardId, int channelId, out uint on)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetHVChannelPowerOn"); 
            uint any = 0x3;
            int retV = 0;
            try
            {
                retV = CAENDPP_GetHVChannelPowerOn(mHandle, boardId, channelId, &any);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get HV Channel Power On");
                retV = -1;
            }
            on = any;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetHVChannelPowerOn"); 
            return retV;
        }

        /// <summary>
        /// Switches an HV channel using the given integer; returns the library code, or -1 on
        /// exception.
        /// </summary>
        public int SetHVChannelPowerOn(int boardId, int channelId, int on)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetHVChannelPowerOn"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_SetHVChannelPowerOn(mHandle, boardId, channelId, on);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set HV Channel Power On");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetHVChannelPowerOn"); 
            return retV;
        }

        /// <summary>
        /// Clears one channel's current histogram; returns the library code, or -1 on exception.
        /// </summary>
        public int ClearCurrentHistogram(int channel)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> ClearCurrentHistogram"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_ClearCurrentHistogram(mHandle, channel);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Clear Current Histogram");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- ClearCurrentHistogram"); 
            return retV;
        }
                       
        //
        // X730 - X740
        //
        public int GetAcqStats (Channel CH, out statistics_t statsOut)
        {
            // Reads acquisition statistics for one channel; retV starts at -1, so a thrown call
            // returns -1 together with the default statistics struct.
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetAcqStats");
            int channel = CH.DPPLibChId;
            statistics_t stats = new statistics_t ();

            int retV = -1;
            try
            {
                retV = CAENDPP_GetAcqStats (mHandle, channel, ref stats);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get Acquisition Stats");
            }

            statsOut = stats;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetAcqStats"); 
            return retV;
        }

        /// <summary>
        /// Reads one waveform of a running channel into the four shared trace buffers in
        /// Mc2Settings and stores the sample count and sample period there. Returns 1 when samples
        /// arrived, 0 when none did or the channel is not running, a library error code, or -200,
        /// -300 or -201 for an unset record length, a null channel, or trace lists not holding
        /// exactly two analog and two digital buffers.
        /// </summary>
        public unsafe int GetWaveform(Channel CH, bool auto = false)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetWaveform"); 
            // GetConfig must run first: it sets recordLength and allocates the trace buffers the
            // library writes into.
            if(Mc2Settings.recordLength <= 0)
            {
                return -200;
            }
            if(CH == null)
            {
                return -300;
            }
            int channel = CH.DPPLibChId;

            int retV = 0;
            UInt32 ns = 0;
            double tsample = 0d;

            if (Mc2Settings.anologTraces.Count != 2 || Mc2Settings.digitalTraces.Count != 2)
            {
                return -201;
            }

            short[] anaTrace1 = Mc2Settings.anologTraces[0];
            short[] anaTrace2 = Mc2Settings.anologTraces[1];
            byte[] digTrace1 = Mc2Settings.digitalTraces[0];
            byte[] digTrace2 = Mc2Settings.digitalTraces[1];

            // The auto flag reaches the library as the short 1 or 0.
            short AUTO = (short)(auto ? 1 : 0);
            // Retries up to MIN_ADCNBITS (10) times until the library reports a nonzero sample
            // count, checking before each attempt that the channel is still running.
            for (int numOfTries = 0; numOfTries < MIN_ADCNBITS; numOfTries++)
            {
                // All four buffers are pinned for the native call; GetConfig sizes each of them to
                // the record length.
                fixed (short* aT1 = anaTrace1, aT2 = anaTrace2)
                {
                    fixed (byte* dT1 = digTrace1, dT2 = digTrace2)
                    {
                        // Stops as soon as the channel is not running and returns 0, the same
                        // result as an attempt that yields no samples.
                        if (Instance.IsChannelAcquiring(channel) != CAENDPP_AcqStatus_t.CAENDPP_AcqStatus_Running)
                            return 0;

                        retV = CAENDPP_GetWaveform(mHandle, channel, AUTO, aT1, aT2, dT1, dT2, &ns, &tsample);
                        // The sample count and period are stored after every attempt, including
                        // one that returns an error.
                        Mc2Settings.NS = ns;
                        Mc2Settings.tsample = tsample;

                        if (retV != 0)
                        {
                            return retV;
                        }
                    }
                }
                if (ns > 0)
                {
                    break;
                }
            }

            int waveformReady = 0;
            if (ns > 0)
            {
                waveformReady = 1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetWaveform"); 
            return waveformReady;
        }

        /// <summary>
        /// Reads a board's configuration into a default struct, caches the record length and probe
        /// choices in Mc2Settings, resizes the shared trace buffers when needed, and rewrites every
        /// board-wide and per-channel model object, reversing the scalings SetBoardConfiguration
        /// applies. The model copy runs whatever retV is, and retV is returned at the end; a null
        /// board returns -1.
        /// </summary>
        public int GetConfig (Board Brd)
        {
            if (Brd == null)
            {
                return -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetConfig"); 
            int dppLibBid = Brd.DPPLibBid;
            // Allocated with defaults and full-length arrays so the library has buffers to fill;
            // the acquisition mode starts as Waveform.
            CAENDPP_DgtzParams_t retDGp = allocateDgtzParameters ();
            CAENDPP_AcqMode_t retAMode = CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform;
            int retV = 0;

            try
            {
                retV = CAENDPP_GetBoardConfiguration (mHandle, dppLibBid, ref retAMode, ref retDGp);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get Board Configuration");
                retV = -1;
            }
            // Record length and probe selections are cached in static Mc2Settings for later
            // waveform reads; the analog probes are stored together with the board info.
            Mc2Settings.recordLength = retDGp.WFParams.recordLength;
            Mc2Settings.SetAnalogTrace1(retDGp.WFParams.vp1, Brd.boardInfo);
            Mc2Settings.SetAnalogTrace2(retDGp.WFParams.vp2, Brd.boardInfo);
            Mc2Settings.digitalTrace1 = retDGp.WFParams.dp1;
            Mc2Settings.digitalTrace2 = retDGp.WFParams.dp2;

            // Trace buffers are reallocated when missing or when the record length no longer
            // matches the first analog buffer, so a record length of 50000 gives four arrays of
            // 50000 elements.
            bool renewtraces = false;
            if (Mc2Settings.anologTraces.Count == 0 || Mc2Settings.digitalTraces.Count == 0)
            {
                renewtraces = true;
            }
            else if (Mc2Settings.recordLength != Mc2Settings.anologTraces[0].Length)
            {
                renewtraces = true;
            }
            if (renewtraces)
            {
                short[] aTrace1 = new short[Mc2Settings.recordLength];
                short[] aTrace2 = new short[Mc2Settings.recordLength];
                byte[] dTrace1 = new byte[Mc2Settings.recordLength];
                byte[] dTrace2 = new byte[Mc2Settings.recordLength];
                Mc2Settings.anologTraces.Clear();
                Mc2Settings.anologTraces.Add(aTrace1);
                Mc2Settings.anologTraces.Add(aTrace2);
                Mc2Settings.digitalTraces.Clear();
                Mc2Settings.digitalTraces.Add(dTrace1);
                Mc2Settings.digitalTraces.Add(dTrace2);
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetConfig"); 
            // setting mc2 Parameters with values read from board


            ListParameters listParams = Brd.listParameters;
            HardcodedParameters hwParams = Brd.hardcodedParameters;
            WaveformParameters wavParams = Brd.waveformParameters;
            MonOutParameters monoutParams = Brd.monOutParameters;
            CoincidenceParameters coincParams = Brd.coincidenceParameters;

            TemperatureCorrectionParameters temperatureCorrectionParameters = Brd.temperatureCorrectionParameters;
            RunSpecifications runSpecs = Brd.runSpecifications;
            GPIOParameters gpioParams = Brd.gpioParameters;
            GenericWriteParameters gwParams = Brd.gwParameters;
            List<Channel> channels = Brd.channels;

            // List Params
            listParams.enabled = retDGp.ListParams.enabled;
            listParams.fileName = Util.General.ByteArrayToString (retDGp.ListParams.fileName);
            listParams.saveMode = retDGp.ListParams.saveMode;
            listParams.maxBuffNumEvents = retDGp.ListParams.maxBuffNumEvents;
            listParams.saveMask = retDGp.ListParams.saveMask;
            listParams.enableFakes = retDGp.ListParams.enableFakes;

            // Hardcoded
            hwParams.acqMode = retAMode;
            hwParams.EventAggr = (decimal)retDGp.EventAggr;
            hwParams.IOlev = retDGp.IOlev;

            // GW (X740-X730 since May 2013)
            gwParams.ClearItems();
            // Generic writes count as enabled only when the board returns at least one, and the
            // list is rebuilt from the first GWn slots.
            gwParams.Enabled = (retDGp.GWn > 0);
            for(int i = 0; i < retDGp.GWn; ++i)
            {
                gwParams.AddGenericWrite(new GenericWrite(retDGp.GWaddr[i], retDGp.GWdata[i], retDGp.GWmask[i]));
            }

            // Waveform (X740-X730 since May 2013)
            wavParams.vp1 = retDGp.WFParams.vp1;
            wavParams.vp2 = retDGp.WFParams.vp2;
            wavParams.dp1 = retDGp.WFParams.dp1;
            wavParams.dp2 = retDGp.WFParams.dp2;
            wavParams.recordLength = (decimal)retDGp.WFParams.recordLength;
            wavParams.preTrigger = (decimal)retDGp.WFParams.preTrigger;

            monoutParams.channel = retDGp.MonOutParams.channel;
            monoutParams.mop = retDGp.MonOutParams.probe;
            monoutParams.enabled = false; // Monitor output switch is never read from the board, but always comes disabled

            // Coincidence Parameters (X740-X730 since May 2013)
            Array.Copy(retDGp.CoincParams, coincParams.channelParameters, coincParams.channelParameters.Length);

            // Temperature correction
            temperatureCorrectionParameters.enabled = (retDGp.TempCorrParameters[0].enabled == 1 ? true : false);
            // Only slot 0 of the temperature correction array is read, matching how it is written;
            // enabled is true only for the value 1.
            temperatureCorrectionParameters.LLD = retDGp.TempCorrParameters[0].LLD;
            temperatureCorrectionParameters.ULD = retDGp.TempCorrParameters[0].ULD;

            // Run Specifications
            runSpecs.RunName = Util.General.ByteArrayToString (retDGp.RunSpecifications.RunName);
            runSpecs.DurationSec = retDGp.RunSpecifications.RunDurationSec;
            runSpecs.PauseSec = retDGp.RunSpecifications.PauseSec;
            runSpecs.CyclesCount = retDGp.RunSpecifications.CyclesCount;
            // Each run flag is true only when its byte equals 1.
            runSpecs.ClearHistos = (retDGp.RunSpecifications.ClearHistos == 0x01 ? true : false);
            runSpecs.GPSEnable = (retDGp.RunSpecifications.GPSEnable == 0x01 ? true : false);
            runSpecs.SaveLists = (retDGp.RunSpecifications.SaveLists == 0x01 ? true : false);

            //
            // GPIO handling
            //
            for (int i = 0; i < MAX_GPIO_NUM; i++)
            {
                // GPIO settings come from extra-parameter slot 0 and are converted back with
                // GPIO_DPPLibToMC2.
                gpioParams.GPIOs [i] = GPIO_DPPLibToMC2 (retDGp.DPPParams.X770_extraparameters [0].GPIOConfig.GPIOs [i]);
            }
            gpioParams.GPIOLogic = retDGp.DPPParams.X770_extraparameters[0].GPIOConfig.GPIOLogic;
            // Times are divided by 1000.0 back into decimals, so 1500 becomes 1.5;
            // TransResetPeriod uses integer division, so 2500 becomes 2.
            gpioParams.TimeWindow = (decimal)(retDGp.DPPParams.X770_extraparameters[0].GPIOConfig.TimeWindow / 1000.0);
            gpioParams.TransResetLength = (decimal)(retDGp.DPPParams.X770_extraparameters[0].GPIOConfig.TransResetLength / 1000.0);
            gpioParams.TransResetPeriod = (retDGp.DPPParams.X770_extraparameters[0].GPIOConfig.TransResetPeriod / 1000);
            gpioParams.TRGControl = retDGp.DPPParams.X770_extraparameters[0].GPIOConfig.TRGControl;

            // Channels params
            for (int i = 0; i < channels.Count; i++)
            {
                // Bit i of ChannelMask sets channel i's enabled flag: a mask of 5 enables channels
                // 0 and 2, and -1 enables every channel.
                channels [i].enabled = (((retDGp.ChannelMask >> i) & 0x01) == 0x01);

                DppParameters Params = channels [i].dppParameters;

                Params.PulsePolarity = retDGp.PulsePolarity [i];
                // The offset goes back to a percentage: 32767 gives 32767 * 100.0 / 65535, just
                // under 50.
                Params.DCoffset = (decimal)(retDGp.DCoffset [i] * 100.0 / UInt16.MaxValue); // percentage from int16
                // Scaled timings are divided by 1000.0, so 2500 becomes 2.5.
                Params.M = (decimal)(retDGp.DPPParams.M [i] / 1000.0);
                Params.m = (decimal)(retDGp.DPPParams.m [i] / 1000.0);
                Params.k = (decimal)(retDGp.DPPParams.k [i] / 1000.0);
                Params.b = (decimal)(retDGp.DPPParams.b[i] / 1000.0);
                Params.pkho = (decimal)(retDGp.DPPParams.pkho [i] / 1000.0);
                Params.blho = (decimal)(retDGp.DPPParams.blho [i] / 1000.0);
                Params.trgho = (decimal)(retDGp.DPPParams.trgho [i] / 1000.0);

                // From length based percentage to absolute percentage
                Params.ftd = (decimal)((retDGp.DPPParams.m [i] == 0) ? 0 : ((retDGp.DPPParams.ftd [i] * 100.0) / retDGp.DPPParams.m [i]));

                Params.a = (decimal)retDGp.DPPParams.a [i];
                Params.thr = (decimal)retDGp.DPPParams.thr [i];
                Params.nsbl = (decimal)retDGp.DPPParams.nsbl [i];
                Params.nspk = (decimal)retDGp.DPPParams.nspk [i];
                Params.dgain = (decimal)retDGp.DPPParams.dgain [i];
                Params.enf = (decimal)retDGp.DPPParams.enf [i];
                Params.decimation = (decimal)retDGp.DPPParams.decimation [i];

                // Reset detection counts as enabled for any nonzero value, unlike the flags below
                // that need exactly 1.
                Params.transistorResetParameters.Enabled = (retDGp.ResetDetector[i].Enabled == 0x00) ? false : true;
                Params.transistorResetParameters.Threshold = (decimal) retDGp.ResetDetector [i].thrhold;
                Params.transistorResetParameters.Length = (decimal)(retDGp.ResetDetector[i].reslength / 1000.0);

                Params.TRGain = (int)retDGp.DPPParams.X770_extraparameters [i].TRgain;
                Params.InputImpedance = retDGp.DPPParams.X770_extraparameters [i].InputImpedance;

                Params.BaselineClipEnabled = (((retDGp.DPPParams.blrclip[i] == 0x01) ? true : false));
                Params.FastTriggerCorrectionEnabled = (((retDGp.DPPParams.dcomp[i] == 0x01) ? true : false));

                Params.energySkimParameters.Enabled = ((retDGp.DPPParams.enskim [i] == 0x01) ? true : false);
                Params.energySkimParameters.LLD = (decimal)retDGp.DPPParams.eskimlld [i];
                Params.energySkimParameters.ULD = (decimal)retDGp.DPPParams.eskimuld [i];

                Params.BaselineAdjust = (decimal)retDGp.DPPParams.trapbsl[i];

                // The pole-zero DAC goes back to a percentage of 4095: 2047 gives about 49.98.
                Params.ACPoleZero = (decimal)((retDGp.DPPParams.pz_dac[i] * 100.0) / 4095.0);
                Params.InputCoupling = retDGp.InputCoupling[i];

                GateParameters GateParams = channels [i].gateParameters;

                GateParams.Enabled = ((retDGp.GateParams[i].GateEnable == 0) ? false : true);
                GateParams.GateLogic = retDGp.GateParams[i].GateLogic;
                GateParams.Polarity = retDGp.GateParams[i].Polarity;
                // Gate shape time is divided by 1000.0, reversing the multiplication by 1000 on
                // write.
                GateParams.ShapeTime = (decimal)((double)retDGp.GateParams[i].ShapeTime / 1000.0);
            }

            // Reapplies the ChannelMask bits to each channel's enabled flag, giving the same
            // values set at the top of the loop above.
            for (int i = 0; i < Brd.channels.Count; i++)
            {
                Brd.channels[i].enabled = (((retDGp.ChannelMask >> i) & 0x01) == 0x01) ? true : false;
            }
            return retV;
        }

        /// <summary>
        /// Starts one channel and, when its spectrum has resetDateTime set, records the start time
        /// once and clears the flag first. Returns -1 for a null channel or an exception, otherwise
        /// the library code; ResumeBoardAcquisition restarts channels through this method.
        /// </summary>
        public int StartAcquisition (Channel channel)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StartAcquisition"); 
            if (channel == null)
            {
                return -1;
            }

            Spectrum spect = channel.spectrum;

            if ((spect != null) && spect.resetDateTime)
            {
                spect.resetDateTime = false;
                spect.startDateTime = DateTime.Now;
            }

            int channelId = channel.DPPLibChId;
            int retV = 0;

            try
            {
                retV = CAENDPP_StartAcquisition (mHandle, channelId);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Start Acquisition");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StartAcquisition"); 
            return retV;
        }

        /// <summary>
        /// Stops each channel of the board that is enabled, has a spectrum and is running, and
        /// returns a mask of those channels, so channels 1 and 3 give 0b1010 = 10 for
        /// ResumeBoardAcquisition. If a stop fails, the first nonzero code is returned instead of
        /// the mask, though the remaining channels are still stopped.
        /// </summary>
        public static int StopBoardAcquisition (Board Brd)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StopBoardAcquisition"); 
            int retV = 0;
            UInt32 chMask = 0;

            for (int i = 0; i < Brd.channels.Count; i++)
            {
                Channel Ch = Brd.channels [i];
                if (!Ch.enabled || Ch.spectrum == null || !Ch.spectrum.Running)
                    continue;

                chMask |= (UInt32)(0x01 << i);

                // Called through the static Instance, which must already be assigned.
                int retTmp = Instance.StopAcquisition (Ch.DPPLibChId);
                if (retV == 0)
                {
                    retV = retTmp;
                }
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StopBoardAcquisition"); 
            return (retV == 0) ? ((int)chMask) : retV;
        }

        /// <summary>
        /// Restarts the channels whose bits are set in chMask and that are still enabled with a
        /// spectrum; returns the first nonzero start code, or 0.
        /// </summary>
        public static int ResumeBoardAcquisition (Board Brd, UInt32 chMask)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> ResumeBoardAcquisition"); 
            int retV = 0;

            for (int i = 0; i < Brd.channels.Count; i++)
            {
                if (((chMask >> i) & 0x01) != 0x01)
                    continue;

                Channel Ch = Brd.channels [i];
                if (!Ch.enabled || Ch.spectrum == null)
                    continue;

                int retTmp = Instance.StartAcquisition (Ch);

                if (retV == 0)
                {
                    retV = retTmp;
                }
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- ResumeBoardAcquisition"); 
            return retV;
        }

        /// <summary>
        /// Stops a single library channel; returns the library code, or -1 on exception.
        /// </summary>
        public int StopAcquisition (int channelId)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> StopAcquisition"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_StopAcquisition (mHandle, channelId);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Stop Acquisition");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- StopAcquisition"); 
            return retV;
        }

        /// <summary>
        /// Arms a single library channel; returns the library code, or -1 on exception.
        /// </summary>
        public int ArmAcquisition (int channelId)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> ArmAcquisition"); 
            int retV = 0;
            try
            {
                retV = CAENDPP_ArmAcquisition (mHandle, channelId);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Arm Acquisition");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- ArmAcquisition"); 
            return retV;
        }

        /// <summary>
        /// Shares its name with the imported function but takes no handle, so the four-argument
        /// call inside resolves to the import. Live and real time arrive in seconds and become
        /// nanoseconds, 5 giving 5 000 000 000; manual and count criteria pass value through. In an
        /// unchecked context, values above about 1.8e10 seconds wrap when multiplied.
        /// </summary>
        public int CAENDPP_SetStopCriteria (int channel, StopCriteria stopCriteria, UInt64 value)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> CAENDPP_SetStopCriteria"); 
            int retV = 0;
            CAENDPP_StopCriteria_t stop_crit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Manual;
            switch (stopCriteria)
            {
            case StopCriteria.Manual:
                stop_crit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Manual;
                break;
            case StopCriteria.Live:
                stop_crit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_LiveTime;
                value *= 1000000000;
                break;
            case StopCriteria.Real:
                stop_crit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_RealTime;
                value *= 1000000000;
                break;
            case StopCriteria.Counts:
                stop_crit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Counts;
                break;
            }
            try
            {
                retV = CAENDPP_SetStopCriteria (mHandle, channel, stop_crit, value);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set Stop Criteria");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- CAENDPP_SetStopCriteria"); 
            return retV;
        }

        /// <summary>
        /// Reverse of CAENDPP_SetStopCriteria: time criteria come back in nanoseconds and are
        /// divided by 1 000 000 000 with integer division, so 2 500 000 000 ns reads as 2 s. After
        /// an exception the criterion stays Manual and the value 0.
        /// </summary>
        public unsafe int GetStopCriteria (int channel, out StopCriteria StopCriteriaOut, out UInt64 valueOut)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetStopCriteria"); 
            CAENDPP_StopCriteria_t stopCrit = CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Manual;
            UInt64 value = 0;
            int retV = 0;
            try
            {
                retV = CAENDPP_GetStopCriteria (mHandle, channel, ref stopCrit, &value);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Get Stop Criteria");
                retV = -1;
            }
            StopCriteria stop_crit = StopCriteria.Manual;
            switch (stopCrit)
            {
            case CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Manual:
                stop_crit = StopCriteria.Manual;
                break;
            case CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_LiveTime:
                stop_crit = StopCriteria.Live;
                value = (Convert.ToUInt64 (value) / 1000000000);
                break;
            case CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_RealTime:
                stop_crit = StopCriteria.Real;
                value = (Convert.ToUInt64 (value) / 1000000000);
                break;
            case CAENDPP_StopCriteria_t.CAENDPP_StopCriteria_Counts:
                stop_crit = StopCriteria.Counts;
                break;
            }
            StopCriteriaOut = stop_crit;
            valueOut = value;
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetStopCriteria");
            return retV;
        }


        /// <summary>
        /// Sets one channel's input range; SetBoardConfiguration calls it for each enabled channel
        /// after sending the board configuration.
        /// </summary>
        public int SetInputRange (int channel, CAENDPP_InputRange_t iputLevel)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> SetInputRange");
            int retV = 0;
            try
            {
                retV = CAENDPP_SetInputRange (mHandle, channel, iputLevel);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set Input Range");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- SetInputRange"); 
            return retV;
        }

        /// <summary>
        /// Stores the range in the channel's parameters only when the library returns 0; returns
        /// the library code, or -1 on exception.
        /// </summary>
        public int GetInputRange (Channel CH)
        {
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " -> GetInputRange"); 
            int retV = 0;
            try
            {
                CAENDPP_InputRange_t iputLevel = CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN;
                retV = CAENDPP_GetInputRange (mHandle, CH.DPPLibChId, ref iputLevel);
                if (retV == 0)
                {
                    CH.dppParameters.InputRange = iputLevel;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show (ex.Message, "Set Input Range");
                retV = -1;
            }
            Console.Out.WriteLine(DateTime.Now.ToShortTimeString() + " <- GetInputRange"); 
            return retV;
        }

        //
        // HV Reserved
        // 
        public void SetCurrentHVRange(HVChannel CH, CAENDPP_HVRange_t range)
        {
            // The HV range and inhibit methods throw on any nonzero code instead of returning it,
            // and address the channel by its board's library id and its board-local channel id.
            int retV = 0;
            retV = CAENDPP_SetHVRange(mHandle, CH.Board.DPPLibBid, CH.BoardChannelId, range);
            if (retV != 0)
            {
                throw new Exception ("SetCurrentHVRangeInfo failed with error: "+retV);
            }
        }
        /// <summary>
        /// Reads the active range code and returns the matching entry among the first NumRanges of
        /// the channel's range records; a code without a match, or a nonzero library result,
        /// throws.
        /// </summary>
        public CAENDPP_HVRangeInfo_t GetCurrentHVRangeInfo(HVChannel CH)
        {
            int retV = 0;
            CAENDPP_HVRange_t HVR = CAENDPP_HVRange_t.CAENDPP_HVRange_HPGe;
            retV = CAENDPP_GetHVRange(mHandle, CH.Board.DPPLibBid, CH.BoardChannelId, ref HVR);
            if (retV == 0)
            {
                for (int i = 0; i < CH.Info.NumRanges; i++)
                {
                    if (CH.Info.RangeInfos[i].HVRangeCode == HVR)
                    {
                        return CH.Info.RangeInfos[i];
                    }
                }
                throw new Exception("Unconsistent HV range read from board: " + Util.General.GetDescription<CAENDPP_HVRange_t>(HVR));
            }
            throw new Exception("GetCurrentHVRangeInfo failed with error: " + retV);
        }

        /// <summary>
        /// Sets the HV inhibit polarity of one channel; any nonzero code throws.
        /// </summary>
        public void SetHVInhibitPolarity(HVChannel CH, CAENDPP_PulsePolarity_t polarity)
        {
            int retV = 0;
            retV = CAENDPP_SetHVInhibitPolarity(mHandle, CH.Board.DPPLibBid, CH.BoardChannelId, polarity);
            if (retV != 0)
            {
                throw new Exception("SetHVInhibitPolarity failed with error: " + retV);
            }
        }

        /// <summary>
        /// Starts from positive polarity and returns the value the library wrote; any nonzero code
        /// throws.
        /// </summary>
        public CAENDPP_PulsePolarity_t GetHVInhibitPolarity(HVChannel CH)
        {
            int retV = 0;
            CAENDPP_PulsePolarity_t polarity = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive;
            retV = CAENDPP_GetHVInhibitPolarity(mHandle, CH.Board.DPPLibBid, CH.BoardChannelId, ref polarity);
            if (retV != 0)
            {
                throw new Exception("GetHVInhibitPolarity failed with error: " + retV);
            }
            return polarity;
        }

        //
        // IMPORT DLL - C++ FUNCTIONS
        //

        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_CoincParams_t
        {
            /// <summary>
            /// Coincidence settings for one combination; SetBoardConfiguration and GetConfig copy
            /// them as whole structs between the model and the 17-slot array.
            /// </summary>
            internal UInt32 CoincChMask;
            internal UInt32 MajLevel;
            internal UInt32 TrgWin;
            internal CAENDPP_CoincOp_t CoincOp;
            internal CAENDPP_CoincLogic_t CoincLogic;
        } // CAENDPP_CoincParams_t

        /// <summary>
        /// Fields are laid out sequentially, so their order and every SizeConst must match the
        /// native struct; allocateDgtzParameters creates arrays at exactly these lengths.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_DgtzParams_t
        {
            internal Int32 GWn;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_GW)]
            internal UInt32 [] GWaddr;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_GW)]
            internal UInt32 [] GWdata;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_GW)]
            internal UInt32 [] GWmask;

            internal Int32 ChannelMask; // Bit [i] ON if ch i enabled

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_PulsePolarity_t [] PulsePolarity;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] DCoffset;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_TempCorrParams_t [] TempCorrParameters;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_INCoupling_t [] InputCoupling;

            internal Int32 EventAggr;                               // Event Aggregation 
            /// <summary>
            /// Nested per-channel processing arrays; slot 0 of X770_extraparameters also carries
            /// the board-wide GPIO settings.
            /// </summary>
            internal CAENDPP_PHA_Params_t DPPParams;
            internal CAENDPP_IOLevel_t IOlev;

            // Waveform
            internal CAENDPP_WaveformParams_t WFParams;

            // List
            internal CAENDPP_ListParams_t ListParams;

            // StartStop Run Specifications
            internal CAENDPP_RunSpecs_t RunSpecifications;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB_COINCIDENCE)]
            internal CAENDPP_CoincParams_t [] CoincParams;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_GateParams_t [] GateParams;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_SpectrumControl [] SpectrumControl;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_TRReset [] ResetDetector;

            internal CAENDPP_MonOutParams_t MonOutParams;

        } // CAENDPP_DgtzParams_t

        /// <summary>
        /// C# structs default to sequential layout, so no attribute is needed; any code building
        /// one must allocate GPIOConfig.GPIOs at MAX_GPIO_NUM, as newX770ExtraDPPParameters does.
        /// </summary>
        public struct CAENDPP_ExtraParameters
        {
            internal int trigK;
            internal int trigm;
            internal int trigMODE;
            internal int energyFilterMode;

            internal CAENDPP_InputImpedance_t InputImpedance;

            internal UInt32 CRgain;
            internal UInt32 TRgain;
            internal UInt32 SaturationHoldoff;

            internal CAENDPP_GPIOConfig_t GPIOConfig;
        }

        /// <summary>
        /// Board-wide GPIO block; TimeWindow, TransResetLength and TransResetPeriod hold the model
        /// values multiplied by 1000.
        /// </summary>
        public struct CAENDPP_GPIOConfig_t
        {
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_GPIO_NUM)]
            internal CAENDPP_GPIO_t [] GPIOs;
            internal CAENDPP_TriggerControl_t TRGControl;
            internal CAENDPP_GPIOLogic_t GPIOLogic;

            internal UInt32 TimeWindow;
            internal UInt32 TransResetLength;
            internal UInt32 TransResetPeriod;
        }

        /// <summary>
        /// DACInvert is one byte holding 1 or 0, mapped to a boolean by the two GPIO conversion
        /// helpers.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_GPIO_t
        {
            internal CAENDPP_GPIOMode_t Mode;
            internal CAENDPP_OUTSignal_t SigOut;
            internal byte DACInvert;
            internal UInt32 DACOffset;
        }

        /// <summary>
        /// GateEnable is a 0/1 word and ShapeTime holds the model value multiplied by 1000.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_GateParams_t
        {
            internal UInt32 GateEnable;
            internal UInt32 ShapeTime;
            internal CAENDPP_PulsePolarity_t Polarity;
            internal CAENDPP_ExtLogic_t GateLogic;
        }

        /// <summary>
        /// enabled and enableFakes are single bytes; fileName is a NUL-terminated name of at most
        /// MAX_LISTFILE_LENGTH bytes including the terminator.
        /// </summary>
        public struct CAENDPP_ListParams_t
        {
            internal byte enabled;
            internal CAENDPP_ListSaveMode_t saveMode;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_LISTFILE_LENGTH)]
            internal byte [] fileName;
            internal UInt32 maxBuffNumEvents;
            internal UInt32 saveMask;
            internal byte enableFakes;
        }

        /// <summary>
        /// enabled is an integer flag that SetBoardConfiguration forces to 0 in histogram mode and
        /// GetConfig does not copy back into the model.
        /// </summary>
        public struct CAENDPP_MonOutParams_t
        {
            internal Int32 channel;
            internal Int32 enabled;
            internal CAENDPP_PHA_MonOutProbe_t probe;
        }

        /// <summary>
        /// Every array holds one entry per channel and must be MAX_NUMCHB long when marshalled.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_PHA_Params_t
        {
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] M;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] m;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] k;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] ftd;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] a;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] b;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] thr;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] nsbl;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] nspk;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] pkho;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] blho;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] trgho;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal Int32 [] dgain;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal float [] enf;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] decimation;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] enskim;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] eskimlld;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] eskimuld;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] blrclip;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] dcomp;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal int[] trapbsl;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal UInt32[] pz_dac;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal UInt32[] inh_length;

            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_NUMCHB)]
            internal CAENDPP_ExtraParameters[] X770_extraparameters;
        }

        /// <summary>
        /// RunName is a MAX_RUNNAME (128) byte buffer, and the three trailing flags are bytes
        /// holding 1 or 0.
        /// </summary>
        public struct CAENDPP_RunSpecs_t
        {
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = MAX_RUNNAME)]
            internal byte [] RunName;
            internal Int32 RunDurationSec;
            internal Int32 PauseSec;
            internal Int32 CyclesCount;
            internal byte SaveLists;
            internal byte GPSEnable;
            internal byte ClearHistos;
        }

        /// <summary>
        /// Per-channel spectrum mode and time scale, sent with the newSpectrumControl defaults.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_SpectrumControl
        {
            internal CAENDPP_SpectrumMode_t SpectrumMode;
            internal UInt32 TimeScale;
        }

        /// <summary>
        /// Per-channel reset detection; reslength holds the model length multiplied by 1000, and
        /// reslenmin is forced to 100 on write.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_TRReset
        {
            internal UInt32 Enabled;                      // Enable automatic reset detection
            internal CAENDPP_ResetDetectionMode_t ResetDetectionMode;      // Way to detect the reset
            internal UInt32 thrhold;
            internal UInt32 reslenmin;
            internal UInt32 reslength;
        }

        /// <summary>
        /// Per-channel temperature correction, of which only slot 0 is filled from the model.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CAENDPP_TempCorrParams_t
        {
            internal Int32 enabled;
            internal Int32 LLD;
            internal Int32 ULD;
        }


        //
        // General functions
        //        
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_InitLibrary", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_InitLibrary ([MarshalAs (UnmanagedType.U4)] ref Int32 handle, Int32 logSevMask);

        /// <summary>
        /// Every import uses the cdecl convention and takes as first argument the handle from
        /// InitLibrary or AttachBoards; this one releases that handle.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_EndLibrary", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_EndLibrary (Int32 handle);

        /// <summary>
        /// boardId receives the library's id for the added board.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_AddBoard", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_AddBoard (Int32 handle, CAENDPP_ConnectionParams_t connParams, [MarshalAs (UnmanagedType.U4)] ref Int32 boardId);

        /// <summary>
        /// The IP text, handle, board count and id buffer are raw pointers, so callers pin managed
        /// buffers with fixed; AttachRemoteInstance provides 20 id slots.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_AttachBoards", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_AttachBoards (byte* IP, UInt16 port, int* handle, int* numBrd, int* brdIds);

        /// <summary>
        /// info must be preallocated by allocateCAENDPPInfo so its embedded arrays marshal at their
        /// declared lengths.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetDPPInfo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetDPPInfo (Int32 handle, Int32 boardId, ref CAENDPP_Info_t info);

        // Passed by reference: Mono on arm64 aborts when it marshals this 16 KB struct by value. A struct
        // this large travels as a pointer to a copy on x64 and arm64 anyway.
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetBoardConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetBoardConfiguration (Int32 handle, Int32 boardId, CAENDPP_AcqMode_t acqMode, [In] ref CAENDPP_DgtzParams_t dgtz_params);

        /// <summary>
        /// Both the mode and the struct are ref, so the library's values are marshalled back into
        /// the managed copies.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetBoardConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetBoardConfiguration (Int32 handle, Int32 boardId, ref CAENDPP_AcqMode_t acqMode, ref CAENDPP_DgtzParams_t dgtz_params);

        /// <summary>
        /// A channel of CHANNEL_IDX_ALL (-1) addresses all channels.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_StartAcquisition", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_StartAcquisition (Int32 handle, Int32 channel);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_StopAcquisition", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_StopAcquisition (Int32 handle, Int32 channel);

        /// <summary>
        /// Raw-pointer histogram read with an explicit histogram index; the wrappers here read
        /// through CAENDPP_GetCurrentHistogram.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetHistogram", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetHistogram (Int32 handle, Int32 channel, Int32 histoIndex, void* histo, UInt32* counts, UInt64* realTime_ns, UInt64* deadTime_ns);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_ResetAllHistograms", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_ResetAllHistograms (Int32 handle, Int32 channel);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_IsChannelEnabled", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_IsChannelEnabled (Int32 handle, Int32 channel, ref Int32 enabled);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_IsBoardAcquiring", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_IsBoardAcquiring(Int32 handle, Int32 boardId, ref Int32 isAcquiring);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_SetInputRange", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetInputRange (Int32 handle, Int32 channel, CAENDPP_InputRange_t iputLevel);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetInputRange", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetInputRange (Int32 handle, Int32 channel, ref CAENDPP_InputRange_t iputLevel);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_CheckBoardCommunication", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_CheckBoardCommunication (Int32 handle, Int32 boardId);


        //
        // HV functions
        //        
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVChannelConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetHVChannelConfiguration (Int32 handle, Int32 boardId, Int32 channelId, ref CAENDPP_HVChannelConfig_t config);

        /// <summary>
        /// The configuration goes by value here, while the getter takes it by ref.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetHVChannelConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetHVChannelConfiguration (Int32 handle, Int32 boardId, Int32 channelId, CAENDPP_HVChannelConfig_t config);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetHVChannelVMax", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetHVChannelVMax (Int32 handle, Int32 boardId, Int32 channelId, Double VMax);

        /// <summary>
        /// Both readings are written through raw pointers to the caller's locals.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_ReadHVChannelMonitoring", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_ReadHVChannelMonitoring (Int32 handle, Int32 boardId, Int32 channelId, Double* VMon, Double* IMon);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVChannelStatus", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetHVChannelStatus (Int32 handle, Int32 boardId, Int32 channelId, UInt16* status);

        /// <summary>
        /// statusString must point to a buffer that holds the whole text; GetHVStatusString passes
        /// MAX_HVSTATUS_LENGTH (100) bytes.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVStatusString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetHVStatusString (Int32 handle, Int32 bId, ushort status, byte* statusString);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_SetHVRange", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CAENDPP_SetHVRange(Int32 handle, Int32 bId, Int32 ch, CAENDPP_HVRange_t range);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVRange", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CAENDPP_GetHVRange(Int32 handle, Int32 bId, Int32 ch, ref CAENDPP_HVRange_t range);

        /// <summary>
        /// The power state is written through a raw pointer to the caller's local.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVChannelPowerOn", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetHVChannelPowerOn (Int32 handle, Int32 boardId, Int32 channelId, UInt32* on);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetHVChannelPowerOn", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetHVChannelPowerOn (Int32 handle, Int32 boardId, Int32 channelId, Int32 on);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_ClearCurrentHistogram", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_ClearCurrentHistogram (Int32 handle, Int32 channel);


        //
        // X770-X740-X730
        //
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetAcqStats", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetAcqStats (Int32 handle, Int32 channel, ref statistics_t stats);

        /// <summary>
        /// GetWaveform passes four buffers sized to the record length read by GetConfig; ns
        /// receives the sample count and tsample the sample period.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetWaveform", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetWaveform (Int32 handle, Int32 channel, short AUTO, short* analogTrace1, short* analogTrace2, byte* digitalTrace1, byte* digitalTrace2, UInt32* ns, double* tsample);

        /// <summary>
        /// Board parameter guess entry points that use the same digitizer-parameter struct as the
        /// configuration calls.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_StartBoardParametersGuess", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_StartBoardParametersGuess (Int32 handle, Int32 boardId, UInt32 channelMask, ref CAENDPP_DgtzParams_t dgtz_params);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetBoardParametersGuessStatus", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetBoardParametersGuessStatus (Int32 handle, Int32 boardId, ref CAENDPP_GuessConfigStatus_t status);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetBoardParametersGuessResult", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetBoardParametersGuessResult (Int32 handle, Int32 boardId, ref CAENDPP_DgtzParams_t Params, ref UInt32 succMask);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_StopBoardParametersGuess", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_StopBoardParametersGuess (Int32 handle, Int32 boardId);
       
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_ArmAcquisition", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_ArmAcquisition (Int32 handle, Int32 channel);

        /// <summary>
        /// value is in nanoseconds for the time criteria, as the wrapper converts it.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetStopCriteria", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetStopCriteria (Int32 handle, Int32 channel, CAENDPP_StopCriteria_t stopCrit, UInt64 value);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetStopCriteria", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_GetStopCriteria (Int32 handle, Int32 channel, ref CAENDPP_StopCriteria_t stopCrit, UInt64* value);

        /// <summary>
        /// histo points to nbins counts pinned by the caller.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetHistogram", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_SetHistogram (Int32 handle, Int32 channel, Int32 histoIndex, UInt64 realTime_ns, UInt64 deadTime_ns, UInt32 nbins, UInt32* histo);
        /// <summary>
        /// UInt32 is blittable, so the array is pinned rather than copied and the library's writes
        /// land directly in it; counts, times and status come back by ref.
        /// </summary>
        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetCurrentHistogram", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetCurrentHistogram(Int32 handle, Int32 channel, UInt32 [] histo, ref UInt32 counts, ref UInt64 realTime_ns,
                                                                ref UInt64 deadTime_ns, ref CAENDPP_AcqStatus_t acqStatus);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_IsChannelAcquiring", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe Int32 CAENDPP_IsChannelAcquiring (Int32 handle, Int32 channel, CAENDPP_AcqStatus_t* acquiring);

        /// <summary>
        /// info.values must be preallocated with MAX_INRANGES doubles before the call.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetParameterInfo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetParameterInfo (Int32 handle, Int32 ch, CAENDPP_ParamID_t param, ref CAENDPP_ParamInfo_t info);

        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_BoardADCCalibration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_BoardADCCalibration (Int32 handle, Int32 brd);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetChannelTemperature", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetChannelTemperature(Int32 handle, Int32 channel, ref double temp);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetDAQInfo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetDAQInfo(Int32 handle, Int32 channel, ref CAENDPP_DAQInfo_t infos);

        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_ResetConfiguration", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_ResetConfiguration(Int32 handle, Int32 boardId);

        //
        // Internal logger functions
        //
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_SetLoggerSeverityMask", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetLoggerSeverityMask (Int32 handle, Int32 mask);

        /// <summary>
        /// Both logger imports work on the bit mask defined by the DPPLIB_LOGMASK constants.
        /// </summary>
        [DllImport (DPPLibraryDLL, EntryPoint = "CAENDPP_GetLoggerSeverityMask", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetLoggerSeverityMask (Int32 handle, ref Int32 mask);

        //
        // HV inhibit functions
        //
        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_SetHVInhibitPolarity", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_SetHVInhibitPolarity(Int32 handle, Int32 bId, Int32 ch, CAENDPP_PulsePolarity_t polarity);

        /// <summary>
        /// The current inhibit polarity is written back through the ref argument.
        /// </summary>
        [DllImport(DPPLibraryDLL, EntryPoint = "CAENDPP_GetHVInhibitPolarity", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CAENDPP_GetHVInhibitPolarity(Int32 handle, Int32 bId, Int32 ch, ref CAENDPP_PulsePolarity_t polarity);
    } //class
}
