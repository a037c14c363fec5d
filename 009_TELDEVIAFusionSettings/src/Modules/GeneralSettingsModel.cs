/*
 * Application model that supplies the device name and language settings, defaulting to "My Device"
 * and "en-US", along with the supported language list. A settings manager collects the two options
 * through GetSettings and stores those same instances, so changes made through DeviceName or
 * Language reach the saved file.
 */
using System.Collections.Generic;

using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Settings.Modules
{
  public class GeneralSettingsModel : IApplicationModel, IGeneralSettingsProvider, ISettingsProvider
  {
    public const string Name = "GeneralSettings";

    public string ModuleName { get; } = Name;

    public GeneralSettingsModel(List<string> supportLanguages)
    {
      SupportLanguages = supportLanguages;
    }

    /// <summary>
    /// Builds the language list from whatever LanguageHelper reports for the given root path.
    /// </summary>
    public GeneralSettingsModel(string rootPath)
    {
      SupportLanguages = LanguageHelper.GetSupportedLanguages(rootPath);
    }

    public List<string> SupportLanguages { get; set; }

    public List<string> GetDependencies()
    {
      return new List<string>();
    }

    public void InitializeModule()
    {

    }

    public void SystemStartup()
    {

    }

    public void Terminate()
    {

    }

    public SettingsOption DeviceName { get; set; } = new SettingsOption(nameof(DeviceName), "My Device");
    public SettingsOption Language { get; set; } = new SettingsOption(nameof(Language), "en-US");

    /// <summary>
    /// Returns a new list on each call but the same option objects, so assigning a new option to a
    /// property after a manager has registered them leaves the manager holding the old one.
    /// </summary>
    public List<SettingsOption> GetSettings()
    {
      return new List<SettingsOption>
             {
               DeviceName,
               Language
             };
    }
  }
}
