/*
 * GateParameters holds one gate's enable flag, shaping time, polarity and logic. It starts
 * disabled, with positive polarity and veto logic.
 */
namespace welroNor
{
    public class GateParameters
    {
        public bool Enabled;                                // Gate Enable
        public decimal ShapeTime;
        public CAENDPP_PulsePolarity_t Polarity;
        public CAENDPP_ExtLogic_t GateLogic;     // Pulse logic behaviour

        public GateParameters()
        {
            Enabled = false;
            ShapeTime = 0;
            Polarity = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive;
            GateLogic = CAENDPP_ExtLogic_t.CAENDPP_Ext_Veto;
        }

        public void CopyTo(GateParameters other)
        {
            other.Enabled = this.Enabled;
            other.ShapeTime = this.ShapeTime;
            other.Polarity = this.Polarity;
            other.GateLogic = this.GateLogic;
        }

        /// <summary>
        /// Clone returns an independent instance. Every field is a value type, so nothing is shared
        /// with the source.
        /// </summary>
        public GateParameters Clone()
        {
            GateParameters c = new GateParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
