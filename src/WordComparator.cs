using System;
using System.Collections.Generic;

namespace GlobalHookDemo
{
    /// <summary>
    /// Order of DictionaryApi.words: higher Priority first, then higher UseCount, then Word in
    /// ordinal order, so two entries are equal only when all three are.
    /// </summary>
    class WordComparator : IComparer<WordEntry>
    {
        public int Compare(WordEntry x, WordEntry y)
        {
            int result = y.Priority.CompareTo(x.Priority);
            if (result == 0) result = y.UseCount.CompareTo(x.UseCount);
            if (result == 0) result = String.CompareOrdinal(x.Word, y.Word);
            return result;
        }
    }
}
