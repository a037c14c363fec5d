using System.Collections.Generic;
using System.Linq;

namespace TELDEVIA.Fusion.Languages.Localization
{
    /// <summary>
    /// <para>Describes a localized string.</para>
    /// </summary>
    public class TranslationItem
    {
        #region Public Properties

        /// <summary>
        /// <para>The key associated with all translations within this item.</para>
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// <para>Holds a list of translation options.</para>
        /// </summary>
        public List<TranslationOption> Translations { get; set; } = new List<TranslationOption>();

        #endregion

        #region Public Methods

        /// <summary>
        /// <para>Merges this <see cref="TranslationItem" /> with
        /// <paramref name="itemToAdd"></paramref>.</para>
        /// </summary>
        public void UpdateValues(TranslationItem itemToAdd)
        {
            // Options with a null language key are skipped, which keeps LanguageKey non-null for
            // the Equals lookups.
            if (null == itemToAdd) return;

            foreach (var translationToAdd in itemToAdd.Translations)
            {
                if (null == translationToAdd.LanguageKey) continue;

                var match = Translations.FirstOrDefault(x => x.LanguageKey.Equals(translationToAdd.LanguageKey));

                // Update existing
                if (null != match)
                {
                    match.TranslatedString = translationToAdd.TranslatedString;
                }
                // Add new
                else
                {
                    // The incoming option object itself is stored, not a copy, so both items share
                    // it afterwards.
                    Translations.Add(translationToAdd);
                }
            }
        }

        #endregion

    }
}
