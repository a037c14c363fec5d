namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// A zone of an instrument: the CC Core zone, with its recipe as the program's JsonRecipe.
    /// </summary>
    public interface IZone : TELDEVIA.CC.Core.DataModels.Modbus.IZone
    {
        new JsonRecipe Recipe { get; set; }

        /// <summary>The zone's ZoneType, as the zone page names it.</summary>
        TELDEVIA.CC.Core.Interfaces.ZoneType Type { get; set; }

        /// <summary>The standard as a number: 0 = manual, 1 to 4 the standards in StandardType's order.</summary>
        new ushort Standard { get; set; }
    }
}
