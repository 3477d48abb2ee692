/*
 * CoincidenceParameters holds coincidence settings as a fixed array of 17 per-channel entries. The
 * constructor sets the defaults, and CopyTo and Clone make value copies.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class CoincidenceParameters
    {
        public ConnectDevice.CAENDPP_CoincParams_t[] channelParameters { get; set; }

        public CoincidenceParameters()
        {
            // Defaults for each entry are trigger window 1, an empty channel mask, no coincidence
            // logic, the OR operator and majority level 0.
            channelParameters = new ConnectDevice.CAENDPP_CoincParams_t[17];
            for(int i=0; i<17; i++)
            {
                channelParameters[i].TrgWin = 1;
                channelParameters[i].CoincChMask = 0;
                channelParameters[i].CoincLogic = CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None;
                channelParameters[i].CoincOp = CAENDPP_CoincOp_t.CAENDPP_CoincOp_OR;
                channelParameters[i].MajLevel = 0;
            }
        }

        public void CopyTo(CoincidenceParameters other)
        {
            // Copies each field into the other object's existing array rather than replacing the
            // array. Both arrays therefore need at least 17 entries.
            for (int i = 0; i < 17; i++)
            {
                other.channelParameters[i].TrgWin = this.channelParameters[i].TrgWin;
                other.channelParameters[i].CoincChMask = this.channelParameters[i].CoincChMask;
                other.channelParameters[i].CoincLogic = this.channelParameters[i].CoincLogic;
                other.channelParameters[i].CoincOp = this.channelParameters[i].CoincOp;
                other.channelParameters[i].MajLevel = this.channelParameters[i].MajLevel;
            }
        }

        public CoincidenceParameters Clone()
        {
            CoincidenceParameters c = new CoincidenceParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
