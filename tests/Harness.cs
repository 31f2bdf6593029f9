// Test helpers: the program started by its own Main on a UI thread, DataReceived raised by the
// serial host's pump, the device stand-in behind a pty, and message boxes closed as a user would.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SerialHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELRELIX.Tests
{
    sealed class App : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Assembly Program = typeof(Form1).Assembly;
        static readonly ResourceManager Texts = new ResourceManager("MELRELIX.LanguageManager", Program);

        static App()
        {
            Thread pump = new Thread(() =>
            {
                while (true)
                {
                    SerialEvents.RaiseDataReceived();
                    Interlocked.Increment(ref pumpPasses);
                    Thread.Sleep(20);
                }
            });
            pump.IsBackground = true;
            pump.Start();
        }

        static int pumpPasses;

        public static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)Program.GetType("MELRELIX.Properties.Settings").GetProperty("Default").GetValue(null);

        public static string English(string key) => Texts.GetString(key, CultureInfo.InvariantCulture);

        public static T Until<T>(Func<T> value, int seconds = 10)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                T result = value();
                if (!Equals(result, default(T)))
                {
                    return result;
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        public static Form[] OpenForms() => Until(() =>
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        });

        public readonly Form1 Form;
        readonly Thread ui;
        Exception failure;

        /// <summary>Starts the program; language null keeps the saved setting.</summary>
        public App(string language)
        {
            if (language != null)
            {
                Settings["Language"] = language;
            }
            ui = new Thread(() =>
            {
                try
                {
                    Program.EntryPoint.Invoke(null, null);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Form = Until(() => failure == null ? OpenForms().OfType<Form1>().FirstOrDefault() : throw failure);
            // Mono's Form.IsLoaded turns true once the Load handlers have run
            Until(() => (bool)typeof(Form).GetProperty("IsLoaded", Members).GetValue(Form));
        }

        public void Do(Action action) => Form.Invoke(action);

        public T Do<T>(Func<T> func) => (T)Form.Invoke(func);

        public Control this[string name] => Form.Controls.Find(name, true).Single();

        public string Text(string control) => Do(() => this[control].Text);

        /// <summary>The port list of the window.</summary>
        public string[] Ports => Do(() => ((ComboBox)this["comboBox1"]).Items.Cast<string>().ToArray());

        public bool Enabled(string control) => Do(() => this[control].Enabled);

        public T Field<T>(string name) => Do(() => (T)typeof(Form1).GetField(name, Members).GetValue(Form));

        public void SetField(string name, object value) => Do(() => typeof(Form1).GetField(name, Members).SetValue(Form, value));

        public object Call(string method, params object[] args) =>
            Do(() => typeof(Form1).GetMethod(method, Members).Invoke(Form, args));

        /// <summary>Clicks an enabled control; returns at once, as a click may open a modal box.</summary>
        public void Click(string control)
        {
            Assert.True(Enabled(control), control + " is disabled");
            Form.BeginInvoke(new MethodInvoker(() =>
                typeof(Control).GetMethod("OnClick", Members).Invoke(this[control], new object[] { EventArgs.Empty })));
        }

        /// <summary>Waits for a message box, presses its button and returns its text.</summary>
        public static string CloseMessageBox(string button = "OK")
        {
            Form box = Until(() => OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
            string text = (string)box.GetType().GetProperty("UIAMessage", Members).GetValue(box);
            box.Invoke(new MethodInvoker(() => box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick()));
            Until(() => !OpenForms().Contains(box));
            return text;
        }

        public void Connect(Device device)
        {
            Do(() => ((ComboBox)this["comboBox1"]).SelectedItem = device.Port);
            Click("ButtonCon");
            device.WaitFor(9, 0);
            // the device info is shown up to the remaining count, its last label
            Until(() => Text("LabelRemainValue") != "0");
        }

        public void Dispose()
        {
            // no window closes under the serial thread: the port closes first, and what was
            // read before is handled to its end, message boxes closed
            Do(() => Field<SerialPort>("serialPort1").Close());
            int pass = pumpPasses;
            Until(() =>
            {
                if (OpenForms().Any(f => f.GetType().Name == "MessageBoxForm"))
                {
                    CloseMessageBox();
                }
                return pumpPasses > pass + 1;
            });
            Form.BeginInvoke(new MethodInvoker(Form.Close));
            Until(() => Form.IsDisposed);
            // Main ends after the ApplicationExit handlers; under Mono its loop may miss the quit
            // when the window closes right after a message box did, so that thread is left behind
            ui.Join(2000);
        }
    }

    /// <summary>The device stand-in, run by socat on the far end of a pty linked as Port.</summary>
    sealed class Device : IDisposable
    {
        static int next = 10;
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Port = "/dev/ttyUSB" + next++;
        readonly Process socat;
        readonly List<JObject> commands = new List<JObject>();

        /// <summary>Starts the device with the sample records, changed by edit.</summary>
        public Device(Action<JObject> edit = null)
        {
            JObject memory = JObject.Parse(File.ReadAllText(Path.Combine(Folder, "records.json")));
            edit?.Invoke(memory);
            string records = Path.GetTempFileName();
            File.WriteAllText(records, memory.ToString());
            socat = new Process
            {
                StartInfo = new ProcessStartInfo("socat",
                    "pty,raw,echo=0,link=" + Port + " \"EXEC:mono " + Folder + "/Device.exe " + records + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                },
            };
            socat.ErrorDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("{"))
                {
                    lock (commands) commands.Add(JObject.Parse(e.Data));
                }
            };
            socat.Start();
            socat.BeginErrorReadLine();
            App.Until(() => File.Exists(Port));
        }

        /// <summary>The PkgIDs of the commands the device got, in order.</summary>
        public int[] Commands
        {
            get
            {
                lock (commands) return commands.Select(c => (int)c["PkgID"]).ToArray();
            }
        }

        public JObject FirstCommand
        {
            get
            {
                lock (commands) return commands.First();
            }
        }

        public void WaitFor(params int[] pkgIds) => App.Until(() => Commands.Reverse().Take(pkgIds.Length).Reverse().SequenceEqual(pkgIds));

        public void Clear()
        {
            lock (commands) commands.Clear();
        }

        /// <summary>Ends socat as a pulled cable would; socat removes the link.</summary>
        public void Unplug()
        {
            kill(socat.Id, 15);
            App.Until(() => !File.Exists(Port));
        }

        public void Dispose()
        {
            if (File.Exists(Port))
            {
                Unplug();
            }
        }

        [DllImport("libc")]
        static extern int kill(int pid, int signal);
    }
}
