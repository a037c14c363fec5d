namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public static class StandardStrings
    {
        /// <summary>
        /// Unit texts indexed by (int)VolumeType, which starts at 1 (FeetCubed, MetresCubed, Litres).
        /// </summary>
        public static string[] VolumeUnits = { string.Empty, "ft³", "m³", "L" };
    }
}
