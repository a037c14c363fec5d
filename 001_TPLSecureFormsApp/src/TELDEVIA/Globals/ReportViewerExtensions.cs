namespace TELDEVIA.Globals
{
    /// <summary>
    /// Names of the report viewer's rendering extensions (export formats).
    /// </summary>
    public static class ReportViewerExtensions
    {
        public const string PDF = "PDF";
        public const string Excel = "EXCELOPENXML";
        public const string Word = "WORDOPENXML";
    }
}
