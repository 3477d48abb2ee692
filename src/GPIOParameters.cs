/*
 * GPIO describes one general-purpose I/O line. GPIOParameters groups a list of these lines with
 * trigger-control, logic, time-window and transient-reset settings. Both classes copy by value,
 * and GPIOParameters.CopyTo rebuilds the target list from clones so the source and target never
 * share GPIO objects.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class GPIO
    {
        public CAENDPP_GPIOMode_t Mode;
        public CAENDPP_OUTSignal_t SigOut;
        public bool DACInvert;
        public uint DACOffset;

        public GPIO()
        {
            Mode = CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_OUTSignal;
            SigOut = CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_OFF;
            DACInvert = false;
            DACOffset = 0;
        }

        /// <summary>
        /// Copies all four fields into an existing object. Clone builds on this by copying into a
        /// fresh default instance.
        /// </summary>
        public void CopyTo(GPIO other)
        {
            other.Mode = this.Mode;
            other.SigOut = this.SigOut;
            other.DACInvert = this.DACInvert;
            other.DACOffset = this.DACOffset;
        }

        public GPIO Clone()
        {
            GPIO c = new GPIO();
            this.CopyTo(c);
            return c;
        }
    }

    public class GPIOParameters
    {
        /// <summary>
        /// The list reference is readonly, so CopyTo replaces its contents in place.
        /// </summary>
        public readonly List<GPIO> GPIOs;
        public CAENDPP_TriggerControl_t TRGControl { get; set; }
        public CAENDPP_GPIOLogic_t GPIOLogic { get; set; }
        public decimal TimeWindow { get; set; }
        public decimal TransResetLength { get; set; }
        public uint TransResetPeriod { get; set; }

        public GPIOParameters()
        {
            GPIOs = new List<GPIO>();
            // A new parameter set starts with two GPIO lines, each in output mode with its signal
            // off.
            for(int i=0; i<2; i++)
                GPIOs.Add(new GPIO());
            TRGControl = CAENDPP_TriggerControl_t.CAENDPP_TriggerControl_Internal;
            GPIOLogic = CAENDPP_GPIOLogic_t.CAENDPP_GPIOLogic_OR;
            // Defaults are time window 50, reset length 50 and reset period 30.
            TimeWindow = 50;
            TransResetLength = 50;
            TransResetPeriod = 30;
        }

        public void CopyTo(GPIOParameters other)
        {
            // Clearing the target first makes its line count match the source, whatever it held
            // before.
            other.GPIOs.Clear();
            foreach (GPIO gpio in this.GPIOs)
            {
                other.GPIOs.Add(gpio.Clone());
            }
            other.TRGControl = this.TRGControl;
            other.GPIOLogic = this.GPIOLogic;
            other.TimeWindow = this.TimeWindow;
            other.TransResetLength = this.TransResetLength;
            other.TransResetPeriod = this.TransResetPeriod;
        }

        public GPIOParameters Clone()
        {
            GPIOParameters c = new GPIOParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
