/*
 * Tests of fetching, paging, reassembling, refreshing, clearing and exporting records. Most
 * connect to the device program, whose sample memory holds 23 records in three columns, and fetch
 * them all: it answers with a column frame (PkgID 7), a frame per record (PkgID 3) and an end
 * frame (PkgID 4). Results are read back from grid cells, headers, the page label and the written
 * workbook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using Xunit;

namespace MELRELIX.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Connects, asks for every record and closes the box that ends the transfer, so callers
        /// start from a full recordList.
        /// </summary>
        static void FetchAll(App app, Device device)
        {
            app.Connect(device);
            app.Click("ButtonAllData");
            Assert.Equal(App.English("Message_ReceiveOver"), App.CloseMessageBox());
        }

        /// <summary>The first column of each grid row; null for a blanked row.</summary>
        static string[] Numbers(App app) => app.Do(() => ((DataGridView)app["dataGridView1"]).Rows
            .Cast<DataGridViewRow>().Select(r => r.Cells[0].Value?.ToString()).ToArray());

        /// <summary>
        /// Column headers in display order; they come from the name values of the column frame, as
        /// the reassembly test shows.
        /// </summary>
        static string[] Headers(App app) => app.Do(() => ((DataGridView)app["dataGridView1"]).Columns
            .Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());

        /// <summary>
        /// Numbers as text, e.g. Range(21, 3) is 21, 22, 23; workbook cells compared against it
        /// hold strings.
        /// </summary>
        static string[] Range(int first, int count) => Enumerable.Range(first, count).Select(n => n.ToString()).ToArray();

        [Fact]
        public void FetchAllShowsColumnsAndFirstPageThenEnablesRecordButtons()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                FetchAll(app, device);
                // Exactly language, info and the all-records request, in that order.
                Assert.Equal(new[] { 9, 0, 2 }, device.Commands);
                Assert.Equal(new[] { "序号", "时间", "事件" }, Headers(app));
                // 23 records at ten a page make pages of 10, 10 and 3, so three pages with 1 to 10
                // first.
                Assert.Equal(Range(1, 10), Numbers(app));
                Assert.Equal("1/3", app.Text("PageValue"));
                Assert.Equal(23, app.Field<List<JObject>>("recordList").Count);
                Assert.All(new[] { "ButtonHome", "ButtonPre", "ButtonNext", "ButtonEnd", "ButtonExport", "ButtonClear", "ButtonRefresh", "ButtonAllData" },
                    name => Assert.True(app.Enabled(name), name));
            }
        }

        [Fact]
        public void PagingShowsTenRecordsAPageAndBlanksTheRestOfTheLast()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                FetchAll(app, device);
                app.Click("ButtonNext");
                App.Until(() => app.Text("PageValue") == "2/3");
                Assert.Equal(Range(11, 10), Numbers(app));
                app.Click("ButtonEnd");
                App.Until(() => app.Text("PageValue") == "3/3");
                // The last page holds 21 to 23 and seven blanked rows, still ten in all; new
                // string[7] supplies the seven nulls.
                Assert.Equal(Range(21, 3).Concat(new string[7]), Numbers(app));
                app.Click("ButtonPre");
                App.Until(() => app.Text("PageValue") == "2/3");
                Assert.Equal(Range(11, 10), Numbers(app));
                app.Click("ButtonHome");
                App.Until(() => app.Text("PageValue") == "1/3");
                Assert.Equal(Range(1, 10), Numbers(app));
            }
        }

        [Fact]
        public void ReassemblyGivesExactlyTheFramesSent()
        {
            using (App app = new App("en-US"))
            {
                // Fed to checkData directly, with no device or port; no end frame is sent, so no
                // box opens and Call returns.
                string[] reads =
                {
                    // a frame split across two reads; the second read also holds two whole frames,
                    // with brackets and an escaped quote inside string values
                    "{\"PkgID\":7,\"Displays\":[{\"item\":\"no\",\"na",
                    "me\":\"N\"},{\"item\":\"note\",\"name\":\"Note\"}]}{\"PkgID\":3,\"no\":\"1\",\"note\":\"a}]{[b\"}"
                        + "{\"PkgID\":3,\"no\":\"2\",\"note\":\"say \\\"}\\\" [now\"}",
                };
                foreach (string read in reads)
                {
                    app.Call("checkData", Encoding.UTF8.GetBytes(read));
                }
                Assert.Equal(new[] { "N", "Note" }, Headers(app));
                // Brackets, braces and an escaped quote inside quoted values must not end a frame
                // early; values come back decoded.
                Assert.Equal(new[] { "a}]{[b", "say \"}\" [now" },
                    app.Field<List<JObject>>("recordList").Select(r => (string)r["note"]));
                Assert.Empty(app.Field<byte[]>("receivedData"));
            }
        }

        [Fact]
        public void RefreshEmptiesTableAndAsksInfoOrSaysNotConnected()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                FetchAll(app, device);
                // So WaitFor(0) below matches only the refresh's info request.
                device.Clear();
                app.Click("ButtonRefresh");
                device.WaitFor(0);
                Assert.Equal(0, app.Do(() => ((DataGridView)app["dataGridView1"]).Columns.Count));
                Assert.Empty(app.Field<List<JObject>>("recordList"));

                // the port closed under the window, as when its driver goes
                app.Field<SerialPort>("serialPort1").Close();
                // With the port closed, refresh must report not connected instead.
                app.Click("ButtonRefresh");
                Assert.Equal(App.English("Message_NoCon"), App.CloseMessageBox());
            }
        }

        [Fact]
        public void ClearEmptiesDeviceAndTableAndShowsNoneUsed()
        {
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                FetchAll(app, device);
                app.Click("ButtonClear");
                Assert.Equal(App.English("Message_ClearOk"), App.CloseMessageBox());
                // Remaining returns to 1000 once the device reports 0 used after the clear.
                App.Until(() => app.Text("LabelRemainValue") == "1000");
                // Skip(3) drops the 9, 0 of connect and the 2 of the fetch; clearing sends 5, then
                // asks for info again with 0.
                Assert.Equal(new[] { 5, 0 }, device.Commands.Skip(3));
                Assert.Equal("0", app.Text("LabelUsedValue"));
                Assert.Equal(0, app.Do(() => ((DataGridView)app["dataGridView1"]).Rows.Count));
                Assert.Empty(app.Field<List<JObject>>("recordList"));
            }
        }

        [Fact]
        public void ExportWritesEveryRecordOrSaysThereIsNone()
        {
            // no extension typed: the dialog adds the one of its selected type
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (Device device = new Device())
            using (App app = new App("en-US"))
            {
                // Clicks export and fills the modal save dialog through its BeginInvoke: the
                // file-name box, found by its export_ default, gets target, then Save is pressed.
                void Export()
                {
                    app.Click("ButtonExport");
                    Form dialog = App.Until(() => App.OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible));
                    dialog.BeginInvoke(new MethodInvoker(() =>
                    {
                        dialog.Controls.OfType<ComboBox>().Single(c => c.Text.StartsWith("export_")).Text = target;
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    }));
                }
                FetchAll(app, device);
                // Page 2 is in view, so the export must still cover all records, not just that
                // page.
                app.Click("ButtonNext");
                Export();
                Assert.Equal(App.English("Message_OpenNow"), App.CloseMessageBox("No"));
                // the same name again, replacing the workbook when the dialog asks
                Export();
                // The first box asks whether to replace the existing file; OK accepts.
                App.CloseMessageBox();
                Assert.Equal(App.English("Message_OpenNow"), App.CloseMessageBox("No"));

                using (ExcelPackage package = new ExcelPackage(new FileInfo(target + ".xlsx")))
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Single();
                    // A single sheet shows the second export replaced the workbook rather than
                    // adding to it.
                    Assert.Equal("Sheet1", sheet.Name);
                    Assert.Equal(new object[] { "序号", "时间", "事件" }, Enumerable.Range(1, 3).Select(c => sheet.Cells[1, c].Value));
                    // Row 1 holds the headers and rows 2 to 24 the 23 records.
                    Assert.Equal(24, sheet.Dimension.End.Row);
                    Assert.Equal(Range(1, 23), Enumerable.Range(2, 23).Select(r => sheet.Cells[r, 1].Value));
                    Assert.Equal(new object[] { "23", "2026-11-06 10:34:00", "报警解除" }, Enumerable.Range(1, 3).Select(c => sheet.Cells[24, c].Value));
                }

                app.Click("ButtonClear");
                App.CloseMessageBox();
                app.Click("ButtonExport");
                // After the clear recordList is empty, so export must report no data.
                Assert.Equal(App.English("Message_NoData"), App.CloseMessageBox());
            }
        }
    }
}
