/*
 * Holds descriptive data about one acquisition board as plain settable properties and lists, with
 * no behaviour of its own. Channel reads family to decide run-info support, and
 * DppParameters(Board) reads the inputRanges list on the board to pick a default input range.
 */
using System.Collections.Generic;


namespace welroNor
{
    public class BoardInfo
    {
        public string modelName{
            get;
            set;
        }

        public string model{
            get;
            set;
        }

        public string channels{
            get;
            set;
        }

        public string ROC_FirmwareRel{
            get;
            set;
        }

        public string AMC_FirmwareRel{
            get;
            set;
        }

        public string license{
            get;
            set;
        }

        public string serialNumber{
            get;
            set;
        }

        public string status{
            get;
            set;
        }

        public CAENDPP_BoardFamilyCode_t family{
            get;
            set;
        }

        public double TSample{
            get;
            set;
        }

        public uint ADCNBits{
            get;
            set;
        }

        public uint EnergyMaxNBits{
            get;
            set;
        }

        public uint NumHVChannels{
            get;
            set;
        }

        /// <summary>
        /// Both lists start empty rather than null, so readers can test Count directly; an empty
        /// inputRanges leaves a new DppParameters at InputRange UNKN.
        /// </summary>
        public List<InputRange> inputRanges = new List<InputRange>();

        public List<VirtualProbe> virtualProbes = new List<VirtualProbe>();
        /// <summary>
        /// No initializer, so HVInfos stays null until something assigns it.
        /// </summary>
        public CAENDPP_HVChannelInfo_t[] HVInfos;
    }
}
