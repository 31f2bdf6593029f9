/*
 * Checks the connection life cycle against the device program behind a pty: connect order and
 * shown info, errors for a missing or unselected port, heartbeat, disconnect, a device baud rate,
 * port arrival and removal, and a language switch. Tests drive the window through App and read
 * Device.Commands, the PkgIDs the device echoed, in order.
 */
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using SerialHost;
using Xunit;

namespace MELRELIX.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ConnectSendsLanguageThenAsksInfoAndShowsIt()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                app.Connect(device);
                // Remaining is total minus used in the sample memory, 1000 - 23 = 977, so this
                // waits until the whole info frame is shown.
                App.Until(() => app.Text("LabelRemainValue") == "977");
                // Only the language command 9 and the info request 0 reach the device; it echoes 9
                // but has no reply for it.
                Assert.Equal(new[] { 9, 0 }, device.Commands);
                Assert.Equal("MR-200", app.Text("DeviceNameValue"));
                Assert.Equal("V2.1.0", app.Text("DeviceVersionValue"));
                Assert.Equal("23", app.Text("LabelUsedValue"));
                Assert.Equal("1000", app.Text("LabelTotalValue"));
                Assert.Equal(new[] { false, true, true, true, true },
                    new[] { "ButtonCon", "ButtonDisCon", "ButtonAllData", "ButtonRefresh", "ButtonClear" }.Select(app.Enabled));
            }
        }

        [Fact]
        public void ConnectWithoutPortOrSelectionShowsError()
        {
            using (App app = new App("en-US"))
            {
                app.SetField("HavePort", false);
                app.Click("ButtonCon");
                Assert.Equal(App.English("Error_NoPort"), App.CloseMessageBox());

                app.SetField("HavePort", true);
                app.Do(() =>
                {
                    ((ComboBox)app["comboBox1"]).SelectedIndex = -1;
                    app["comboBox1"].Text = "COM7";
                });
                app.Click("ButtonCon");
                Assert.Equal(App.English("Error_NoSelectPort"), App.CloseMessageBox());
                Assert.False(app.Field<SerialPort>("serialPort1").IsOpen);
            }
        }

        [Fact]
        public void HeartbeatWhileConnectedAndTimerStopsOnceClosed()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                Timer heart = app.Field<Timer>("HeartTimer");
                // Shortens the heartbeat so a command 8 follows the connect quickly; the timer is
                // changed through Do, on the window's thread.
                app.Do(() => heart.Interval = 200);
                app.Connect(device);
                device.WaitFor(8);
                // Closes the port from the test thread without the window taking part; the window
                // must then stop HeartTimer by itself within Until's ten seconds.
                app.Field<SerialPort>("serialPort1").Close();
                App.Until(() => !app.Do(() => heart.Enabled));
            }
        }

        [Fact]
        public void DisconnectClosesPortAndRestoresUnconnectedState()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                app.Connect(device);
                app.Click("ButtonDisCon");
                App.Until(() => app.Enabled("ButtonCon"));
                Assert.False(app.Field<SerialPort>("serialPort1").IsOpen);
                Assert.Equal("Connect", app.Text("ButtonCon"));
                Assert.Equal(new[] { false, false, false, false },
                    new[] { "ButtonDisCon", "ButtonAllData", "ButtonRefresh", "ButtonClear" }.Select(app.Enabled));
                Assert.Equal("", app.Text("LabelUsedValue"));
                Assert.False(app.Do(() => app.Field<Timer>("HeartTimer").Enabled));
            }
        }

        [Fact]
        public void DeviceAtAnotherBaudRateClosesThePortAndNextConnectUsesIt()
        {
            // The device reports 9600 in its info frame; the window must answer with the
            // rate-change box, close the port and store 9600.
            using (Device device = new Device(memory => memory["BaudRate"] = 9600))
            using (App app = new App("en-US"))
            {
                app.Connect(device);
                Assert.Equal(App.English("Message_BaudRateChange"), App.CloseMessageBox());
                SerialPort port = app.Field<SerialPort>("serialPort1");
                Assert.False(port.IsOpen);
                Assert.Equal(9600, app.Field<int>("BaudRate"));

                device.Clear();
                app.Click("ButtonCon");
                device.WaitFor(9, 0);
                Assert.True(port.IsOpen);
                Assert.Equal(9600, port.BaudRate);
                App.Until(() => app.Text("LabelRemainValue") != "");

                // another rate with the start of the next frame in the same read: none of it is
                // kept for the next connection
                Task read = Task.Run(() => app.Call("checkData", Encoding.UTF8.GetBytes(
                    "{\"PkgID\":1,\"TotalRec\":10,\"Used\":0,\"BaudRate\":115200}{\"PkgID\":")));
                // On a task, as checkData may block inside Do while the modal box is open; the box
                // is closed here, then the task ends.
                Assert.Equal(App.English("Message_BaudRateChange"), App.CloseMessageBox());
                read.Wait();
                Assert.False(port.IsOpen);
                Assert.Empty(app.Field<byte[]>("receivedData"));
            }
        }

        [Fact]
        public void UsbArrivalListsThePortAndRemovalOfConnectedPortLeavesConnectUsable()
        {
            // Names are read before App and Device start, so this first SignalPortChanges sees the
            // new link and sends the arrival message.
            string[] ports = SerialPort.GetPortNames();
            // App comes first so the window exists when the arrival is sent; Device is disposed
            // first and, its link already gone, does nothing.
            using (App app = new App("en-US"))
            using (Device device = new Device())
            {
                ports = SerialEvents.SignalPortChanges(ports);
                Assert.Contains(device.Port, app.Ports);

                app.Connect(device);
                device.Unplug();
                // On a task so the test thread can close the disconnect box; the pass returns only
                // after each window has handled its message.
                Task removal = Task.Run(() => SerialEvents.SignalPortChanges(ports));
                Assert.Equal(App.English("Message_Disconnect"), App.CloseMessageBox());
                removal.Wait();
                Assert.True(app.Enabled("ButtonCon"));
                Assert.False(app.Enabled("ButtonDisCon"));
                Assert.Equal("Connect", app.Text("ButtonCon"));
                Assert.DoesNotContain(device.Port, app.Ports);
            }
        }

        [Fact]
        public void LanguageSwitchWhileConnectedTellsTheDevice()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                app.Connect(device);
                device.Clear();
                // Switching language while connected must resend the language command and the info
                // request.
                app.Click("LanguageLabel");
                device.WaitFor(9, 0);
                // After Clear the first command is the new 9, whose timestamp field carries CH
                // once switched from en-US.
                Assert.Equal("CH", (string)device.FirstCommand["timestamp"]);
            }
        }
    }
}
