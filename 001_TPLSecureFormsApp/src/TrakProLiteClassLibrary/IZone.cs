namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// A zone of an instrument: the CC Core zone, with its recipe as the program's JsonRecipe.
    /// </summary>
    public interface IZone : TELDEVIA.CC.Core.DataModels.Modbus.IZone
    {
        new JsonRecipe Recipe { get; set; }
    }
}
