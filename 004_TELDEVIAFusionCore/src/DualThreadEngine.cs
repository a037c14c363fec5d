/*
 * Runs registered application models as one process-wide engine. Models are registered with
 * AddModule. InitializeEngine then checks their named dependencies, calls InitializeModule on each
 * and then SystemStartup on each in registration order, and marks the system ready. StartEngine
 * starts two background loops that call DoFastWork and DoSlowWork on the models implementing
 * IApplicationModule. Terminate only changes shared state flags; the fast loop then waits for the
 * slow loop, calls Terminate on every model and raises EngineShutDownEvent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TELDEVIA.Fusion.Core.Exceptions;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;

namespace TELDEVIA.Fusion.Core
{
    public static class DualThreadEngine
    {
        public static event VoidHandler EngineShutDownEvent;
        public static bool IsSystemReady { get; private set; }
        /// <summary>
        /// Registration order is the order of initialization, startup, work and termination;
        /// AddModule does not reject an instance that is already registered.
        /// </summary>
        private static readonly List<IApplicationModel> ApplicationModels = new List<IApplicationModel>();
        public static ApplicationPriority ApplicationPriority = ApplicationPriority.Ram;
        /// <summary>
        /// How long the fast loop waits for the slow loop to finish before terminating the models
        /// anyway; 10 seconds by default.
        /// </summary>
        public static TimeSpan TerminateTimeoutTime { get; set; } = new TimeSpan(0,00,10);
        private static DateTime _timeoutStartTime;
        /// <summary>
        /// Turns on per-module startup logging, the missing-module warning in GetModule&lt;T&gt;()
        /// and timing of each module's fast work.
        /// </summary>
        public static bool InDiagnosticMode = false;

        //Background Threads
        private static readonly BackgroundThread FastWorkThread = new BackgroundThread();
        private static readonly BackgroundThread SlowWorkThread = new BackgroundThread();

        //Thread Priorities
        public static ThreadPriority FastWorkPriority { get; set; } = ThreadPriority.Normal;

        public static ThreadPriority SlowWorkPriority { get; set; } = ThreadPriority.Normal;

        //Thread Control Variables
        private static ThreadState _slowWorkThreadRunning = ThreadState.NotStarted;

        /// <summary>
        /// Each loop keeps running while its state is Running; Terminate moves it to ShuttingDown
        /// and the loop itself sets Terminated on exit.
        /// </summary>
        private static ThreadState _fastWorkThreadRunning = ThreadState.NotStarted;
        /// <summary>
        /// Terminate sets it and nothing in this class resets it, so anything waiting on it is
        /// released once shutdown begins.
        /// </summary>
        public static readonly ManualResetEvent TerminateApplicationEvent = new ManualResetEvent(false);

        //Tuning Parameters
        public static int FastWorkThreadWarningTimeInMs { get; set; } = 250;

        /// <summary>
        /// Milliseconds each loop sleeps before every pass, so a pass starts at least this long
        /// after the previous one ended.
        /// </summary>
        public static int FastWorkTimeBetweenLoops { get; set; } = 10;
        public static int SlowWorkTimeBetweenLoops { get; set; } = 50;

        //Fastwork Checking
        private static readonly Stopwatch FastWorkerTimer = new Stopwatch();


        public static void AddModule(IApplicationModel module)
        {
            ApplicationModels.Add(module);
        }


        /// <summary>
        /// Returns the first registered model assignable to T, or default(T) when there is none;
        /// the missing case is logged only in diagnostic mode.
        /// </summary>
        public static T GetModule<T>()
        {
            var module = (T)(object)ApplicationModels.FirstOrDefault(x => x is T);
            if (module == null && InDiagnosticMode)
            {
                Logger.LogMessage(MessageLevel.Warning, $"A module of type {typeof(T)} was not found!");
            }
            return module;
        }
        /// <summary>
        /// Returns every model assignable to T in registration order, or an empty list.
        /// </summary>
        public static List<T> GetModules<T>()
        {
            var modules = new List<T>();
            foreach (var applicationModel in ApplicationModels)
            {
                if (applicationModel is T)
                {
                    var item = (T)(object)applicationModel;
                    modules.Add(item);
                }
            }
            return modules;
        }


        /// <summary>
        /// Matches the name case-insensitively, so a model named "UsageMonitor" is found by
        /// "usagemonitor", and throws ModuleNotInstalledException instead of returning null.
        /// </summary>
        public static T GetModule<T>(string name)
        {
            var module = (T) (object) ApplicationModels.FirstOrDefault(x => x is T && x.ModuleName.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (module == null)
            {
                throw new ModuleNotInstalledException(typeof(T));
            }
            return module;
        }

        /// <summary>
        /// False while both states are NotStarted or Terminated; it stays true through the shutdown
        /// phase until both loops have finished.
        /// </summary>
        public static bool Running => _fastWorkThreadRunning == ThreadState.Running ||
                                      _fastWorkThreadRunning == ThreadState.ShuttingDown ||
                                      _slowWorkThreadRunning == ThreadState.Running ||
                                      _slowWorkThreadRunning == ThreadState.ShuttingDown;

        public static bool InitializeEngine()
        {
            //Check dependencies first
            var missingDependency = false;
            // Checks every dependency of every model before initializing any, so all missing names
            // are logged in one pass.
            foreach (var module in  ApplicationModels)
            {
                foreach (var dependency in module.GetDependencies())
                {
                    // Dependencies match ModuleName exactly and case-sensitively, unlike
                    // GetModule<T>(name).
                    var dep = ApplicationModels.FirstOrDefault(x => x.ModuleName == dependency);
                    if (dep == null)
                    {
                        Logger.LogMessage(MessageLevel.Error,$"Module {module.ModuleName} missing dependency {dependency}");
                        missingDependency = true;
                    }
                }
            }

            if (missingDependency)
            {
                // Returns without initializing anything and without setting IsSystemReady, so a
                // later StartEngine will refuse to start.
                return false;
            }

            // Every InitializeModule call finishes before any SystemStartup call, so each model's
            // startup can rely on every other model having been initialized.
            foreach (var module in ApplicationModels)
            {
                try
                {
                    if (InDiagnosticMode)
                    {
                        Logger.LogMessage(MessageLevel.Normal, $"Initializing Module {module.ModuleName}");
                    }
                    module.InitializeModule();

                    if (InDiagnosticMode)
                    {
                        Logger.LogMessage(MessageLevel.Normal, $"Initialization Successful for Module {module.ModuleName}");
                    }
                }
                catch (Exception ex)
                {
                    // A model that throws is logged and skipped; the rest still initialize, and
                    // the engine still reports ready.
                    Logger.LogMessage(MessageLevel.Error,ex.ToString());
                }

            }

            Logger.LogMessage(MessageLevel.Normal,$"Initialization Complete");

            foreach (var module in ApplicationModels)
            {
                try
                {
                    if (InDiagnosticMode)
                    {
                        Logger.LogMessage(MessageLevel.Normal, $"System Startup for Module {module.ModuleName}");
                    }
                    module.SystemStartup();

                    if (InDiagnosticMode)
                    {
                        Logger.LogMessage(MessageLevel.Normal, $"System Startup Complete for Module {module.ModuleName}");
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogMessage(MessageLevel.Error,ex.ToString());
                }
            }

            Logger.LogMessage(MessageLevel.Normal, $"System Startup Complete");

            // Set even if some models threw above; the slow loop also checks it before each pass.
            IsSystemReady = true;
            return true;
        }


        public static void StartEngine()
        {
            // Without a prior successful InitializeEngine, starting is refused and the shutdown
            // flags are set instead. Since no loop runs, no model is terminated and
            // EngineShutDownEvent is not raised.
            if (IsSystemReady)
            {
                // Set here, before the loops start, so a Terminate that comes first is not undone.
                _fastWorkThreadRunning = ThreadState.Running;
                _slowWorkThreadRunning = ThreadState.Running;
                FastWorkThread.Start(FastWorkThreadMethod, FastWorkPriority);
                SlowWorkThread.Start(SlowWorkThreadMethod, SlowWorkPriority);
            }
            else
            {
                Logger.LogMessage(MessageLevel.Error,"SYSTEM FAILED TO START!!!  Make sure InitializeEngine is called Prior to StartEngine");
                Terminate();
            }
        }
        
        /// <summary>
        /// Returns at once without waiting for the loops; each loop finishes its current pass, and
        /// the fast loop then runs the shutdown steps. A loop already Terminated is left as it is,
        /// so a second call has no further effect.
        /// </summary>
        public static void Terminate()
        {
            TerminateApplicationEvent.Set();
            if (_slowWorkThreadRunning != ThreadState.Terminated)
            {
                _slowWorkThreadRunning = ThreadState.ShuttingDown;
            }

            if (_fastWorkThreadRunning != ThreadState.Terminated)
            {
                _fastWorkThreadRunning = ThreadState.ShuttingDown;
            }

        }

        private static void SlowWorkThreadMethod()
        {
            // The list of working modules is taken once, when the thread starts; models added
            // later are not worked by this loop.
            var moduleList = new List<IApplicationModule>();
            foreach (var module in ApplicationModels)
            {
                if (module is IApplicationModule moduleToWork)
                {
                    moduleList.Add(moduleToWork);
                }
            }
            while (_slowWorkThreadRunning == ThreadState.Running)
            {
                // Sleeps before each pass, so the first DoSlowWork runs at least
                // SlowWorkTimeBetweenLoops ms after start.
                Thread.Sleep(SlowWorkTimeBetweenLoops);
                if (IsSystemReady)
                {
                    foreach (var module in moduleList)
                    {
                        // A failing module is logged and the others still get their turn in the
                        // same pass.
                        try
                        {
                            module.DoSlowWork();
                        }
                        catch (Exception ex)
                        {
                            Logger.LogMessage(MessageLevel.Error,ex.ToString());
                        }
                    }
                }
            }

            // The fast loop polls for this value before it terminates the models.
            _slowWorkThreadRunning = ThreadState.Terminated;

        }

        /// <summary>
        /// Besides its own work, this loop owns shutdown: it waits for the slow loop, terminates every
        /// module, then raises EngineShutDownEvent.
        /// </summary>
        private static void FastWorkThreadMethod()
        {
            var moduleList = new List<IApplicationModule>();
            foreach (var module in ApplicationModels)
            {
                if (module is IApplicationModule moduleToWork)
                {
                    moduleList.Add(moduleToWork);
                }
            }

            // Unlike the slow loop, this one does not check IsSystemReady; StartEngine only starts
            // it once the system is ready.
            while (_fastWorkThreadRunning == ThreadState.Running)
            {
                Thread.Sleep(FastWorkTimeBetweenLoops);
                
                foreach (var module in moduleList)
                {
                    if (InDiagnosticMode)
                    {
                        // The stopwatch is used only on this thread and times each module's
                        // DoFastWork separately.
                        FastWorkerTimer.Reset();
                        FastWorkerTimer.Start();
                    }
                    try
                    {
                        module.DoFastWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogMessage(MessageLevel.Error,ex.ToString());
                    }

                    if (InDiagnosticMode)
                    {
                        FastWorkerTimer.Stop();
                        // With the default of 250 ms, a module whose DoFastWork takes 300 ms is
                        // reported.
                        if (FastWorkerTimer.ElapsedMilliseconds > FastWorkThreadWarningTimeInMs)
                        {
                            Logger.LogMessage(MessageLevel.Warning,$"Module {module.GetType().Name} took {FastWorkerTimer.ElapsedMilliseconds}ms to complete." +
                                                                   "  Consider moving functionality to slow thread.");
                        }
                    }
                }
            }

            // Waits until the slow loop has set Terminated or TerminateTimeoutTime has passed.
            // With the default of 10 s, a slow module still running after that is no longer waited
            // for, and model termination goes ahead while it runs.
            _timeoutStartTime = DateTime.Now;
            while (_slowWorkThreadRunning != ThreadState.Terminated && DateTime.Now-_timeoutStartTime< TerminateTimeoutTime)
            {
                Thread.Sleep(FastWorkTimeBetweenLoops);
            }

            // Every registered model is terminated, not only the work modules. A module that
            // throws is logged, and the rest are still terminated.
            foreach (var module in ApplicationModels)
            {
                try
                {
                    module.Terminate();
                }
                catch (Exception ex)
                {
                    Logger.LogMessage(MessageLevel.Error,ex.ToString());
                }
            }

            // Set before EngineShutDownEvent, so handlers see Running as false unless the slow
            // loop timed out and is still ShuttingDown.
            _fastWorkThreadRunning = ThreadState.Terminated;
            EngineShutDownEvent?.Invoke();
        }
    }
}
