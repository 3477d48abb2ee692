/*
 * Board holds one board's connection settings, identity, channel lists and a set of parameter
 * objects, and derives a display name and capability flags from boardInfo.family. Most capability
 * properties are switch tables over the family code, so a new family has to be added to each table
 * that should report it. SupportsHV, HVChannelsNumber and IsStandalone accept a null boardInfo,
 * but the other family-based properties read it directly and would throw. The constructor creates
 * every parameter object once, and the readonly fields keep those same instances for the life of
 * the board. getPredefinedRateParameters writes a preset into values the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace welroNor
{
    public class Board
    {

        public CAENDPP_ConnectionParams_t connectionParams { get; set; }

        /// <summary>
        /// Cache for boardName. Once it is filled it is never recomputed, even if boardInfo is
        /// replaced later.
        /// </summary>
        private string _boardName;
        public string boardName
        {
            get
            {
                // The name is built on first read from the model name, with NUL characters
                // removed, and the serial number. For example, model "ABC\0\0" with serial 42
                // gives "ABC_42".
                if (_boardName == null && boardInfo != null)
                    _boardName = boardInfo.modelName.Replace("\0", "") + "_" + boardInfo.serialNumber;
                // If boardInfo is null on a read, nothing is cached, so a later read can still
                // build the real name. Until then the property returns "UNKNOWN".
                if(_boardName != null)
                    return _boardName;
                else
                    return "UNKNOWN";
            }
        }
        public List<Channel> channels { get; set; }
        public List<HVChannel> HVChannels { get; set; }
        public BoardInfo boardInfo { get; set; }

        /// <summary>
        /// These references are readonly and cannot be swapped. To update the board's parameters,
        /// change these objects in place, for instance through their CopyTo methods.
        /// </summary>
        public readonly ListParameters listParameters;
        public readonly HardcodedParameters hardcodedParameters;
        public readonly WaveformParameters waveformParameters;
        public readonly MonOutParameters monOutParameters;
        public readonly CoincidenceParameters coincidenceParameters;
        public readonly TemperatureCorrectionParameters temperatureCorrectionParameters;
        public readonly RunSpecifications runSpecifications;
        public readonly GPIOParameters gpioParameters;
        public readonly GenericWriteParameters gwParameters;

        /// <summary>
        /// Short label for the family. Any family code not listed below throws, and a null
        /// boardInfo throws NullReferenceException.
        /// </summary>
        public string BoardFamilyName
        {
            get
            {
                switch(boardInfo.family)
                {
                    case CAENDPP_BoardFamilyCode_t.XX724:
                        return "X724";
                    case CAENDPP_BoardFamilyCode_t.XX730:
                        return "X730";
                    case CAENDPP_BoardFamilyCode_t.XX725:
                        return "X725";
                    case CAENDPP_BoardFamilyCode_t.XX780:
                        return "X780";
                    case CAENDPP_BoardFamilyCode_t.XX781:
                        return "X781";
                    case CAENDPP_BoardFamilyCode_t.XX782:
                        return "X782";
                    case CAENDPP_BoardFamilyCode_t.XX770:
                        return "X770";
                    case CAENDPP_BoardFamilyCode_t.XX7GS:
                        return "X7GS";
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return "X000";
                    default:
                        throw new Exception("Unknown Board Family Code.");
                }
            }
        }

        public int DPPLibBid { get; set; }

        /// <summary>
        /// True when boardInfo reports at least one HV channel. A null boardInfo gives false
        /// instead of throwing.
        /// </summary>
        public bool SupportsHV
        {
            get
            {
                if (boardInfo == null)
                    return false;
                return (boardInfo.NumHVChannels != 0);
            }
        }

        /// <summary>
        /// Selecting an input range counts as supported only when there are two or more ranges. A
        /// single range or an empty list gives false.
        /// </summary>
        public bool SupportsInputRange
        {
            get
            {
                bool supports = false;
                if(boardInfo.inputRanges.Count>1)
                    supports = true;
                return supports;
            }
        }

        /// <summary>
        /// ADC calibration is reported only for the XX730 and XX725 families.
        /// </summary>
        public bool SupportsADCCalibration
        {
            get
            {
                return boardInfo.family == CAENDPP_BoardFamilyCode_t.XX730 || boardInfo.family == CAENDPP_BoardFamilyCode_t.XX725;
            }
        }

        /// <summary>
        /// XX770, XX7GS and any family not listed fall to the default and return false.
        /// </summary>
        public bool SupportsAutoset
        {
            get
            {
                switch (boardInfo.family) {
                    case CAENDPP_BoardFamilyCode_t.XX724:
                    case CAENDPP_BoardFamilyCode_t.XX780:
                    case CAENDPP_BoardFamilyCode_t.XX730:
                    case CAENDPP_BoardFamilyCode_t.XX781:
                    case CAENDPP_BoardFamilyCode_t.XX725:
                    case CAENDPP_BoardFamilyCode_t.XX782:
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Manual stop is reported for every board, without reading boardInfo.
        /// </summary>
        public bool SupportsStopCriteriaManual
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The three stop-criteria properties share one family list. XX770 is included here
        /// although autoset and energy skim exclude it, while XX7GS returns false.
        /// </summary>
        public bool SupportsStopCriteriaRealTime
        {
            get
            {
                switch (boardInfo.family)
                {
                    case CAENDPP_BoardFamilyCode_t.XX770:
                    case CAENDPP_BoardFamilyCode_t.XX724:
                    case CAENDPP_BoardFamilyCode_t.XX780:
                    case CAENDPP_BoardFamilyCode_t.XX730:
                    case CAENDPP_BoardFamilyCode_t.XX781:
                    case CAENDPP_BoardFamilyCode_t.XX725:
                    case CAENDPP_BoardFamilyCode_t.XX782:
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return true;
                }
                return false;
            }
        }

        public bool SupportsStopCriteriaLiveTime
        {
            get
            {
                switch (boardInfo.family)
                {
                    case CAENDPP_BoardFamilyCode_t.XX770:
                    case CAENDPP_BoardFamilyCode_t.XX724:
                    case CAENDPP_BoardFamilyCode_t.XX780:
                    case CAENDPP_BoardFamilyCode_t.XX730:
                    case CAENDPP_BoardFamilyCode_t.XX781:
                    case CAENDPP_BoardFamilyCode_t.XX725:
                    case CAENDPP_BoardFamilyCode_t.XX782:
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return true;
                }
                return false;
            }
        }

        public bool SupportsStopCriteriaCounts
        {
            get
            {
                switch (boardInfo.family)
                {
                    case CAENDPP_BoardFamilyCode_t.XX770:
                    case CAENDPP_BoardFamilyCode_t.XX724:
                    case CAENDPP_BoardFamilyCode_t.XX780:
                    case CAENDPP_BoardFamilyCode_t.XX730:
                    case CAENDPP_BoardFamilyCode_t.XX781:
                    case CAENDPP_BoardFamilyCode_t.XX725:
                    case CAENDPP_BoardFamilyCode_t.XX782:
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same family list as SupportsAutoset.
        /// </summary>
        public bool SupportsEnergySkim
        {
            get
            {
                switch (boardInfo.family)
                {
                    case CAENDPP_BoardFamilyCode_t.XX724:
                    case CAENDPP_BoardFamilyCode_t.XX780:
                    case CAENDPP_BoardFamilyCode_t.XX730:
                    case CAENDPP_BoardFamilyCode_t.XX781:
                    case CAENDPP_BoardFamilyCode_t.XX725:
                    case CAENDPP_BoardFamilyCode_t.XX782:
                    case CAENDPP_BoardFamilyCode_t.XX000:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Monitor output is reported only for the XX000 family.
        /// </summary>
        public bool SupportsMonOut
        {
            get
            {
                return (boardInfo.family == CAENDPP_BoardFamilyCode_t.XX000);
            }
        }

        /// <summary>
        /// Returns 0 when boardInfo is null; otherwise it casts the reported HV count to int.
        /// </summary>
        public int HVChannelsNumber
        {
            get
            {
                if(boardInfo == null)
                    return 0;
                return (int)boardInfo.NumHVChannels;
            }
        }

        /// <summary>
        /// A board is standalone when its family is XX7GS or XX000, or when the shared
        /// ConnectDevice instance exists and is remote. A null boardInfo gives false, even for a
        /// remote instance.
        /// </summary>
        public bool IsStandalone
        {
            get
            {
                if(boardInfo != null)
                {
                    if (boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS)
                        return true;
                    if(boardInfo.family == CAENDPP_BoardFamilyCode_t.XX000)
                        return true;
                    if (ConnectDevice.Instance != null && ConnectDevice.Instance.IsRemoteInstance)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// boardInfo starts as a new BoardInfo rather than null. The parameter objects created here
        /// are the only instances the readonly fields will ever hold.
        /// </summary>
        public Board()
        {
            channels = new List<Channel>();
            this.HVChannels = new List<HVChannel>();
            this.boardInfo = new BoardInfo();

            listParameters = new ListParameters();
            hardcodedParameters = new HardcodedParameters();
            waveformParameters = new WaveformParameters();
            monOutParameters = new MonOutParameters();
            coincidenceParameters = new CoincidenceParameters();
            temperatureCorrectionParameters = new TemperatureCorrectionParameters();
            runSpecifications = new RunSpecifications();
            gpioParameters = new GPIOParameters();
            gwParameters = new GenericWriteParameters();
        }

        /// <summary>
        /// Shows as boardName, so a board without info shows as "UNKNOWN".
        /// </summary>
        public override string ToString()
        {
            return boardName;
        }

        /// <summary>
        /// Writes a preset into the caller's nspk, blho and pkho. MANUAL and unrecognized types
        /// assign nothing, so the caller's existing values remain.
        /// </summary>
        public void getPredefinedRateParameters(RateParametersType type, ref int nspk, ref double blho, ref double pkho)
        {
            // The XX7GS branch differs from the general one only in RESOLUTION's pkho, which is
            // 4.0 here and 5.0 elsewhere. In both branches RATE gives 0/0.5/1.0 and BALANCED gives
            // 1/1.0/2.0.
            if (boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS)
            {
                switch (type)
                {    
                    case RateParametersType.RATE:
                        nspk = 0;
                        blho = 0.5;
                        pkho = 1.0;
                        break;
                    case RateParametersType.BALANCED:
                        nspk = 1;
                        blho = 1.0;
                        pkho = 2.0;
                        break;
                    case RateParametersType.RESOLUTION:
                        nspk = 2;
                        blho = 2.0;
                        pkho = 4.0;
                        break;
                    case RateParametersType.MANUAL:
                    default:
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case RateParametersType.RATE:
                        nspk = 0;
                        blho = 0.5;
                        pkho = 1.0;
                        break;
                    case RateParametersType.BALANCED:
                        nspk = 1;
                        blho = 1.0;
                        pkho = 2.0;
                        break;
                    case RateParametersType.RESOLUTION:
                        nspk = 2;
                        blho = 2.0;
                        pkho = 5.0;
                        break;
                    case RateParametersType.MANUAL:
                    default:
                        break;
                }                
            }
        }
    }
}
