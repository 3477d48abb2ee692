/*
 * TemperatureCorrectionParameters holds an enable flag and the LLD and ULD integers, starting
 * disabled with both set to zero. CopyTo and Clone copy them by value.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class TemperatureCorrectionParameters
    {
        public bool enabled { get; set; }
        public int LLD { get; set; }
        public int ULD { get; set; }

        public TemperatureCorrectionParameters()
        {
            enabled = false;
            LLD = 0;
            ULD = 0;
        }

        public void CopyTo(TemperatureCorrectionParameters other)
        {
            other.enabled = this.enabled;
            other.LLD = this.LLD;
            other.ULD = this.ULD;
        }

        public TemperatureCorrectionParameters Clone()
        {
            TemperatureCorrectionParameters c = new TemperatureCorrectionParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
