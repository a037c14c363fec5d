using System.Linq;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Languages.Localization;

namespace TELDEVIA.Fusion.Languages.Modules
{
    /// <summary>
    /// <para>Handles language selection and translation.</para>
    /// </summary>
    public static class TranslationManager
    {
        #region Fields

        /// <summary>
        /// Contains all the currently-translatable text strings
        /// required by the application (that is supported
        /// by the language system)
        /// </summary>
        private static readonly TranslationCollection Items = new TranslationCollection();
        /// <summary>
        /// Starts as null, so until a language is chosen lookups match no option and return the
        /// key.
        /// </summary>
        private static string _selectedLanguage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and sets the currently-selected language.
        /// </summary>
        public static string SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                // The event fires on every set, even when the value is unchanged.
                _selectedLanguage = value;
                SelectedLanguageChangedEvent?.Invoke();
            }
        }

        #endregion

        #region Public Events

        public static event VoidHandler SelectedLanguageChangedEvent;
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current collection of translated items.
        /// </summary>
        public static TranslationCollection GetTranslationItems()
        {
            // Returns the live shared table, not a copy, so changes by the caller affect every
            // lookup.
            return Items;
        }

        /// <summary>
        /// Adds all items from a <see cref="TranslationCollection"/>
        /// into the internal translation list.
        /// </summary>
        /// <param name="collection">Item to add</param>
        /// Function is basically AddRange(), but calls AddTranslation()
        /// on each member of the provided collection.
        /// <remarks>
        /// Use this if you are adding a set of translations
        /// to an already-populated collection.
        /// </remarks>
        public static void AddTranslationCollection(TranslationCollection collection)
        {
            // Goes through AddTranslation per item so that duplicate keys merge instead of being
            // appended twice.
            foreach (var item in collection)
            {
                AddTranslation(item);
            }
        }

        /// <summary>
        /// Removes all entries in the internal translations list.
        /// </summary>
        public static void ClearTranslations()
        {
            Items.Clear();
        }

        /// <summary>
        /// Add a translation to the internal translation list.
        /// </summary>
        /// <param name="newItem"></param>
        public static void AddTranslation(TranslationItem newItem)
        {
            Items.AddTranslation(newItem);
        }

        /// <summary>
        /// Gets the translated equivalent of the given text key.
        /// </summary>
        /// <param name="textKey">Text key to lookup.</param>
        public static string GetTranslation(string textKey)
        {
            return GetTranslation(textKey, SelectedLanguage);
        }

        /// <summary>
        /// Gets the translated equivalent of the given text key.
        /// </summary>
        /// <param name="textKey">Text key to lookup.</param>
        /// <param name="languageKey">Language dialect code.</param>
        public static string GetTranslation(string textKey, string languageKey)
        {
            // Linear, case-sensitive scan on each lookup. An item with a null key would throw
            // here, though AddTranslation never stores one.
            var item = Items.FirstOrDefault(x => x.Key.Equals(textKey));

            if (item != null)
            {
                // Only the first option with a matching language key is used. Matching is an
                // exact, case-sensitive comparison, with no fallback from "en-US" to "en".
                var opt = item.Translations.FirstOrDefault(x => x.LanguageKey.Equals(languageKey));
                if (opt != null)
                {
                    return opt.TranslatedString;
                }

                // The fallback warning is logged only in diagnostic mode; otherwise a missing
                // translation passes silently.
                if (DualThreadEngine.InDiagnosticMode)
                {
                    Core.Logging.Logger.LogMessage(Core.Logging.MessageLevel.Warning,
                        "Could not find a translation for language " + languageKey + ", using text key instead");
                }
            }
            else
                if (DualThreadEngine.InDiagnosticMode)
            {
                Core.Logging.Logger.LogMessage(Core.Logging.MessageLevel.Warning,
                    "Could not find a translation object for text key " + textKey + ", using text key instead");

            }

            // Returns the key itself when either the item or the language option is missing, so
            // callers never get null from here.
            return textKey;
        }

        #endregion
    }

}
