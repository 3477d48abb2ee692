/*
 * Holds one channel's pulse-processing settings as mutable decimals, enums and two nested
 * parameter objects. Both constructors run commonConstructor for identical defaults. The Board
 * overload then replaces the input range with the board's first listed range when there is one.
 * CopyTo writes every field into another instance and clones the nested transistor-reset and
 * energy-skim objects, so source and copy never share them. Clone applies CopyTo to a fresh
 * default instance.
 */
using welroNor.Util;

namespace welroNor
{
    public class DppParameters
    {
        public decimal M { get; set; }
        public decimal m { get; set; }
        public decimal k { get; set; }
        public decimal ftd { get; set; }
        public decimal a { get; set; }
        public decimal b { get; set; }
        public decimal thr { get; set; }
        public decimal nsbl { get; set; }
        public decimal nspk { get; set; }
        public decimal pkho { get; set; }
        public decimal blho { get; set; }
        public decimal otrej { get; set; }
        public decimal trgho { get; set; }
        public decimal dgain { get; set; }
        public decimal enf { get; set; }
        public decimal decimation { get; set; }
        public decimal DCoffset { get; set; }
        public CAENDPP_PulsePolarity_t PulsePolarity { get; set; }
        public CAENDPP_InputRange_t InputRange { get; set; }
        public CAENDPP_InputImpedance_t InputImpedance { get; set; }
        public CAENDPP_INCoupling_t InputCoupling { get; set; }
        public TransistorResetParameters transistorResetParameters;
        public int TRGain;
        public EnergySkimParameters energySkimParameters;
        public bool FastTriggerCorrectionEnabled;
        public bool BaselineClipEnabled;
        public decimal BaselineAdjust;
        public decimal ACPoleZero;

        /// <summary>
        /// Sets every field; a new field must also be added here and in CopyTo, or defaults and
        /// copies will silently omit it. Integer literals and General.DoubleToDecimal results both
        /// end up as decimal values.
        /// </summary>
        private void commonConstructor()
        {
            decimal Zero = General.DoubleToDecimal(0.0);
            decimal One = General.DoubleToDecimal(1.0);
            M = 50;
            m = Zero;
            k = Zero;
            ftd = General.DoubleToDecimal(5.0);
            a = 4;
            b = Zero;
            thr = 8192;
            nsbl = 0;
            nspk = 0;
            pkho = One;
            blho = General.DoubleToDecimal(0.5);
            otrej = 0;
            trgho = Zero;
            dgain = 0;
            enf = One;
            decimation = 0;
            DCoffset = 50;
            PulsePolarity = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive;
            InputImpedance = CAENDPP_InputImpedance_t.CAENDPP_InputImpedance_1K;
            // InputRange starts as UNKN; only the Board constructor replaces it, and only when the
            // board lists at least one range.
            InputRange = CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN;
            // A fresh nested object per instance, so two DppParameters never share reset or skim
            // settings.
            transistorResetParameters = new TransistorResetParameters();
            TRGain = 0;
            energySkimParameters = new EnergySkimParameters();
            FastTriggerCorrectionEnabled = false;
            BaselineClipEnabled = false;
            BaselineAdjust = 0;
            ACPoleZero = 0;
            InputCoupling = CAENDPP_INCoupling_t.CAENDPP_INCoupling_DC;
        }

        public DppParameters()
        {
            commonConstructor();
        }

        /// <summary>
        /// other must be non-null; every field of other is overwritten, so nothing it held before
        /// survives.
        /// </summary>
        public void CopyTo(DppParameters other)
        {
            other.M = M;
            other.m = m;
            other.k = k;
            other.ftd = ftd;
            other.a = a;
            other.b = b;
            other.thr = thr;
            other.nsbl = nsbl;
            other.nspk = nspk;
            other.pkho = pkho;
            other.blho = blho;
            other.otrej = otrej;
            other.trgho = trgho;
            other.dgain = dgain;
            other.enf = enf;
            other.decimation = decimation;
            other.DCoffset = DCoffset;
            other.PulsePolarity = PulsePolarity;
            other.InputRange = InputRange;
            other.InputImpedance = InputImpedance;
            other.InputCoupling = InputCoupling;
            // Cloned rather than assigned, so later edits to the copy's nested settings leave the
            // source untouched; this needs both nested objects to be non-null.
            other.transistorResetParameters = transistorResetParameters.Clone();
            other.TRGain = TRGain;
            other.energySkimParameters = energySkimParameters.Clone();
            other.FastTriggerCorrectionEnabled = FastTriggerCorrectionEnabled;
            other.BaselineClipEnabled = BaselineClipEnabled;
            other.BaselineAdjust = BaselineAdjust;
            other.ACPoleZero = ACPoleZero;
        }

        public DppParameters Clone()
        {
            // The defaults set by this constructor are all overwritten by CopyTo, so the result
            // equals the source field for field.
            DppParameters newGP = new DppParameters();
            CopyTo(newGP);
            return newGP;
        }

        public DppParameters(Board BRD)
        {
            commonConstructor();
            // With BRD null or an empty range list, InputRange stays UNKN; if the board lists [X1,
            // X2], InputRange becomes X1.
            if ((BRD != null) && (BRD.boardInfo.inputRanges.Count > 0))
            {
                InputRange = BRD.boardInfo.inputRanges[0].ToDPPInputRange();
            }
        }
    }
}
