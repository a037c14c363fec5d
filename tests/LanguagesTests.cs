/*
 * Tests the translation helpers. A TranslationCollection is saved into per-language files and
 * loaded back, lookups fall back to the key, and LocalString formats its text and raises change
 * notifications. Every key starts with LanguagesTests., so the entries added here stay apart from
 * other tests' entries in the shared TranslationManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Languages.Localization;
using TELDEVIA.Fusion.Languages.Modules;
using Xunit;

namespace Tests
{
    // TranslationManager is one shared table: keep its writers out of parallel runs.
    [Collection("Engine")]
    public class LanguagesTests
    {
        /// <summary>
        /// Builds an item from alternating language and text arguments, so it needs an even number
        /// of them. For example, Item("k", "en-US", "Hello", "de-DE", "Hallo") yields two options.
        /// </summary>
        private static TranslationItem Item(string key, params string[] languageAndText)
        {
            var item = new TranslationItem { Key = key };
            for (var i = 0; i < languageAndText.Length; i += 2)
            {
                item.Translations.Add(new TranslationOption { LanguageKey = languageAndText[i], TranslatedString = languageAndText[i + 1] });
            }
            return item;
        }

        [Fact]
        public void TranslationsAreSavedPerLanguageAndLoaded()
        {
            // The GUID-named directory keeps saves from different runs apart. The finally block
            // removes it even when an assertion fails.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                var collection = new TranslationCollection();
                collection.AddTranslation(Item("LanguagesTests.Hello", "en-US", "Hello", "de-DE", "Hallo"));
                LanguageHelper.Save(root, "Test", collection);

                // Save writes one file per language, at Translations/<language>/<name>.json. Sort
                // makes the comparison independent of the order in which GetSupportedLanguages
                // returns the folders.
                Assert.True(File.Exists(Path.Combine(root, "Translations", "de-DE", "Test.json")));
                var languages = LanguageHelper.GetSupportedLanguages(root);
                languages.Sort();
                Assert.Equal(new[] { "de-DE", "en-US" }, languages);

                // Load puts the saved texts back into TranslationManager, and the two lookups
                // below read them from there.
                LanguageHelper.Load(root);
                Assert.Equal("Hallo", TranslationManager.GetTranslation("LanguagesTests.Hello", "de-DE"));
                Assert.Equal("Hello", TranslationManager.GetTranslation("LanguagesTests.Hello", "en-US"));
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Theory]
        [InlineData("LanguagesTests.Unknown", "en-US", "LanguagesTests.Unknown")]
        [InlineData("LanguagesTests.Yes", "fr-FR", "LanguagesTests.Yes")]
        [InlineData("LanguagesTests.Yes", "en-US", "Yes")]
        public void GetTranslationFallsBackToKey(string key, string language, string expected)
        {
            // The item is added again for every case, so repeated AddTranslation calls with the
            // same key must not throw. Only the third case finds a text; an unknown key and a
            // language the item lacks (fr-FR) both return the key.
            TranslationManager.AddTranslation(Item("LanguagesTests.Yes", "en-US", "Yes"));
            Assert.Equal(expected, TranslationManager.GetTranslation(key, language));
        }

        [Fact]
        public void LocalStringFormatsTranslation()
        {
            TranslationManager.AddTranslation(Item("LanguagesTests.Samples", "en-US", "{0} samples"));
            TranslationManager.AddTranslation(Item("LanguagesTests.Name", "en-US", "Name:"));
            // The ToString calls below pass no language, so they are expected to use the selected
            // en-US.
            TranslationManager.SelectedLanguage = "en-US";

            Assert.Equal("3 samples", new LocalString("LanguagesTests.Samples", 3).ToString());
            // The flag arguments change the result as asserted: one combination upper-cases the
            // translation, and another yields the key followed by a period.
            Assert.Equal("NAME:", new LocalString("LanguagesTests.Name", false, true, true).ToString());
            Assert.Equal("LanguagesTests.Name.", new LocalString("LanguagesTests.Name", true, false, false, true).ToString());
            var changed = new List<string>();
            var text = new LocalString("LanguagesTests.Samples");
            text.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // SetArgs must change the formatted text and raise exactly one PropertyChanged;
            // Assert.Single rejects repeated notifications.
            text.SetArgs(new object[] { 12 });
            Assert.Equal("12 samples", text.ToString());
            Assert.Single(changed);
        }
    }
}
