using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace PelroZo.Tests
{
    /// <summary>
    /// The service stand-in, started once in this process on a free loopback port, with the
    /// program's init.json pointing at it.
    /// </summary>
    public static class Stands
    {
        public static readonly string Repo = FindRepo();
        public static readonly string LogFolder = Path.Combine(Path.GetTempPath(), "pelrozo-service-" + Guid.NewGuid().ToString("N"));
        private static int _port;

        public static void StartService()
        {
            if (_port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                _port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                string[] args = { _port.ToString(), Path.Combine(Repo, "stubs", "Service", "data"), LogFolder };
                new Thread(() => global::Service.Program.Main(args)) { IsBackground = true }.Start();
                Assert(() => { try { new TcpClient("127.0.0.1", _port).Close(); return true; } catch { return false; } });
            }
            File.WriteAllText(Path.Combine(Utility.ApplicationPath.GetCurrent(), "init.json"),
                $"{{\"Service_URL\": \"http://127.0.0.1:{_port}\", \"Update_URL\": \"http://127.0.0.1:{_port}/updates/\"}}");
        }

        /// <summary>
        /// Waits until the condition holds, at most the given time.
        /// </summary>
        public static void Assert(Func<bool> condition, int ms = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not reached; message boxes: " + string.Join(" | ", Ui.Boxes));
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The records of an Intel HEX file that holds the image at the address, as the program
        /// parses them.
        /// </summary>
        public static List<IntelHexFormat.Record> Hex_Records(uint address, byte[] image) =>
            IntelHexFormat.Parser.Parse(new MemoryStream(Encoding.ASCII.GetBytes(IntelHexFormat.Parser.CreateHexFileContent(address, image))));

        /// <summary>
        /// The entries of the service stand-in's access log (access_log.jsonl in LogFolder), oldest
        /// first; none before the first entry.
        /// </summary>
        public static List<JObject> Access_Log()
        {
            string file = Path.Combine(LogFolder, "access_log.jsonl");
            return File.Exists(file) ? File.ReadAllLines(file).Select(JObject.Parse).ToList() : new List<JObject>();
        }

        /// <summary>
        /// The access-log entries after the given count (Access_Log().Count at a test's start), as
        /// "Device Task_Type State file", the file's name only where the task has one.
        /// </summary>
        public static List<string> Logged(int since) => Access_Log().Skip(since)
            .Select(e => $"{e["Device"]} {e["Task_Type"]} {(e["State"]["State"] as JObject)?["Overall_State"] ?? e["State"]["State"]} {Path.GetFileName((string)e["Task_Info"]?["Filename"] ?? "")}".Trim()).ToList();

        static string FindRepo()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "PelroZo.csproj"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>
    /// Drives forms as a user does: each on its own UI thread; every message box that opens is
    /// recorded (caption and text) and answered with Answer.
    /// </summary>
    public static class Ui
    {
        public static readonly ConcurrentQueue<string> Boxes = new ConcurrentQueue<string>();
        public static DialogResult Answer = DialogResult.Yes;
        private static readonly HashSet<Form> _answered = new HashSet<Form>();
        private static readonly System.Threading.Timer _answerer = new System.Threading.Timer(_ => AnswerBoxes(), null, 100, 100);

        /// <summary>
        /// One UI thread with its message loop for all forms of the tests, as in the program.
        /// </summary>
        private static readonly Control _ui = Start_UI_Thread();

        static Control Start_UI_Thread()
        {
            // Mono's file dialogs start in the user's Desktop folder, which Windows always has.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            Control ui = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                ui = new Control();
                IntPtr handle = ui.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return ui;
        }

        public static T Show<T>(Func<T> create) where T : Form
        {
            return (T)_ui.Invoke(new Func<T>(() =>
            {
                T form = create();
                form.Show();
                return form;
            }));
        }

        /// <summary>
        /// The first open form of the type (that matches, where a match is given), or null.
        /// </summary>
        public static T Find<T>(Func<T, bool> match = null) where T : Form =>
            (T)_ui.Invoke(new Func<T>(() => Application.OpenForms.OfType<T>().FirstOrDefault(match ?? (_ => true))));

        /// <summary>
        /// Waits until a form of the type (that matches, where a match is given) is open, at most
        /// the given time, and gives it.
        /// </summary>
        public static T Dialog<T>(Func<T, bool> match = null, int ms = 15000) where T : Form
        {
            T form = null;
            Stands.Assert(() => (form = Find(match)) != null, ms);
            return form;
        }

        /// <summary>
        /// Closes the form as a user does and waits until it is gone.
        /// </summary>
        public static void Close_Dialog(Form form)
        {
            Do(form, form.Close);
            Stands.Assert(() => Find<Form>(f => f == form) == null);
        }

        /// <summary>
        /// The results dialog (UploadResults) that a page's job ends with, waited for at most the
        /// given time: its rows, then the dialog closed as a user does.
        /// </summary>
        public static Dictionary<string, bool> Results(int ms = 90000)
        {
            UploadResults dialog = Dialog<UploadResults>(ms: ms);
            var rows = Read(dialog, () => dialog.Results);
            Close_Dialog(dialog);
            return rows;
        }

        /// <summary>
        /// Types the path into the file dialog that a page opened (under Mono a form of its own,
        /// waited for at most the given time) and accepts it with Open/Save, as a user does; gives
        /// the file name the dialog proposed.
        /// </summary>
        public static string Choose_File(string path, int ms = 90000)
        {
            string proposed = null;
            Form dialog = Dialog<Form>(f => f.GetType().Name == "DialogForm", ms);
            object Private(object owner, Type type, string name) => type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            var file_dialog = Private(dialog, dialog.GetType(), "owner");
            dialog.BeginInvoke(new Action(() =>
            {
                var file_name = (ComboBox)Private(file_dialog, typeof(FileDialog), "fileNameComboBox");
                proposed = file_name.Text;
                file_name.Text = path;
                ((Button)Private(file_dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
            }));
            Stands.Assert(() => Find<Form>(f => f == dialog) == null);
            return proposed;
        }

        /// <summary>
        /// Answers the login dialog that the program shows, as a user does.
        /// </summary>
        public static void LogIn(string user, string password)
        {
            LogIn login = Dialog<LogIn>();
            Type(login, user, password);
            Click(login, "button_ok");
            Stands.Assert(() => Find<LogIn>() == null);
        }

        /// <summary>
        /// Types user and password into the login dialog, once its Load (which fills in the last
        /// login name) has run.
        /// </summary>
        public static void Type(LogIn login, string user, string password)
        {
            Stands.Assert(() =>
            {
                Do(login, () => { ((TextBox)Field(login, "textBox_user")).Text = user; ((TextBox)Field(login, "textBox_password")).Text = password; });
                Thread.Sleep(300);
                string typed = null;
                Do(login, () => typed = ((TextBox)Field(login, "textBox_user")).Text);
                return typed == user;
            });
        }

        /// <summary>
        /// The program's main window as Program.Main starts it, logged in as the given user; one
        /// for the whole run, logged out and in again when another user is asked for.
        /// </summary>
        public static frmMain Main(string user = "service", string password = "Service1")
        {
            if (_main == null)
            {
                Stands.StartService();
                _main = Show(() => new frmMain());
                LogIn(user, password);
            }
            else if (Security.LogIn.Current?.Name != user)
            {
                Click(_main, "button_logout");
                LogIn(user, password);
            }
            Stands.Assert(() => Security.LogIn.Valid && Security.LogIn.Current.Name == user);
            return _main;
        }

        private static frmMain _main;

        /// <summary>
        /// Picks the interface entry in the main window (logged in as the given user) and opens it
        /// with its Open button, as a user does; the scooter stand-in starts from its data file.
        /// </summary>
        public static frmMain Open(string entry = "PCAN_USB 1 (51h)", string user = "service", string password = "Service1")
        {
            frmMain main = Main(user, password);
            Close();
            ScooterStandIn.Scooter.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scooter.json"));
            Do(main, () =>
            {
                var interfaces = (ComboBox)Field(main, "comboBox_interface");
                interfaces.SelectedIndex = interfaces.Items.Cast<object>().Select(i => i.ToString().Trim()).ToList().IndexOf(entry);
            });
            Click(main, "button_open");
            Stands.Assert(() => CAN_Bus.Interface.Opended && Devices.Common.CAN_Channel != null);
            return main;
        }

        /// <summary>
        /// The main window with the interfaces that frmMain registers (registered again if a test
        /// replaced them), the Peak channel opened with Open and no message boxes left over.
        /// </summary>
        public static frmMain Opened()
        {
            frmMain main = Main();
            var types = new[] { typeof(CAN_Bus.Interfaces.Ixxat), typeof(CAN_Bus.Interfaces.Peak.Current), typeof(CAN_Bus.Interfaces.Virtual) };
            if (!CAN_Bus.Interface.Supported.Select(i => i.GetType()).SequenceEqual(types))
            {
                Close();
                CAN_Bus.Interface.Supported.Clear();
                CAN_Bus.Interface.Supported.AddRange(types.Select(t => (CAN_Bus.Interfaces.Base)Activator.CreateInstance(t)));
                Click(main, "button_reload_interfaces");
                Stands.Assert(() => Read(main, () => ((ComboBox)Field(main, "comboBox_interface")).Items.Count == 3));
            }
            Open();
            Clear_Boxes();
            return main;
        }

        /// <summary>
        /// Forgets the message boxes recorded so far.
        /// </summary>
        public static void Clear_Boxes()
        {
            while (Boxes.TryDequeue(out _)) { }
        }

        /// <summary>
        /// The main window's Close button, when an interface is open.
        /// </summary>
        public static void Close()
        {
            if (_main == null || !CAN_Bus.Interface.Opended) return;
            // A job still finishing (its access-log entry) keeps the window busy a moment.
            Stands.Assert(() => Read(_main, () => Field<Button>(_main, "button_close").Enabled), 30000);
            Click(_main, "button_close");
            Stands.Assert(() => Devices.Common.CAN_Channel == null);
        }

        public static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// A field of the owner (private too) as the given type: a page of the main window, a control
        /// of a page or dialog.
        /// </summary>
        public static T Field<T>(object owner, string name) => (T)Field(owner, name);

        public static void Do(Control control, Action action) => control.Invoke(action);

        /// <summary>
        /// Runs the read on the UI thread, waits and gives its value.
        /// </summary>
        public static T Read<T>(Control control, Func<T> read)
        {
            T value = default;
            Do(control, () => value = read());
            return value;
        }

        /// <summary>
        /// A text of the program in the language of the UI thread, as the pages show it, formatted
        /// with the arguments where any are given.
        /// </summary>
        public static string Text(string key, params object[] args) => Read(_ui, () =>
            args.Length == 0 ? Localization.Manager.GetText(key) : string.Format(Localization.Manager.GetText(key), args));

        /// <summary>
        /// Clicks without waiting for the handler, which may open a modal dialog.
        /// </summary>
        public static void Click(Control owner, string button) => owner.BeginInvoke(new Action(() => ((Button)Field(owner, button)).PerformClick()));

        /// <summary>
        /// A user's click on a button of a page or dialog: the tab pages that hold it are selected,
        /// the button must be enabled (waited for, at most the given time), then it is clicked
        /// without waiting for the handler, which may open a modal dialog.
        /// </summary>
        public static void Press(Control owner, string button, int ms = 30000)
        {
            var target = (Button)Field(owner, button);
            Do(_ui, () => Select_Tabs(target));
            Stands.Assert(() => Read(_ui, () => target.Enabled), ms);
            _ui.BeginInvoke(new Action(() =>
            {
                Select_Tabs(target);
                target.PerformClick();
            }));
        }

        /// <summary>
        /// Selects the tab pages that hold the control, as a user brings it into view; runs on the
        /// UI thread.
        /// </summary>
        public static void Select_Tabs(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage tab && tab.Parent is TabControl tabs) tabs.SelectedTab = tab;
        }

        static void AnswerBoxes()
        {
            try { Answer_Open_Boxes(); } catch (InvalidOperationException) { } // forms opened meanwhile: next tick
        }

        static void Answer_Open_Boxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.GetType().Name == "MessageBoxForm"))
            {
                if (_answered.Contains(form)) continue;
                _answered.Add(form);
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                Boxes.Enqueue($"{form.Text}: {text}");
                form.BeginInvoke(new Action(() => { form.DialogResult = Answer; form.Close(); }));
            }
        }
    }
}
