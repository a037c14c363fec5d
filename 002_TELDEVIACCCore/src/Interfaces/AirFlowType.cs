namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// Use your own string because the user may rename these
    /// text strings.
    /// </summary>
    public enum AirflowType
    {
        /// <summary>
        /// Unidirectional is 0 and Multidirectional is 1; the names do not follow the quoted
        /// display text.
        /// </summary>
        Airflow_Unidirectional, //"Airflow Unidirectional",
        Airflow_Multidirectional //"Airflow Non-Unidirectional",
    }
}
