// Stand-in for the device vendor's own C# wrapper (CAENDPPlib_CS_Wrap), which can't be had:
// only the two result constants that welroNorMain.Acquisition.cs reads.
namespace CAENDPPlib_CS_Wrap
{
    public static class TaskHandler
    {
        public const int kNoError = 0;
        public const int kGeneralException = (int)welroNor.CAENDPP_RetCode_t.CAENDPP_RetCode_GenericError;
    }
}
