/*
 * Represents one selectable probe as a category plus the raw integer of the library enum it was
 * built from. Each constructor overload fixes the category by the type of enum passed. ToString
 * looks the integer up in the Signals name table for that category. Equality and hashing use both
 * parts, so the same integer in two categories counts as two different probes.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;


namespace welroNor
{
    public class VirtualProbe
    {
        public enum VPType
        {
            AnalogProbe1,
            AnalogProbe2,
            DigitalProbe1,
            DigitalProbe2,
            MonOutProbe
        }

        /// <summary>
        /// Both fields are readonly and set only by the constructors, so a probe's identity never
        /// changes and it stays valid as a dictionary key.
        /// </summary>
        private readonly int _virtualProbe;
        private readonly VPType _vpType;

        public override string ToString()
        {
            switch (_vpType)
            {
                case VPType.AnalogProbe1:
                    // Values at or past the table's length fall through to "UNKNOWN"; with a
                    // five-entry table, value 7 gives "UNKNOWN".
                    if (_virtualProbe < Signals.AnalogTrace1Names.Length)
                        return Signals.AnalogTrace1Names[_virtualProbe];
                    break;
                case VPType.AnalogProbe2:
                    if (_virtualProbe < Signals.AnalogTrace2Names.Length)
                        return Signals.AnalogTrace2Names[_virtualProbe];
                    break;
                case VPType.DigitalProbe1:
                    if (_virtualProbe < Signals.DigitalTrace1Names.Length)
                        return Signals.DigitalTrace1Names[_virtualProbe];
                    break;
                case VPType.DigitalProbe2:
                    if (_virtualProbe < Signals.DigitalTrace2Names.Length)
                        return Signals.DigitalTrace2Names[_virtualProbe];
                    break;
                case VPType.MonOutProbe:
                    if (_virtualProbe < Signals.MonOutNames.Length)
                        return Signals.MonOutNames[_virtualProbe];
                    break;
            }
            return "UNKNOWN";
        }

        public override bool Equals(object obj)
        {
            bool ret = false;
            try
            {
                // as gives null for a null or non-VirtualProbe argument; the exception from
                // dereferencing it is caught, so Equals returns false in those cases.
                VirtualProbe that = obj as VirtualProbe;
                if (that.GetProbeType() == GetProbeType() && that.ToDPPVirtualProbe() == ToDPPVirtualProbe())
                    ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal probes always hash alike;
            // different pairs may still collide, and Equals separates them.
            return _virtualProbe.GetHashCode() + _vpType.GetHashCode();
        }

        /// <summary>
        /// The raw integer only has meaning together with GetProbeType, which says which library
        /// enum to cast it back to.
        /// </summary>
        public int ToDPPVirtualProbe()
        {
            return _virtualProbe;
        }

        public VPType GetProbeType()
        {
            return _vpType;
        }

        public VirtualProbe(CAENDPP_PHA_DigitalProbe1_t dp1)
        {
            _virtualProbe = (int)dp1;
            _vpType = VPType.DigitalProbe1;           
        }

        public VirtualProbe(CAENDPP_PHA_DigitalProbe2_t dp2)
        {
            _virtualProbe = (int)dp2;
            _vpType = VPType.DigitalProbe2;
        }

        public VirtualProbe(CAENDPP_PHA_VirtualProbe1_t vp1)
        {
            _virtualProbe = (int)vp1;
            _vpType = VPType.AnalogProbe1;
        }

        public VirtualProbe(CAENDPP_PHA_VirtualProbe2_t vp2)
        {
            _virtualProbe = (int)vp2;
            _vpType = VPType.AnalogProbe2;
        }
        public VirtualProbe(CAENDPP_PHA_MonOutProbe_t mop)
        {
            _virtualProbe = (int)mop;
            _vpType = VPType.MonOutProbe;
        }
    }
}
