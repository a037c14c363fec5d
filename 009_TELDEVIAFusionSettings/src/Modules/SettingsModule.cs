/*
 * Self-contained settings module that owns its option list. It registers the device name and
 * language options plus whatever a subclass returns from DefineSettings, and it keeps them in the
 * JSON file named by FileName. Unlike SettingFileManagementModule, it loads during
 * InitializeModule, so FileName must be set before that call. Save, Load and ResetToCurrent only
 * set flags that DoSlowWork acts on, while Terminate writes directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Languages.Localization;
using TELDEVIA.Fusion.Languages.Modules;
using TELDEVIA.Fusion.Serialization;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Settings.Modules
{
  public class SettingsModule : IApplicationModule, IGeneralSettingsProvider, ISettingsManager
  {
    public const string Name = "Settings";

    public string ModuleName { get; } = Name;
    /// <summary>
    /// The name is passed as-is to File.Exists and File.Delete, so a relative value resolves
    /// against the current working directory.
    /// </summary>
    public string FileName { get; set; } = "Settings.json";
    /// <summary>
    /// Protected so that subclasses can read the registered options; AddSetting is what hooks each
    /// option's change event.
    /// </summary>
    protected List<SettingsOption> Settings = new List<SettingsOption>();
    public SettingsOption DeviceName { get; set; } = new SettingsOption(nameof(DeviceName), "My Device");
    public SettingsOption Language { get; set; } = new SettingsOption(nameof(Language), "en-US");
    public List<string> SupportLanguages { get; set; } = new List<string>{"en-US"};

    private bool _saveSettings;
    private bool _loadSettings;
    private bool _resetToCurrent;
    
    public virtual List<SettingsOption> DefineSettings()
    {
      return new List<SettingsOption>();
    }

    public virtual List<string> GetDependencies()
    {
      return new List<string>();
    }

    /// <summary>
    /// Options are registered before LoadFromFile because stored keys with no registered option are
    /// ignored; an override that skips the base call registers and loads nothing.
    /// </summary>
    public virtual void InitializeModule()
    {
      AddSetting(DeviceName);
      AddSetting(Language);
      foreach (var fusionClientSetting in DefineSettings())
      {
        AddSetting(fusionClientSetting);
      }
      LoadFromFile();

      // Registers a translation so the en-US language key displays as "English".
      TranslationManager.AddTranslation(new TranslationItem
      {
        Key = "en-US",
        Translations = new List<TranslationOption>
                       {
                         new TranslationOption
                         {
                           LanguageKey = "en-US",
                           TranslatedString = "English",
                         }
                       }
      });
    }

    public virtual void SystemStartup()
    {
    }

    public virtual void Terminate()
    {
      JsonSerializationTools.Write(Settings, FileName, true);
    }

    public virtual void DoFastWork()
    {
    }

    /// <summary>
    /// Load runs before the save check, so values changed by loading flag a save and are written in
    /// this same pass; a reset-to-current flags its save only for the next pass.
    /// </summary>
    public virtual void DoSlowWork()
    {
      if (_loadSettings)
      {
        LoadFromFile();
      }

      if (_saveSettings)
      {
        _saveSettings = false;
        JsonSerializationTools.Write(Settings, FileName, true);
      }

      if (_resetToCurrent)
      {
        _resetToCurrent = false;
        foreach (var s in Settings)
        {
          s.ResetToCurrentValue();
        }
      }
    }

    public void Save()
    {
      _saveSettings = true;
    }

    public void Load()
    {
      _loadSettings = true;
    }

    public void AddSetting(SettingsOption setting)
    {
      Settings.Add(setting);
      // Subscribing here is what turns each later value change into a save request.
      setting.ValueChangedEvent += Setting_ValueChangedEvent;
    }

    public virtual void ResetToFactoryDefault()
    {
      ResetToFactoryDefault(Settings);
    }

    public void ResetToFactoryDefault(IList<SettingsOption> settings)
    {
      foreach (var s in settings)
      {
        s.Value = s.FactoryDefault;
      }
      Save();
    }

    public void ResetToCurrent()
    {
      _resetToCurrent = true;
    }

    private void Setting_ValueChangedEvent(object sender)
    {
      Save();
    }

    /// <summary>
    /// A missing file keeps the defaults. A stored key absent from Settings is logged and skipped,
    /// and a matching key overwrites the value, raising the change event only if the value differs.
    /// </summary>
    private void LoadFromFile()
    {
      _loadSettings = false;
      if (!File.Exists(FileName))
      {
        return;
      }

      try
      {
        var list = JsonSerializationTools.Read<List<SettingsOption>>(FileName);

        foreach (var setting in list)
        {
          var found = Settings.FirstOrDefault(x => x.Key.Equals(setting.Key));
          if (found == null)
          {
            Logger.LogMessage(MessageLevel.Warning, "No settings object declared for json key: " + setting.Key + ".  Ignoring this setting.");
          }
          else
          {
            found.Value = setting.Value;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.LogMessage(MessageLevel.Error,
                          string.Format("Failed to load settings file!\r\n{0}", ex));
        // A failed read deletes the file, so the next save recreates it from the current values.
        File.Delete(FileName);
      }
    }
  }
}
