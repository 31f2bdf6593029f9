/*
 * Tests drive the application window through the App helper to check its startup state and its
 * language toggle. The second test leaves Chinese as the final choice, then reloads settings and
 * starts a fresh App to confirm that the choice survives a restart.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MELRELIX.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartListsPortsAndShowsChosenLanguage()
        {
            using (App app = new App("en-US"))
            {
                ComboBox ports = (ComboBox)app["comboBox1"];
                // The combo box must offer exactly the serial port names the system reports, with
                // the first one selected.
                Assert.Equal(SerialPort.GetPortNames(), app.Ports);
                Assert.Equal(0, app.Do(() => ports.SelectedIndex));
                Assert.Equal("Connect", app.Text("ButtonCon"));
                Assert.Equal("History", app.Text("TableTitle"));
                Assert.Equal("Device name:", app.Text("DeviceName"));
            }
        }

        [Fact]
        public void LanguageLabelSwitchesCaptionsAndChoiceSurvivesRestart()
        {
            // Saving en-US first fixes the starting language, so the first click switches to
            // Chinese whatever earlier runs stored.
            App.Settings["Language"] = "en-US";
            App.Settings.Save();
            using (App app = new App("en-US"))
            {
                app.Click("LanguageLabel");
                App.Until(() => app.Text("ButtonCon") == "连接");
                Assert.Equal("历史记录", app.Text("TableTitle"));
                Assert.Equal("当前页数：", app.Text("LabelPage"));
                Assert.Equal("设备版本：", app.Text("DeviceVersion"));
                Assert.Equal("中/En", app.Text("LanguageLabel"));
                // The counter and page values keep their numbers across the switch.
                Assert.Equal("0", app.Text("LabelTotalValue"));
                Assert.Equal("1/1", app.Text("PageValue"));

                app.Click("LanguageLabel");
                App.Until(() => app.Text("ButtonCon") == "Connect");
                Assert.Equal("Last", app.Text("ButtonEnd"));
                // The third click leaves Chinese selected, which the restart below expects.
                app.Click("LanguageLabel");
                App.Until(() => app.Text("ButtonCon") == "连接");
            }
            App.Settings.Reload();
            // This App gets no language, so the test expects the reloaded settings to supply the
            // Chinese choice.
            using (App app = new App(null))
            {
                Assert.Equal("清空数据", app.Text("ButtonClear"));
            }
        }
    }
}
