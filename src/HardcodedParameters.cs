/*
 * HardcodedParameters holds event aggregation, I/O level and acquisition mode, and copies them by
 * value through CopyTo and Clone.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class HardcodedParameters
    {
        public decimal EventAggr { get; set; }
        public CAENDPP_IOLevel_t IOlev  { get; set; }
        public CAENDPP_AcqMode_t acqMode { get; set; }

        public HardcodedParameters()
        {
            // IOlev and acqMode are each assigned twice and the later assignment takes effect. A
            // new instance therefore starts with NIM level, Histogram mode and EventAggr 0.
            IOlev = CAENDPP_IOLevel_t.CAENDPP_IOLevel_NIM;
            acqMode = CAENDPP_AcqMode_t.CAENDPP_AcqMode_Waveform;
            EventAggr = 0;
            IOlev = CAENDPP_IOLevel_t.CAENDPP_IOLevel_NIM;
            acqMode = CAENDPP_AcqMode_t.CAENDPP_AcqMode_Histogram;
        }

        public void CopyTo(HardcodedParameters other)
        {
            other.IOlev = this.IOlev;
            other.acqMode = this.acqMode;
            other.EventAggr = this.EventAggr;
        }

        public HardcodedParameters Clone()
        {
            HardcodedParameters c = new HardcodedParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
