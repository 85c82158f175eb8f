using System;
using System.Collections.Generic;

namespace GlobalHookDemo
{
    /// <summary>
    /// One dictionary word: its use count, its priority and the words that followed it.
    /// </summary>
    class WordEntry
    {
        public String Word { get; set; }
        public int UseCount { get; set; }
        public int Priority { get; set; }
        public List<WordUnion> WordUnions { get; set; }

        public WordEntry(String word, int useCount, int priority, List<WordUnion> wordUnions)
        {
            Word = word;
            UseCount = useCount;
            Priority = priority;
            WordUnions = wordUnions;
        }
    }
}
