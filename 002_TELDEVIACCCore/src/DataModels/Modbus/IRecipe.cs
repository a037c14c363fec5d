/*
 * Common recipe members: name, read-only id, validity and modified flag.
 */
namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public interface IRecipe
    {
        string Name { get; set; }

        int RecipeId { get; }

        bool IsValid { get; }

        bool Modified { get; set; }
    }
}
