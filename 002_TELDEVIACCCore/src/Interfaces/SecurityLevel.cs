namespace TELDEVIA.CC.Core.Interfaces
{
    public enum SecurityLevel
    {
        None,
        // Security options were originally indexes 1 and 2:
        // "None, Operator, Technician" had value 0, 1, 2 and existing firmware uses these values to store boolean.
        // Therefore the remaining entries were moved up until firmware can be updated to support an index 2 for Operator.
        Technician,
        /// <summary>
        /// Factory is 2. Inserting Operator before Technician would renumber both of these entries.
        /// </summary>
        Factory
    }
}
