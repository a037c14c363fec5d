/*
 * Gathers settings options from every module implementing ISettingsProvider, overlays the values
 * saved in a JSON file and writes them back. Save, Load and ResetToCurrent only raise flags, and
 * DoSlowWork does the file work later; Terminate is the one direct write. Each registered option's
 * change event is wired to Save, so any value change leads to a write on a slow-work pass, after
 * which SettingsSavedToDiskEvent fires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Serialization;
using TELDEVIA.Fusion.Settings.Exceptions;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Settings.Modules
{
  public sealed class SettingFileManagementModule : IApplicationModule, ISettingsManager
  {
    public event VoidHandler SettingsSavedToDiskEvent;
    public const string Name = "Settings";

    public string ModuleName { get; } = Name;
    private readonly List<SettingsOption> _settings = new List<SettingsOption>();
    private readonly string _fileName;

    public SettingFileManagementModule(string pathToSettingsFile, string settingsFileName="Settings.json")
    {
      _fileName = Path.Combine(pathToSettingsFile, settingsFileName);
    }

    public List<string> GetDependencies()
    {
      return new List<string>();
    }

    public void InitializeModule()
    {

    }

    public void SystemStartup()
    {
      // All options must be registered before LoadFromFile, because stored entries with no
      // registered key are logged and dropped; a key offered by two providers throws
      // SettingAlreadyExistsException here.
      foreach (var settingsProvider in DualThreadEngine.GetModules<ISettingsProvider>())
      {
        foreach (var setting in settingsProvider.GetSettings())
        {
          AddSetting(setting);
        }
      }
      LoadFromFile();
    }

    public void Terminate()
    {
      JsonSerializationTools.Write(_settings, _fileName, true);
    }

    public void DoFastWork()
    {
    }

    /// <summary>
    /// The flags are handled in a fixed order. Load runs first, and each value it changes raises a
    /// change event that calls Save, so the save check that follows writes those values in the same
    /// pass. A reset-to-current also calls Save through the events, but that flag is only seen on
    /// the next pass.
    /// </summary>
    public void DoSlowWork()
    {
      if (_loadSettings)
      {
        LoadFromFile();
      }

      if (_saveSettings)
      {
        _saveSettings = false;
        JsonSerializationTools.Write(_settings, _fileName, true);

        SettingsSavedToDiskEvent?.Invoke();
      }

      if (_resetToCurrent)
      {
        _resetToCurrent = false;
        foreach (var s in _settings)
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
      // A null option or one without a key is ignored rather than registered.
      if (setting?.Key == null)
      {
        return;
      }

      // The string == comparison is ordinal and case-sensitive, so keys that differ only in case
      // count as distinct.
      SettingsOption found = _settings.FirstOrDefault(x => x.Key == setting.Key);
      if (found != null)
      {
        throw new SettingAlreadyExistsException(found.Key);
      }
      _settings.Add(setting);
      setting.ValueChangedEvent += Setting_ValueChangedEvent;
    }

    public void ResetToFactoryDefault()
    {
      ResetToFactoryDefault(_settings);
    }

    /// <summary>
    /// Accepts any list of options, not only registered ones. Save is flagged even when no value
    /// actually changed.
    /// </summary>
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

    private bool _saveSettings;
    private bool _loadSettings;
    private bool _resetToCurrent;
    /// <summary>
    /// Clearing the flag first means a requested load is consumed even when the file is missing and
    /// all the defaults stay in place.
    /// </summary>
    private void LoadFromFile()
    {
      _loadSettings = false;
      if ((_fileName == null) || !File.Exists(_fileName))
      {
        return;
      }

      try
      {
        var list = JsonSerializationTools.Read<List<SettingsOption>>(_fileName);

        foreach (var setting in list)
        {
          var found = _settings.FirstOrDefault(x => x.Key.Equals(setting.Key));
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
        // Any read or apply failure deletes the file, so the next save rewrites it from the
        // in-memory values; values applied before the failure are kept.
        Logger.LogMessage(MessageLevel.Error,
                          string.Format("Failed to load settings file!\r\n{0}", ex));
        File.Delete(_fileName);
      }
    }
  }
}
