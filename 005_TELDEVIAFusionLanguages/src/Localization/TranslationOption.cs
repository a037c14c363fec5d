namespace TELDEVIA.Fusion.Languages.Localization
{
    /// <summary>
    /// <para>Discribes a localized string.</para>
    /// </summary>
    public class TranslationOption
    {
        /// <summary>
        /// Matched by exact, case-sensitive comparison in lookups and used as the folder name on
        /// Save.
        /// </summary>
        public string LanguageKey { get; set; }
        public string TranslatedString { get; set; }
    }
}
