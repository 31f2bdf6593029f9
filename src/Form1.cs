/*
 * Runs a serial-port client for a device that exchanges JSON packets, each tagged with an integer
 * PkgID, and shows the device's records in a ten-row paged grid that can be exported to an Excel
 * workbook. Outgoing commands are built from the SendMdata classes, serialized with Json.NET and
 * written with a trailing 0x0A byte. Connecting sends the language packet (9) first and the
 * device-info request (0) 200 ms later. Incoming bytes arrive on the serial thread. There
 * checkData cuts complete brace-balanced frames out of an accumulating buffer, and dealData
 * dispatches them by PkgID, marshalling grid and label changes to the UI thread with Invoke.
 * Header packet 7 has to come before record packets 3, because tableHead maps record keys to
 * columns. recordList, index and tableHead are shared by the receive path, the paging buttons and
 * the export, while WndProc watches device-change messages to refresh the port list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using OfficeOpenXml;


namespace MELRELIX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Windows device-change message and its wParam values for arrival and complete removal;
        /// DBT_DEVTYP_PORT is the device type that GetRemovedComPortName accepts as a port
        /// broadcast.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_PORT = 3;
        /// <summary>
        /// Culture name such as zh-CN or en-US; it decides the language code sent to the device and
        /// is saved to user settings on exit.
        /// </summary>
        private string defaultLanguage;
        /// <summary>
        /// Rate used by the next Open. It starts equal to the designer's 115200 and is replaced by
        /// the BaudRate a packet 1 reports when the two differ.
        /// </summary>
        int BaudRate = 115200;
        /// <summary>
        /// Set only from ListPorts; Connect refuses to open while it is false.
        /// </summary>
        bool HavePort;
        /// <summary>
        /// Every record packet (3) received since the last reset, in arrival order; paging and
        /// export read from here, while the grid holds at most one page.
        /// </summary>
        List<JObject> recordList = new List<JObject>();
        /// <summary>
        /// Bytes not yet part of a complete frame. Only checkData and ClosePort change it.
        /// </summary>
        private byte[] receivedData = new byte[0];
        /// <summary>
        /// Column spec from packet 7, one entry per grid column; null until the first header packet
        /// arrives.
        /// </summary>
        JObject[] tableHead;
        /// <summary>
        /// Count of records received since the last reset; it is also the grid row for each of the
        /// first ten and the basis of the page total.
        /// </summary>
        public int index = 0;
        /// <summary>
        /// Name of the port Connect opened; null while closed, so WndProc ignores removals that
        /// don't concern this session.
        /// </summary>
        private string currentPortName = null;
        public Form1()
        {
            InitializeComponent();
            InitializeLanguage();
            // Saves the language choice when the application shuts down.
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // ListPorts fills the list and sets HavePort; GetAllPort then fills it again and
            // selects the first port, leaving HavePort as ListPorts set it.
            HavePort = ListPorts();
            GetAllPort();
        }

        private void InitializeLanguage()
        {
            // A stored setting wins; otherwise the current UI culture name is used, which may be
            // neither zh-CN nor en-US.
            if(MELRELIX.Properties.Settings.Default.Language != null&& MELRELIX.Properties.Settings.Default.Language != "")
            {
                defaultLanguage = MELRELIX.Properties.Settings.Default.Language;
            }else{
                defaultLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            }
            Debug.WriteLine(defaultLanguage);
            // The chosen culture is handed to LanguageManager, then the form itself is passed so
            // its texts can be set.
            LanguageManager.SetLanguage(defaultLanguage);
            LanguageManager.ApplyLanguageToForm(this);
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
            Console.WriteLine(defaultLanguage);
            // Persists the current choice so the next start's InitializeLanguage reads it back.
            Properties.Settings.Default.Language = defaultLanguage;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Repopulates the port list and returns whether any port exists. When the list is
        /// non-empty, the first port is selected.
        /// </summary>
        private bool ListPorts()
        {
            comboBox1.Items.Clear();
            comboBox1.Text = string.Empty;
            bool HavePort = false;
            string[] ports = SerialPort.GetPortNames();
            comboBox1.Items.AddRange(ports);
            if (comboBox1.Items.Count > 0)
            {
                HavePort = true;
                // Text was cleared above, so this test holds whenever ports exist and the first
                // one gets selected.
                if (string.IsNullOrEmpty(comboBox1.Text))
                {
                    comboBox1.SelectedIndex = 0; // 选中下拉列表第一个串口
                }
            }
            else
            {
                comboBox1.Text = string.Empty;
            }
            return HavePort;
        }

        /// <summary>
        /// 获取所有串口
        /// </summary>
        private void GetAllPort()
        {
            // Exceptions from enumerating or filling are shown in a message box instead of
            // propagating into Form1_Load.
            try
            {
                comboBox1.Items.Clear();//初始列表
                comboBox1.Text = string.Empty;
                string[] strPort = SerialPort.GetPortNames();//获取可用的串口
                if (strPort.Length > 0)//判断是否存在可用串口
                {
                    comboBox1.Items.AddRange(strPort);
                    comboBox1.SelectedItem = strPort[0];//初始值
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 连接串口
        /// </summary>
        private void ButtonCon_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void Connect(){
            // Returns without doing anything when the port is already open. Otherwise the previous
            // session's index, grid, page label and records are dropped first, so a new session
            // starts empty.
            if (!HavePort)
            {
                MessageBox.Show(LanguageManager.GetString("Error_NoPort"), 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!serialPort1.IsOpen)
            {
                index = 0;
                dataGridView1.Rows.Clear();//清除行
                dataGridView1.Columns.Clear();//清除列
                PageValue.Text = "1/1";
                recordList.Clear();
                ButtonExport.Enabled = false;
                // Checked after the reset, so a missing selection still clears the previous data.
                if (comboBox1.SelectedItem == null)
                {
                    MessageBox.Show(LanguageManager.GetString("Error_NoSelectPort"), 
                                    LanguageManager.GetString("Message_Error"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                serialPort1.PortName = comboBox1.SelectedItem.ToString();
                try
                {
                    serialPort1.BaudRate = BaudRate;
                    serialPort1.Open();
                    // Recorded only after Open succeeds; a failed Open leaves it null.
                    currentPortName = serialPort1.PortName;
                    ButtonCon.Text = LanguageManager.GetString("Button_CloseCon");
                    Console.WriteLine(defaultLanguage);
                    // The device receives CH for zh-CN and EN for any other culture name.
                    SendLanguage(defaultLanguage == "zh-CN" ? "CH" : "EN");
                    // One-shot UI-thread timer: 200 ms after the language packet it sends packet
                    // 0, enables the session buttons and the 5000 ms heartbeat, then stops and
                    // disposes itself. Until it fires, the buttons keep their disconnected state.
                    System.Windows.Forms.Timer timerGet = new System.Windows.Forms.Timer
                    {
                        Interval = 200,
                        Enabled = false
                    };
                    timerGet.Tick += (s, e) => {
                        SendDeviceData();
                        ButtonCon.Enabled = false;
                        ButtonDisCon.Enabled = true;
                        ButtonAllData.Enabled = true;
                        ButtonRefresh.Enabled = true;
                        ButtonClear.Enabled = true;
                        HeartTimer.Enabled = true;
                        timerGet.Stop();
                        timerGet.Dispose();
                        timerGet = null;
                    };
                    timerGet.Start();
                   
                }
                catch (Exception ex)
                {
                    // Open failures, such as a busy or vanished port, end here; the port stays
                    // closed and the buttons unchanged.
                    MessageBox.Show(ex.Message, 
                                    LanguageManager.GetString("Message_Error"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 断开串口
        /// </summary>
        private void ButtonDisCon_Click(object sender, EventArgs e)
        {
            try
            {
                ClosePort();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void ClosePort()
        {
            // Cleared before the IsOpen test, so even with the port already closed a later removal
            // notice in WndProc no longer matches.
            currentPortName = null;
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
                HeartTimer.Enabled = false;
                // Drops any partial frame so bytes from this session cannot join a frame from the
                // next.
                receivedData = new byte[0];
                // Invoke lets this run from the UI thread (disconnect button) and from the serial
                // thread (baud-rate change in packet 1).
                this.Invoke(new MethodInvoker(() => {
                    dataGridView1.Rows.Clear();//清除行
                    dataGridView1.Columns.Clear();//清除列
                    PageValue.Text = "1/1";
                    recordList.Clear();
                    ButtonExport.Enabled = false;
                    ButtonAllData.Enabled = false;
                    ButtonRefresh.Enabled = false;
                    ButtonClear.Enabled = false;
                    ButtonDisCon.Enabled = false;
                    ButtonCon.Enabled = true;
                    ButtonCon.Text = LanguageManager.GetString("PanelButton_ButtonCon_Text");
                    LabelUsedValue.Text = "";
                    LabelRemainValue.Text = "";
                    LabelTotalValue.Text = "";
                    DeviceName.Text = LanguageManager.GetString("panel1_DeviceName_Text");
                    DeviceVersion.Text = LanguageManager.GetString("panel1_DeviceVersion_Text");
                }));
            }
        }
        protected override void WndProc(ref Message m)
        {
            // Base handling runs first so normal window messages are unaffected.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case WM_DEVICECHANGE:
                    // For WM_DEVICECHANGE the wParam carries the event type.
                    switch ((int)m.WParam)
                    {
                        case DBT_DEVICEARRIVAL: // USB 插入事件
                            // Arrivals refresh the list here only while disconnected.
                            if (!serialPort1.IsOpen)
                            {
                                HavePort = ListPorts();
                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE: //USB 移除事件
                            // Acts only when a port was opened in this session (PortName is no
                            // longer the designer's -1 and currentPortName is set) and SerialPort
                            // already reports it closed.
                            if (!"-1".Equals(serialPort1.PortName) && !serialPort1.IsOpen && !string.IsNullOrEmpty(currentPortName))
                            {
                                string removedPort = GetRemovedComPortName(m.LParam);
                                // Port names are compared case-insensitively against the one
                                // Connect opened.
                                if (!string.IsNullOrEmpty(removedPort) && string.Equals(removedPort, currentPortName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Puts the buttons back in the disconnected state without
                                    // calling ClosePort, since the port is already closed; the
                                    // grid and recordList keep their contents.
                                    MessageBox.Show(LanguageManager.GetString("Message_Disconnect"));
                                    HeartTimer.Enabled = false;
                                    ButtonAllData.Enabled = false;
                                    ButtonRefresh.Enabled = false;
                                    ButtonClear.Enabled = false;
                                    ButtonExport.Enabled = false;
                                    ButtonDisCon.Enabled = false;
                                    ButtonCon.Enabled = true;
                                    ButtonCon.Text = LanguageManager.GetString("PanelButton_ButtonCon_Text");
                                    currentPortName = null;
                                }
                            }
                            break;
                    }
                    // Runs for every WM_DEVICECHANGE, after either case or neither, so HavePort
                    // and the list follow the ports present now.
                    HavePort = ListPorts();
                    break;
            }
        }

        /// <summary>
        /// 串口数据接收事件
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Raised on a SerialPort worker thread, not the UI thread, which is why the handlers
            // below reach controls through Invoke.
            SerialPort sp = (SerialPort)sender;
            // Snapshot of the bytes waiting now; bytes arriving later raise another event.
            int bytes = serialPort1.BytesToRead; // 获取接收缓冲区中的数据字节数

            byte[] buffer = new byte[bytes];
            try
            {
                sp.Read(buffer, 0, bytes);

                // Logs the chunk as space-separated hex pairs.
                Console.WriteLine("原始数据：" + BitConverter.ToString(buffer).Replace("-", " "));
                checkData(buffer);
            }
            catch (Exception)
            {
                // Exceptions from reading or from checkData are swallowed with a console line;
                // dealData catches its own parse errors.
                Console.WriteLine("接收异常");
            }
        }
        private void checkData(byte[] buffer)
        {
            // 将当前的 receivedData 和新数据合并
            byte[] tempArray = new byte[receivedData.Length + buffer.Length];
            // Appends the new chunk to the leftover bytes, so a frame split across reads is
            // scanned as one.
            Buffer.BlockCopy(receivedData, 0, tempArray, 0, receivedData.Length);
            Buffer.BlockCopy(buffer, 0, tempArray, receivedData.Length, buffer.Length);
            receivedData = tempArray;
            // braceCount is the nesting depth outside strings; startIndex is where the current
            // outermost frame began.
            int braceCount = 0;
            int startIndex = -1;
            bool inString = false;
            bool escaping = false;
            byte[] left = null;
            for (int i = 0; i < receivedData.Length; i++)
            {
                // Inside a string, braces are ignored, and a backslash makes the next byte literal
                // so an escaped quote does not end the string.
                if (inString)
                {
                    if (escaping)
                    {
                        escaping = false;
                    }
                    else if (receivedData[i] == (byte)'\\')
                    {
                        escaping = true;
                    }
                    else if (receivedData[i] == (byte)'"')
                    {
                        inString = false;
                    }
                }else{
                    // An opening quote outside a string starts string mode; the brace checks below
                    // cannot match that same byte.
                    if(receivedData[i] == (byte)'"')
                    {
                        inString = true;
                    }
                    if (receivedData[i] == (byte)'{' || receivedData[i] == (byte)'[')
                    {
                        // Only the step from depth 0 to 1 records a start, so nested objects and
                        // arrays stay inside the outer frame.
                        if (braceCount == 0)
                        {
                            startIndex = i;
                        }
                        braceCount++;
                    }
                    // Bytes outside any frame, such as the 0x0A terminator, are passed over.
                    if (receivedData[i] == (byte)'}' || receivedData[i] == (byte)']')
                    {
                        braceCount--;
                        if (braceCount == 0)
                        {
                            // Example: with receivedData {"a":1}\n{"b" the first frame closes at i
                            // 6 and is 7 bytes. left becomes the 5 bytes after it, and the
                            // unfinished {"b" is kept for the next call.
                            byte[] frame = new byte[i - startIndex + 1]; // 从大括号开始到大括号结束的子数组
                            Buffer.BlockCopy(receivedData, startIndex, frame, 0, i - startIndex + 1);
                            // Overwritten at each completed frame, so after the loop it holds what
                            // follows the last one.
                            left = new byte[receivedData.Length - i - 1];
                            Buffer.BlockCopy(receivedData, i+1, left, 0, receivedData.Length - i - 1);
                            if (i < receivedData.Length - 1) // 确保不是数组的最后一个元素
                            {
                                startIndex = -1;
                                braceCount = 0;
                            }
                            // Dispatched during the scan, so several frames in one chunk are
                            // handled in order. If dealData closes the port, receivedData becomes
                            // empty and the loop ends.
                            dealData(frame);
                        }
                    }
                }
            }
            // null means no frame completed in this scan, so the whole merged buffer is kept,
            // including any bytes before a partial frame. A frame that closed the port (packet 1)
            // has emptied the buffer, and the tail is not put back.
            if(left != null && receivedData == tempArray)
            {
                receivedData = left;
            }
        }
        private void dealData(byte[] bytes)
        {
            string str = System.Text.Encoding.UTF8.GetString(bytes);
            Console.WriteLine("数据：" + str);
            try
            {
                // Top-level arrays are framed by checkData but dropped here.
                if (!str[0].Equals('{'))
                {
                    return;
                }
                JObject jObject = JObject.Parse(str);
                // A missing or non-numeric PkgID throws into the catch below; unknown ids fall
                // through the switch.
                int PkgID = (int)jObject["PkgID"];

                switch (PkgID)
                {
                    case 1:
                        DeviceNameValue.Invoke(new MethodInvoker(() => { DeviceNameValue.Text = (string)jObject["DevName"]; }));//设备名称
                        DeviceVersionValue.Invoke(new MethodInvoker(() => { DeviceVersionValue.Text = (string)jObject["DevVer"]; }));//版本
                        LabelTotalValue.Invoke(new MethodInvoker(() => { LabelTotalValue.Text = (string)jObject["TotalRec"]; }));//总条数
                        LabelUsedValue.Invoke(new MethodInvoker(() => { LabelUsedValue.Text = (string)jObject["Used"]; }));//已用
                        // Remaining count is derived, e.g. TotalRec 500 and Used 120 show 380.
                        LabelRemainValue.Invoke(new MethodInvoker(() => { LabelRemainValue.Text = ((int)jObject["TotalRec"] - (int)jObject["Used"]).ToString(); }));//剩余
                        int baudRate = (int)jObject["BaudRate"];
                        // A differing rate closes the port so the next Connect opens at the
                        // reported rate; the message box is shown from the serial thread.
                        if(BaudRate != baudRate)
                        {
                            BaudRate = baudRate;
                            ClosePort();
                            MessageBox.Show(LanguageManager.GetString("Message_BaudRateChange"));
                        }
                        break;
                    case 7:
                        // The order of tableHead fixes the column order. Entry n's "item" is the
                        // record key read into column n, and its "name" is the header text. If
                        // columns already exist, a new header frame empties the grid and
                        // recordList before rebuilding.
                        JArray displays = (JArray)jObject["Displays"];
                        //表格表头赋值
                        tableHead = new JObject[displays.Count];
                        int colNum = 0;
                        if (dataGridView1.Columns.Count > 0)
                        {
                            this.Invoke(new MethodInvoker(() => {
                                dataGridView1.Rows.Clear();//清除行
                                dataGridView1.Columns.Clear();//清除列
                                PageValue.Text = "1/1";
                            }));
                            recordList.Clear();
                        }
                        foreach (JObject s in displays)
                        {
                            // Invoke runs synchronously, so colNum inside the delegate is this
                            // column's index, read before the increment below.
                            dataGridView1.Invoke(new MethodInvoker(() => {
                                dataGridView1.Columns.Add((string)s["item"], (string)s["name"]);
                                dataGridView1.Columns[colNum].SortMode = DataGridViewColumnSortMode.NotSortable;//标题不可排序
                                // The header row height goes from the designer's 10 to 35 once
                                // columns exist.
                                dataGridView1.ColumnHeadersHeight = 35;
                            }));
                            tableHead[colNum] = s;
                            colNum++;
                        }
                        break;
                    case 3:
                        // Every record is kept in recordList, but only the first ten (page one)
                        // are written into the grid as they arrive. setRecordData draws later
                        // pages from recordList. index counts received records and is also the
                        // grid row for those first ten.
                        recordList.Add(jObject);
                        if (index < 10)
                        {
                            // The delegate reads index before the increment below, which is why
                            // index++ follows the Invoke.
                            dataGridView1.Invoke(new MethodInvoker(() => {
                                // Adds a row only while fewer than ten exist, so rows already
                                // present are reused.
                                if (dataGridView1.Rows.Count < 10)
                                {
                                    dataGridView1.Rows.Add();
                                }
                                for (int i = 0; i < tableHead.Length; i++)
                                {
                                    string item = (string)tableHead[i]["item"];
                                    // Each cell gets the JSON token stored under the header's item
                                    // key; a missing key gives null.
                                    dataGridView1.Rows[index].Cells[i].Value = jObject[item];
                                }
                            }));
                        }
                        index++;

                        int page;
                        // The page total is index divided by 10, rounded up: 20 gives 2 and 23
                        // gives 3.
                        if (index % 10 == 0)
                        {
                            page = (index / 10);
                        }
                        else
                        {
                            page = (index / 10 + 1);
                        }
                        PageValue.Invoke(new MethodInvoker(() =>
                        {
                            // Receiving always shows page 1, since only page one is drawn as
                            // records arrive.
                            PageValue.Text = String.Format("1/{0}", page);
                        }));
                        break;
                    case 4:
                        // End of a transfer: re-enables the data, paging, export, clear and
                        // refresh controls that ButtonAllData disabled.
                        ButtonAllData.Invoke(new MethodInvoker(() => ButtonAllData.Enabled = true));
                        ButtonHome.Invoke(new MethodInvoker(() => ButtonHome.Enabled = true));
                        ButtonNext.Invoke(new MethodInvoker(() => ButtonNext.Enabled = true));
                        ButtonPre.Invoke(new MethodInvoker(() => ButtonPre.Enabled = true));
                        ButtonEnd.Invoke(new MethodInvoker(() => ButtonEnd.Enabled = true));
                        ButtonExport.Invoke(new MethodInvoker(() => ButtonExport.Enabled = true));
                        ButtonClear.Invoke(new MethodInvoker(() => ButtonClear.Enabled = true));
                        ButtonRefresh.Invoke(new MethodInvoker(() => ButtonRefresh.Enabled = true));
                        MessageBox.Show(LanguageManager.GetString("Message_ReceiveOver"));
                        break;
                    case 6:
                        // Clear confirmed: the columns go too, so records cannot be drawn until a
                        // packet 7 rebuilds them; packet 0 is then requested again.
                        dataGridView1.Invoke(new MethodInvoker(() => { 
                            dataGridView1.Rows.Clear();
                            dataGridView1.Columns.Clear();
                        }));
                        recordList.Clear();
                        ButtonExport.Invoke(new MethodInvoker(() => ButtonExport.Enabled = true));
                        SendDeviceData();
                        MessageBox.Show(LanguageManager.GetString("Message_ClearOk"));
                        break;

                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("解析异常");
            }
        }

        private void HeartTimer_Tick(object sender, EventArgs e)
        {
            // Stops itself once the port is closed, e.g. after a removal.
            if (!serialPort1.IsOpen)
            {
                HeartTimer.Enabled = false;
                return;
            }
            try
            {
                  // Heartbeat packet 8, serialized as {"PkgID":8} plus the 0x0A terminator, sent
                  // at the designer's 5000 ms interval.
                  SendMdata<int> heart = new SendMdata<int>(8);
                  string str = JsonConvert.SerializeObject(heart);
                  byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
                  byte[] frame = new byte[data.Length + 1];
                  Buffer.BlockCopy(data, 0, frame, 0, data.Length);
                 // 添加结束符
                  frame[data.Length] = 0x0A;
                  serialPort1.Write(frame, 0, frame.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
     
        }

        private void SendDeviceData()
        {
            try
            {
                // Packet 0 carries the local time as yyyy-MM-dd HH:mm:ss in timestamp and the
                // fixed string 1.0.0 in version.
                SendMdata1<int, string, string> cmd = new SendMdata1<int, string, string>(0, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1.0.0");
                string str = JsonConvert.SerializeObject(cmd);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
                byte[] frame = new byte[data.Length + 1];
                Buffer.BlockCopy(data, 0, frame, 0, data.Length);
                // 添加结束符
                frame[data.Length] = 0x0A;
                serialPort1.Write(frame, 0, frame.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Writes the bytes exactly as given, with no terminator added, and logs them as
        /// unseparated hex.
        /// </summary>
        private void sendMessge(byte[] data)
        {
            try {
                serialPort1.Write(data, 0, data.Length);
                Console.WriteLine("发送：" + BitConverter.ToString(data).Replace("-", ""));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            if(!serialPort1.IsOpen)
            {
                MessageBox.Show(LanguageManager.GetString("Message_NoCon"));
                return;
            }
            try
            {
                // Clears columns as well as rows and records before asking for device info again.
                index = 0;
                dataGridView1.Rows.Clear();//清除行
                dataGridView1.Columns.Clear();//清除列
                recordList.Clear();
                ButtonExport.Enabled = false;
                SendDeviceData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonAllData_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                return;
            }
            try
            {
                // Keeps the columns from the last packet 7 but drops rows and records, so incoming
                // packet 3 records refill from row 0.
                index = 0;
                dataGridView1.Rows.Clear();//清除行
                recordList.Clear();
                ButtonExport.Enabled = false;
                // Packet 2 requests the stored records.
                SendMdata<int> cmd = new SendMdata<int>(2);
                string str = JsonConvert.SerializeObject(cmd);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
                byte[] frame = new byte[data.Length + 1];
                Buffer.BlockCopy(data, 0, frame, 0, data.Length);
                // 添加结束符
                frame[data.Length] = 0x0A;
                serialPort1.Write(frame, 0, frame.Length);
                // These controls stay disabled until packet 4 re-enables them.
                ButtonAllData.Enabled = false;
                ButtonClear.Enabled = false;
                ButtonHome.Enabled = false;
                ButtonNext.Enabled = false;
                ButtonPre.Enabled = false;
                ButtonEnd.Enabled = false;
                ButtonRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                return;
            }
            try
            {
                // Packet 5 asks the device to clear; the grid is emptied only when packet 6
                // confirms.
                SendMdata<int> cmd = new SendMdata<int>(5);
                string str = JsonConvert.SerializeObject(cmd);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
                byte[] frame = new byte[data.Length + 1];
                Buffer.BlockCopy(data, 0, frame, 0, data.Length);
                // 添加结束符
                frame[data.Length] = 0x0A;
                serialPort1.Write(frame, 0, frame.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the grid with page pageNo (1-based) from recordList. Example with index 23: page 3
        /// starts at record 20 and rowNum is 3, so rows 3 to 9 are blanked. Rows are only added by
        /// packet 3, at most ten, so blanking is limited to rows that exist. This runs on the UI
        /// thread, where Invoke runs the delegate at once, so the captured i and j hold their
        /// current values.
        /// </summary>
        private void setRecordData(int pageNo)
        {
            // startIndex is the recordList position of the page's first row, e.g. page 2 starts at
            // 10.
            int rowNum,startIndex = (pageNo - 1) * 10;
            // A page short of the end gets ten rows: with index 23, page 2 gives 20, not above 23,
            // so rowNum is 10 and records 10 to 19 are drawn.
            if (pageNo * 10 > index)
            {
                rowNum = index - (pageNo - 1) * 10;
            }
            else
            {
                rowNum = 10;
            }
            for (int i=0;i<10;i++)
            {
                if(i >= rowNum)
                {
                    if (i < dataGridView1.Rows.Count)
                    {
                        dataGridView1.Invoke(new MethodInvoker(() => {
                            // SetValues with an array of nulls blanks every cell of the row.
                            dataGridView1.Rows[i].SetValues(new object[dataGridView1.Columns.Count]);
                        }));
                    }
                    continue;
                }
                JObject rowJson = recordList[startIndex];
                for(int j=0;j < tableHead.Length;j++)
                {
                    string item = (string)tableHead[j]["item"];
                    dataGridView1.Invoke(new MethodInvoker(() => {
                        dataGridView1.Rows[i].Cells[j].Value = rowJson[item];//写入表
                    }));
                }
                startIndex++;
            }
        }
        private void ButtonHome_Click(object sender, EventArgs e)
        {
            if (recordList.Count > 0)
            {
                setRecordData(1);
                // Keeps the total part of the current/total label.
                string total = PageValue.Text.Split('/')[1];
                PageValue.Text = "1/"+total;
            }
        }

        private void ButtonPre_Click(object sender, EventArgs e)
        {
            // The page label is the only record of the current page; each paging button parses it.
            string current = PageValue.Text.Split('/')[0];
            string total = PageValue.Text.Split('/')[1];

            if (int.TryParse(current, out var currentPageNo))
            {
                if (currentPageNo > 1)
                {
                    if(recordList.Count > 0)
                    {
                        setRecordData(currentPageNo-1);
                        PageValue.Text = (currentPageNo-1).ToString() + "/" + total;
                    }
                }
            }
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            string current = PageValue.Text.Split('/')[0];
            string total = PageValue.Text.Split('/')[1];

            // Example: 2/3 moves to page 3 and shows 3/3; at 3/3 nothing happens.
            if (int.TryParse(current, out var currentPageNo) && int.TryParse(total, out var totalPageNo))
            {
                if (currentPageNo < totalPageNo)
                {
                    if (recordList.Count > 0)
                    {
                        setRecordData(currentPageNo + 1);
                        PageValue.Text = (currentPageNo + 1).ToString() + "/" + total;
                    }
                }
            }
        }

        private void ButtonEnd_Click(object sender, EventArgs e)
        {
            string total = PageValue.Text.Split('/')[1];

            if (int.TryParse(total, out var totalPageNo))
            {
                if (recordList.Count > 0)
                {
                    // Example: 1/3 draws page 3 and shows 3/3.
                    setRecordData(totalPageNo);
                    PageValue.Text = total + "/" + total;
                }
            }
        }

        private void ButtonExport_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                MessageBox.Show(LanguageManager.GetString("Message_NoCon"));
                return;
            }
            if (!(recordList.Count > 0))
            {
                MessageBox.Show(LanguageManager.GetString("Message_NoData"));
                return;
            }
            // The default name adds the local date and time in yyyyMMdd_HHmmss form after export_.
            string FileName = "export_"+DateTime.Now.ToString("yyyyMMdd_HHmmss");
            ExportToExcel(FileName);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="FileName">文件名</param>
        public void ExportToExcel(string FileName)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title =LanguageManager.GetString("Label_Export");
            dlg.Filter = "Microsoft Office Excel 工作簿(*.xls)|*.xls|" +
                         "Microsoft Office Excel 工作簿(*.xlsx)|*.xlsx";
            // Selects the second filter entry, the xlsx one.
            dlg.FilterIndex = 2;
            dlg.AddExtension = true; // 自动添加扩展名
            dlg.RestoreDirectory = true;
            dlg.FileName = FileName;
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                FileInfo newFile = new FileInfo(dlg.FileName);
                // EPPlus builds the workbook in memory; nothing is written until SaveAs.
                using (var package  = new ExcelPackage())
                {
                    try
                    {
                        //添加 Worksheet 使用 ws 变量来引用 workSheet1 
                        var ws = package.Workbook.Worksheets.Add("Sheet1");
                        for (int i = 0; i < tableHead.Length; i++)
                        {
                            // Row 1 holds the header names; EPPlus cells are 1-based, so column
                            // i+1 matches grid column i.
                            ws.Cells[1, i+1].Value = (string)tableHead[i]["name"];
                        }

                        for (int i = 0; i < recordList.Count; i++)
                        {
                            for (int j = 0; j < tableHead.Length; j++)
                            {
                                string item = (string)tableHead[j]["item"];
                                // Record i goes to row i+2, e.g. the first record to row 2, with
                                // each value converted to string.
                                ws.Cells[i+2, j + 1].Value = (string)recordList[i][item];
                            }
                        }
                        // Column widths are fitted to the used range.
                        ws.Cells[ws.Dimension.Address].AutoFitColumns();
                        package.SaveAs(newFile);
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure while building or saving shows the export error and skips
                        // the open prompt.
                        MessageBox.Show(LanguageManager.GetString("Message_ExportError"));
                        return;
                    }
                    if (MessageBox.Show(LanguageManager.GetString("Message_OpenNow"), LanguageManager.GetString("Message_Notice"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Process.Start(dlg.FileName);

                    }
                }
            }
        }

        private void LanguageLabel_Click(object sender, EventArgs e)
        {
            // Only en-US toggles to zh-CN; any other value, including another system culture,
            // becomes en-US.
            if (defaultLanguage == "en-US")
            {
                defaultLanguage = "zh-CN";
            }else{
                defaultLanguage = "en-US";
            }
            // While connected, the device gets the new language code and, 200 ms later, a fresh
            // packet 0, the same sequence Connect uses.
            if (serialPort1.IsOpen)
            {
                SendLanguage(defaultLanguage == "zh-CN" ? "CH" : "EN");
                System.Windows.Forms.Timer timerGet = new System.Windows.Forms.Timer
                {
                    Interval = 200,
                    Enabled = false
                };
                timerGet.Tick += (s, ev) => {
                    SendDeviceData();
                    timerGet.Stop();
                    timerGet.Dispose();
                    timerGet = null;
                };
                timerGet.Start();
            }

            LanguageManager.SetLanguage(defaultLanguage);
            LanguageManager.ApplyLanguageToForm(this);
        }

        private void SendLanguage(string language)
        {
            try
            {
                // The two-type SendMdata1 stores the code in its timestamp field, so the packet
                // carries PkgID 9, timestamp CH or EN, and a null version.
                SendMdata1<int,string> model = new SendMdata1<int,string>(9,language);
                string str = JsonConvert.SerializeObject(model);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
                byte[] frame = new byte[data.Length + 1];
                Buffer.BlockCopy(data, 0, frame, 0, data.Length);
                // 添加结束符
                frame[data.Length] = 0x0A;
                serialPort1.Write(frame, 0, frame.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, 
                                LanguageManager.GetString("Message_Error"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Matches the port form of the Windows device broadcast: size, device type and reserved
        /// fields, then the name inline; CharSet.Auto reads the name as Unicode on current Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DEV_BROADCAST_PORT
        {
            public int dbcp_size;
            public int dbcp_devicetype;
            public int dbcp_reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcp_name; // 端口名称
        }

        // 获取移除的端口名称
        private string GetRemovedComPortName(IntPtr lParam)
        {
            // A removal notice without a structure yields null.
            if (lParam == IntPtr.Zero) return null;

            var portInfo = (DEV_BROADCAST_PORT)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_PORT));
            // The device-type field is checked before the name is used.
            if (portInfo.dbcp_devicetype == DBT_DEVTYP_PORT) // 筛选出串口设备
            {
                return portInfo.dbcp_name;
            }

            return null;
        }
    }

    /// <summary>
    /// Command with only a packet id; Json.NET writes the public field, giving {"PkgID":n}.
    /// </summary>
    class SendMdata<T>
    {
        public T PkgID;
        public SendMdata(T pkgid)
        {
            this.PkgID = pkgid;
        }
    }
    /// <summary>
    /// Two-value command: the second constructor argument goes into timestamp, and version keeps
    /// V's default.
    /// </summary>
    class SendMdata1<T, V>
    {
        public T PkgID;
        public V timestamp;
        public V version;
        public SendMdata1(T pkgid, V lang)
        {
            this.PkgID = pkgid;
            this.timestamp = lang;
        }
    }
    /// <summary>
    /// Three-value command used for packet 0, with id, timestamp and version.
    /// </summary>
    class SendMdata1<T, V, W>
    {
        public T PkgID;
        public V timestamp;
        public W version;
        public SendMdata1(T pkgid, V timestamp, W version)
        {
            this.PkgID = pkgid;
            this.timestamp = timestamp;
            this.version = version;
        }
    }
}
