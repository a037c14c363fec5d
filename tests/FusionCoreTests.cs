/*
 * Tests for the core collections and the usage monitor. They cover FusionList's selection,
 * deletion and change events, its enumerator, and the min and max found by DataSet. The usage
 * monitor test counts one feature in one instance, saves the report to a temporary folder, and
 * checks that a second instance on the same folder keeps adding to the saved count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELDEVIA.Fusion.Core.DataSets;
using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Core.Modules.UsageMonitorComponents;
using Xunit;

namespace Tests
{
    public class FusionCoreTests
    {
        [Fact]
        public void FusionListSelectsAndDeletesWithEvents()
        {
            var list = new FusionList<string> { "a", "b", "c" };
            var changes = 0;
            object deletedItem = null;
            List<object> deletedItems = null;
            list.ListChangedEvent += () => changes++;
            list.ItemDeletedEvent += x => deletedItem = x;
            list.ItemsDeletedEvent += x => deletedItems = x;

            list.MarkSelected("a");
            list.MarkSelected("c");
            // Selecting "c" again does not change the count of two.
            list.MarkSelected("c");
            Assert.Equal(2, list.SelectedItemCount);
            Assert.True(list.IsSelected("c"));
            list.MarkDeselected("c");
            Assert.False(list.IsSelected("c"));
            // "c" is selected again so DeleteSelected removes "a" and "c", reported together and
            // in list order.
            list.MarkSelected("c");

            list.DeleteSelected();
            Assert.Equal(new object[] { "a", "c" }, deletedItems);
            Assert.Equal(new[] { "b" }, list.ToList());
            Assert.Equal(0, list.SelectedItemCount);

            // The cast picks the Remove(object) overload, which raises ItemDeletedEvent with the
            // removed item.
            list.Remove((object)"b");
            Assert.Equal("b", deletedItem);
            Assert.Empty(list);
            // Seven is the total number of ListChangedEvent raises across the selection calls,
            // DeleteSelected and Remove above.
            Assert.Equal(7, changes);
        }

        [Fact]
        public void FusionListEnumeratorMovesOnlyOnMoveNext()
        {
            var list = new FusionList<string> { "a", "b" };
            using (var items = list.GetEnumerator())
            {
                Assert.True(items.MoveNext());
                Assert.Equal("a", items.Current);
                // Reading Current twice gives the same item, because only MoveNext advances.
                Assert.Equal("a", items.Current);
                Assert.True(items.MoveNext());
                Assert.Equal("b", items.Current);
                Assert.False(items.MoveNext());
            }
        }

        [Fact]
        public void DataSetFindsMinAndMax()
        {
            var set = new DataSet();
            // An empty set reports false.
            Assert.False(set.FindMinAndMax(out _, out _, out _, out _));

            set.AddDataPoint(new DataSetPoint(1, 5));
            set.AddDataPoint(new DataSetPoint(-2, 3));
            set.AddDataPoint(new DataSetPoint(4, -1));

            Assert.True(set.FindMinAndMax(out var xmin, out var xmax, out var ymin, out var ymax));
            // From (1,5), (-2,3) and (4,-1): x runs from -2 to 4 and y from -1 to 5.
            Assert.Equal(new[] { -2.0, 4, -1, 5 }, new[] { xmin, xmax, ymin, ymax });
        }

        private class Feature : IDiscreteMonitorable
        {
            public string MonitorEventName => "Print";
            public event VoidHandler UsageDetectedEvent;
            public void Use() => UsageDetectedEvent?.Invoke();
        }

        /// <summary>
        /// This subclass exposes the protected Report for the assertion.
        /// </summary>
        private class UsageMonitor : UsageMonitorModule
        {
            public UsageMonitor(string root) : base(root) { }
            public UsageReport Current => Report;
        }

        [Fact]
        public void UsageMonitorSavesAndReloadsReport()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                // With Throttle at zero, the single DoSlowWork call below is expected to write
                // UsageReport.json.
                var monitor = new UsageMonitor(dir) { Throttle = TimeSpan.Zero };
                monitor.InitializeModule();
                var feature = new Feature();
                monitor.RegisterDiscreteObject(feature);
                feature.Use();
                feature.Use();
                monitor.DoSlowWork();
                Assert.True(File.Exists(Path.Combine(dir, "UsageReport.json")));

                // The second instance loads the saved report from the same folder. The two saved
                // uses plus one new use give the count of 3.
                var reloaded = new UsageMonitor(dir);
                reloaded.InitializeModule();
                var again = new Feature();
                reloaded.RegisterDiscreteObject(again);
                again.Use();
                reloaded.Terminate();
                Assert.Equal(3, reloaded.Current.DiscreteReports.Single(r => r.Name == "Print").Count);
            }
            finally
            {
                // The recursive delete removes the report file with the temporary folder.
                Directory.Delete(dir, true);
            }
        }
    }
}
