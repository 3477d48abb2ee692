/*
 * Converts a raw ADC channel number to an energy using a polynomial whose coefficients sit in
 * equationABCValues, with LinearOrQuadratic choosing the degree. The constructor starts every
 * collection empty and the type Unknown, so Transform returns NaN until a type and coefficients
 * are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZedGraph;
using static welroNor.Util.General;

namespace welroNor
{
    /// <summary>
    /// Holds an energy calibration.
    /// equationABCValues holds the coefficients of a linear or quadratic fit.
    /// Function Transform returns the energy from the raw ADC channel.
    /// </summary>
    public class EnergyCalibration
    {
        public Hashtable energyValues { get; set; }
        public PointPairList energies { get; set; }
        public List<double> equationABCValues { get; set; }
        public EnergyCalibrationType LinearOrQuadratic { get; set; }


        /// <summary>
        /// The coefficient list needs at least two values for Linear and three for Quadratic, or
        /// indexing throws. For example, Quadratic with [1, 0.5, 0.01] and bin 10 gives 1 + 5 + 1 =
        /// 7.
        /// </summary>
        public double Transform(int bin)
        {
            if (LinearOrQuadratic == EnergyCalibrationType.Quadratic)
            {
                // The coefficients are ordered as the constant term, then the first-order term,
                // then the second-order term.
                double G = equationABCValues[0];
                double A = equationABCValues[1];
                double B = equationABCValues[2];

                return G + A * bin + B * bin * bin;
            }
            else if (LinearOrQuadratic == EnergyCalibrationType.Linear)
            {
                double G = equationABCValues[0];
                double A = equationABCValues[1];
                return G + A * bin;
            }
            else
                return Double.NaN;
        }

        private void EnergyCalibration_common()
        {
            energyValues = new Hashtable();
            energies = new PointPairList();
            equationABCValues = new List<double>();
            LinearOrQuadratic = EnergyCalibrationType.Unknown;
        }

        public EnergyCalibration()
        {
            EnergyCalibration_common();
        }
    }
}
