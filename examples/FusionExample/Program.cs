/*
 * Console host that builds a Fusion engine from admin, notifier, settings and TCP modules, starts
 * it, and polls until the engine signals termination. A TCP protocol turns "shutdown N" into a
 * ShutdownProcess on the same admin module instance that the engine runs. A key press calls
 * Terminate directly. Afterwards Main blocks on an event set by EngineShutDownEvent, so it returns
 * once shutdown has finished, or after the terminate timeout plus five seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Stubs.AdminDrivers;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Modules;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Notifiers.Modules;
using TELDEVIA.Fusion.Settings.Modules;
using TELDEVIA.Fusion.TcpServer.Args;
using TELDEVIA.Fusion.TcpServer.Modules;

namespace FusionExample
{
    /// <summary>
    /// Runs the Fusion engine with the admin modules (on stand-in drivers), the notifier modules, the
    /// settings file and a TCP command server on 127.0.0.1. Stops on a key, or when "shutdown N" sent
    /// over TCP has counted down to the engine's Terminate.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// GetResponse reports the seconds stored by the latest Execute, so it gives 0 before any
        /// shutdown request has run.
        /// </summary>
        private class ShutdownProtocol : TcpIncomingPacketProtocol
        {
            private readonly DeviceAdministrationModule _admin;
            private int _seconds;

            public ShutdownProtocol(DeviceAdministrationModule admin)
            {
                _admin = admin;
                Args.Add(new IntTcpArgument(0, 3600) { Description = "seconds before the engine stops" });
            }

            public override List<string> Commands => new List<string> { "shutdown" };

            public override void Execute(string command, string payload)
            {
                _seconds = int.Parse(payload);
                _admin.StartShutdownProcess(new ShutdownProcess("requested over TCP", _seconds, ShutdownType.ApplicationOnly));
            }

            public override string GetResponse() => $"Shutting down in {_seconds} s";

            protected override string GetHelpTextInternal() => "Stops the engine after a countdown.";
        }

        private static int Main(string[] args)
        {
            // The first argument is the TCP port. A value that is not a number makes int.Parse
            // throw before any module exists.
            var port = args.Length > 0 ? int.Parse(args[0]) : 5025;
            var dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(dataPath);
            // Subscribing before the modules are built and initialized lets their log messages
            // reach the console from the start.
            Logger.LogUpdateEvent += m => Console.WriteLine($"[{m.Severity}] {m.Text}");

            var admin = new DeviceAdministrationModule(new DeviceAdministrationDriver(), "spu");
            var tcp = new TcpModule("example", IPAddress.Loopback, port);
            // The protocol holds the admin instance that is added to the engine below, so a TCP
            // shutdown acts on the running module.
            tcp.Ledger.Protocols.Add(new ShutdownProtocol(admin));

            DualThreadEngine.AddModule(new SettingFileManagementModule(dataPath));
            DualThreadEngine.AddModule(new DateTimeModule(new DateTimeDriver()));
            DualThreadEngine.AddModule(admin);
            DualThreadEngine.AddModule(new PowerManagementModule(new PowerManagementDriver()));
            DualThreadEngine.AddModule(new SoundModel(new SoundDriver()));
            DualThreadEngine.AddModule(new UsbModule(new UsbDriver(Path.Combine(dataPath, "usb"))));
            DualThreadEngine.AddModule(new WifiModule(new WifiDriver()));
            DualThreadEngine.AddModule(new SimpleSecurityModule(1234));
            DualThreadEngine.AddModule(new AlertsModule(Path.Combine(dataPath, "Alerts.json")));
            DualThreadEngine.AddModule(new ErrorsAndWarningsModule());
            DualThreadEngine.AddModule(new NotificationsModule());
            DualThreadEngine.AddModule(tcp);

            // If initialization fails, the engine is never started and the process exits with code
            // 1.
            if (!DualThreadEngine.InitializeEngine())
            {
                return 1;
            }
            // Subscribed after initialization, so the admin module's shutdown commands run first.
            var shutDown = new ManualResetEvent(false);
            DualThreadEngine.EngineShutDownEvent += () => shutDown.Set();
            DualThreadEngine.StartEngine();
            Console.WriteLine($"Engine running; send \"help\" to 127.0.0.1:{port}. Press a key to stop.");

            // The 100 ms wait keeps key presses responsive. The loop ends when
            // TerminateApplicationEvent is set, either by the key path below or by the TCP
            // shutdown countdown.
            while (!DualThreadEngine.TerminateApplicationEvent.WaitOne(100))
            {
                // Console.KeyAvailable throws when input is redirected, so in that case only the
                // TCP command can stop the engine.
                if (!Console.IsInputRedirected && Console.KeyAvailable)
                {
                    // Reading with intercept consumes the key without echoing it.
                    Console.ReadKey(true);
                    DualThreadEngine.Terminate();
                }
            }
            // The wait is bounded and its result ignored, so the process returns 0 whether or not
            // EngineShutDownEvent fired in time.
            shutDown.WaitOne(DualThreadEngine.TerminateTimeoutTime + TimeSpan.FromSeconds(5));
            return 0;
        }
    }
}
