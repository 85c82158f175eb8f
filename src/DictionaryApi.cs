/*
 * Keeps one shared in-memory word dictionary for word completion: each WordEntry has a use count,
 * a priority and WordUnions, the words seen directly after it, each with its own count. Text goes
 * through analyze, which passes every token and its successor to addWord; saved lines go through
 * readDictionary and readEntry, and SaveDictionary writes the same comma-separated format back.
 * findWordsStartWith and findMostPopular build suggestion lists from the set, while updateUsage
 * and updateDictionary rebuild it after counts change. The single instance and its words set are
 * the state all these methods share.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace GlobalHookDemo
{
    class DictionaryApi
    {
        /// <summary>
        /// The four events let a caller drive a progress bar during analyze: initialize, set the
        /// maximum to the token count, step once per token, then finish.
        /// </summary>
        public delegate void InitializeProgressBarDelegate();
        public delegate void ProgressBarMaximumDelegate(double max);
        public delegate void ProgressBarIncreaseDelegate();
        public delegate void FinishProgressBarDelegate();

        public event InitializeProgressBarDelegate InitializeProgressBarEvent;
        public event ProgressBarMaximumDelegate ProgressBarMaximumEvent;
        public event ProgressBarIncreaseDelegate ProgressBarIncreaseEvent;
        public event FinishProgressBarDelegate FinishProgressBarEvent;

        /// <summary>
        /// Created on first access of Instance; with the private constructor, every caller shares
        /// this one object and its word set.
        /// </summary>
        private static DictionaryApi instance;
        /// <summary>
        /// updateUsage and updateDictionary replace this field with a new set instead of changing
        /// it in place, so a reference taken earlier does not see later rebuilds.
        /// </summary>
        public SortedSet<WordEntry> words = new SortedSet<WordEntry>(new WordComparator());
        /// <summary>
        /// Set by findWordsStartWith when a follower of the typed first word matches the second
        /// token; it decides whether the scan stops there.
        /// </summary>
        private Boolean znaleziono_zlepki;

        private DictionaryApi() {}

        public static DictionaryApi Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DictionaryApi();
                }
                return instance;
            }
        }

        /// <summary>
        /// Records that slowo was chosen, optionally together with its follower zlepek; with a null
        /// zlepek only the word's own count goes up.
        /// </summary>
        public void updateUsage(String slowo, String zlepek)
        {
            foreach (WordEntry w in words)
            {
                if (w.Word.Equals(slowo))
                {
                    w.UseCount++;

                    if(w.WordUnions.Count != 0 && zlepek != null)
                    {
                        foreach (WordUnion u in w.WordUnions)
                        {
                            if (u.word.Equals(zlepek))
                            {
                                u.useCount++;
                            }
                        }
                    }
                }
            }
            // A SortedSet does not reorder when the counts of its elements change, so each union
            // list is sorted again and the set is rebuilt from an array to place every entry anew.
            WordEntry[] array = words.ToArray();
            WordUnionComparator cmpr = new WordUnionComparator();
            for(int i=0; i<array.Length; i++)
            {
                array[i].WordUnions.Sort(cmpr);
            }
            words = new SortedSet<WordEntry>(array, new WordComparator());
        }

        /// <summary>
        /// Returns suggestions for what has been typed: with two tokens it offers followers of the
        /// first word, otherwise words starting with the given prefix.
        /// </summary>
        public IEnumerable<String> findWordsStartWith(String beginning)
        {
            List<String> result = new List<String>();
            // Two-token mode, e.g. "the c" splits into ["the","c"] and only the first two parts
            // are used; if the entry "the" has followers "cat" and "dog", the result is ["cat"].
            // Typing "the " gives an empty second token, which every follower starts with.
            if (beginning.Contains(' ') && beginning[0] != ' ')
            {
                znaleziono_zlepki = false;
                String[] poczatek = beginning.Split(' ');
                int zlepki_count=0, entry_count=0;
                foreach (WordEntry w in words)
                {
                    if (w.WordUnions.Count != 0 && w.Word.Equals(poczatek[0]))
                    {
                        foreach (WordUnion u in w.WordUnions)
                        {
                            if(u.word.StartsWith(poczatek[1]) || u.word.Equals(null))
                            {
                                result.Add(u.word);
                                znaleziono_zlepki = true;
                            }
                            zlepki_count++;
                        }
                        // The first entry equal to the first token that has followers ends the
                        // scan, returning either the matching followers or, when none matched,
                        // every word starting with the second token.
                        if (znaleziono_zlepki) break;
                        else if (zlepki_count == w.WordUnions.Count)
                        {
                            foreach (WordEntry s in words)
                            {
                                if (s.Word.StartsWith(poczatek[1]))
                                {
                                    result.Add(s.Word);
                                }
                            }
                            break;
                        }
                    }
                    // Counted only for entries that did not break the loop, so entry_count reaches
                    // words.Count only when no entry with followers matched the first token.
                    entry_count++;
                }
                // Fallback when the first word has no entry with followers: suggest plain words
                // starting with the second token.
                if(entry_count == words.Count)
                {
                    foreach (WordEntry s in words)
                    {
                        if (s.Word.StartsWith(poczatek[1]))
                        {
                            result.Add(s.Word);
                        }
                    }
                }
            }
            else
            {
                // Empty input suggests every word in set order.
                if (beginning.Equals(""))
                {
                    foreach (WordEntry w in words)
                    {
                        result.Add(w.Word);
                    }
                }
                else if (beginning[0] == ' ')
                {
                    // A leading space is removed so the rest is matched as an ordinary prefix;
                    // inner spaces stay, so "  a b" is matched as "a b".
                    beginning = beginning.Trim();
                    foreach (WordEntry w in words)
                    {
                        if (w.Word.StartsWith(beginning))
                        {
                            result.Add(w.Word);
                        }
                    }
                }
                else
                {
                    foreach (WordEntry w in words)
                    {
                        if (w.Word.StartsWith(beginning))
                        {
                            result.Add(w.Word);
                        }
                    }
                }
            }
            return result;
        }

        public void RemoveWord(WordEntry word)
        {
            words.Remove(word);
        }

        /// <summary>
        /// Splits on CR, LF and space, so a CRLF break yields an empty token, which addWord
        /// ignores. Each token is passed with the next one as its follower, e.g. "the cat sat"
        /// gives (the,cat), (cat,sat), (sat,null). With withEvents true, all four progress events
        /// need subscribers, since they are invoked directly.
        /// </summary>
        public void analyze(String text, Boolean withEvents = true)
        {
            if(withEvents) InitializeProgressBarEvent();
            String[] texts = Regex.Split(text, @"[\r\n ]");
            if(withEvents) ProgressBarMaximumEvent(texts.Length);

            for (int i = 0; i < texts.Length; i++)
            {
                addWord(texts[i], i + 1 < texts.Length ? texts[i + 1] : null);
                if (withEvents) ProgressBarIncreaseEvent();
            }
            if(withEvents) FinishProgressBarEvent();
        }

        public void readDictionary(String text)
        {
            // Splits on LF and space; the CR of a CRLF line is removed by the Trim in readEntry.
            String[] texts = Regex.Split(text, @"[\n ]");
            for (int i = 0; i < texts.Length; i++)
            {
                readEntry(texts[i]);
            }
        }

        /// <summary>
        /// Parses word,useCount,priority followed by optional follower,count pairs, e.g.
        /// "cat,3,0,sat,2" adds cat with use count 3, priority 0 and follower sat counted 2.
        /// </summary>
        public void readEntry(String entry)
        {            
            entry = entry.Trim();

            if (entry.Length == 0)
            {
                return;
            }      

            String[] texts = entry.Split(',');
            String zlepek = null;
            int zlepek_uses = -1;
            // A line with fewer than three fields or a non-numeric count throws here, and the
            // catch drops the whole line.
            try
            {
                int useCount = Convert.ToInt32(texts[1]);
                int priority = Convert.ToInt32(texts[2]);
                if(texts.Length >3)
                {
                    List<WordUnion> zlepki = new List<WordUnion>();
                    // Steps by pairs and stops before the last field, so a trailing follower
                    // without a count is not read.
                    for (int i = 3; i < texts.Length - 1; i = i + 2)
                    {
                        zlepek = texts[i];
                        zlepek_uses = Convert.ToInt32(texts[i + 1]);
                        zlepki.Add(new WordUnion(zlepek, zlepek_uses));
                    }

                    this.words.Add(new WordEntry(texts[0], useCount, priority, zlepki));
                }
                else
                {
                    this.words.Add(new WordEntry(texts[0], useCount, priority, new List<WordUnion>()));
                }
                
            }
            catch
            {

            }                     
        }

        /// <summary>
        /// Returns the first entry, in the given set's order, whose word starts with the text, not
        /// only an exact match, or null when none does.
        /// </summary>
        public WordEntry containsWord(SortedSet<WordEntry> words, String word)
        {
            foreach (WordEntry wd in words)
            {
                if (wd.Word.StartsWith(word))
                    return wd;
            }
            return null;
        }

        /// <summary>
        /// Re-inserting every entry into a new set recomputes the ordering after counts were
        /// changed on the entries themselves.
        /// </summary>
        public void updateDictionary()
        {
            WordEntry[] array = words.ToArray();
            words = new SortedSet<WordEntry>(array, new WordComparator());
        }

        /// <summary>
        /// Counts one occurrence of word and, when zlepek is given, one occurrence of zlepek
        /// directly after it.
        /// </summary>
        public void addWord(String word, String zlepek)
        {
            // Strips a trailing run of punctuation, quotes and spaces, e.g. "why?!" becomes "why";
            // leading and inner characters are kept.
            String pattern = @"[,.""':;/?()! ]+$";
            String replacement = "";
            Regex rgx = new Regex(pattern);

            word = rgx.Replace(word, replacement).Trim();
            if (zlepek != null)
            {
                zlepek = rgx.Replace(zlepek, replacement).Trim();
                // A follower made only of punctuation counts as no follower.
                if (zlepek.Length == 0) zlepek = null;
            } 

            if (word.Length == 0 || word.Equals("")) return;
            Boolean slowoznalezione = false, zlepekznaleziony=false;

            // One pass updates the matching entry and notes whether the follower already exists as
            // a word; new entries are added only after the loop, because a SortedSet cannot be
            // changed while it is enumerated.
            foreach (WordEntry wd in words)
            {                
                if (wd.Word.Equals(zlepek)) zlepekznaleziony = true;
                if (wd.Word.Equals(word))
                {
                    slowoznalezione = true;
                    wd.UseCount++;
                    if(wd.WordUnions != null && zlepek != null)
                    {
                        Boolean zlepekwslowie = false;
                        foreach (WordUnion zl in wd.WordUnions)
                        {
                            if (zlepek.Equals(zl.word) && zlepek != null)
                            {
                                zl.useCount++;
                                zlepekwslowie = true;
                            }
                        }
                        if (!zlepekwslowie && zlepek != null)
                        {
                            wd.WordUnions.Add(new WordUnion(zlepek, 1));
                        }
                    }
                }
            }
            // A new word starts with use count 1, priority 0 and its follower, if any, counted
            // once.
            if(!slowoznalezione)
            {
                List<WordUnion> zlepki = new List<WordUnion>();
                if(zlepek != null)
                {
                    zlepki.Add(new WordUnion(zlepek, 1));
                }
                this.words.Add(new WordEntry(word, 1, 0, zlepki));
            }
            // A follower not yet known gets its own entry with use count 0 so it can appear as a
            // prefix match; when it equals word, that entry was just added above.
            if(!zlepekznaleziony && zlepek != null && !zlepek.Equals(word))
            {
                this.words.Add(new WordEntry(zlepek, 0, 0, new List<WordUnion>()));
            }
        }

        /// <summary>
        /// Overwrites slownik.txt in the working directory with one entry per line in the format
        /// readEntry parses, e.g. "cat,3,0,sat,2".
        /// </summary>
        public void SaveDictionary()
        {
            StreamWriter writer = new StreamWriter("slownik.txt");
            foreach (WordEntry wd in DictionaryApi.Instance.words)
            {
                if (wd.WordUnions.Count == 0)
                {
                    writer.WriteLine(wd.Word + "," + wd.UseCount+","+ wd.Priority);
                }
                else
                {
                    String entry = wd.Word + "," + wd.UseCount+","+wd.Priority+",";                   
                    int count = 0;
                    foreach (WordUnion u in wd.WordUnions)
                    {
                        if (count == wd.WordUnions.Count - 1)
                        {
                            entry = entry + u.word + "," + u.useCount;
                        }
                        else
                        {
                            entry = entry + u.word + "," + u.useCount + ",";
                        }
                        count++;
                    }
                    writer.WriteLine(entry);
                }
            }
            writer.Close();
        }

        /// <summary>
        /// Builds a flat list in set order: each entry adds its followers sorted by
        /// WordUnionComparator, or its own word when it has none; the sort changes the stored union
        /// lists in place.
        /// </summary>
        internal IEnumerable<string> findMostPopular()
        {
            List<String> mostPopular = new List<string>();
            foreach (WordEntry w in this.words)
            {
                if(w.WordUnions.Count != 0)
                {
                    w.WordUnions.Sort(new WordUnionComparator());                   
                    for(int i=0; i<w.WordUnions.Count; i++)
                    {
                        mostPopular.Add(w.WordUnions[i].word);
                    }
                }
                else
                {
                    mostPopular.Add(w.Word);
                }
            }
            return mostPopular;
        }
    }
}
