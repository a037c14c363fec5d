/*
 * Lets callers restore settings to their factory defaults or re-announce the current values.
 */
namespace TELDEVIA.Fusion.Settings.Interfaces
{
  public interface ISettingsManager
  {
    void ResetToFactoryDefault();
    void ResetToCurrent();
  }
}
