/*
 * Tests the admin modules against a fake driver that records each driver call as text, so the
 * order of calls and OS commands can be asserted. Commands that a driver method returns are
 * recorded only when the module runs them, and the brightness test shows that this happens during
 * a later DoSlowWork pass. The Wi-Fi events are raised from inside those same commands. The
 * shutdown test uses the engine's static terminate event, so it resets that event before and
 * after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Modules;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Admin.Modules.USB;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.ScientificNumbers;
using Xunit;

namespace Tests
{
    /// <summary>Test-local driver: records each driver call and each OS command when it runs.</summary>
    internal class FakeAdminDriver : IDateTimeDriver, IPowerManagementDriver, ISoundDriver, IDeviceAdministrationDriver, IWifiDriver
    {
        private class Command : IOperatingSystemCommand
        {
            private readonly Action _run;
            public Command(Action run) { _run = run; }
            public string Response { get; set; }
            public void Run() => _run();
        }

        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Lab comes before Cleanroom in this list. Connecting or disconnecting marks InUse on
        /// these objects, while each scan hands out new AccessPoint objects built from them.
        /// </summary>
        public readonly List<AccessPoint> Points = new[] { "Lab", "Cleanroom" }
            .Select(s => new AccessPoint { SSID = s, Mode = "", Rate = "", Security = "" }).ToList();

        /// <summary>
        /// Builds a one-command list. The name enters Calls, and the optional follow-up such as an
        /// event fires, only when the module runs the command, so a module that has not been pumped
        /// leaves Calls empty.
        /// </summary>
        private List<IOperatingSystemCommand> Run(string name, Action then = null) =>
            new List<IOperatingSystemCommand> { new Command(() => { Calls.Add(name); then?.Invoke(); }) };

        /// <summary>
        /// Date and time zone return no command, so these two calls are recorded at once. The date
        /// is written in the sortable "s" format, for example 2030-01-02T03:04:05.
        /// </summary>
        public void SetDateTime(DateTime dateTime) => Calls.Add("date " + dateTime.ToString("s"));
        public void SetTimeZone(TimeZoneInfo timeZone) => Calls.Add("zone " + timeZone.Id);
        public List<IOperatingSystemCommand> ChangeBrightness(int percent) => Run("brightness " + percent);
        public IOperatingSystemCommand Beep() => Run("beep")[0];
        public List<IOperatingSystemCommand> Reboot() => Run("reboot");
        public List<IOperatingSystemCommand> UpdateFirmware(string filepath) => Run("update " + filepath);
        public List<IOperatingSystemCommand> Shutdown() => Run("shutdown");
        public List<IOperatingSystemCommand> ShutdownApplicationOnly() => Run("application shutdown");
        public DeviceVersion GetVersions() => new DeviceVersion { EngBuildString = "1.2.3" };

        public event AccessPointsHandler WifiListReceivedEvent;
        public event VoidHandler ConnectionAttemptCompleteEvent;
        /// <summary>
        /// Running the scan raises WifiListReceivedEvent with new AccessPoint objects, so the
        /// module's list does not hold the fake's own Points.
        /// </summary>
        public List<IOperatingSystemCommand> GetAvailableWifiList() =>
            Run("scan", () => WifiListReceivedEvent?.Invoke(Points.Select(p => new AccessPoint(p)).ToList()));
        public List<IOperatingSystemCommand> ConnectToAccessPoint(AccessPoint accessPoint, string password) =>
            Run($"connect {accessPoint.SSID} {password}", () => Select(accessPoint.SSID));
        /// <summary>
        /// Records a bare "disconnect", while Disconnect below adds its connection string after a
        /// space. The Wi-Fi test's expected record therefore shows which of the two the module
        /// used.
        /// </summary>
        public List<IOperatingSystemCommand> DisconnectFromAccessPoint(AccessPoint accessPoint) => Run("disconnect", () => Select(null));
        public List<IOperatingSystemCommand> Disconnect(string connectionString) => Run("disconnect " + connectionString, () => Select(null));

        /// <summary>
        /// Marks as in use only the point whose SSID matches, or none for null, and then reports
        /// the attempt as complete. Connect and both disconnect methods all end this way.
        /// </summary>
        private void Select(string ssid)
        {
            Points.ForEach(p => p.InUse = p.SSID == ssid);
            ConnectionAttemptCompleteEvent?.Invoke();
        }
    }

    public class AdminTests
    {
        /// <summary>
        /// A USB driver whose one drive is a folder on disk. The ContainsKey guard keeps repeated
        /// searches from adding the drive again or raising DriveConnected twice.
        /// </summary>
        private class FolderUsbDriver : UsbDriverBase
        {
            public string Folder;
            public override void SearchForNewDrive()
            {
                if (Drives.ContainsKey(Folder)) return;
                var drive = new UsbDrive(Folder);
                AddNewDrive(Folder, drive);
                OnDriveConnected(drive);
            }
        }

        /// <summary>
        /// xUnit creates a new AdminTests instance for each test case, so every test starts with a
        /// fresh fake and an empty Calls list.
        /// </summary>
        private readonly FakeAdminDriver _driver = new FakeAdminDriver();

        /// <summary>
        /// Five slow-work passes run the commands queued by the last call, along with any the
        /// module queues after them, before the assertions look at Calls.
        /// </summary>
        private static void Pump(OperatingSystemCommunicationModule module)
        {
            for (var i = 0; i < 5; i++) module.DoSlowWork();
        }

        [Fact]
        public void DateTimeAndTimeZoneAreSetThroughTheDriver()
        {
            var module = new DateTimeModule(_driver);
            module.InitializeModule();
            var changes = 0;
            module.DateTimeChangedEvent += () => changes++;
            var zone = TimeZoneInfo.GetSystemTimeZones().Last();

            module.SetDateTime(new DateTime(2030, 1, 2, 3, 4, 5));
            module.SetTimeZone(zone);
            Assert.Equal(new[] { "date 2030-01-02T03:04:05", "zone " + zone.Id }, _driver.Calls);
            Assert.Equal(2, changes);
            Assert.Equal(zone.DisplayName, module.TimeZone.Value);

            _driver.Calls.Clear();
            // On startup the module applies the zone it stored by display name. Several system
            // zones can share one display name, so the expected Id is that of the first zone with
            // the name, not zone.Id.
            module.SystemStartup();
            var saved = TimeZoneInfo.GetSystemTimeZones().First(z => z.DisplayName == zone.DisplayName);
            Assert.Equal(new[] { "zone " + saved.Id }, _driver.Calls);
        }

        [Fact]
        public void DisplaySleepsAfterTheIdleTimeOnlyWhenEnabled()
        {
            var module = new PowerManagementModule(_driver);
            module.InitializeModule();
            var sleeps = 0;
            module.SleepDeviceEvent += () => sleeps++;
            // Taken as 0.002 minutes, the sleep time is 0.12 s, so each 300 ms wait below outlasts
            // it.
            module.DisplaySleepTime.Value = new UDouble(0.002, 0.001, "min");

            // Before EnableSleep is set to 1, an idle period longer than the sleep time must leave
            // the module awake.
            module.ActivityDetected();
            Thread.Sleep(300);
            module.DoFastWork();
            Assert.False(module.IsAsleep);

            module.EnableSleep.Value = 1;
            module.ActivityDetected();
            // Right after the activity the sleep time has not yet passed. Only the DoFastWork
            // after the 300 ms wait puts the module to sleep, raising SleepDeviceEvent once.
            module.DoFastWork();
            Assert.False(module.IsAsleep);
            Thread.Sleep(300);
            module.DoFastWork();
            Assert.True(module.IsAsleep);
            Assert.Equal(1, sleeps);
        }

        [Theory]
        [InlineData(150, 100)]
        [InlineData(-20, 0)]
        [InlineData(40, 40)]
        public void BrightnessIsClampedAndQueuedToTheDriver(int requested, int applied)
        {
            // ChangeBrightness clamps the value to 0..100, so 150 gives 100 and -20 gives 0. It
            // only queues the driver command, which runs at the next DoSlowWork.
            var module = new PowerManagementModule(_driver);
            module.ChangeBrightness(requested);
            Assert.Empty(_driver.Calls);
            module.DoSlowWork();
            Assert.Equal(new[] { "brightness " + applied }, _driver.Calls);
        }

        [Fact]
        public void BeepOnlyWhenSoundIsOn()
        {
            var module = new SoundModel(_driver);
            // SoundOn is set first as the number 0 and later as the string "1". With 0, a beep
            // reaches no driver command even after pumping.
            module.SoundOn.Value = 0;
            module.Beep();
            Pump(module);
            Assert.Empty(_driver.Calls);

            module.SoundOn.Value = "1";
            module.Beep();
            Pump(module);
            Assert.Equal(new[] { "beep" }, _driver.Calls);
        }

        [Fact]
        public void FirmwareFilesAreFoundOnAConnectedDrive()
        {
            // A new temp folder serves as the drive's root and is deleted in finally, even when an
            // assertion fails.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                // The test expects only the first two names to be found. Blaster is not in the
                // product list, spu-bad has no version and the .txt file has another extension,
                // while nick's upper-case .SWU shows that the extension match ignores case.
                foreach (var name in new[] { "spu-1.2.3.swu", "nick-m2-2.0.1-beta.4.SWU", "blaster-1.0.0.swu", "spu-bad.swu", "spu-1.2.4.txt" })
                {
                    File.WriteAllText(Path.Combine(folder, name), "");
                }
                var module = new UsbModule(new FolderUsbDriver { Folder = folder });
                module.InitializeModule();
                var connected = new List<string>();
                module.DriveConnectedEvent += d => connected.Add(d.Path);

                // No drive is known until the first DoSlowWork runs the search, so no firmware can
                // be listed yet.
                Assert.Empty(module.GetAvailableFirmwares(new List<string> { "spu" }));
                module.DoSlowWork();
                Assert.Equal(new[] { folder }, connected);
                Assert.Equal(1, module.NumberOfConnectedDrives);

                // Sorted by DisplayName, nick comes before spu. So found[0] is the beta build and
                // found[1] is the spu file.
                var found = module.GetAvailableFirmwares(new List<string> { "spu", "nick" }).OrderBy(f => f.DisplayName).ToList();
                Assert.Equal(new[] { "nick-m2-2.0.1-beta.4.SWU", "spu-1.2.3.swu" }, found.Select(f => f.DisplayName));
                Assert.Equal(Path.Combine(folder, "spu-1.2.3.swu"), found[1].FilePath);
                Assert.Equal("beta", found[0].Version.Tag);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WifiListConnectAndDisconnectGoThroughTheDriver()
        {
            var module = new WifiModule(_driver);
            module.InitializeModule();
            var events = new List<string>();
            module.AccessPointConnectedEvent += p => events.Add("connected " + p.SSID);
            module.AccessPointDisconnectedEvent += () => events.Add("disconnected");
            module.ConnectionAttemptStoppedEvent += ok => events.Add("stopped " + ok);

            // Set by hand here. In NetworkAdapterLookups the module sets it itself from the real
            // adapters during DoFastWork.
            module.InterfaceAvailable = true;
            module.RefreshWifiNetworks();
            Pump(module);
            Assert.Equal(new[] { "Lab", "Cleanroom" }, module.AccessPoints.Select(p => p.SSID));

            module.ConnectToAccessPoint(module.AccessPoints[1], "secret");
            Pump(module);
            Assert.True(module.IsConnected);
            module.RefreshWifiNetworks();
            Pump(module);

            module.DisconnectFromAccessPoint();
            Pump(module);
            Assert.False(module.IsConnected);
            // The expected record has a scan after the connect and another after the disconnect,
            // besides the two explicit refreshes. The order is refresh scan, connect, scan,
            // refresh scan, disconnect, scan.
            Assert.Equal(new[] { "scan", "connect Cleanroom secret", "scan", "scan", "disconnect", "scan" }, _driver.Calls);
            // Both the connect and the disconnect end with ConnectionAttemptStoppedEvent(true),
            // raised after the connected or disconnected event.
            Assert.Equal(new[] { "connected Cleanroom", "stopped True", "disconnected", "stopped True" }, events);
        }

        [Theory]
        [InlineData("1234", true)]
        [InlineData(" +1234", true)]
        [InlineData("1235", false)]
        [InlineData("12a4", false)]
        [InlineData("", false)]
        public void PasscodeIsChecked(string attempt, bool accepted)
        {
            // The attempt is read as an integer that may have leading spaces and a sign, so "
            // +1234" passes, while letters or an empty string fail. The constructor rejects a
            // passcode of 999.
            Assert.Equal(accepted, new SimpleSecurityModule(1234).TryPassword(attempt));
            Assert.Throws<ArgumentOutOfRangeException>(() => new SimpleSecurityModule(999));
        }

        /// <summary>
        /// Names have the form product, optional model, then major.minor.engineering, optional
        /// tag.build and an optional .swu. A missing model reads as "unknown", and a missing tag as
        /// "release" with build int.MaxValue (2147483647). A two-part version, a tag without a
        /// build, no version at all, or an extra part after the build each give null.
        /// </summary>
        [Theory]
        [InlineData("spu-1.2.3", "spu unknown 1.2.3 release 2147483647")]
        [InlineData("nick-m2-2.0.1", "nick m2 2.0.1 release 2147483647")]
        [InlineData("mgw-1.4.0-rc.12", "mgw unknown 1.4.0 rc 12")]
        [InlineData("blaster-x1-3.2.1-beta.7.swu", "blaster x1 3.2.1 beta 7")]
        [InlineData("spu-1.2", null)]
        [InlineData("spu-1.2.3-rc", null)]
        [InlineData("spu", null)]
        [InlineData("a-b-1.2.3-rc.1-x", null)]
        public void FirmwareVersionIsParsed(string text, string expected)
        {
            var v = FirmwareVersion.Parse(text);
            Assert.Equal(expected, v == null ? null : $"{v.ProductName} {v.Model} {v.Major}.{v.Minor}.{v.Engineering} {v.Tag} {v.Build}");
        }

        /// <summary>
        /// The result is 1 when the subject is newer than the reference and -1 when it is older. A
        /// release is newer than an rc, an rc is newer than a beta whatever the build, and a higher
        /// build is newer. The product name is ignored, so spu and nick at 1.2.3 compare equal, and
        /// the instance CompareTo gives the same result as the static Compare.
        /// </summary>
        [Theory]
        [InlineData("spu-1.2.3-beta.9", "spu-1.2.3-rc.5", 1)]
        [InlineData("spu-1.2.3-rc.6", "spu-1.2.3-rc.5", -1)]
        [InlineData("spu-1.3.0", "spu-1.2.9", -1)]
        [InlineData("spu-1.2.3-rc.1", "spu-1.2.3", 1)]
        [InlineData("spu-1.2.3", "nick-1.2.3", 0)]
        public void FirmwareVersionsAreCompared(string reference, string subject, int expected)
        {
            Assert.Equal(expected, FirmwareVersion.Compare(FirmwareVersion.Parse(reference), FirmwareVersion.Parse(subject)));
            Assert.Equal(expected, FirmwareVersion.Parse(reference).CompareTo(FirmwareVersion.Parse(subject)));
        }

        [Fact]
        public void NetworkAdapterLookups()
        {
            // Every expected value below is worked out from the machine's live adapters, so the
            // test holds whatever adapters are installed.
            var module = new WifiModule(_driver) { Throttle = TimeSpan.Zero, NetworkInterfaceType = NetworkInterfaceType.Loopback };
            var available = new List<bool>();
            module.NetworkInterfaceAvailabilityChangedEvent += (type, up) => available.Add(up);
            var all = NetworkInterface.GetAllNetworkInterfaces();
            var upNics = all.Where(n => n.OperationalStatus == OperationalStatus.Up).ToList();
            var nonLoop = upNics.Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();

            Thread.Sleep(20);
            module.DoFastWork();
            var loopbackUp = upNics.Any(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            Assert.Equal(loopbackUp, module.InterfaceAvailable);
            // The availability event fires once, with true, only when a loopback adapter is up;
            // otherwise it is not raised at all.
            Assert.Equal(loopbackUp ? new[] { true } : new bool[0], available);

            // The expected lookups are the MAC of the first adapter that is up, or an empty
            // string. The gateway and the first non-null IPv4 mask come from up, non-loopback
            // adapters. The local address is the last IPv4 address on any Wi-Fi adapter, up or
            // not, and a failed Try call counts as null.
            Assert.Equal(upNics.FirstOrDefault()?.GetPhysicalAddress().ToString() ?? "", module.GetDefaultMacAddress());
            Assert.Equal(nonLoop.SelectMany(n => n.GetIPProperties().GatewayAddresses).Select(g => g.Address).FirstOrDefault(),
                module.TryGetDefaultGateway(out var gateway) ? gateway : null);
            Assert.Equal(nonLoop.SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.IPv4Mask).FirstOrDefault(m => m != null),
                module.TryGetSubnetMask(out var mask) ? mask : null);
            Assert.Equal(all.Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
                    .LastOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork),
                module.TryGetLocalIpAddress(out var ip) ? ip : null);
        }
    }

    /// <summary>
    /// xUnit runs the tests of one collection one after another, not in parallel. The static
    /// terminate event outlives the test, so it is reset both before and after.
    /// </summary>
    [Collection("Engine")]
    public class AdminShutdownTests
    {
        [Fact]
        public void ShutdownCountdownEndsInTerminateUnlessAborted()
        {
            var module = new DeviceAdministrationModule(new FakeAdminDriver(), "spu");
            var remaining = new List<int>();
            var aborted = 0;
            module.ShutdownProgressEvent += p => remaining.Add(p.RemainingTimeInS);
            module.ShutdownAbortedEvent += () => aborted++;
            DualThreadEngine.TerminateApplicationEvent.Reset();
            try
            {
                // The aborted 10 s countdown reports no progress, because DoFastWork runs only
                // after the abort. The 1 s countdown then reports 1 at its first pass, and reports
                // 0 after 1.1 s, when it sets the terminate event.
                module.StartShutdownProcess(new ShutdownProcess("test", 10));
                module.AbortShutdownProcess();
                module.DoFastWork();
                Assert.Equal(1, aborted);

                module.StartShutdownProcess(new ShutdownProcess("test", 1, ShutdownType.ApplicationOnly));
                module.DoFastWork();
                Assert.False(DualThreadEngine.TerminateApplicationEvent.WaitOne(0));
                Thread.Sleep(1100);
                module.DoFastWork();
                Assert.True(DualThreadEngine.TerminateApplicationEvent.WaitOne(0));
                Assert.Equal(new[] { 1, 0 }, remaining);
                Assert.Equal(ShutdownType.ApplicationOnly, module.ShutdownType);
            }
            finally
            {
                DualThreadEngine.TerminateApplicationEvent.Reset();
            }
        }
    }
}
