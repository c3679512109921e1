using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ACHparser.Classes;
using Xheo.Licensing;

namespace ACHparser.Tests
{
    /// <summary>
    /// Runs Windows Forms code the way the program does, behind the licence check, and answers
    /// the dialogs it opens.
    /// </summary>
    internal static class Ui
    {
        private class Handler
        {
            public Type type;
            public Action<Form> action;
        }

        [ThreadStatic] private static List<Handler> handlers;
        [ThreadStatic] private static Queue<string> fileAnswers;
        [ThreadStatic] public static List<string> Messages;

        public static string Samples { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples"); } }

        /// <summary>
        /// Runs the body on the tests' window thread with a timer that answers dialogs as they open;
        /// message boxes are closed and their text kept in Messages.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(delegate()
            {
                handlers = new List<Handler>();
                fileAnswers = new Queue<string>();
                Messages = new List<string>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate { Answer(); };
                timer.Start();
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                timer.Stop();
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    form.Dispose();
                }
                done.Set();
            });
            if (!done.WaitOne(120000))
            {
                throw new TimeoutException("The test's window did not finish within two minutes.");
            }
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Runs the body as Run does, with the window thread in the named culture meanwhile.
        /// </summary>
        public static void RunInCulture(string culture, Action body)
        {
            Run(delegate
            {
                CultureInfo was = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                try
                {
                    body();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = was;
                }
            });
        }

        // Mono posts every BackgroundWorker's completion to the thread of the process's first
        // window, so all windows of all tests live on this one thread.
        private static BlockingCollection<Action> work = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            // Mono's file dialogs start on the desktop the first time and refuse to save while it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(delegate()
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return queue;
        }

        /// <summary>
        /// Sets the licence the start would have validated: full features, or the basic level.
        /// </summary>
        public static void License(bool full)
        {
            NameValueCollection values = new NameValueCollection();
            values["AutoLevel"] = full ? "GGGXXX" : "GGGAAA";
            Program._license = new ExtendedLicense(values, false);
        }

        /// <summary>
        /// Starts the main window as the program does after its licence check: a fresh user
        /// store, the login dialog answered with sa/sa, then the window shown.
        /// </summary>
        public static Form1 StartMainWindow(bool fullLicense)
        {
            License(fullLicense);
            File.Delete(Path.Combine(Application.StartupPath, "memData"));
            File.Delete(Path.Combine(Application.StartupPath, "aData"));
            Membership._memData = null;
            AuditLogMgr._auditData = null;
            Form1._LoginUser = null;
            OnOpen<Dialogs.LoginForm>(delegate(Dialogs.LoginForm login)
            {
                Field<TextBox>(login, "userNameTextBox").Text = "sa";
                Field<TextBox>(login, "passwordTextBox").Text = "sa";
                Field<Button>(login, "loginButton").PerformClick();
            });
            Form1 main = new Form1();
            main.Show();
            Pump(delegate { return Form1._LoginUser != null && main.Visible; });
            return main;
        }

        /// <summary>
        /// Opens a file through the window's own loading path and waits until it is shown.
        /// </summary>
        public static void Open(Form1 main, string path)
        {
            main.ImportAchFile(path);
            Pump(delegate { return !Field<Panel>(main, "validatingMsgPanel").Visible; });
        }

        /// <summary>
        /// Opens a sample file in a newly started main window with the full licence.
        /// </summary>
        public static Form1 OpenSample(string name)
        {
            Form1 main = StartMainWindow(true);
            Open(main, Path.Combine(Samples, name));
            return main;
        }

        /// <summary>
        /// The error list as "line: message".
        /// </summary>
        public static List<string> Errors(Form1 main)
        {
            List<string> errors = new List<string>();
            foreach (DataGridViewRow row in Field<DataGridView>(main, "errorsDataGridView").Rows)
            {
                errors.Add(row.Cells[0].Value + ": " + row.Cells[1].Value);
            }
            return errors;
        }

        /// <summary>
        /// The file node's text, then each batch's text with the number of addenda under each of
        /// its entries.
        /// </summary>
        public static string Tree(Form1 main)
        {
            TreeNode root = main.ACHTreeView.Nodes[0];
            StringBuilder tree = new StringBuilder(root.Text);
            foreach (TreeNode batch in root.Nodes)
            {
                tree.Append(" | " + batch.Text + ":");
                foreach (TreeNode entry in batch.Nodes)
                {
                    tree.Append(" " + entry.Nodes.Count);
                }
            }
            return tree.ToString();
        }

        /// <summary>
        /// The first open form of type T, once it is visible, is handed to the action.
        /// </summary>
        public static void OnOpen<T>(Action<T> action) where T : Form
        {
            Handler h = new Handler();
            h.type = typeof(T);
            h.action = delegate(Form f) { action((T)f); };
            handlers.Add(h);
        }

        /// <summary>
        /// The next open or save file dialog is answered with this path.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            fileAnswers.Enqueue(path);
        }

        /// <summary>
        /// Puts a stand-in for the desktop's opener (xdg-open) first on PATH while the body runs;
        /// the body gets the file where the stand-in writes what it was handed.
        /// </summary>
        public static void WithOpener(Action<string> body)
        {
            string dir = Path.Combine(Path.GetTempPath(), "opener_" + Guid.NewGuid());
            string handed = Path.Combine(dir, "handed.txt");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + handed + ".part' && mv '" + handed + ".part' '" + handed + "'\n");
            Process.Start(new ProcessStartInfo("chmod", "+x '" + Path.Combine(dir, "xdg-open") + "'") { UseShellExecute = false }).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                body(handed);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        public static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > 30000)
                {
                    throw new TimeoutException("The window did not get there in time.");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form owner, string menuItem)
        {
            Field<ToolStripItem>(owner, menuItem).PerformClick();
        }

        private static IEnumerable<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            return forms;
        }

        private static void Answer()
        {
            foreach (Form form in OpenForms())
            {
                if (!form.Visible)
                {
                    continue;
                }
                if (form.GetType().Name == "MessageBoxForm")
                {
                    System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                    return;
                }
                if (form.GetType().Name == "DialogForm" && fileAnswers.Count > 0)
                {
                    object dialog = Field<object>(form, "owner");
                    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = fileAnswers.Dequeue();
                    ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                    return;
                }
                Handler h = handlers.Find(delegate(Handler x) { return x.type.IsInstanceOfType(form); });
                if (h != null)
                {
                    handlers.Remove(h);
                    h.action(form);
                    return;
                }
            }
        }
    }
}
