using System;

namespace TELDEVIA.Fusion.Languages.Interfaces
{
    /// <summary>
    /// This static utility class provides helper methods for: 
    /// 1. Composing language-Code formal-strings
    /// 2. De-composing language-Code formal-strings
    /// </summary>
    public static class FusionLanguageInfo
    {
        /// <summary>
        /// Compose language-code and country-code IETF RFC5646
        /// (ISO 639-1) and (ISO 3166-1) or (ISO 639-2)(ISO 3166-1)
        /// respectively dialect codes.
        /// 
        /// NOTE: Case-Sensitive naming convention be respected
        /// </summary>
        /// <param name="languageCode"></param>
        /// <param name="languageCountryCode"></param>
        /// <returns>Dialect language code</returns>
        public static string GetLanguageDialectCode(string languageCode, string languageCountryCode)
        {
            // A null argument throws a NullReferenceException, not an ArgumentException. Nothing
            // is truncated; the call throws.
            if (languageCountryCode.Length != 2) // LENGTH
                throw new ArgumentException("INVALID Country-Code size. It must be two characters in length. String \"" + string.Copy(languageCountryCode) + "\" has an INVALID length. NOTE: It has been truncated to the first two characters.");

            if (languageCode.Length != 2) // LENGTH
                throw new ArgumentException("INVALID Language-Code size. It must be two characters in length. String \"" + string.Copy(languageCode) + "\" has an INVALID length. NOTE: It has been truncated to the first two characters.");

            // Compose Output
            return (languageCode + "-" + languageCountryCode);
        }

        /// <summary>
        /// De-convert a language-dialect code
        ///  applies IETF RFC5646
        /// (ISO 639-1) language-codes only
        /// </summary>
        /// <param name="languageDialectcode"></param>
        /// <returns>String value representing language-code only</returns>
        public static string GetLanguageCode(string languageDialectcode)
        {
            // Assumes the "ll-CC" form; input shorter than 2 characters throws
            // ArgumentOutOfRangeException.
            return languageDialectcode.Substring(0, 2);
        }

        /// <summary>
        /// De-convert a country-dialect code
        /// applies IETF RFC5646
        /// (ISO 3166-1) country-codes only
        /// </summary>
        /// <param name="languageDialectcode"></param>
        /// <returns>String value representing a country-code only</returns>
        public static string GetCountryCode(string languageDialectcode)
        {
            // Takes the two characters after the hyphen, so "en-US" gives "US"; input shorter than
            // 5 characters throws.
            return languageDialectcode.Substring(3, 2);
        }
    }
}
