using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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
        private static readonly System.Collections.Generic.HashSet<Form> _answered = new System.Collections.Generic.HashSet<Form>();
        private static readonly System.Threading.Timer _answerer = new System.Threading.Timer(_ => AnswerBoxes(), null, 100, 100);

        /// <summary>
        /// One UI thread with its message loop for all forms of the tests, as in the program.
        /// </summary>
        private static readonly Control _ui = Start_UI_Thread();

        static Control Start_UI_Thread()
        {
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

        public static T Find<T>() where T : Form =>
            (T)_ui.Invoke(new Func<T>(() => Application.OpenForms.OfType<T>().FirstOrDefault()));

        /// <summary>
        /// Answers the login dialog that the program shows, as a user does.
        /// </summary>
        public static void LogIn(string user, string password)
        {
            Stands.Assert(() => Find<LogIn>() != null);
            LogIn login = Find<LogIn>();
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
        /// Picks the interface entry in the main window and opens it with its Open button, as a
        /// user does; the scooter stand-in starts from its data file.
        /// </summary>
        public static frmMain Open(string entry = "PCAN_USB 1 (51h)")
        {
            frmMain main = Main();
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
        /// The main window's Close button, when an interface is open.
        /// </summary>
        public static void Close()
        {
            if (_main == null || !CAN_Bus.Interface.Opended) return;
            Click(_main, "button_close");
            Stands.Assert(() => Devices.Common.CAN_Channel == null);
        }

        public static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        public static void Do(Control control, Action action) => control.Invoke(action);

        /// <summary>
        /// Clicks without waiting for the handler, which may open a modal dialog.
        /// </summary>
        public static void Click(Control owner, string button) => owner.BeginInvoke(new Action(() => ((Button)Field(owner, button)).PerformClick()));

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
