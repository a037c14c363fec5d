/*
 * Tests the notifier modules. ErrorsAndWarningsModule and NotificationsModule pick up messages
 * sent through the static Logger, keep a capped list and raise events when entries drop out.
 * AlertsModule persists alerts to a JSON file and reports their changes. The private subclasses
 * expose the pending lists as texts so that their order can be asserted. The warnings list
 * reflects logged messages only after DoFastWork, whereas the notifications list is checked
 * straight after logging. Alerts reach the file only on DoSlowWork.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Notifiers.Interfaces;
using TELDEVIA.Fusion.Notifiers.Messages;
using TELDEVIA.Fusion.Notifiers.Modules;
using Xunit;

namespace Tests
{
    public class NotifiersTests
    {
        /// <summary>
        /// Texts keeps PendingWarningsErrors in the module's own order, which is what the
        /// assertions compare.
        /// </summary>
        private class Warnings : ErrorsAndWarningsModule
        {
            public List<string> Texts => PendingWarningsErrors.Select(m => m.Text).ToList();
        }

        private class Notifications : NotificationsModule
        {
            public List<string> Texts => PendingNotifications.Select(m => m.Text).ToList();
        }

        /// <summary>
        /// Setting Limit calls OnPropertyChanged every time, and the alert tests expect
        /// AlertsModule to turn that into AlertChangedEvent. GetAlert finds the alert through
        /// AlertId, which returns Id.
        /// </summary>
        public class SensorAlert : Alert
        {
            private int _limit;
            public string Id { get; set; }
            public int Limit { get => _limit; set { _limit = value; OnPropertyChanged(); } }
            public override string AlertId => Id;
        }

        [Fact]
        public void WarningsAreKeptNewestFirstUpToTheCapSparingCriticalOnes()
        {
            var module = new Warnings { MaxNumberOfWarnings = 3 };
            module.InitializeModule();
            var cleared = new List<string>();
            module.WarningOrErrorClearedEvent += m => cleared.Add(m.Text);

            // With a cap of 3, the messages are logged as Critical w1, then warnings w2, w3 and
            // w4, then notification n1. After DoFastWork the list is w4, w3, w1, newest first. The
            // oldest non-critical warning, w2, is dropped and reported as cleared. w1 stays
            // although it is the oldest, because it is Critical. n1 is ignored because this module
            // does not take NotificationMessage.
            Logger.LogMessage(new WarningOrErrorMessage(MessageLevel.Critical, new LocalString("NotifiersTests.w1")));
            foreach (var key in new[] { "w2", "w3", "w4" })
            {
                Logger.LogMessage(new WarningOrErrorMessage(MessageLevel.Warning, new LocalString("NotifiersTests." + key)));
            }
            Logger.LogMessage(new NotificationMessage(MessageLevel.Warning, new LocalString("NotifiersTests.n1")));
            module.DoFastWork();

            Assert.Equal(new[] { "NotifiersTests.w4", "NotifiersTests.w3", "NotifiersTests.w1" }, module.Texts);
            Assert.Equal(new[] { "NotifiersTests.w2" }, cleared);

            // Clearing spares the Critical message just as the cap does, and the list reflects the
            // clear only after the next DoFastWork.
            module.ClearPendingWarnings();
            module.DoFastWork();
            Assert.Equal(new[] { "NotifiersTests.w1" }, module.Texts);
        }

        [Fact]
        public void NotificationsKeepTheLatestUpToTheCapAndClear()
        {
            var module = new Notifications { MaxNumberOfNotifications = 2 };
            module.InitializeModule();
            var removed = new List<string>();
            // count starts at -1, so a PendingNotificationsEvent that never fires shows up as a
            // failed assertion.
            var count = -1;
            module.NotificationRemovedEvent += m => removed.Add(m.Text);
            module.PendingNotificationsEvent += n => count = n;

            // With a cap of 2, n1 to n3 leave n2 and n3, oldest first, which is the reverse of the
            // warnings order. n1 is reported as removed. The warning w is not a notification, so
            // the last count reported is 2. No DoFastWork is needed before reading.
            foreach (var key in new[] { "n1", "n2", "n3" })
            {
                Logger.LogMessage(new NotificationMessage(MessageLevel.Debug, new LocalString("NotifiersTests." + key)));
            }
            Logger.LogMessage(new WarningOrErrorMessage(MessageLevel.Warning, new LocalString("NotifiersTests.w")));

            Assert.Equal(new[] { "NotifiersTests.n2", "NotifiersTests.n3" }, module.Texts);
            Assert.Equal(new[] { "NotifiersTests.n1" }, removed);
            Assert.Equal(2, count);

            // Clearing reports 0 through the same count event.
            module.ClearPendingNotifications();
            Assert.Empty(module.Texts);
            Assert.Equal(0, count);
        }

        [Fact]
        public async Task ClearingANotificationWaitsWhileAnotherThreadTrimsTheList()
        {
            var module = new Notifications { MaxNumberOfNotifications = 2 };
            module.InitializeModule();
            Task clearing = null;
            // The oldest notification is cleared on another thread while it is being trimmed.
            module.NotificationRemovedEvent += m =>
            {
                // The handler runs while c1 is being trimmed. It starts ClearNotification for c1
                // on another thread and waits at most 500 ms, so it cannot block forever if that
                // call has to wait for the trim to end. The task is assigned before Wait, so only
                // the first removal starts one.
                if (clearing == null)
                    (clearing = Task.Run(() => module.ClearNotification(m))).Wait(500);
            };

            foreach (var key in new[] { "c1", "c2", "c3" })
            {
                Logger.LogMessage(new NotificationMessage(MessageLevel.Debug, new LocalString("NotifiersTests." + key)));
            }
            // Awaiting the task ensures the clear has run before the list is read. Clearing the
            // already trimmed c1 must leave c2 and c3 untouched.
            await clearing;

            Assert.Equal(new[] { "NotifiersTests.c2", "NotifiersTests.c3" }, module.Texts);
        }

        [Fact]
        public void AlertsAreSavedAndReloaded()
        {
            // A GUID file name in the temp folder keeps runs apart. The finally block deletes it
            // even on failure.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                var module = new AlertsModule(path);
                module.InitializeModule();
                var changed = new List<Alert>();
                module.AlertChangedEvent += changed.Add;
                var alert = new SensorAlert { Id = "flow", Limit = 5 };
                module.AddAlert(alert);
                // The property change after AddAlert must raise AlertChangedEvent exactly once,
                // with the alert itself. DoSlowWork then writes the file.
                alert.Limit = 7;
                module.DoSlowWork();
                Assert.Equal(new Alert[] { alert }, changed);

                // A second module on the same path reads the file. The alert comes back as a
                // SensorAlert with Limit 7, so the saved form keeps both the concrete type and the
                // latest value.
                var reloaded = new AlertsModule(path);
                reloaded.InitializeModule();
                var loaded = Assert.IsType<SensorAlert>(reloaded.GetAlert("flow"));
                Assert.Equal(7, loaded.Limit);
                Assert.Null(reloaded.GetAlert("other"));

                // ClearAlerts reaches the file only on DoSlowWork, and a third module checks that
                // the file no longer has the alert.
                reloaded.ClearAlerts();
                reloaded.DoSlowWork();
                reloaded = new AlertsModule(path);
                reloaded.InitializeModule();
                Assert.Null(reloaded.GetAlert("flow"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AlertsLoadedFromTheFileRaiseTheAlertChangedEvent()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                var module = new AlertsModule(path);
                module.InitializeModule();
                module.AddAlert(new SensorAlert { Id = "flow", Limit = 5 });
                module.DoSlowWork();

                var reloaded = new AlertsModule(path);
                reloaded.InitializeModule();
                var changed = new List<Alert>();
                // The handler is attached after loading and no DoSlowWork follows. The event must
                // therefore come from watching the loaded alert's own property changes.
                reloaded.AlertChangedEvent += changed.Add;
                var loaded = (SensorAlert)reloaded.GetAlert("flow");
                loaded.Limit = 7;
                Assert.Equal(new Alert[] { loaded }, changed);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
