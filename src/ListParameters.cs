/*
 * ListParameters holds list-mode settings: an enable byte, save mode, file name, buffer size in
 * events, save mask and fake-event byte. CopyTo and Clone copy them by value.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class ListParameters
    {
        public byte enabled { get; set; }
        public CAENDPP_ListSaveMode_t saveMode { get; set; }
        public string fileName { get; set; }
        public uint maxBuffNumEvents { get; set; }
        public uint saveMask { get; set; }
        public byte enableFakes { get; set; }

        public ListParameters()
        {
            enabled = 0;
            // Defaults are disabled, binary file saving, an empty file name, 1024 buffered events
            // and a save mask of 0x0000000F, which has the lowest four bits set.
            saveMode = CAENDPP_ListSaveMode_t.CAENDPP_ListSaveMode_FileBinary;
            fileName = "";
            maxBuffNumEvents = 1024;
            saveMask = 0x0000000F;
            enableFakes = 0;
        }

        public void CopyTo(ListParameters other)
        {
            other.enabled = this.enabled;
            other.saveMode = this.saveMode;
            // string.Clone returns the same instance, so the copy shares the immutable name, and a
            // null name stays null.
            other.fileName = this.fileName == null ? null : (string)this.fileName.Clone();
            other.maxBuffNumEvents = this.maxBuffNumEvents;
            other.saveMask = this.saveMask;
            other.enableFakes = this.enableFakes;
        }

        public ListParameters Clone()
        {
            ListParameters c = new ListParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
