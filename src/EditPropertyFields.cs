/*
 * Holds the settings for an N42 spectrum record: an ADC bit count that is checked at construction,
 * and four integer codes that index into fixed name tables. Static helpers convert between codes
 * and names for each field. They hand out copies of the tables and return null or -1 when nothing
 * matches.
 */
using System;

namespace welroNor 
{
	public class EditPropertyFields
	{
		private int _ADCNBits;
		public int ADCNBits
		{
			get { return _ADCNBits; }
			set { _ADCNBits = value; }
		}
		/// <summary>
		/// These codes are read-only after construction. With the defaults 7, 0, 0 and 0 they name
		/// Radionuclide Identifier, Gamma, HPGe and Foreground.
		/// </summary>
		public readonly int instrumentType;
		public readonly int radiationType;
		public readonly int detectorType;
		public readonly int measureType;

		public EditPropertyFields(int ADCNBits, int instrumentType = 7 /* Radionuclide Identifier */, int radiationType = 0 /* Gamma */, int detectorType = 0 /* HPGe */, int measureType = 0 /* Foreground */)
		{
			// Values below 10 are rejected, so the smallest accepted bit count is 10.
			if (ADCNBits < 10) { throw new System.ArgumentOutOfRangeException(); }
			_ADCNBits = ADCNBits;
			this.instrumentType = instrumentType;
			this.radiationType = radiationType;
			this.detectorType = detectorType;
			this.measureType = measureType;
		}

		/// <summary>
		/// A code is the position of its name in these tables, so reordering entries changes what
		/// stored codes mean.
		/// </summary>
		private static readonly string[] _n42PropertyFieldNames_DetectorType = { "HPGe", "HPXe", "NaI", "LaBr3", "LaCl3", "BGO", "CZT", "CdTe", "CsI", "GMT", "GMTW", "LiFiber", "PVT", "PS", "He3", "He4", "LiGlass", "LiI", "SrI2", "CLYC", "CdWO4", "BF3", "HgI2", "CeBr4", "LiCAF", "LiZnS", "Other" };
		private static readonly string[] _n42PropertyFieldNames_InstrumentType = { "Backpack", "Dosimeter", "Electronic Personal Emergency Radiation Detector", "Mobile System", "Network Area Monitor", "Neutron Handheld", "Personal Radiation Detector", "Radionuclide Identifier", "Portal Monitor", "Spectroscopic Portal Monitor", "Spectroscopic Personal Radiation Detector", "Gamma Handheld", "Transportable System", "Other" };
		private static readonly string[] _n42PropertyFieldNames_RadiationType = { "Gamma", "Neutron", "Alpha", "Beta", "X-ray", "Other" };
		private static readonly string[] _n42PropertyFieldNames_MeasureType = { "Foreground", "Background", "Calibration", "IntrinsicActivity", "NotSpecified" };

		public static string[] N42PropertyFieldNames(N42PropertyFields field)
		{
			switch (field)
			{
				case N42PropertyFields.DetectorType: return (string[])_n42PropertyFieldNames_DetectorType.Clone();
				case N42PropertyFields.InstrumentType: return (string[])_n42PropertyFieldNames_InstrumentType.Clone();
				case N42PropertyFields.MeasureType: return (string[])_n42PropertyFieldNames_MeasureType.Clone();
				case N42PropertyFields.RadiationType: return (string[])_n42PropertyFieldNames_RadiationType.Clone();
			}
			// A field value with no table gives null, which the lookups below pass on as no match.
			return null;
		}

		public static string N42PropertyFieldName(N42PropertyFields field, int value)
		{
			string[] propNames = N42PropertyFieldNames(field);
			if (propNames == null) { return null; }
			// A code out of range gives null instead of throwing; for example, RadiationType 6 is
			// past the six names.
			if (value < 0 || value >= propNames.Length) { return null; }
			return propNames[value];
		}

		public static int N42PropertyFieldValue(N42PropertyFields field, string name)
		{
			if (name == null) { return -1; }
			// Tries codes from 0 upward until the lookup returns null. The comparison is
			// case-sensitive, so "gamma" gives -1 while "Gamma" gives 0.
			int v = 0;
			string pn = N42PropertyFieldName(field, v);
			while (pn != null)
			{
				if (pn.Equals(name)) { return v; }
				pn = N42PropertyFieldName(field, ++v);
			}
			return -1;
		}
	}
}
