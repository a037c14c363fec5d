namespace TELDEVIA.Fusion.Languages.Interfaces
{
    /// <summary>
    /// Two-letter ISO 639-1 codes used as the language half of GetLanguageDialectCode; all are
    /// lower case, while country codes are upper case.
    /// </summary>
    public static class FusionLanguageCodes
    {
        public const string English = "en"; //eng	eng	eng
        public const string Spanish = "es"; //spa	spa	spa
        public const string French = "fr"; //fra	fra	fre
        public const string Portuguese = "pt"; //por	por	por
        public const string German = "de"; //deu	deu	ger
        public const string Italian = "it"; //ita	ita	ita
        public const string Czech = "cs"; //ces	ces	cze
        public const string Polish = "pl"; //pol	pol	pol
        public const string Hungarian = "hu"; //hun	hun	hun
        public const string Turkish = "tr"; //tur	tur	tur
        public const string Russian = "ru"; //rus	rus	rus
        public const string Serbian = "sr"; //srp	srp	srp
        public const string Ukrainian = "uk"; //ukr	ukr	ukr
        public const string Japanese = "ja"; //jpn	jpn	jpn
        public const string Korean = "ko"; //kor	kor	kor
        public const string ChineseSimplified = "zh"; //zho	zho	chi
        public const string Danish = "da"; //dan	dan	dan
        public const string Arabic = "ar"; //ara	ara	ara
        public const string Bulgarian = "bg"; //bul	bul	bul
        public const string Dutch = "nl"; //nld	nld	dut
        public const string Greek = "el"; //ell	ell	gre
        public const string Finnish = "fi"; //fin	fin	fin
        public const string Hebrew = "he"; //heb	heb	heb
        public const string Hindi = "hi"; //hin	hin	hin
        public const string Indonesian = "id"; //ind	ind	ind
        public const string Norwegian = "no"; //nor	nor	nor
        public const string Punjabi = "pa"; //pan	pan	pan
        public const string Persian = "fa"; //fas	per	per
        public const string Vietnamese = "vi"; //vie	vie	vie
        public const string Swedish = "sv"; //swe	swe	swe
        /// <summary>
        /// Placeholder for an unspecified language; it still passes the two-character check.
        /// </summary>
        public const string Unknown = "xx";
    }
}
