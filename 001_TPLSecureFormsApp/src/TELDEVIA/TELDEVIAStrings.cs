namespace TELDEVIA
{
    public static class TELDEVIAStrings
    {
        /// <summary>
        /// Built-in accounts of the user database; they never sign in through Active Directory.
        /// </summary>
        public const string TELDEVIAAdmin = "TELDEVIAAdmin";
        public const string SuperUser = "SuperUser";
    }
}
