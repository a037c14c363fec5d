/*
 * Reads and writes translation files kept as one subdirectory per language under a translations
 * folder inside the given root path. Load gets the language folders from GetSupportedLanguages,
 * reads every file in each as a TranslationCollection and merges it into the shared collection
 * held by TranslationManager. Save does the reverse: it splits one collection by language key and
 * writes one JSON file per language, all with the same file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Localization;
using TELDEVIA.Fusion.Languages.Modules;
using TELDEVIA.Fusion.Serialization;

#pragma warning disable 1591

namespace TELDEVIA.Fusion.Languages
{
    /// <summary>
    /// Handles the saving and loading of languages from disk.
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>
        /// Gets supported languages from disk.
        /// </summary>
        /// <param name="rootPath">DCS root directory.</param>
        /// <returns></returns>
        public static List<string> GetSupportedLanguages(string rootPath)
        {
            var returnList = new List<string>();

            // If the translations folder does not exist, GetDirectories throws before the loop
            // starts; the try block below only covers each entry.
            foreach (var dir in Directory.GetDirectories(Path.Combine(rootPath, TranslationsDirectoryName)))
            {
                try
                {
                    var directory = new DirectoryInfo(dir);
                    // The folder name itself is used as the language key, so a folder
                    // Translations/en-US yields "en-US".
                    var languageStr = directory.Name;

                    returnList.Add(languageStr);
                }
                catch (Exception)
                {
                    Console.WriteLine("Translations file not found!");
                }
            }

            return returnList;
        }

        /// <summary>
        /// Loads all translations, in all supported languages.
        /// </summary>
        /// <param name="rootPath">DCS root directory.</param>
        public static void Load(string rootPath)
        {
            var translationsDirectoryPath = Path.Combine(rootPath, TranslationsDirectoryName);

            foreach (var language in GetSupportedLanguages(rootPath))
            {
                // Every file in the folder is read, whatever its extension; a file that fails to
                // read or parse is logged and skipped, so the other files still load.
                foreach (var file in Directory.GetFiles(Path.Combine(translationsDirectoryPath, language)))
                {
                    try
                    {
                        var fileToAdd = JsonSerializationTools.Read<TranslationCollection>(file);
                        // Merging goes through AddTranslation, so when two files hold the same key
                        // and language, the file read later sets the string.
                        TranslationManager.AddTranslationCollection(fileToAdd);
                    }
                    catch (Exception e)
                    {
                        Logger.LogMessage(MessageLevel.Error, $"Translations file not found! {e}");
                    }
                }
            }
        }

        /// <summary>
        /// <para>Saves a set of translations to disk.</para>
        /// </summary>
        /// <param name="rootPath">DCS root directory.</param>
        /// <param name="collectionName">Collection to save.</param>
        /// <param name="collectionToWrite">The collection object to write.</param>
        public static void Save(string rootPath, string collectionName, TranslationCollection collectionToWrite)
        {
            var dict = new Dictionary<string, TranslationCollection>();
            foreach (var item in collectionToWrite)
            {
                foreach (var translation in item.Translations)
                {
                    // For example, an item "Ok" with options "en" and "de" becomes one
                    // single-option item in the "en" collection and another in the "de"
                    // collection.
                    if (!dict.TryGetValue(translation.LanguageKey, out var transCollection))
                    {
                        transCollection = new TranslationCollection();
                        dict.Add(translation.LanguageKey, transCollection);
                    }

                    // AddTranslation merges by key, so if one item has two options for the same
                    // language, the later string is the one kept.
                    transCollection.AddTranslation(new TranslationItem
                    {
                        Key = item.Key,
                        Translations = new List<TranslationOption>
                        {
                            new TranslationOption
                            {
                                LanguageKey = translation.LanguageKey,
                                TranslatedString = translation.TranslatedString
                            }
                        }
                    });
                }
            }

            // Every language folder gets the same file name, so saving the same collection name
            // again overwrites that language's earlier file; languages absent from this collection
            // keep their old files.
            var fileName = $"{collectionName}.json";
            var translationsDirectoryPath = Path.Combine(rootPath, TranslationsDirectoryName);

            if (!Directory.Exists(translationsDirectoryPath))
            {
                Directory.CreateDirectory(translationsDirectoryPath);
            }

            foreach (var kvp in dict)
            {
                var langDir = Path.Combine(translationsDirectoryPath, kvp.Key);
                if (!Directory.Exists(langDir))
                {
                    Directory.CreateDirectory(langDir);
                }

                var path = Path.Combine(langDir, fileName);
                JsonSerializationTools.Write(kvp.Value, path);
            }
        }

        /// <summary>
        /// This is a mutable static field that GetSupportedLanguages, Load and Save read on every
        /// call, so changing it redirects all three.
        /// </summary>
        public static string TranslationsDirectoryName = "Translations";
    }

}
