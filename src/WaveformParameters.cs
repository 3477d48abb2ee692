/*
 * WaveformParameters chooses two virtual probes and two digital probes, plus the pre-trigger and
 * record length. CopyTo and Clone copy all six values.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class WaveformParameters
    {
        public CAENDPP_PHA_VirtualProbe1_t vp1  { get; set; }
        public CAENDPP_PHA_VirtualProbe2_t vp2  { get; set; }
        public CAENDPP_PHA_DigitalProbe1_t dp1  { get; set; }
        public CAENDPP_PHA_DigitalProbe2_t dp2  { get; set; }
        public decimal preTrigger { get; set; }
        public decimal recordLength { get; set; }

        public WaveformParameters()
        {
            // The probes are assigned twice and only the later values take effect. A new instance
            // therefore has trapezoid and input on the virtual probes, and peaking and trigger on
            // the digital ones.
            vp1 = CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Input;
            vp2 = CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Input;
            dp1 = CAENDPP_PHA_DigitalProbe1_t.CAENDPP_PHA_DigitalProbe1_TrgWin;
            dp2 = CAENDPP_PHA_DigitalProbe2_t.CAENDPP_PHA_DigitalProbe2_Trigger;
            vp1 = CAENDPP_PHA_VirtualProbe1_t.CAENDPP_PHA_VIRTUALPROBE1_Trapezoid;
            vp2 = CAENDPP_PHA_VirtualProbe2_t.CAENDPP_PHA_VIRTUALPROBE2_Input;
            dp1 = CAENDPP_PHA_DigitalProbe1_t.CAENDPP_PHA_DigitalProbe1_Peaking;
            dp2 = CAENDPP_PHA_DigitalProbe2_t.CAENDPP_PHA_DigitalProbe2_Trigger;
            // The default pre-trigger is 500 and the default record length is 5000, both stored as
            // decimal and copied unchanged by CopyTo.
            preTrigger = 500;
            recordLength = 5000;
        }

        public void CopyTo(WaveformParameters other)
        {
            other.vp1 = this.vp1;
            other.vp2 = this.vp2;
            other.dp1 = this.dp1;
            other.dp2 = this.dp2;
            other.preTrigger = this.preTrigger;
            other.recordLength = this.recordLength;
        }

        public WaveformParameters Clone()
        {
            WaveformParameters c = new WaveformParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
