/*
 * Wraps one library input-range enum value, giving a readable label and the raw value back. Board
 * info keeps a list of these, and DppParameters takes the first one's raw value as its default
 * range. Instances cannot change once built, so one can be shared across lists without copying.
 */
using System.Xml.Xsl;
using System.Xml.XPath;


namespace welroNor
{
    public class InputRange
    {
        /// <summary>
        /// Readonly and set only by the constructor; ToString and ToDPPInputRange both read this
        /// single value.
        /// </summary>
        private readonly CAENDPP_InputRange_t _inRange;

        public override string ToString()
        {
            // Two label families come out of this switch: peak-to-peak voltage spans formatted as
            // a number followed by Vpp, and gain factors formatted as x followed by the factor.
            // For example CAENDPP_InputRange_2_5Vpp gives "2.5 Vpp" and CAENDPP_InputRange_X0_25
            // gives "x0.25". The labels serve display only; code that needs the range should call
            // ToDPPInputRange.
            switch (_inRange)
            {
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_1Vpp:
                    return "0.1 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_21Vpp:
                    return "0.21 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_3Vpp:
                    return "0.3 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_45Vpp:
                    return "0.45 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_5Vpp:
                    return "0.5 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_6Vpp:
                    return "0.6 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_0_83Vpp:
                    return "0.83 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_1_0Vpp:
                    return "1.0 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_1_25Vpp:
                    return "1.25 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_1_4Vpp:
                    return "1.4 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_1_6Vpp:
                    return "1.6 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_2_0Vpp:
                    return "2.0 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_2_5Vpp:
                    return "2.5 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_3_0Vpp:
                    return "3.0 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_3_3Vpp:
                    return "3.3 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_3_7Vpp:
                    return "3.7 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_5_0Vpp:
                    return "5.0 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_6_6Vpp:
                    return "6.6 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_9_5Vpp:
                    return "9.5 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_10_0Vpp:
                    return "10.0 Vpp";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_13_3Vpp:
                    return "13.3 Vpp";
                // From here the cases are gain factors rather than voltage spans, so the labels
                // switch from the Vpp form to the x-factor form.
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X0_25:
                    return "x0.25";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X0_5:
                    return "x0.5";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X1:
                    return "x1";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X2:
                    return "x2";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X3:
                    return "x3";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X4:
                    return "x4";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X7:
                    return "x7";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X8:
                    return "x8";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X16:
                    return "x16";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X17:
                    return "x17";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X32:
                    return "x32";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X64:
                    return "x64";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X128:
                    return "x128";
                case CAENDPP_InputRange_t.CAENDPP_InputRange_X256:
                    return "x256";
                // UNKN and any enum value without a case here both give "UNKNOWN" rather than
                // throwing, so an unlisted range shows as UNKNOWN until a case is added.
                case CAENDPP_InputRange_t.CAENDPP_InputRange_UNKN:
                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Returns exactly the value passed to the constructor; DppParameters(Board) uses this to
        /// seed its InputRange from the board's first entry.
        /// </summary>
        public CAENDPP_InputRange_t ToDPPInputRange()
        {
            return _inRange;
        }

        /// <summary>
        /// No validation: any value, including UNKN or an integer cast to the enum, is stored as
        /// given, and only ToString treats values it does not recognise specially.
        /// </summary>
        public InputRange(CAENDPP_InputRange_t inRange)
        {
            _inRange = inRange;
        }
    }
}
