namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>Beep mode setting passed to BeepModeSettingHandler; no member is read yet.</summary>
    public class BeepModeSetting
    {
    }
}
