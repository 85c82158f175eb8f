using System;

namespace GlobalHookDemo
{
    /// <summary>
    /// A word that followed an entry's word, and how often it did.
    /// </summary>
    class WordUnion
    {
        public String word;
        public int useCount;

        public WordUnion(String word, int useCount)
        {
            this.word = word;
            this.useCount = useCount;
        }
    }
}
