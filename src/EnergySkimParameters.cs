/*
 * Holds an enable flag plus lower and upper discriminator levels, defaulting to disabled and the
 * full LD_MIN to LD_MAX span. Clone copies through CopyTo into a new instance.
 */
namespace welroNor
{
    public class EnergySkimParameters
    {
        public const int LD_MIN = 0;
        /// <summary>
        /// LLD and ULD are not clamped to these limits here.
        /// </summary>
        public const int LD_MAX = 32767;
        public bool Enabled;
        public decimal LLD;
        public decimal ULD;

        public EnergySkimParameters()
        {
            Enabled = false;
            LLD = 0;
            ULD = LD_MAX;
        }

        public void CopyTo(EnergySkimParameters other)
        {
            other.Enabled = Enabled;
            other.LLD = LLD;
            other.ULD = ULD;
        }

        public EnergySkimParameters Clone()
        {
            EnergySkimParameters newGP = new EnergySkimParameters();
            CopyTo(newGP);
            return newGP;
        }
    }
}
