/*
 * Tests for DictionaryApi covering reading entries, suggestions, counting, saving and analysing
 * text. Each test starts from an empty word set, fills it through readEntry, addWord or analyze,
 * and checks the result either through the API or through a fixed text rendering of every entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GlobalHookDemo;
using Xunit;

// The tests share DictionaryApi.Instance, as the program does; they stay in this one class, so
// xunit runs them one after another.
public class DictionaryApiTests
{
    private readonly DictionaryApi api = DictionaryApi.Instance;

    public DictionaryApiTests()
    {
        // xunit builds a new instance for each test, so this resets the shared set; without it,
        // words from one test would leak into the next.
        api.words = new SortedSet<WordEntry>(new WordComparator());
    }

    private void Read(params String[] entries)
    {
        foreach (String entry in entries) api.readEntry(entry);
    }

    private WordEntry Entry(String word)
    {
        // Single also asserts that exactly one entry holds the word.
        return api.words.Single(w => w.Word == word);
    }

    private String Learned()
    {
        // Sorting by word, not by WordComparator rank, makes the string depend only on the counts
        // and followers. For example, "dom,1,jest:1;jest,0," shows that jest has no followers.
        return String.Join(";", api.words.OrderBy(w => w.Word, StringComparer.Ordinal).Select(w =>
            w.Word + "," + w.UseCount + "," + String.Join(",", w.WordUnions.Select(u => u.word + ":" + u.useCount))));
    }

    [Fact]
    public void StartReadsTheShippedDictionary()
    {
        // The file is read from the test output folder, so slownik.txt must be copied there.
        api.readDictionary(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "slownik.txt")));

        Assert.Equal(new[] { "ala", "ma", "dom", "jest", "kota", "nie", "duzy", "psa" }, api.findWordsStartWith(""));
        Assert.Equal(new[] { "ma", "nie" }, api.findWordsStartWith("ala "));
    }

    [Fact]
    public void ReadEntryTakesPairsAndDropsBadLines()
    {
        // "ola,3" (too few fields) and "ela,x,1" (non-numeric count) leave no entry. "ula,1,0,ma"
        // keeps ula but drops the unpaired "ma".
        Read("ala,3,1,ma,2,kot,1", "ola,3", "ela,x,1", "ula,1,0,ma");

        WordEntry ala = Entry("ala");
        Assert.Equal(3, ala.UseCount);
        Assert.Equal(1, ala.Priority);
        Assert.Equal(new[] { "ma:2", "kot:1" }, ala.WordUnions.Select(u => u.word + ":" + u.useCount));
        Assert.Empty(Entry("ula").WordUnions);
        // ala comes before ula because its priority is 1 and ula's is 0.
        Assert.Equal(new[] { "ala", "ula" }, api.findWordsStartWith(""));
        Assert.Equal(new[] { "ma", "kot", "ula" }, api.findMostPopular());
    }

    [Fact]
    public void FindWordsStartWithFollowsPairsThenPrefixes()
    {
        Read("ala,3,1,ma,2,kot,1", "ma,2,0", "kot,1,0", "mama,1,0", "ola,1,0");

        Assert.Equal(new[] { "ma", "mama" }, api.findWordsStartWith("m"));
        // With a word before the space, the prefix is matched among ala's followers only. "ala o"
        // and "kot m" find no matching follower and fall back to plain prefix matches.
        Assert.Equal(new[] { "ma" }, api.findWordsStartWith("ala m"));
        Assert.Equal(new[] { "ma", "kot" }, api.findWordsStartWith("ala "));
        Assert.Equal(new[] { "ola" }, api.findWordsStartWith("ala o"));
        Assert.Equal(new[] { "ma", "mama" }, api.findWordsStartWith("kot m"));
        Assert.Equal(new[] { "ma", "mama" }, api.findWordsStartWith(" ma"));
        Assert.Equal(new[] { "ala", "ma", "kot", "mama", "ola" }, api.findWordsStartWith(""));
    }

    [Fact]
    public void AddWordRecordsTheWordAndItsFollower()
    {
        // Trailing punctuation is stripped, and the follower gets its own entry with UseCount 0.
        api.addWord("dom,", "jest.");
        Assert.Equal("dom,1,jest:1;jest,0,", Learned());

        api.addWord("dom", "jest");
        // An empty word or a punctuation-only word records nothing, so only the second dom→jest
        // call counts.
        api.addWord("", "dom");
        api.addWord("?!", null);
        Assert.Equal("dom,2,jest:2;jest,0,", Learned());

        // A word may follow itself.
        api.addWord("bardzo", "bardzo");
        Assert.Equal("bardzo,1,bardzo:1;dom,2,jest:2;jest,0,", Learned());
    }

    [Fact]
    public void UpdateUsageCountsUpAndReorders()
    {
        Read("ala,1,0,ma,1,kot,1", "ola,2,0");

        // Two calls raise both ala and the pair ala→kot from 1 to 3, putting kot ahead of ma.
        api.updateUsage("ala", "kot");
        api.updateUsage("ala", "kot");

        Assert.Equal(new[] { "ala", "ola" }, api.findWordsStartWith(""));
        Assert.Equal(new[] { "kot", "ma" }, api.findWordsStartWith("ala "));
        Assert.Equal("ala,3,kot:3,ma:1;ola,2,", Learned());
    }

    [Fact]
    public void SaveDictionaryWritesWhatReadDictionaryReadsBack()
    {
        // SaveDictionary writes slownik.txt to the current directory, so the test works in a
        // temporary folder and restores the directory afterwards.
        String folder = Directory.CreateTempSubdirectory().FullName;
        String before = Directory.GetCurrentDirectory();
        try
        {
            Directory.SetCurrentDirectory(folder);
            Read("ala,3,1,ma,2,kot,1", "kot,1,0");
            api.SaveDictionary();
            String saved = File.ReadAllText("slownik.txt");
            // Line endings are normalised so the check holds on any platform.
            Assert.Equal("ala,3,1,ma,2,kot,1\nkot,1,0\n", saved.Replace("\r\n", "\n"));

            api.words = new SortedSet<WordEntry>(new WordComparator());
            api.readDictionary(saved);
            api.SaveDictionary();
            // Reading the saved text back and saving it again must give the same text.
            Assert.Equal(saved, File.ReadAllText("slownik.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void RemoveContainsAndUpdateDictionary()
    {
        Read("ala,3,1", "mama,2,0", "ma,1,0");

        // The expected hit is "mama", which outranks "ma" by UseCount 2 to 1, not the exact word.
        Assert.Equal("mama", api.containsWord(api.words, "ma").Word);
        Assert.Null(api.containsWord(api.words, "x"));

        api.addWord("ma", null);
        api.addWord("ma", null);
        // ma's count goes from 1 to 3, past mama's 2, and after updateDictionary the listing puts
        // ma first.
        api.updateDictionary();
        Assert.Equal(new[] { "ala", "ma", "mama" }, api.findWordsStartWith(""));

        api.RemoveWord(Entry("mama"));
        Assert.Equal(new[] { "ala", "ma" }, api.findWordsStartWith(""));
    }

    [Fact]
    public void AnalyzeLearnsTheTextAndReportsProgress()
    {
        String text = "ala ma\r\nala kot";
        api.analyze(text, false);
        String learned = Learned();
        Assert.Equal("ala,2,ma:1,kot:1;kot,1,;ma,1,", learned);

        api.words = new SortedSet<WordEntry>(new WordComparator());
        List<String> events = new List<String>();
        DictionaryApi.InitializeProgressBarDelegate initialize = () => events.Add("initialize");
        DictionaryApi.ProgressBarMaximumDelegate maximum = max => events.Add("maximum " + max);
        DictionaryApi.ProgressBarIncreaseDelegate increase = () => events.Add("increase");
        DictionaryApi.FinishProgressBarDelegate finish = () => events.Add("finish");
        api.InitializeProgressBarEvent += initialize;
        api.ProgressBarMaximumEvent += maximum;
        api.ProgressBarIncreaseEvent += increase;
        api.FinishProgressBarEvent += finish;
        // The handlers are removed afterwards so later tests do not add to this list.
        api.analyze(text);
        api.InitializeProgressBarEvent -= initialize;
        api.ProgressBarMaximumEvent -= maximum;
        api.ProgressBarIncreaseEvent -= increase;
        api.FinishProgressBarEvent -= finish;

        Assert.Equal(learned, Learned());
        // The expected order is initialize, then maximum, then one increase per unit of the
        // maximum, then finish.
        Assert.Equal(new[] { "initialize", "maximum 5" }.Concat(Enumerable.Repeat("increase", 5)).Append("finish"), events);
    }
}
