using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// The list of possible clean room standards.
    /// </summary>
    public enum StandardType
    {
        /// <summary>
        /// Manual Limits.
        /// </summary>
        [EnumMember(Value = "Manual")]
        MANUAL,

        /// <summary>
        /// ISO 14644-1:2015.
        /// </summary>
        [EnumMember(Value = "ISO 14644-1:2015")]
        ISO146441_2015,

        /// <summary>
        /// EU GMP Annex 1.
        /// </summary>
        [EnumMember(Value = "EU GMP Annex 1:2008")]
        EUGMP_2008,

        /// <summary>
        /// EU GMP Annex 1.
        /// </summary>
        [EnumMember(Value = "EU GMP Annex 1:2022")]
        EUGMP_2022,

        /// <summary>
        /// China GMP.
        /// </summary>
        [EnumMember(Value = "China GMP")]
        ChinaGMP_2010,

        // Standards that the desktop program's zone page knows but that have no configuration
        // here, so none of them can be selected.
        STNDRD_dual,
        STNDRD_dualOperational,
        STNDRD_dualRocket,
        STNDRD_IsoRocket,
        UserDefined,
        BSI_PAS_210_CONTAMCLASS,
        ISO_14644_2023
    };
}
