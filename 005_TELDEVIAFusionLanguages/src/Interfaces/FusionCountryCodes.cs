namespace TELDEVIA.Fusion.Languages.Interfaces
{
    //Country-codes. must a two-character country-code
    //in compliance with IETF RFC5646 (ISO 639-1 or ISO 3166-1)
    // http://www.loc.gov/standards/iso639-2/php/code_list.php
    public static class FusionCountryCodes
    {
        public const string UnitedStates = "US";    // USA	USA	USA
        public const string UnitedKingdom = "GB";   // GBR	GBR	GBR
        public const string Canada = "CA";          // CAN	CAN	CAN
        public const string Australia = "AU";       // AUS	AUS	AUS
        public const string Spain = "ES";           // ESP	ESP	ESP
        public const string France = "FR";          // FRA	FRA	FRA
        public const string Mexico = "MX";
        public const string Portugal = "PT";        // PRT	PRT	PRT
        public const string Brazil = "BR";          // BRA	BRA	BRA

        public const string Germany = "DE";         // DEU	DEU	GER
        public const string Italy = "IT";           // ITA	ITA	ITA
        public const string Czechia = "CZ";         // CZE	CES	CZE
        public const string Poland = "PL";          // POL	POL	POL
        public const string Hungary = "HU";         // HUN	HUN	HUN
        public const string Turkey = "TR";          // TUR	TUR	TUR
        public const string Russia = "RU";          // RUS	RUS	RUS
        public const string Serbia = "RS";          // SRB	SRP	SRP
        public const string Ukraine = "UA";         // UKR	UKR	UKR
        public const string China = "CN";           // CHN	ZHO	CHI
        public const string Japan = "JP";           // JPN	JPN	JPN
        public const string SouthKorea = "KR";      // KOR	KOR	KOR

        public const string Sweden = "SE";          // SWE	SWE	SWE
        public const string Denmark = "DK";         // DNK	DAN	DAN
        public const string Finland = "FI";         // FIN	FIN	FIN
        public const string Norway = "NO";          // NOR	NOR	NOR
        /// <summary>
        /// Placeholder for an unspecified country; it still passes the two-character check.
        /// </summary>
        public const string Unknown = "XX";
    }
}
