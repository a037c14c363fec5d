/*
 * Implemented by modules that contribute settings options for a manager to register.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Settings.Interfaces
{
  public interface ISettingsProvider
  {
    List<SettingsOption> GetSettings();
  }
}
