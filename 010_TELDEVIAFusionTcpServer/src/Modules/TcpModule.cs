/*
 * Adapts TcpServer to the application module lifecycle: InitializeModule starts listening, and
 * each DoSlowWork call processes one inbound message and sends at most one ready response.
 */
using System.Collections.Generic;
using System.Net;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules;

namespace TELDEVIA.Fusion.TcpServer.Modules
{
    public class TcpModule : Core.TcpServer, IApplicationModule, IApplicationModel
    {
        private readonly string _name;

        public TcpModule(string nickname, IPAddress address, int port, string welcomeMessage = "")
        {
            // Name also becomes the name of the listening thread.
            _name = $"Tcp-{nickname}";
            Port = port;
            IpAddress = address;
            WelcomeMessage = welcomeMessage;
        }

        public string Name => _name;

        public string ModuleName => Name;

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        public void InitializeModule()
        {
            Initialize(Name);
        }

        public void SystemStartup()
        {
        }

        public void DoFastWork()
        {
        }

        public void DoSlowWork()
        {
            // A file transfer finishes inside this call, so its response is sent only afterwards.
            ProcessNextInboundMessage();
            CheckIfNextMessageReadyToRespond();
        }
    }
}
