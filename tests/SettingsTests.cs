/*
 * Round-trips settings through a JSON file and through the engine's settings file module. The
 * first test drives a SettingsModule subclass directly: InitializeModule loads from FileName,
 * DoSlowWork writes changed values, and fresh instances on the same file read them back. The
 * second registers a security settings provider and a SettingFileManagementModule in the
 * DualThreadEngine and saves. It then clears the engine and checks that a second pair of modules
 * on the same folder restores the values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.ScientificNumbers;
using TELDEVIA.Fusion.Security.Modules;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Exceptions;
using TELDEVIA.Fusion.Settings.Modules;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the Engine collection do not run in parallel with each other, because they share
    /// the DualThreadEngine that FusionEngineReset empties.
    /// </summary>
    [Collection("Engine")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder and files never
        /// carry over.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SettingsTests()
        {
            Directory.CreateDirectory(_dir);
            FusionEngineReset.Clear();
        }

        public void Dispose()
        {
            // Cleared again on the way out, so later tests in the collection start with no modules
            // registered.
            FusionEngineReset.Clear();
            Directory.Delete(_dir, true);
        }

        private class DeviceSettings : SettingsModule
        {
            public SettingsOption SleepTime { get; } = new SettingsOption("sleepTime", new UDouble(5, 1, "min"));
            public SettingsOption Brightness { get; } = new SettingsOption("brightness", 100);
            public override List<SettingsOption> DefineSettings() => new List<SettingsOption> { SleepTime, Brightness };
        }

        [Fact]
        public void SettingsModuleWritesAndReadsBackValues()
        {
            var file = Path.Combine(_dir, "Settings.json");
            // FileName is set in the initializer because InitializeModule reads it to load the
            // file.
            var settings = new DeviceSettings { FileName = file };
            settings.InitializeModule();
            settings.DeviceName.Value = "Lab 1";
            settings.SleepTime.Value = new UDouble(15, 1, "min");
            settings.Brightness.Value = 40;
            // DoSlowWork writes the changed values to disk; the reload below reads only what this
            // call wrote.
            settings.DoSlowWork();

            var reloaded = new DeviceSettings { FileName = file };
            reloaded.InitializeModule();
            Assert.Equal("Lab 1", reloaded.DeviceName.Value);
            // IsType also checks that the reloaded value comes back as a UDouble, not just as an
            // equal-looking value.
            Assert.Equal(new UDouble(15, 1, "min"), Assert.IsType<UDouble>(reloaded.SleepTime.Value));
            // Compared as text, so the check does not depend on which numeric type the reload
            // gives back for 40.
            Assert.Equal("40", reloaded.Brightness.Value.ToString());

            // Factory defaults reach the file only through the following DoSlowWork; the third
            // instance then sees the DeviceName default "My Device".
            reloaded.ResetToFactoryDefault();
            reloaded.DoSlowWork();
            var third = new DeviceSettings { FileName = file };
            third.InitializeModule();
            Assert.Equal("My Device", third.DeviceName.Value);
        }

        [Fact]
        public void SettingFileManagementModuleSavesProviderSettingsAndLoadsThem()
        {
            var security = new DeviceSecuritySettingsProviderModule();
            var files = new SettingFileManagementModule(_dir);
            DualThreadEngine.AddModule(security);
            DualThreadEngine.AddModule(files);
            Assert.True(DualThreadEngine.InitializeEngine());

            var saved = 0;
            files.SettingsSavedToDiskEvent += () => saved++;
            security.SetSessionTimeoutMinutes(15);
            security.EnableSecurity();
            files.DoSlowWork();
            // Two changes before one DoSlowWork raise the saved event once.
            Assert.Equal(1, saved);
            // The security provider has already registered a setting named SecurityEnabled, so a
            // second one with that name is refused.
            Assert.Throws<SettingAlreadyExistsException>(() => files.AddSetting(new SettingsOption("SecurityEnabled", true)));

            FusionEngineReset.Clear();
            var security2 = new DeviceSecuritySettingsProviderModule();
            DualThreadEngine.AddModule(security2);
            // A new file module on the same folder; InitializeEngine must load the saved values
            // into security2.
            DualThreadEngine.AddModule(new SettingFileManagementModule(_dir));
            Assert.True(DualThreadEngine.InitializeEngine());
            Assert.Equal(15, security2.GetSessionTimeoutMinutes());
            Assert.True(security2.SecurityState);
        }
    }
}
