/*
 * Base for application modules that run operating-system commands. Any thread may queue commands,
 * and each DoSlowWork call removes at most one and runs it on the calling thread; the lifecycle
 * hooks are empty virtuals for subclasses to fill in.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Core.Modules;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public abstract class OperatingSystemCommunicationModule : IApplicationModule
    {
        private readonly Queue<IOperatingSystemCommand> _commandQueue = new Queue<IOperatingSystemCommand>();

        public abstract string ModuleName { get; }

        public virtual List<string> GetDependencies()
        {
            return new List<string>();
        }

        public virtual void InitializeModule()
        {

        }

        public virtual void SystemStartup()
        {

        }

        public virtual void Terminate()
        {

        }

        public virtual void DoFastWork()
        {
            
        }

        public virtual void DoSlowWork()
        {
            // The command is taken under the lock but run after the lock is released, so a slow
            // Run does not block SendCommand callers; a queued null is dequeued and skipped.
            IOperatingSystemCommand command = null;
            lock (_commandQueue)
            {
                if (_commandQueue.Count > 0)
                {
                    command = _commandQueue.Dequeue();
                }
            }
            command?.Run();
        }

        public void SendCommand(IOperatingSystemCommand command)
        {
            lock (_commandQueue)
            {
                _commandQueue.Enqueue(command);
            }
        }

        /// <summary>
        /// Each command is enqueued under its own lock, so commands sent from another thread at the
        /// same moment can interleave with this list.
        /// </summary>
        public void SendCommands(List<IOperatingSystemCommand> commands)
        {
            foreach (var command in commands)
            {
                SendCommand(command);
            }
        }
    }
}
