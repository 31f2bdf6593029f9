// Stand-in for what Windows gives the program's serial code and Mono does not. It loads the built
// program, runs its own Main, and meanwhile (a) raises DataReceived for every open SerialPort of an
// open form that has bytes to read, as Windows' serial event thread does, and (b) when a serial
// port comes or goes, sends WM_DEVICECHANGE to the open forms, first closing an open SerialPort
// whose port is gone, as Windows' serial event loop ends when its device is removed.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SerialHost
{
    public static class SerialEvents
    {
        const int WM_DEVICECHANGE = 0x0219;
        const int DBT_DEVICEARRIVAL = 0x8000;
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        const int DBT_DEVTYP_PORT = 3;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct DEV_BROADCAST_PORT
        {
            public int dbcp_size;
            public int dbcp_devicetype;
            public int dbcp_reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcp_name;
        }

        static Form[] OpenForms()
        {
            Form[] forms = new Form[0];
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                // the list changed while it was read: the next pass sees it
            }
            return forms;
        }

        static IEnumerable<SerialPort> Ports(Form form)
        {
            return form.GetType().GetFields(Members)
                .Where(f => f.FieldType == typeof(SerialPort))
                .Select(f => (SerialPort)f.GetValue(form))
                .Where(p => p != null);
        }

        /// <summary>
        /// One pass of the serial event thread: DataReceived for each open port with bytes waiting.
        /// </summary>
        public static void RaiseDataReceived()
        {
            MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", Members, null,
                new[] { typeof(SerialDataReceivedEventArgs) }, null);
            foreach (Form form in OpenForms())
            {
                foreach (SerialPort port in Ports(form))
                {
                    try
                    {
                        if (port.IsOpen && port.BytesToRead > 0)
                        {
                            object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Members, null,
                                new object[] { SerialData.Chars }, null);
                            onDataReceived.Invoke(port, new[] { args });
                        }
                    }
                    catch (Exception ex) when (ex is InvalidOperationException || ex is System.IO.IOException)
                    {
                        // closed or gone meanwhile
                    }
                }
            }
        }

        /// <summary>
        /// Compares the port names with those of the last pass and sends WM_DEVICECHANGE for each
        /// change; returns the names of this pass.
        /// </summary>
        public static string[] SignalPortChanges(string[] before)
        {
            string[] now = SerialPort.GetPortNames();
            foreach (string added in now.Except(before))
            {
                Send(DBT_DEVICEARRIVAL, IntPtr.Zero);
            }
            foreach (string removed in before.Except(now))
            {
                foreach (SerialPort port in OpenForms().SelectMany(Ports).Where(p => p.IsOpen && p.PortName == removed))
                {
                    try
                    {
                        port.Close();
                    }
                    catch (System.IO.IOException)
                    {
                        // the device is gone already
                    }
                }
                DEV_BROADCAST_PORT info = new DEV_BROADCAST_PORT { dbcp_devicetype = DBT_DEVTYP_PORT, dbcp_name = removed };
                info.dbcp_size = Marshal.SizeOf(info);
                IntPtr lParam = Marshal.AllocHGlobal(info.dbcp_size);
                try
                {
                    Marshal.StructureToPtr(info, lParam, false);
                    Send(DBT_DEVICEREMOVECOMPLETE, lParam);
                }
                finally
                {
                    Marshal.DestroyStructure(lParam, typeof(DEV_BROADCAST_PORT));
                    Marshal.FreeHGlobal(lParam);
                }
            }
            return now;
        }

        static void Send(int wParam, IntPtr lParam)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", Members);
            foreach (Form form in OpenForms())
            {
                form.Invoke(new MethodInvoker(() =>
                {
                    Message m = Message.Create(form.Handle, WM_DEVICECHANGE, (IntPtr)wParam, lParam);
                    wndProc.Invoke(form, new object[] { m });
                }));
            }
        }

        static void Loop(Action pass)
        {
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    pass();
                    Thread.Sleep(50);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs the program at args[0] with both event loops beside it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Assembly program = Assembly.LoadFrom(args[0]);
            Loop(RaiseDataReceived);
            string[] ports = SerialPort.GetPortNames();
            Loop(() => ports = SignalPortChanges(ports));
            program.EntryPoint.Invoke(null, null);
        }
    }
}
