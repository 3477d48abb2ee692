/*
 * RunSpecifications describes a run: its name, duration and pause in seconds, cycle count, and
 * flags for saving lists, GPS and clearing histograms. CopyTo and Clone copy these values.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class RunSpecifications
    {
        public string RunName { get; set; }
        public int DurationSec { get; set; }
        public int PauseSec { get; set; }
        public int CyclesCount { get; set; }
        public bool SaveLists { get; set; }
        public bool GPSEnable { get; set; }
        public bool ClearHistos { get; set; }

        public RunSpecifications()
        {
            // By default the run is named "UnnamedRun" and has one cycle, zero duration and pause,
            // and every flag off.
            RunName = "UnnamedRun";
            DurationSec = 0;
            PauseSec = 0;
            CyclesCount = 1;
            SaveLists = false;
            GPSEnable = false;
            ClearHistos = false;
        }

        public void CopyTo(RunSpecifications other)
        {
            // Cloning a string returns the same immutable instance, so the copy shares the name,
            // and null stays null.
            other.RunName = this.RunName == null ? null : (string)this.RunName.Clone();
            other.DurationSec = this.DurationSec;
            other.PauseSec = this.PauseSec;
            other.CyclesCount = this.CyclesCount;
            other.SaveLists = this.SaveLists;
            other.GPSEnable = this.GPSEnable;
            other.ClearHistos = this.ClearHistos;
        }

        public RunSpecifications Clone()
        {
            RunSpecifications c = new RunSpecifications();
            this.CopyTo(c);
            return c;
        }
    }
}
