/*
 * Makes a read-only copy of a library parameter description: either a discrete list of allowed
 * values or a minimum, maximum and resolution range, chosen by its type. For a list, the
 * constructor copies the values and sets the range fields to zero. Otherwise it keeps the range
 * and leaves Values null.
 */
using System;


namespace welroNor
{
    public class ParameterInfo
    {
        private readonly CAENDPP_InfoType_t _type;
        private readonly double _minimum;
        private readonly double _maximum;
        private readonly double _resolution;
        private readonly double[] _values;
        private readonly CAENDPP_Units_t _units;

        public CAENDPP_InfoType_t Type
        {
            get { return _type; }
        }

        public double Maximum
        {
            get { return _maximum; }
        }

        public double Minimum
        {
            get { return _minimum; }
        }

        public double Resolution
        {
            get { return _resolution; }
        }

        public double[] Values
        {
            // Returns the internal array itself, so a caller can change its elements.
            get { return _values; }
        }
        public CAENDPP_Units_t Units
        {
            get { return _units; }
        }

        /// <summary>
        /// A list-type info has minimum and maximum both zero, so this is false even when several
        /// values are offered; a range of 0 to 10 gives true, 5 to 5 gives false.
        /// </summary>
        public bool Changeable
        {
            get
            {
                return _maximum > _minimum;
            }
        }

        public ParameterInfo(CAENDPP_ParamInfo_t pInfo)
        {
            _type = pInfo.type;

            if (_type == CAENDPP_InfoType_t.CAENDPP_InfoType_List)
            {
                _minimum = 0.0;
                _maximum = 0.0;
                _resolution = 0.0;
                // Copies only the first valuesCount entries; pInfo.values must hold at least that
                // many.
                _values = new double[pInfo.valuesCount];
                for (int i = 0; i < pInfo.valuesCount; i++)
                {
                    _values[i] = pInfo.values[i];
                }
            }
            else
            {
                _minimum = pInfo.minimum;
                _maximum = pInfo.maximum;
                _resolution = pInfo.resolution;
                _values = null;
            }

            _units = pInfo.units;
        }
    }
}
