using System;
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;
using welroNor.Util;
using System.Windows.Forms;
using System.Collections;

namespace welroNor
{
	public class Spectrum
	{
		private double[] m_BinEdgesCalibrated;
		private double[] m_bkgSpectrum;

		public string spectrumName { get; set; }							//name of spectrum
		public string fileName { get; set; }
		public Color spectrumColor { get; set; }							// Spectrum line color
		public PointPairList spectrumList { get; set; }						//Array containing pairs of channel number and counts
		public int spectrumMinCount { get; set; }							//spectrum minimum count
		public int spectrumMaxCount { get; set; }							//spectrum maximum count
		public int spectrumMaxChannel { get; set; }							//maximum channel of spectrum
		public int spectrumMinChannel { get; set; }							//minimum chanel of spectrum
		public List<ROI> ROI { get; set; }									//Array for a list of regions of interest
		public Channel channel { get; set; }								//channel of spectrum
		public EnergyCalibration energyCalibration { get; set; }			//calibration values: slope and offset
		public Rebin rebin { get; set; }									//settings for rebinned spectrum
		public Color spectrumROIColor { get; set; }							//Spectrum color of ROI
		public Color spectrumROIBackGroundColor { get; set; }				//Spectrum color of ROI Bacjground
		private bool m_running = false;										//Flag for indicating if mca is running or not.because of paused mode of mca
		public DateTime startDateTime { get; set; }							//mca start date and time
		public bool resetDateTime { get; set; }								//flag for reseting starttime in mca

		public double realTime { 
			get { return IntegralSpectrumStats.Realtime; } 
			set { IntegralSpectrumStats.Realtime = value; }
		}		//total spectrum real time acquisition
		
		public double deadTime {
			get { return IntegralSpectrumStats.Deadtime; }
			// Dead time is not stored; setting it sets live time to realTime minus the value, so
			// realTime must be set before deadTime or the old real time is used. Example: realTime
			// 10, deadTime 2 gives live time 8.
			set { IntegralSpectrumStats.Livetime = realTime - value; }
		}		//total spectrum detector dead time

		private double mLastSaveTime = General.getCurrentTimeSeconds();
		private readonly double SAVING_TIME = 60;

		public uint histoCounts { 
			get { return IntegralSpectrumStats.HistoCounts; } 
			set { IntegralSpectrumStats.HistoCounts = value; }
		}		//number of counts in spectrum (rebinned)
		
