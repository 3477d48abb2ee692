/*
 * ListMode wraps one list save mode, set at construction. ToString gives its name ("Memory",
 * "Binary" or "ASCII"), and ToListSaveMode returns the wrapped value.
 */
namespace welroNor
{
    public class ListMode
    {
        private readonly CAENDPP_ListSaveMode_t _listMode;

        public override string ToString()
        {
            // Any other enum value is shown as "UNKNOWN".
            switch(_listMode)
            {
                case CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_Memory:
                    return "Memory";
                case CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_FileBinary:
                    return "Binary";
                case CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_FileASCII:
                    return "ASCII";
            }
            return "UNKNOWN";
        }

        public CAENDPP_ListSaveMode_t ToListSaveMode()
        {
            return this._listMode;
        }

        public ListMode(CAENDPP_ListSaveMode_t mode)
        {
            this._listMode = mode;
        }
    }
}
