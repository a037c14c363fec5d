/*
 * Tests for connecting to the instrument over the JSON IP layer, plus the connect dialog and the
 * main form's grid and configuration saving. Each test gets its own instrument process and a
 * client aimed at that process's port, and Dispose stops the process. Connecting tests end with
 * Disconnect. The last test saves a changed configuration, reconnects and reads the change back
 * from the instrument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TELDEVIA;
using TELDEVIA.CC.Core;
using TELDEVIA.Communication;
using TPLSecureFormsApp;
using TrakProLiteClassLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Connecting to the instrument stand-in (stubs/Instrument), started as a process on a free
    /// loopback port with a copy of its device file. The pages' tests write the same configuration
    /// file, so these run in their collection.
    /// </summary>
    [Collection("UserDatabase")]
    public class ConnectTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts its own instrument on
        /// its own port.
        /// </summary>
        private readonly InstrumentStandIn instrument = new InstrumentStandIn();
        private readonly TELDEVIA_JSON_IPCommunication ip;

        public ConnectTests()
        {
            // Binding the port here lets FindNewDevices and Connect reach the instrument. A later
            // Port change only affects this test's client.
            ip = new TELDEVIA_JSON_IPCommunication { Port = instrument.Port };
        }

        public void Dispose()
        {
            instrument.Dispose();
        }

        [Fact]
        public void FindNewDevicesListsTheInstrumentOnLoopbackAndNothingWhereNoneRuns()
        {
            // With the three-part prefix "127.0.0", the loopback address is the only device
            // expected back.
            var found = ip.FindNewDevices("127.0.0");
            Assert.Equal(new[] { IPAddress.Loopback }, found.Select(c => c.IPAddress));

            // A port from FreePort has no instrument started on it, so the full loopback address
            // yields an empty result.
            ip.Port = InstrumentStandIn.FreePort();
            Assert.Empty(ip.FindNewDevices("127.0.0.1"));
        }

        [Theory]
        [InlineData(true, 0u, new uint[] { 16, 17, 18, 19, 20 })]
        [InlineData(false, 4u, new uint[] { 4, 5, 6, 7, 8 })]
        public void ConnectReadsTheConfigurationAndTheRequestedRecords(bool mostRecent, uint fromRecord, uint[] sampleIds)
        {
            ConnectEventMessage connected = null;
            // The handler keeps the event's message so it can be compared with the device that
            // Connect returns.
            ip.ConnectEvent += m => connected = (ConnectEventMessage)m;

            // The theory rows give the expected records: mostRecent true returns IDs 16 to 20,
            // while false with fromRecord 4 returns 4, 5, 6, 7, 8. In both rows five records come
            // back, matching the 5 passed here.
            JsonDevice device = ip.Connect(IPAddress.Loopback, true, 5, mostRecent, fromRecord);

            Assert.Same(device, connected.Device);
            Assert.Equal(ConnectMessageId.Connected, connected.MessageId);
            Assert.Equal("Cleanroom Counter", device.Name);
            Assert.Equal(8u, device.NumberOfChannels);
            Assert.Equal(new[] { "Cleanroom A", "Corridor" }, device.Zones.GetValid().Select(z => z.Name));
            Assert.Equal(new[] { "Door", "Hatch" }, device.Locations.GetAllFromZone(1).Select(l => l.Name));
            Assert.Equal("Workflow", device.Workflows[0].Name);
            Assert.Equal(3, device.Users.Count);
            Assert.Equal(sampleIds, device.Samples.Select(s => s.SampleID));
            // Sample records come back as JsonSampleRecord, each with four analog inputs.
            Assert.Equal(4, ((JsonSampleRecord)device.Samples[0].SampleRecord).analogIn.Length);
            ip.Disconnect(device);
        }

        [Fact]
        public void ClientsThatDropAtOnceLeaveTheInstrumentAnswering()
        {
            // Each connection is reset (as by a killed program) before the greeting is written.
            for (int i = 0; i < 20; i++)
            {
                // LingerState enabled with a zero timeout makes closing the socket send a TCP
                // reset instead of a normal close.
                using (var dropped = new TcpClient { LingerState = new LingerOption(true, 0) })
                {
                    dropped.Connect(IPAddress.Loopback, instrument.Port);
                }
            }
            // The pause gives the instrument time to deal with all twenty resets before the real
            // connection.
            Thread.Sleep(500);

            // A normal connect that still returns the device name shows the instrument kept
            // answering.
            JsonDevice device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            Assert.Equal("Cleanroom Counter", device.Name);
            ip.Disconnect(device);
        }

        [Fact]
        public void ConnectOverUsbWithNoAddressKeepsTheDialogOpen()
        {
            using (var dialog = new ConnectDialog(ip, ConnectionType.CONNECTION_TYPE_USB))
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // The message that no device was found is answered with OK.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                timer.Start();
                Button connect = (Button)dialog.Controls.Find("uxConnect", false)[0];
                // Button.OnClick is protected, so reflection raises Click on a dialog that was
                // never shown.
                typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(connect, new object[] { EventArgs.Empty });
                // A result of None means the dialog stays open, and no address was chosen.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Null(dialog.ConnectAddress);
            }
        }

        [Theory]
        [InlineData(6u)]
        [InlineData(8u)]
        public void TheColumnsChosenInSelectColumnsFormAreHiddenInTheDataView(uint channels)
        {
            using (var main = new MainFRM(null))
            using (var form = new SelectColumnsForm(channels))
            {
                main.ShowRecords(new JsonDevice { NumberOfChannels = channels });
                // The flags are set before Show and Close, so for the assertion to pass the form's
                // load and close must leave them intact.
                form.columns = new SelectColumnsForm.HideColumns(false) { hideID = true, hideCh2 = true, hideCh7 = true, hideA4 = true };
                form.Show();
                form.Close();
                main.HideDataColumns(form.columns);

                var grid = (DataGridView)main.Controls.Find("uxDataGrid", true)[0];
                var shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name);
                // ID, Ch 2 and Ch 7 are hidden, and so is Analog 4. With 6 channels, Ch 7 and Ch 8
                // never exist. With 8 channels, only Ch 8 remains of the two.
                var expected = new[] { "Type", "Device Status", "Sample Time", "Ch 1", "Ch 3", "Ch 4", "Ch 5", "Ch 6" }
                    .Concat(channels == 8 ? new[] { "Ch 8" } : new string[0])
                    .Concat(new[] { "VoL", "Analog 1", "Analog 2", "Analog 3" });
                Assert.Equal(expected, shown);
            }
        }

        [Fact]
        public void SaveCurrentConfigFileWritesAValidFileAndTheInstrumentHoldsTheChange()
        {
            JsonDevice device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            // Index 1 is "Corridor", the second valid zone the connect test reads.
            device.Zones[1].Name = "Corridor B";

            string path;
            using (var main = new MainFRM(null))
            {
                path = main.SaveCurrentConfigFile(device);
            }
            DeviceConfigurationFile file = DeviceConfigurationFile.Deserialize(path);
            // Deleting right after reading leaves no file behind even if an assertion below fails.
            File.Delete(path);
            Assert.True(file.IsValid());
            Assert.Equal(new[] { "Cleanroom A", "Corridor B" }, file.NewConfiguration.Zones.Select(z => z.Name));

            ip.Disconnect(device);
            // Reconnecting reads the configuration from the instrument again, so the new name must
            // have been written to it.
            device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            Assert.Equal("Corridor B", device.Zones[1].Name);
            ip.Disconnect(device);
        }
    }
}
