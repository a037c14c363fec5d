/*
 * Represents a countdown before shutdown. StartProcess records the start time and must come first,
 * because the remaining time is measured from that point. CheckIfReadyToShutDown refreshes
 * RemainingTimeInS and returns true once it reaches zero. Shutdown then calls
 * DualThreadEngine.Terminate.
 */
using System;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Admin.Interfaces;

namespace TELDEVIA.Fusion.Admin.Modules.DeviceAdmin
{
    public class ShutdownProcess
    {
        #region Properties

        private DateTime _startTime;

        public ShutdownType ShutdownType { get; set; }

        public string ReasonForShutdown { get; set; }

        public int CountdownTimeInS { get; set; }

        public int RemainingTimeInS { get; private set; }

        public bool Aborted { get; set; }

        #endregion

        public ShutdownProcess(string reasonForShutdown, int timeBeforeShutdownInS, ShutdownType type = ShutdownType.Full)
        {
            ReasonForShutdown = reasonForShutdown;
            CountdownTimeInS = timeBeforeShutdownInS;
            ShutdownType = type;
        }

        public virtual void StartProcess()
        {
            _startTime = DateTime.Now;
        }

        public virtual bool CheckIfReadyToShutDown()
        {
            // Elapsed seconds are truncated and the result is clamped at zero. With a 10 s
            // countdown, 3.7 s elapsed gives 7; 12 s elapsed gives -2, which is stored as 0 and
            // returns true.
            RemainingTimeInS = CountdownTimeInS - (int)(DateTime.Now - _startTime).TotalSeconds;
            if (RemainingTimeInS < 0)
            {
                RemainingTimeInS = 0;
            }
            return RemainingTimeInS == 0;
        }

        public virtual void Shutdown()
        {
            DualThreadEngine.Terminate();
        }
    }
}
