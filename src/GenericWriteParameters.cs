/*
 * GenericWrite is one address, data and mask entry, and GenericWriteParameters keeps a list of
 * these entries keyed by address plus an Enabled flag. The constructors and AddGenericWrite insert
 * through addGenericWrite, which replaces an entry that has the same address instead of adding a
 * second one. Items returns a snapshot array, and CopyTo rebuilds the target with new entry
 * objects.
 */
using System;
using System.Collections.Generic;

namespace welroNor
{
    public class GenericWrite
    {
        public uint Address;
        public uint Data;
        public uint Mask;

        public GenericWrite()
        {
        }

        public GenericWrite(uint address, uint data, uint mask)
        {
            this.Address = address;
            this.Data = data;
            this.Mask = mask;
        }
    }

    public class GenericWriteParameters
    {
        public bool Enabled { get; set; }
        private readonly List<GenericWrite> mItems = new List<GenericWrite>();

        #region Constructors

        public GenericWriteParameters() { }

        /// <summary>
        /// Items are added in order, and a later item with an address already seen replaces the
        /// earlier one. For example, writes at 0x10, 0x20 and 0x10 leave two items, with the second
        /// 0x10 write at position 0.
        /// </summary>
        public GenericWriteParameters(List<GenericWrite> items)
        {
            foreach (GenericWrite item in items)
            {
                addGenericWrite(item);
            }
        }

        #endregion

        #region Methods

        public void AddGenericWrite(GenericWrite item)
        {
            addGenericWrite(item);
        }

        /// <summary>
        /// Removes the first entry with this address. An address that is not present is ignored.
        /// </summary>
        public void RemoveGenericWrite(uint address)
        {
            int index = -1;
            for (int i = 0; i < mItems.Count; i++)
            {
                if (mItems[i].Address == address)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                mItems.RemoveAt(index);
            }
        }

        public void ClearItems()
        {
            mItems.Clear();
        }

        public bool ContainsAddress(uint address)
        {
            foreach (GenericWrite item in mItems)
            {
                if (item.Address == address)
                    return true;
            }
            return false;
        }

        #endregion

        #region Property Accessors

        /// <summary>
        /// ToArray builds a new array on each read, so changing that array does not change the
        /// list. The GenericWrite objects in it are the same instances as in the list.
        /// </summary>
        public GenericWrite[] Items
        { 
            get { return mItems.ToArray(); }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// A replaced entry keeps its position in the list. A new address is appended at the end.
        /// </summary>
        private void addGenericWrite(GenericWrite item)
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                if (mItems[i].Address == item.Address)
                {
                    mItems[i] = item;
                    return;
                }
            }
            mItems.Add(item);
        }

        #endregion


        /// <summary>
        /// Entries are copied into new GenericWrite objects, so editing an entry in one set does
        /// not affect the other.
        /// </summary>
        public void CopyTo(GenericWriteParameters other)
        {
            other.mItems.Clear();
            foreach (GenericWrite item in mItems)
            {
                other.mItems.Add(new GenericWrite(item.Address, item.Data, item.Mask));
            }
            other.Enabled = this.Enabled;
        }

        public GenericWriteParameters Clone()
        {
            GenericWriteParameters c = new GenericWriteParameters();
            this.CopyTo(c);
            return c;
        }
    }
}
