/*
 * Run blocks the calling thread for DelayTime milliseconds and then writes Message to the console;
 * nothing here assigns Response.
 */
using System.Threading;
using TELDEVIA.Fusion.Admin.Interfaces;

namespace TELDEVIA.Fusion.Admin.Modules.DeviceAdmin
{
    public class FakeOperatingSystemCommand : IOperatingSystemCommand
    {
        public int DelayTime { get; set; } = 100;
        public string Message { get; set; } = "Command Complete!";

        public void Run()
        {
            Thread.Sleep(DelayTime);
            System.Console.WriteLine(Message);
        }

        public string Response { get; set; }
    }
}