		public bool visible { get; set; }									//Flag for indicating of spectrum display on the graph screen.
		public decimal LLD { get; set; }									//LLD for iteration background removal.
		public decimal ULD { get; set; }									//ULD for iteration background removal.
		public decimal niters { get; set; }									//count of iteration for background removal.
		public MC2ZedGraph zg { get; set; }									//ZedGraph class
		public GraphPane gpane { get; set; }								//Graphpane
		public double PulseDeadTime { get; set; }							//pulse dead time
		public double RealRate { get; set; }								//input signal rate
		public double PeakingTime { get; set; }								//Peak time of device(signal processing time)
		public StopCriteria StopCriteria
		{
			get
			{
				StopCriteria sc = StopCriteria.Manual;
				if (channel != null)
				{
					UInt64 d;
					int rv = ConnectDevice.Instance.GetStopCriteria(channel.DPPLibChId, out sc, out d);

					// On a device error a message box is shown, and the default Manual is
					// returned.
					if (rv != 0)
					{
						MessageBox.Show("Cannot Get Stop Criteria: ERR " + rv.ToString(), "Get Stop Criteria",
										MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				return sc;
			}
		}			//Stop criteria enum value.
		public void Clear(){ 
			//check whether this spectrum was displayed on graph and it's position
			if (Histogram.spectrumObjects.Contains(this))
			{
				welroNorMain.MainF.m_parent.ClearCurrentHistogram(Histogram.spectrumObjects.IndexOf(this), false);
			}

			IntegralSpectrumStats.Clear();
			PartialSpectrumStats.Clear();

			// While running, the start time moves to now. When stopped, the flag defers the reset
			// until the next start.
			if (Running) {
				startDateTime = DateTime.Now;
			} else {
				resetDateTime = true;
			}
		}										//Clear spectrum data
		public EditPropertyFields EditProperties { get; set; }				//Icon Spectum color edit from the chart option of spectrum in spectrum list panel.
		public int nbins {
			// Integer division, so leftover channels that do not fill a whole rebinned bin are
			// dropped. Example: 1000 channels with factor 3 gives 333 bins.
			get {return spectrumList.Count / rebin.rebinFactor;}
		}												//returns spectrum bin count after rebinned
		public ROI SelectedROI {                                              //Current selected ROI
			get
			{
				int cp = Histogram.GetPointerPosition();
				foreach (var r in ROI)
				{
					// The pointer position is compared with the rebinned ROI bounds, with the end
					// excluded. When ROIs overlap, the first one in list order is returned.
					if ((cp >= r.startBinRebinned) && (cp < r.endBinRebinned))
					{
						return r;
					}
				}
				return null;
			}
		}

		public double[] BinEdgesCalibrated {
			get {
				// The edges are rebuilt whenever the calibration has no energies, so they stay
				// null until a calibration exists.
				if (m_BinEdgesCalibrated == null) {
					CalcBinEdgesCalibrated();
				}
				else if (energyCalibration.energies.Count <= 0) {
					CalcBinEdgesCalibrated();
				}
				return m_BinEdgesCalibrated;
			}
		}

		public double[] BinEdges {
			get {
				if (!Mc2Settings.enableDisableCalibration) {
					PointPairList parr;
					if (rebin.isRebinned) {
						parr = rebin.spectrumRebin;
					}
					else {
						parr = spectrumList;
					}

					int pointsCount = parr.Count;
					double[] binedges = new double[pointsCount + 1];
					for (int k = 0; k < pointsCount; k++)
					{
						binedges[k] = parr[k].X;
					}
					// One edge is added past the last bin, one channel beyond it, so that there
					// are count + 1 edges.
					binedges[pointsCount] = parr[pointsCount - 1].X + 1;

					return binedges;
				}
				else {
					return BinEdgesCalibrated;
				}
			}
		}

		public double[] BKGSpectrum
		{
			get
			{
				return m_bkgSpectrum;
			}
			set
			{
				m_bkgSpectrum = value;
			}
		}

		public bool Running {
			get {
				return m_running;
			}
			set {
				m_running = value;
				welroNorMain.MainF.m_parent.UpdateAcquisitionRunningLayout();
				// The timers follow the run status of all channels, not this spectrum's own flag,
				// so one stopping spectrum does not stop the timers while others run.
				if ((int)Mc2Settings.ChannelsRunStatus == 0) {
					welroNorMain.MainF.m_parent.StopAcquisitionTimer();
					welroNorMain.MainF.m_parent.StopSignalInspectorTimer();
				}
				else {
					welroNorMain.MainF.m_parent.StartAcquisitionTimer();
				}
			}
		}

		public double StopValue { get; set; }

		internal BaseSpectrumStats IntegralSpectrumStats = new BaseSpectrumStats();
		internal BaseSpectrumStats PartialSpectrumStats = new BaseSpectrumStats();

		public Spectrum() {
			MainSpectrum_common();
		}
		public Spectrum(string name) {
			MainSpectrum_common();

			spectrumName = name;
		}

		public void BackupIfNeeded(welroNorMain mc2Main){
			double now = General.getCurrentTimeSeconds();
			// Saves at most once every SAVING_TIME seconds, which is 60 seconds, however often
			// this is called.
			if (now > mLastSaveTime + SAVING_TIME)
			{
				mc2Main.SaveSpectrumConfiguration(this, false);
				mLastSaveTime = now;
			}
		}

		private void MainSpectrum_common() {
			spectrumList = new PointPairList();
			ROI = new List<ROI>();
			energyCalibration = new EnergyCalibration();
			rebin = new Rebin();
			spectrumROIColor = new Color();
			spectrumROIBackGroundColor = new Color();
			fileName = null;
		}

		/// <summary>
		/// Binary search over points sorted by X, returning the index of the last point whose X is
		/// not above x, or the first index when x is below every point. The list must not be empty,
		/// because list[i] is read before any check. The loop stops once the probed point no longer
		/// changes.
		/// </summary>
		private int searchPointPairInListByX(PointPairList list, double x)
		{
			int start = 0;
			int width = list.Count;
			int i = (start + width) >> 1;

			PointPair a = list[i];
			PointPair _a = null;

			while (a != _a)
			{
				_a = a;
				if (x < a.X)
				{
					width = i;
				}
				else
				{
					start = i;
				}

				i = (start + width) >> 1;
				a = list[i];
			}

			return i;
		}


		public double GetYMaxInXRange(double xmin, double xmax)
		{
			double y;
			double y_max = 0;
			PointPairList parr; 
			if (rebin.isRebinned){
				parr = rebin.spectrumRebin;
			}else{
				parr = spectrumList;
			}

			// The scan starts at the point found for xmin and walks forward until X passes xmax,
			// so the list must be sorted by X. A range holding only non-positive counts returns 0.
			for (int i = searchPointPairInListByX(parr, xmin); i <= parr.Count - 1; i++)
			{
				if (parr[i].X > xmax)
					break;

				y = parr[i].Y;

				if (y > y_max)
					y_max = y;
			}
			return y_max;
		}

		public List<double> GetBackGround(bool rebinned)
		{
			List<double> bkg = new List<double>();

			if (Mc2Settings.background == General.BackGroundRemovalType.Advanced)
			{  
				ConnectRebin connectRebinObj = new ConnectRebin();
				int Num = 0;
				int nLLD=0;
				int nULD=0;

				if (rebinned)
				{
					int rFactor = rebin.rebinFactor;
					Num = rebin.spectrumRebin.Count;
					// LLD and ULD are in unrebinned channels, so they are divided by the rebin
					// factor. Example: an LLD of 100 with factor 4 gives rebinned bin 25.
					nLLD = General.DoubleToInt(General.DecimalToDouble(LLD) / rFactor);
					nULD = General.DoubleToInt(General.DecimalToDouble(ULD) / rFactor);
				}
				else
				{
					Num = spectrumList.Count;
					nLLD = General.DecimalToInt(LLD);
					nULD = General.DecimalToInt(ULD);
				}

				double[] BinEdges = new double[Num+1];
				double[] inputSpectrum = new double[Num];	
	
				for (int i = 0; i < Num; i++)
				{
					if (rebinned)
					{
						BinEdges[i] = rebin.spectrumRebin[i].X;
						inputSpectrum[i] = rebin.spectrumRebin[i].Y;
					}
					else
					{
						BinEdges[i] = spectrumList[i].X;
						inputSpectrum[i] = spectrumList[i].Y;
					}
				}

				// The last edge is set one channel past the final point, so the spectrum must have
				// at least one point. Example: last X of 1023 gives a closing edge of 1024.
				double edge = BinEdges[BinEdges.Length - 2] + 1;
				BinEdges[BinEdges.Length - 1] = edge;
		
				try
				{
					connectRebinObj.BackGroundRem(BinEdges, inputSpectrum, nLLD, nULD, out bkg, General.DecimalToInt(niters));
				}
				catch (Exception exc) 
				{
					bkg = null;
					throw exc;
				}
			}
			else
			{
				PointPairList parr; 
				if (rebinned){
					parr = rebin.spectrumRebin;
				}else{
					parr = spectrumList;
				}

				int Num = parr.Count;

				for (int i = 0; i <Num; i++)
				{
					bkg.Add(parr[i].Y);
				}								
					
				foreach (ROI r in ROI)
				{
					int startBin;
					int endBin;
					if (rebinned)
					{
						startBin = r.startBinRebinned;
						endBin = r.endBinRebinned;
					}
					else
					{
						startBin = r.startBin;
						endBin = r.endBin;
					}

				    // Linear background between the ROI edges. endBin is used as an index, so it
				    // must be inside the list, and an ROI with equal start and end divides by
				    // zero.
				    double a = (parr[endBin].Y - parr[startBin].Y) / (endBin - startBin);
				    for (int i = startBin; i < endBin; i++)
					{
						bkg[i] = (a * (i - startBin)) + (parr[startBin].Y);
						// The background is capped at the measured counts so that subtracting it
						// never gives negative counts.
						if (bkg[i] > parr[i].Y)
						{
							bkg[i] = parr[i].Y;
						}
					}
				}
			}

			// The result is also cached for BKGSpectrum, so the cache always holds the last mode
			// that was asked for, rebinned or not.
			m_bkgSpectrum = bkg.ToArray();
			return bkg;
		}

		public void CalcBinEdgesCalibrated() {
			double[] bedges = null;
			if(energyCalibration.energies.Count > 0)
			{
				Hashtable energyValues = new Hashtable(); 
				
				PointPairList parr = null;
				if (rebin.isRebinned) {
					parr = rebin.spectrumRebin;
				}
				else {
					parr = spectrumList;
				}	

				bedges = new double[parr.Count + 1];
				double energy=0;
				double chNum=0;
				for (int i = 0; i < parr.Count; i++)
				{
					// Channels are cast to int before calibration, so fractional X values are
					// truncated.
					energy = energyCalibration.Transform((int)parr[i].X);
					chNum = parr[i].X;
				
					// Outside keV mode, energies are rounded to 5 decimals so that nearly equal
					// values share one key in the energy table. Only the first channel for each
					// energy is kept.
					if(!Mc2Settings.keV)
					{
						energy =Math.Round(energy, 5);
					}

					if(!energyValues.Contains(energy))
					{
						energyValues.Add(energy,chNum);
					}
					bedges[i] = energy;
				}
				chNum = parr[parr.Count - 1].X + 1;
				energy = energyCalibration.Transform((int)chNum);
				if(!Mc2Settings.keV)
				{
					energy =Math.Round(energy, 5);
				}

				if(!energyValues.Contains(energy))
				{
					energyValues.Add(energy,chNum);
				}
				bedges[bedges.Length - 1] = energy;
				energyCalibration.energyValues = energyValues;
			}
			// With no calibration energies this stores null, and the lookup methods below then
			// return their "no calibration" results.
			m_BinEdgesCalibrated = bedges;
		}

		public string[] CalcEnergyLabels() {
			string[] labels = null;
			if (m_BinEdgesCalibrated != null) {
				labels = new string[m_BinEdgesCalibrated.Length];
			}
			if (labels != null) {
				for(int i = 0; i != labels.Length; i++) {
					double energy = m_BinEdgesCalibrated[i];
					if (Mc2Settings.keV) {
						labels[i] = Math.Round(energy, 2).ToString();
					}
					else {
						labels[i] = energy.ToString();
					}
				}
			}
			return labels;
		}

		/// <summary>
		/// Returns -1 when there are no edges, -2 below the first edge and -3 above the last edge.
		/// Otherwise it returns the lower edge index of the containing bin. When there are only two
		/// edges the loop never runs, so bin 0 is returned.
		/// </summary>
		public int GetBinOfEnergy(double energy) {
			int BinNum = 0;
			int TopBin;
			int Index;
			if (m_BinEdgesCalibrated == null) {
				return -1;
			}

			TopBin = m_BinEdgesCalibrated.Length-1;

			if (energy<m_BinEdgesCalibrated[0]) {
				return -2;
			}
			if (energy>m_BinEdgesCalibrated[TopBin]) {
				return -3;
			}

			while (TopBin - BinNum> 1) {
				Index = (int)((BinNum + TopBin) / 2);
				if (energy == m_BinEdgesCalibrated[Index]) {
					return Index;
				}
				else if (energy < m_BinEdgesCalibrated[Index]) {
					TopBin = Index;
				}
				else {
					BinNum = Index;
				}
			}
			return BinNum;
		}

		public double GetEnergyOfBin(int bin) {
			if (m_BinEdgesCalibrated == null) {
				return double.NaN;
			}

			if (bin < 0 ||
				bin >= m_BinEdgesCalibrated.Length) {
				return double.NaN;
			}
			return m_BinEdgesCalibrated[bin];
		}

		/// <summary>
		/// The recompute before display, in the order the data flows: fresh counts from the library
		/// for an online spectrum, the rebinned copy, the background, each ROI's figures, and for the
		/// active spectrum its properties, ROI details and ROI editor.
		/// </summary>
		public void Process() {
			if (channel != null && ConnectDevice.Instance != null) {
				ConnectDevice.Instance.UpdateSpectrumFromLibrary(this);
			}
			welroNorMain.MainF.RebinSpectrum(this);
			if (Mc2Settings.enableDisableCalibration && m_BinEdgesCalibrated != null && m_BinEdgesCalibrated.Length != nbins + 1) {
				// The calibrated edges follow the bin count that a rebin has just changed.
				CalcBinEdgesCalibrated();
			}
			GetBackGround(rebin.isRebinned);
			foreach (ROI r in ROI) {
				r.CalculateRegion();
			}
			if (this == Mc2Settings.ActiveSpectrum) {
				welroNorMain.MainF.ShowSpectrumproperties();
				welroNorMain.MainF.ShowPeakAndCountDetails();
				welroNorMain.MainF.RefreshROIEditor();
			}
		}

		public void SortROIList() {
			ROI.Sort(new ROIComparer());
		}
        /// <summary>
        /// This class will be used to hold the spectrum data and 
        /// make some basic statistics and then the class could be used
        /// for storing the partial and integral statistic data
        /// </summary>
        internal class BaseSpectrumStats
        {
            private uint mHistocounts;
            ///Histogram counts of spectrum
            public uint HistoCounts
            {
                get { return mHistocounts; }
                // For unsigned values this only maps to zero. For the doubles below it turns
                // negative values and NaN into zero.
                set { mHistocounts = ((value > 0) ? value : 0); }
            }

            private double mRealtime;
            ///Realtime of spectrum
            public double Realtime
            {
                get { return mRealtime; }
                set { mRealtime = ((value > 0) ? value : 0); }
            }

            private double mLivetime;
            ///LiveTime of the spectrum
            public double Livetime
            {
                get { return mLivetime; }
                set { mLivetime = ((value > 0) ? value : 0); }
            }

            public BaseSpectrumStats()
            {
                Clear();
            }
            
            public double ICR
            {
                get
                {
                    if (Livetime > 0)
                    {
                        // Counts per second of live time. It returns 0 instead of dividing when no
                        // live time has been recorded.
                        return (HistoCounts / Livetime);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public double OCR
            {
                get
                {
                    if (Realtime > 0)
                    {
                        return (HistoCounts / Realtime);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public double Deadtime
            {
                get
                { 
                    // The value is derived, so a live time above the real time gives a negative
                    // result.
                    return (Realtime - Livetime);
                }
            }

            public double DeadtimePercentual
            {
                get
                {
                    if (Realtime > 0)
                    {
                        return ((Deadtime / Realtime) * 100);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public void Clear()
            {
                HistoCounts = 0;
                Realtime = 0;
                Livetime = 0;
            }

            public BaseSpectrumStats Clone()
            {
                // A shallow copy is enough here because every field is a value type.
                return (BaseSpectrumStats)(this.MemberwiseClone());
            }

            public void FromDifference(BaseSpectrumStats bs1, BaseSpectrumStats bs2)
            {
                // HistoCounts is unsigned, so if bs2 has more counts than bs1 the subtraction
                // wraps to a large value instead of going negative; the setter's clamp to zero
                // never sees a negative number.
                HistoCounts = bs1.HistoCounts - bs2.HistoCounts;
                Realtime = bs1.Realtime - bs2.Realtime;
                Livetime = bs1.Livetime - bs2.Livetime;
            }
        }

        public SpectrumType Type
        {
            get;
            set;
        }
    }
}
