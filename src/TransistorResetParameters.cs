
/*
 * Holds reset-detection settings: an enable flag, detection mode, threshold and length, defaulting
 * to disabled, internal detection, 30 and 1. CopyTo overwrites all four fields of an existing
 * instance, and Clone applies it to a new one, which DppParameters uses so that copies never share
 * this object.
 */
namespace welroNor
{
    public class TransistorResetParameters
    {
        public bool Enabled;
        public CAENDPP_ResetDetectionMode_t ResetDetectionMode;
        public decimal Threshold;
        public decimal Length;

        public TransistorResetParameters()
        {
            Enabled = false;
            ResetDetectionMode = CAENDPP_ResetDetectionMode_t.CAENDPP_ResetDetectionMode_Internal;
            Threshold = 30;
            Length = 1;
        }

        public void CopyTo(TransistorResetParameters other)
        {
            other.Enabled = Enabled;
            other.ResetDetectionMode = ResetDetectionMode;
            other.Threshold = Threshold;
            other.Length = Length;
        }

        public TransistorResetParameters Clone()
        {
            TransistorResetParameters newGP = new TransistorResetParameters();
            CopyTo(newGP);
            return newGP;
        }
    }
}
