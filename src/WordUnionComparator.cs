using System;
using System.Collections.Generic;

namespace GlobalHookDemo
{
    /// <summary>
    /// Order of an entry's pairs: higher useCount first, then word in ordinal order.
    /// </summary>
    class WordUnionComparator : IComparer<WordUnion>
    {
        public int Compare(WordUnion x, WordUnion y)
        {
            int result = y.useCount.CompareTo(x.useCount);
            if (result == 0) result = String.CompareOrdinal(x.word, y.word);
            return result;
        }
    }
}
