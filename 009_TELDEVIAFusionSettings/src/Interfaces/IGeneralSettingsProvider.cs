/*
 * Exposes the device name and language options, plus the list of language keys a user may choose
 * from.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Settings.Interfaces
{
  public interface IGeneralSettingsProvider
  {
    SettingsOption DeviceName { get; set; }
    SettingsOption Language { get; set; }

    List<string> SupportLanguages { get; set; }
  }
}
