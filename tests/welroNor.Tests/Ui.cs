using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using welroNor;
using welroNor.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace welroNor.Tests
{
    /// <summary>
    /// The program's main window, started once on its own UI thread as Program.Main starts it,
    /// with a throw-away user folder. Tests run their steps on that thread and answer the modal
    /// dialogs the program opens.
    /// </summary>
    public sealed class Ui
    {
        private static readonly object sync = new object();
        private static Ui instance;

        // Built on first use, not in a type initializer: the UI thread calls into this class
        // while the constructor waits for it.
        public static Ui Instance
        {
            get { lock (sync) { return instance ?? (instance = new Ui()); } }
        }
        public welroNorMain Main { get; private set; }
        public readonly string Home;

        private Ui()
        {
            Home = Path.Combine(Path.GetTempPath(), "welroNor.Tests." + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("USERPROFILE", Home);
            // A started program's base directory ends with a separator and the program appends file
            // names to it; Mono's test host leaves the separator out, so it is put back.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!baseDir.EndsWith("/"))
            {
                PropertyInfo setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic);
                ((AppDomainSetup)setup.GetValue(AppDomain.CurrentDomain)).ApplicationBase = baseDir + "/";
            }
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Main = new welroNorMain();
                Main.Shown += (s, e) => ready.Set();
                Application.Run(Main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.WaitOne(TimeSpan.FromSeconds(120)), "the main window did not open");
        }

        public T Run<T>(Func<T> f)
        {
            IAsyncResult pending = Main.BeginInvoke(f);
            if (!pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(20)))
            {
                // A dialog nobody expected holds the UI thread: close it and report what it said.
                string texts = (string)Main.Invoke(new Func<string>(() =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(fm => fm.Modal && fm.Visible);
                    if (dialog == null) return "";
                    string t = Texts(dialog);
                    dialog.Close();
                    return t;
                }));
                throw new TimeoutException("the UI did not answer; open dialog: " + texts);
            }
            return (T)Main.EndInvoke(pending);
        }

        public void Run(Action a) { Run<object>(() => { a(); return null; }); }

        /// <summary>
        /// Starts an action that opens a modal dialog, hands the dialog to <paramref name="handle"/>
        /// (on the test thread, so it can answer nested dialogs too) and waits for the action to end.
        /// Returns the texts the dialog showed.
        /// </summary>
        public string WithDialog(Action action, Action<Form> handle)
        {
            Form[] before = Run(() => Application.OpenForms.Cast<Form>().ToArray());
            IAsyncResult pending = Main.BeginInvoke(action);
            Form dialog = null;
            for (int i = 0; i < 600 && dialog == null && !pending.IsCompleted; i++)
            {
                Thread.Sleep(50);
                dialog = Run(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !before.Contains(f)));
            }
            if (dialog == null && pending.IsCompleted)
                Main.EndInvoke(pending);
            Assert.True(dialog != null, "no dialog was opened");
            string texts = Run(() => Texts(dialog));
            handle(dialog);
            Assert.True(pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)), "the dialog did not close");
            Main.EndInvoke(pending);
            return texts;
        }

        /// <summary>Answers the modal dialog an action opens with the given result.</summary>
        public string Answer(Action action, DialogResult result = DialogResult.OK)
        {
            return WithDialog(action, dialog => Run(() => { dialog.DialogResult = result; dialog.Close(); }));
        }

        private static string Texts(Control control)
        {
            StringBuilder sb = new StringBuilder(control.Text);
            foreach (FieldInfo fi in control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (fi.FieldType == typeof(string))
                    sb.Append('|').Append(fi.GetValue(control));
            ListView list = control as ListView;
            if (list != null)
                foreach (ListViewItem item in list.Items)
                    foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                        sb.Append('|').Append(sub.Text);
            foreach (Control child in control.Controls)
                sb.Append('|').Append(Texts(child));
            return sb.ToString();
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            FieldInfo fi = null;
            for (Type t = type; fi == null && t != null; t = t.BaseType)
                fi = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)fi.GetValue(owner is Type ? null : owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            MethodInfo mi = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return mi.Invoke(owner, args);
        }

        /// <summary>Clicks a main-window toolbar button or menu item.</summary>
        public void Press(string item)
        {
            Run(() => Field<ToolStripItem>(Main, item).PerformClick());
        }

        public static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>Removes every spectrum and ROI so a test starts from the empty window.</summary>
        public void Clear()
        {
            Run(() =>
            {
                for (int i = Histogram.spectrumObjects.Count - 1; i >= 0; i--)
                    welroNorMain.MainF.RemoveSpectrum(i, false);
            });
        }

        /// <summary>Adds a spectrum file through the Add Spectrum dialog, as a user does.</summary>
        public void Open(string path)
        {
            WithDialog(() => Main.AddSpectrum(), dialog => Run(() =>
            {
                Field<RadioButton>(dialog, "rdoOfflineSpectrum").Checked = true;
                Field<TextBox>(dialog, "txtPath").Text = path;
                Click(dialog, "btnDone");
            }));
        }

        /// <summary>
        /// Makes sure the simulated board is connected and its two channels are online spectra, as a
        /// user does it: Add Spectrum, New Board Connection, family and USB link, Connect, Close,
        /// both channels checked, Done. Acquisition is left stopped.
        /// </summary>
        public void Online()
        {
            if (Run(() => Histogram.spectrumObjects.Count(sp => sp.channel != null)) == 2)
            {
                Run(() => Call(Main, "tsbStopAll_Click", null, EventArgs.Empty));
                return;
            }
            Offline();
            WithDialog(() => Main.AddSpectrum(), add =>
            {
                Run(() => Field<RadioButton>(add, "rdoOnlineSpectrum").Checked = true);
                WithDialog(() => Click(add, "btnNewBoardConnection"), connection => Run(() =>
                {
                    Field<ComboBox>(connection, "cmbDeviceFamily").SelectedIndex = 0;
                    Field<ComboBox>(connection, "cmbType").SelectedIndex = 0;
                    Field<Button>(connection, "btnConnect").PerformClick();
                    Assert.Equal("Connected", Field<Label>(connection, "lblConnectionStatus").Text);
                    connection.Close();
                }));
                Run(() =>
                {
                    DataGridView grid = Field<DataGridView>(add, "dgvOnlineSpectrum");
                    int select = Field<DataGridViewColumn>(add, "SelectChannelColumn").Index;
                    foreach (DataGridViewRow row in grid.Rows)
                        row.Cells[select].Value = true;
                    Click(add, "btnDone");
                });
            });
        }

        /// <summary>
        /// Disconnects every board, deleting its spectra, through the program's disconnect prompt,
        /// then removes the offline spectra too.
        /// </summary>
        public void Offline()
        {
            int boards = Run(() => Mc2Settings.lcd.Count);
            for (int i = 0; i < boards; i++)
            {
                int index = i;
                if (Run(() => Mc2Settings.lcd[index] == null))
                    continue;
                if (Run(() => (bool)Call(Main, "CheckForOnlineCurves", index)))
                    WithDialog(() => Main.DisconnectBoard(index), warning => Run(() => warning.Controls.OfType<Button>().Single(b => b.Text == "Delete").PerformClick()));
                else
                    Run(() => Main.DisconnectBoard(index));
            }
            Clear();
        }

        public Spectrum Active { get { return Run(() => Mc2Settings.ActiveSpectrum); } }
    }
}
