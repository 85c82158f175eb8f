/*
 * Picks the name that best suits the current UI culture from a set of localized names, such as
 * those WPF keeps for fonts. Each GetDisplayName overload first tries an exact culture match, then
 * scores every key with GetRelatedness and returns the first name with the highest score, or an
 * empty string for an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Markup;
using System.Windows.Media;

namespace GlobalHookDemo
{
    internal static class NameDictionaryHelper
    {
        public static string GetDisplayName(LanguageSpecificStringDictionary nameDictionary)
        {
            XmlLanguage language = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);
            string value;
            if (nameDictionary.TryGetValue(language, out value))
                return value;

            // Starting at -1 lets even a score of 0 win, so a non-empty dictionary always yields a
            // name; on ties the earliest pair stays, since only a strictly higher score replaces
            // it.
            int maxRelatedness = -1;
            var matchingName = string.Empty;
            foreach (var pair in nameDictionary)
            {
                int relatedness = GetRelatedness(pair.Key, language);
                if (relatedness > maxRelatedness)
                {
                    maxRelatedness = relatedness;
                    matchingName = pair.Value;
                }
            }
            return matchingName;
        }

        public static string GetDisplayName(IDictionary<CultureInfo, string> nameDictionary)
        {
            string value;
            if (nameDictionary.TryGetValue(CultureInfo.CurrentUICulture, out value))
                return value;

            int maxRelatedness = -1;
            var matchingName = string.Empty;
            var language = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);
            foreach (var pair in nameDictionary)
            {
                int relatedness = GetRelatedness(XmlLanguage.GetLanguage(pair.Key.IetfLanguageTag), language);
                if (relatedness > maxRelatedness)
                {
                    maxRelatedness = relatedness;
                    matchingName = pair.Value;
                }
            }
            return matchingName;
        }

        /// <summary>
        /// Scores 2 for the same language, e.g. key "en" for user "en-US"; 1 for a sibling, e.g.
        /// key "en-GB" for user "en-US", since the trimmed "en" prefixes it; 0 otherwise or when a
        /// tag has no known culture and throws ArgumentException.
        /// </summary>
        private static int GetRelatedness(XmlLanguage keyLang, XmlLanguage userLang)
        {
            try
            {
                var testCulture = CultureInfo.GetCultureInfoByIetfLanguageTag(keyLang.IetfLanguageTag);
                var userCulture = CultureInfo.GetCultureInfoByIetfLanguageTag(userLang.IetfLanguageTag);

                // Reduces a specific user culture such as en-US to its neutral parent en for the
                // checks below.
                if (!userCulture.IsNeutralCulture)
                    userCulture = userCulture.Parent;

                if (IsPrefixOf(keyLang.IetfLanguageTag, userLang.IetfLanguageTag) || userCulture.Equals(testCulture))
                    return 2;

                if (IsPrefixOf(TrimSuffix(userLang.IetfLanguageTag), keyLang.IetfLanguageTag) || userCulture.Equals(testCulture.Parent))
                    return 1;

            }
            catch (ArgumentException)
            {
            }

            return 0;
        }

        /// <summary>
        /// Drops the last subtag, e.g. "zh-Hant-TW" gives "zh-Hant"; a tag without a dash, or with
        /// only a leading one, comes back unchanged.
        /// </summary>
        private static string TrimSuffix(string tag)
        {
            var dash = tag.LastIndexOf('-');
            if (dash > 0)
                return tag.Substring(0, dash);
            return tag;
        }

        /// <summary>
        /// Requires a '-' right after the prefix, so "en" prefixes "en-US" but not "eng", and equal
        /// tags do not count.
        /// </summary>
        private static bool IsPrefixOf(string prefix, string tag)
        {
            return prefix.Length < tag.Length
                && tag[prefix.Length] == '-'
                && string.CompareOrdinal(prefix, 0, tag, 0, prefix.Length) == 0;
        }
    }
}
