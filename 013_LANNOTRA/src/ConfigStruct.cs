/*
 * Keeps CmdPattern items in CollectionBase's inner list, and Add and RemoveAt both report the
 * resulting count rather than a position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANNOTRA
{
    public class ConfigStruct : System.Collections.CollectionBase
    {
        public int Add(CmdPattern pI)
        {
            List.Add(pI);
            // The new item's index is this value minus one, so the first Add returns 1.
            return List.Count;
        }
        public int RemoveAt(int index)
        {
            // An out-of-range position returns -1 instead of throwing.
            if (index < 0 || index >= List.Count)
                return -1;
            else
            {
                List.RemoveAt(index);
                return List.Count;
            }
        }

        public CmdPattern this[int index]
        {
            get
            {
                return ((CmdPattern)List[index]);
            }

            set
            {
                List[index] = value;
            }
        }
    }
}
