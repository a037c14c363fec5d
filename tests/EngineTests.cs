/*
 * Tests for the static module engine and the logger's verbosity filter. Modules are registered
 * with AddModule and checked for dependencies in InitializeEngine. They are run on fast and slow
 * loops by StartEngine and shut down by Terminate, which ends with EngineShutDownEvent. Because
 * the engine keeps its modules and ready flag in static state, each test clears that state through
 * reflection before and after it runs. CountingModule records every call the engine makes so the
 * tests can check the counts and their order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using Xunit;

namespace Tests
{
    /// <summary>Empties the engine's static module list between tests (the engine has no public reset).</summary>
    internal static class FusionEngineReset
    {
        /// <summary>
        /// This clears the static module list, sets IsSystemReady back to false and resets the
        /// termination event. No earlier test's modules or Terminate then carry into the next one.
        /// </summary>
        public static void Clear()
        {
            var t = typeof(DualThreadEngine);
            ((IList)t.GetField("ApplicationModels", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            // GetSetMethod(true) returns the property's non-public setter.
            t.GetProperty("IsSystemReady").GetSetMethod(true).Invoke(null, new object[] { false });
            DualThreadEngine.TerminateApplicationEvent.Reset();
        }
    }

    [Collection("Engine")]
    public class EngineTests : System.IDisposable
    {
        /// <summary>
        /// A module that counts each lifecycle call. Options let it sleep in slow work or throw
        /// from Terminate.
        /// </summary>
        private class CountingModule : IApplicationModule
        {
            private readonly List<string> _deps;
            /// <summary>
            /// Fast and Slow are raised with Interlocked because engine threads write them while
            /// the test thread polls them.
            /// </summary>
            public int Initialized, Started, Fast, Slow, Terminated, SlowWorkMs;
            /// <summary>
            /// volatile, since SpinUntil on the test thread reads it while the slow loop sets and
            /// clears it.
            /// </summary>
            public volatile bool InSlowWork;
            public bool TerminatedInSlowWork, ThrowOnTerminate;
            public CountingModule(string name, params string[] deps) { ModuleName = name; _deps = new List<string>(deps); }
            public string ModuleName { get; }
            public List<string> GetDependencies() => _deps;
            public void InitializeModule() => Initialized++;
            public void SystemStartup() => Started++;
            public void Terminate()
            {
                Terminated++;
                // This records whether Terminate came while a DoSlowWork call was still in its
                // sleep.
                TerminatedInSlowWork |= InSlowWork;
                if (ThrowOnTerminate) throw new System.InvalidOperationException("terminate failed");
            }
            public void DoFastWork() => Interlocked.Increment(ref Fast);
            public void DoSlowWork() { InSlowWork = true; Interlocked.Increment(ref Slow); Thread.Sleep(SlowWorkMs); InSlowWork = false; }
        }

        /// <summary>
        /// Clearing in both the constructor and Dispose keeps a failed test from leaving modules
        /// registered.
        /// </summary>
        public EngineTests() => FusionEngineReset.Clear();
        public void Dispose() => FusionEngineReset.Clear();

        [Fact]
        public void EngineInitializesRunsAndShutsDownModules()
        {
            var core = new CountingModule("Core");
            var user = new CountingModule("User", "Core");
            DualThreadEngine.AddModule(core);
            DualThreadEngine.AddModule(user);

            Assert.True(DualThreadEngine.InitializeEngine());
            Assert.Equal(1, user.Initialized);
            Assert.Equal(1, user.Started);
            // "user" finds the module named "User", so GetModule matches the name without regard
            // to case.
            Assert.Same(user, DualThreadEngine.GetModule<CountingModule>("user"));

            var shutDown = new ManualResetEvent(false);
            VoidHandler onShutDown = () => shutDown.Set();
            // Subscribing before StartEngine means the shutdown signal cannot be missed.
            DualThreadEngine.EngineShutDownEvent += onShutDown;
            try
            {
                DualThreadEngine.StartEngine();
                // This waits until the fast loop has run Core and the slow loop has run User, so
                // both loops are proven running.
                Assert.True(SpinWait.SpinUntil(() => core.Fast > 0 && user.Slow > 0, 5000));
                DualThreadEngine.Terminate();
                Assert.True(shutDown.WaitOne(5000));
            }
            finally
            {
                // The event is static, so the handler is removed to keep it out of later tests.
                DualThreadEngine.EngineShutDownEvent -= onShutDown;
            }
            Assert.Equal(1, core.Terminated);
            Assert.Equal(1, user.Terminated);
            Assert.False(DualThreadEngine.Running);
        }

        /// <summary>Starts the engine, calls Terminate once startedWhen holds; true when EngineShutDownEvent came.</summary>
        private static bool StartThenTerminate(System.Func<bool> startedWhen)
        {
            var shutDown = new ManualResetEvent(false);
            VoidHandler onShutDown = () => shutDown.Set();
            DualThreadEngine.EngineShutDownEvent += onShutDown;
            try
            {
                DualThreadEngine.StartEngine();
                Assert.True(SpinWait.SpinUntil(startedWhen, 5000));
                DualThreadEngine.Terminate();
                return shutDown.WaitOne(5000);
            }
            finally
            {
                DualThreadEngine.EngineShutDownEvent -= onShutDown;
            }
        }

        [Fact]
        public void TerminateRightAfterStartShutsDown()
        {
            var core = new CountingModule("Core");
            DualThreadEngine.AddModule(core);
            Assert.True(DualThreadEngine.InitializeEngine());

            Assert.True(StartThenTerminate(() => true));
            Assert.Equal(1, core.Terminated);
            Assert.False(DualThreadEngine.Running);
        }

        [Fact]
        public void ModulesAreTerminatedAfterTheSlowLoopEnds()
        {
            var core = new CountingModule("Core") { SlowWorkMs = 500 };
            DualThreadEngine.AddModule(core);
            Assert.True(DualThreadEngine.InitializeEngine());

            // Terminate is called while DoSlowWork sleeps for 500 ms. TerminatedInSlowWork staying
            // false shows modules are terminated only after that call returns.
            Assert.True(StartThenTerminate(() => core.InSlowWork));
            Assert.Equal(1, core.Terminated);
            Assert.False(core.TerminatedInSlowWork);
        }

        [Fact]
        public void ModuleThatThrowsOnTerminateLetsShutdownComplete()
        {
            var core = new CountingModule("Core") { ThrowOnTerminate = true };
            var user = new CountingModule("User", "Core");
            DualThreadEngine.AddModule(core);
            DualThreadEngine.AddModule(user);
            Assert.True(DualThreadEngine.InitializeEngine());

            // Core throws from Terminate, yet User is still terminated and the engine stops
            // running.
            Assert.True(StartThenTerminate(() => true));
            Assert.Equal(1, user.Terminated);
            Assert.False(DualThreadEngine.Running);
        }

        [Fact]
        public void MissingDependencyStopsInitialization()
        {
            var module = new CountingModule("User", "NotInstalled");
            DualThreadEngine.AddModule(module);

            // "NotInstalled" is never added, so initialization fails before InitializeModule is
            // called and the engine is not ready.
            Assert.False(DualThreadEngine.InitializeEngine());
            Assert.Equal(0, module.Initialized);
            Assert.False(DualThreadEngine.IsSystemReady);
        }

        [Theory]
        [InlineData(MessageLevel.Debug, false, false)]
        [InlineData(MessageLevel.Information, false, false)]
        [InlineData(MessageLevel.Information, true, true)]
        [InlineData(MessageLevel.Normal, false, true)]
        [InlineData(MessageLevel.Info, false, true)]
        [InlineData(MessageLevel.Status, false, true)]
        [InlineData(MessageLevel.Important, false, true)]
        [InlineData(MessageLevel.Critical, false, true)]
        public void LoggerPassesMessagesAtOrAboveVerbosity(MessageLevel level, bool ignoreVerbosity, bool expected)
        {
            var received = new List<LogMessage>();
            // Only this test's own text is kept, since the static logger may carry other messages.
            MessageLoggedDelegate onLog = m => { if (m.Text == "EngineTests.Logger") received.Add(m); };
            // At verbosity Normal, the rows show that Debug and Information are dropped while
            // Normal, Info, Status, Important and Critical pass. IgnoreVerbosity lets Information
            // through.
            Logger.Verbosity = MessageLevel.Normal;
            Logger.LogUpdateEvent += onLog;
            try
            {
                Logger.LogMessage(new LogMessage(level, "EngineTests.Logger") { IgnoreVerbosity = ignoreVerbosity });
            }
            finally
            {
                Logger.LogUpdateEvent -= onLog;
            }
            // Passing means exactly one matching message was raised.
            Assert.Equal(expected, received.Count == 1);
        }
    }
}
