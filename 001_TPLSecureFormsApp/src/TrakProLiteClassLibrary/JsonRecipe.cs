using TELDEVIA.CC.Core.DataModels.Modbus;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// The recipe of a zone as read from and written to an instrument with JSON commands.
    /// </summary>
    public class JsonRecipe : ModbusMap2Recipe
    {
        public JsonRecipe() : base(-1)
        {
        }
    }
}
