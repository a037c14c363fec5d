/*
 * Callback signature that delivers a Zone object, with its parameter named recipe.
 */
using TELDEVIA.CC.Core.DataModels;


namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void ZoneHandler(Zone recipe);
}
