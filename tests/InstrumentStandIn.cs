/*
 * Runs Instrument.exe under mono as a child process, passing it a free loopback port and a
 * temporary copy of Device.json that the caller may edit first. The constructor polls that port
 * until a connection succeeds, and Dispose kills the process and deletes the copy, so every
 * instance must be disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// The instrument stand-in (stubs/Instrument) as a process on a free loopback port, with a copy
    /// of its device file; ready once its TCP server accepts a connection (at most 10 s).
    /// </summary>
    internal sealed class InstrumentStandIn : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates an empty file at once. The constructor overwrites it with
        /// the device JSON.
        /// </summary>
        public readonly string DeviceFile = Path.GetTempFileName();
        public readonly int Port;
        private readonly Process process;

        public InstrumentStandIn(Func<string, string> editDeviceFile = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string json = File.ReadAllText(Path.Combine(dir, "Device.json"));
            File.WriteAllText(DeviceFile, editDeviceFile == null ? json : editDeviceFile(json));
            Port = FreePort();
            process = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "Instrument.exe")}\" {Port} \"{DeviceFile}\"") { UseShellExecute = false });
            // If the port never accepts within 100 tries, about 10 s, the constructor returns
            // without throwing.
            for (int i = 0; i < 100 && !Accepts(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>A loopback port where nothing listens.</summary>
        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port. The listener is stopped before the number is
            // returned, so the port is free but not held.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        private bool Accepts()
        {
            try
            {
                // Each try opens and closes its own client. Only a SocketException counts as not
                // ready; any other exception propagates out of the constructor.
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // The wait is capped at 5 s, and the file is deleted whether or not the process has
            // exited by then.
            process.Kill();
            process.WaitForExit(5000);
            File.Delete(DeviceFile);
        }
    }
}
