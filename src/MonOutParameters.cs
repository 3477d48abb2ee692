/*
 * MonOutParameters holds the monitor-output enable flag, a channel index and a probe selection. It
 * starts disabled on channel 0 with the input probe and copies by value through CopyTo and Clone.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class MonOutParameters
    {
        public bool enabled { get; set; }
        public int channel { get; set; }
        public CAENDPP_PHA_MonOutProbe_t mop { get; set; }

        public MonOutParameters()
        {
            enabled = false;
            channel = 0;
            mop = CAENDPP_PHA_MonOutProbe_t.CAENDPP_PHA_MONOUTPROBE_Input;
        }

        public void CopyTo(MonOutParameters other)
        {
            other.enabled = this.enabled;
            other.channel = this.channel;
            other.mop = this.mop;
        }

        public MonOutParameters Clone()
        {
            MonOutParameters c = new MonOutParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
