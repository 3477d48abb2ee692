namespace welroNor
{
    /// <summary>
    /// The numeric codes are explicit and not contiguous. Families with negative codes are distinct
    /// from the positive ones, so the values must not be renumbered.
    /// </summary>
    public enum  CAENDPP_BoardFamilyCode_t
    {
        XX724 = 0,
        XX780 = 7,
        XX730 = 11,
        XX781 = 13,
        XX725 = 14,
        XX782 = 16,
        XX000 = 5000,
        XX770 = -1,
        XX7GS = -2
    }
    /// <summary>
    /// Models are grouped by family. Negative values parallel the negative family codes, for
    /// example DT57GS alongside XX7GS.
    /// </summary>
    public enum  CAENDPP_BoardModel_t
    {
        V1724 = 0,	        /*!< V1724                              */
        DT5724 = 6,	        /*!< DT5724						       */
        N6724 = 12,

        DT5780 = 21,	    /*!< Desktop DPP 780                    */
        N6780 = 22,	        /*!< NIM     DPP 780                    */
        V1780 = 23,	        /*!< VME     DPP 780                    */

        DT5730 = 30,	    /*!< Desktop DPP 730                    */
        N6730 = 31,	        /*!< NIM     DPP 730                    */
        V1730 = 32,	        /*!< VME     DPP 730                    */
	
	    DT5781 = 36,	    /*!< Desktop DPP 781                    */
        N6781 = 37,	        /*!< NIM     DPP 781                    */
        V1781 = 38,	        /*!< VME     DPP 781                    */

		DT5725 = 39,	    /*!< Desktop DPP 725                    */
        N6725 = 40,	        /*!< NIM     DPP 725                    */
        V1725 = 41,	        /*!< VME     DPP 725                    */

        V1782 = 42,	    /*!< VME     DPP 782                    */
	
		DT5770 = -1,	/*!< desktop 5705 + DPP + gamma detector*/
        N6770 = -2,	    /*!< NIM 5705 + DPP + gamma detector    */
        V1770 = -3,	    /*!< VME 5705 + DPP + gamma detector    */
	
		DT57GS = -4,	/*!< desktop GammaSTREAM		 	*/
		
        DT5000 = 5000,	/*!< oem board 5000, for testing		*/
        DT6000 = 6000,	/*!< oem board 6000, for testing		*/
    }

    public enum CAENDPP_AcqMode_t
    {
        CAENDPP_AcqMode_Waveform,
        CAENDPP_AcqMode_Histogram
    }
    public enum CAENDPP_AcqStatus_t
    {
        CAENDPP_AcqStatus_Stopped,
        CAENDPP_AcqStatus_Running,
        CAENDPP_AcqStatus_Armed,
        CAENDPP_AcqStatus_Unknown
    }
    /// <summary>
    /// The value 1 is deliberately absent, so these values cannot be treated as a dense index.
    /// </summary>
    public enum CAENDPP_CoincLogic_t
    {
        CAENDPP_CoincLogic_None = 0,
        CAENDPP_CoincLogic_Coincidence = 2,
        CAENDPP_CoincLogic_Anticoincidence = 3
    }
}
