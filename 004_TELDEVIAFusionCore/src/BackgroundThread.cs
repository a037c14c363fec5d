/*
 * Runs a method on a new background thread at a chosen priority. Such a thread does not keep the
 * process alive.
 */
using System.Threading;

namespace TELDEVIA.Fusion.Core
{
    public class BackgroundThread
    {
        private Thread _thread;

        public void Start(ThreadStart threadMethod, ThreadPriority priority)
        {
            _thread = new Thread(threadMethod) {IsBackground = true, Priority = priority};
            _thread.Start();
        }
    }
}
