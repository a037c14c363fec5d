/*
 * Battery and charger states, from charger disabled to status read failure.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum PowerStates
    {
        BATTERY_CHARGER_DISABLED,
        BATTERY_OK,
        BATTERY_NOT_INSTALLED,
        BATTERY_FULLY_CHARGED,
        BATTERY_CHARGING,
        BATTERY_STATUS_FAILED
    }
}
