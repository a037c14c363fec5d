namespace TELDEVIA.Globals
{
    /// <summary>
    /// Which report export formats, and whether printing, the report viewer offers.
    /// </summary>
    public class ReportExportOptions
    {
        public bool PDF { get; set; }

        public bool Excel { get; set; }

        public bool Word { get; set; }

        public bool Print { get; set; }

        /// <summary>
        /// True when at least one export format is offered.
        /// </summary>
        public bool AnyExport()
        {
            return PDF || Excel || Word;
        }
    }
}
