/*
 * Tests translation lookup against a German dictionary built with the keys Save and Blank. Both
 * keys start as "" because no marking format is given, and only Save then receives a translation.
 * Further tests check that lookups honour PerformTranslation and that repeated keys collapse.
 */
using System.Collections.Generic;
using Alvotor.Utilities.Extensions;
using Alvotor.Utilities.Internationalization;
using Xunit;

namespace Alvotor.WPF.Tests {
    public class InternationalizationTests {
        private static LanguageManager Manager() {
            var dictionary = new LanguageDictionary(new LanguageInformation() { Name = "German", LCID = 1031 }, new List<string>() { "Save", "Blank" }, null);
            dictionary["Save"] = "Speichern";
            return new LanguageManager(dictionary);
        }

        [Fact]
        public void LookupGivesTheTranslationOfAKnownKey() {
            Assert.Equal("Speichern", Manager().Lookup("Save"));
        }

        [Fact]
        public void LookupOfAMissingOrBlankKeyLeavesTheMarkedText() {
            var lm = Manager();
            Assert.Null(lm.Lookup("Open"));
            // Blank keeps its initial "", so Lookup returns an empty string rather than null;
            // IsNullOrReallyEmpty treats both alike, and white space as well.
            Assert.True(lm.Lookup("Blank").IsNullOrReallyEmpty());
            Assert.True("  ".IsNullOrReallyEmpty());
        }

        [Fact]
        public void LookupGivesNullWhileTranslationIsOff() {
            var lm = Manager();
            lm.PerformTranslation = false;
            Assert.Null(lm.Lookup("Save"));
            lm.PerformTranslation = true;
            Assert.Equal("Speichern", lm.Lookup("Save"));
        }

        [Fact]
        public void DictionaryHoldsEachRepeatedKeyOnce() {
            var keys = new List<string>() { "Save", "Open", "Save" };
            var blank = new LanguageDictionary(new LanguageInformation(), keys, null);
            // The constructor's indexer overwrites, so the repeated Save yields two entries; with
            // "[{0}]" each value is its key in brackets.
            Assert.Equal(2, blank.Count);
            Assert.Equal("", blank["Save"]);
            var marked = new LanguageDictionary(new LanguageInformation(), keys, "[{0}]");
            Assert.Equal(2, marked.Count);
            Assert.Equal("[Open]", marked["Open"]);
        }
    }
}
