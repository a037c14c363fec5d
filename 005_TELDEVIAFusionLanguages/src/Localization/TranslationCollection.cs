using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Core;

namespace TELDEVIA.Fusion.Languages.Localization
{
    /// <summary>
    /// <para>Holds and handles a list of localized items.</para>
    /// </summary>
    public class TranslationCollection : List<TranslationItem>
    {
        #region Public Methods

        /// <summary>
        /// Adds a <see cref="TranslationCollection"/> object to
        /// the internal <see cref="TranslationItem"/> list.
        /// </summary>
        /// <param name="itemToAdd"></param>
        public void AddTranslation(TranslationItem itemToAdd)
        {
            // Null items and null keys are dropped silently; this keeps Key non-null for the
            // lookups that call Key.Equals.
            if (itemToAdd == null || itemToAdd.Key == null)
                return;

            // Keys are unique in the collection, compared case-sensitively.
            var match = this.FirstOrDefault(x => x.Key.Equals(itemToAdd.Key));

            if (match != null)
            {
                if (DualThreadEngine.InDiagnosticMode)
                {
                    Core.Logging.Logger.LogMessage(Core.Logging.MessageLevel.Warning,
                        "Translation key " + itemToAdd.Key +
                        " already added in collection!  Over-writing previous translation values", this);
                }

                // Merges per language rather than replacing the item, so languages present only in
                // the old item are kept.
                match.UpdateValues(itemToAdd);
            }
            else
            {
                // As in UpdateValues, options with a null language key are dropped, which keeps
                // LanguageKey non-null for the lookups that call LanguageKey.Equals.
                itemToAdd.Translations.RemoveAll(x => x.LanguageKey == null);
                Add(itemToAdd);
            }
        }

        #endregion

    }
}
