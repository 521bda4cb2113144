using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectA.ClientHost.Tests
{
    // Starts the client through Program.Main on a UI thread of its own, and lets a test act on it as a user does:
    // click, right click, choose from the context menu, read and close the message boxes.
    public sealed class ClientWindow : IDisposable
    {
        private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string RepoRoot = FindRepoRoot();
        public static readonly string StandInMarketFile = Path.Combine(RepoRoot, "stubs", "StoreServer", "files", "market.csv");

        public FrmClient Form;
        private readonly ManualResetEventSlim closed = new ManualResetEventSlim();
        private Exception thrown;

        // A new empty home for the client's data and the MetaTrader folders; GlobalVariable's paths point into it
        public static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "clienthost-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            Environment.SetEnvironmentVariable("TZDIR", Path.Combine(RepoRoot, "stubs", "zoneinfo"));
            GlobalVariable.SetClientFolder();
            GlobalVariable.CheckCreateAppDataFolder(GlobalVariable.appDataFolderPath);
            return home;
        }

        // The stand-in store server on free ports, with the client's settings pointed at it
        public static StoreServer.Server StartServer()
        {
            int tcpPort = FreePort(), httpPort = FreePort();
            StoreServer.Server server = new StoreServer.Server(Path.GetDirectoryName(StandInMarketFile), IPAddress.Loopback, tcpPort, httpPort);
            server.Start();
            GlobalVariable.serverPortNumber = tcpPort;
            return server;
        }

        // Mono's WindowsFormsSynchronizationContext stays bound to the first UI thread, so every window runs on this one
        private static readonly BlockingCollection<Action> uiThreadWork = StartUiThread();

        public ClientWindow()
        {
            ManualResetEventSlim opened = new ManualResetEventSlim();
            uiThreadWork.Add(() =>
            {
                EventHandler idle = null;
                idle = (sender, e) =>
                {
                    Form = Application.OpenForms.OfType<FrmClient>().FirstOrDefault(f => f.IsHandleCreated);
                    if (Form != null) { Application.Idle -= idle; opened.Set(); }
                };
                Application.Idle += idle;
                typeof(FrmClient).Assembly.EntryPoint.Invoke(null, null);
                closed.Set();
            });
            Assert.True(opened.Wait(TimeSpan.FromSeconds(30)), "The client's window did not open.");
        }

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) { action(); } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return work;
        }

        // Runs the action on the UI thread without waiting, as the toolkit runs a user's click; what it throws fails the test
        private void Post(Action action)
        {
            Form.BeginInvoke((Action)(() =>
            {
                try { action(); }
                catch (Exception e) { thrown = e is TargetInvocationException ? e.InnerException : e; }
            }));
        }

        public T Get<T>(string fieldName)
        {
            return (T)typeof(FrmClient).GetField(fieldName, AnyMember).GetValue(Form);
        }

        public T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public string[] Lines(string listBoxName)
        {
            return Read(() => Get<ListBox>(listBoxName).Items.Cast<object>().Select(item => item.ToString()).ToArray());
        }

        public void WaitFor(Func<bool> condition, string what)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!Read(condition))
            {
                if (thrown != null) { throw new InvalidOperationException("The client threw while the test waited for: " + what, thrown); }
                Assert.True(DateTime.Now < until, "Timed out waiting for: " + what + "; the Journal ends: " + string.Join(" | ", Lines("listLog").Reverse().Take(3)));
                Thread.Sleep(50);
            }
        }

        // Clicks the button as a user does: nothing happens while it is disabled or hidden
        public void Click(string buttonName)
        {
            Post(() => Get<Button>(buttonName).PerformClick());
            Read(() => true);
        }

        public void Type(string textBoxName, string text)
        {
            Do(() => Get<TextBox>(textBoxName).Text = text);
        }

        // Hands the client a message as its socket library does when the server sends one
        public void Receive(string message)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(message);
            Post(() => typeof(FrmClient).GetMethod("terminalClient_MessageRecived", AnyMember).Invoke(Form, new object[] { null, bytes }));
            Read(() => true);
        }

        public bool Enabled(string controlName)
        {
            return Read(() => Get<Control>(controlName).Enabled);
        }

        public void LogIn(string email, string orderID, string pin)
        {
            Type("txtEmail_B", email);
            Type("txtOrderID_B", orderID);
            Type("txtPinNumber_B", pin);
            Click("cmdConnect_B");
            WaitFor(() => StoreProducts().Length == 3, "the store to fill from the server's market list");
        }

        // The product names in the MetaTrader Store grid; call on the UI thread
        public string[] StoreProducts()
        {
            return Get<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => row.Cells[1].Value.ToString()).ToArray();
        }

        public void SelectTab(string tabControlName, string tabText)
        {
            Do(() =>
            {
                TabControl tabs = Get<TabControl>(tabControlName);
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(page => page.Text.Trim() == tabText);
            });
        }

        // Right clicks the control at the point and chooses the item of the context menu that opens
        public void ChooseFromContextMenu(string controlName, Func<Control, Point> where, string itemText)
        {
            Post(() =>
            {
                Control control = Get<Control>(controlName);
                Point point = where(control);
                typeof(Control).GetMethod("OnMouseClick", AnyMember).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0) });
            });
            Menu menu = null;
            WaitFor(() => (menu = OpenContextMenu()) != null, "the context menu");
            Post(() =>
            {
                object tracker = typeof(Menu).GetField("tracker", AnyMember).GetValue(menu);
                tracker.GetType().GetMethod("Deactivate", AnyMember).Invoke(tracker, null);
                menu.MenuItems.Cast<MenuItem>().First(item => item.Text == itemText).PerformClick();
            });
        }

        // Mono shows a context menu in a PopUpWindow among the toolkit's windows
        private static Menu OpenContextMenu()
        {
            Hashtable windows = (Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", AnyMember).GetValue(null);
            lock (windows)
            {
                foreach (object hwnd in windows.Values)
                {
                    Control control = Control.FromHandle((IntPtr)hwnd.GetType().GetField("handle", AnyMember).GetValue(hwnd));
                    if (control != null && control.GetType().Name == "PopUpWindow" && control.Visible)
                    {
                        return (Menu)control.GetType().GetField("menu", AnyMember).GetValue(control);
                    }
                }
            }
            return null;
        }

        // Waits for the next message box, closes it, waits until the code that showed it goes on, and returns its text
        public string CloseMessageBox()
        {
            Form box = null;
            WaitFor(() => (box = OpenMessageBox()) != null, "a message box");
            string text = Read(() =>
            {
                box.Close();
                return (string)box.GetType().GetField("msgbox_text", AnyMember).GetValue(box);
            });
            FieldInfo isModal = typeof(Form).GetField("is_modal", AnyMember);
            DateTime until = DateTime.Now.AddSeconds(20);
            while ((bool)isModal.GetValue(box))
            {
                Assert.True(DateTime.Now < until, "The message box \"" + text + "\" did not close.");
                Thread.Sleep(20);
            }
            return text;
        }

        public bool MessageBoxOpen()
        {
            return Read(() => OpenMessageBox() != null);
        }

        private static Form OpenMessageBox()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible);
        }

        // Closes the message boxes and the window; Mono drops a close that comes while a modal box is still winding down, so it asks again
        public void Dispose()
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!closed.IsSet && DateTime.Now < until)
            {
                try
                {
                    Form.BeginInvoke((Action)(() =>
                    {
                        foreach (Form other in Application.OpenForms.Cast<Form>().Where(form => form != Form).ToArray()) { other.Close(); }
                        Form.Close();
                    }));
                }
                catch (InvalidOperationException) { }
                closed.Wait(TimeSpan.FromSeconds(1));
            }
            Assert.True(closed.IsSet, "The client's window did not close.");
            Assert.Null(thrown);
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRepoRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs", "zoneinfo"))) { folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar)); }
            return folder;
        }
    }
}
