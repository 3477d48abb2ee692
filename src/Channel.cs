/*
 * Represents one board channel, tying a library-side channel id and a board-local number to its
 * own DPP and gate parameter objects and an optional spectrum. The constructor starts it disabled,
 * not acquiring and with no spectrum. It seeds the DPP parameters from the board, so the default
 * input range comes from that board. The capability properties delegate to the owning board.
 */
namespace welroNor
{
    using System.Xml.Xsl;
    using System.Xml.XPath;


    public class Channel
    {
        /// <summary>
        /// Readonly references: the objects are created once in the constructor and can be edited
        /// in place but not replaced, so load new DPP settings with CopyTo rather than assigning.
        /// </summary>
        public readonly DppParameters dppParameters;
        public readonly GateParameters gateParameters;
        public Spectrum spectrum { get; set; }
        public Board board { get; set; }
        public int DPPLibChId { get; set; }
        public int boardChNum { get; set; }
        public bool enabled;
        public bool acqState { get; set; }
        public bool spectrumCreated;

        /// <summary>
        /// Read from the board on each access, so it follows the current board rather than a value
        /// fixed at construction.
        /// </summary>
        public bool supportsRunInfos
        {
            get
            {
                return (board.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS);
            }
        }

        public override string ToString()
        {
            return "Ch. " + boardChNum;
        }

        public Channel(Board brd, int dppLibId, int boardChNum)
        {
            enabled = false;
            acqState = false;
            spectrumCreated = false;
            this.boardChNum = boardChNum;
            DPPLibChId = dppLibId;
            board = brd;
            // brd may be null here; DppParameters then keeps its built-in defaults.
            dppParameters = new DppParameters(brd);
            spectrum = null;
            gateParameters = new GateParameters();
        }

        public bool SupportsEnergySkim
        {
            get
            {
                // Gives false when no board is attached instead of throwing.
                return ((board != null) && board.SupportsEnergySkim);
            }
        }

        public bool SupportsMonOut {
            get
            {
                return ((board != null) && board.SupportsMonOut);
            }
        }
    }
}
