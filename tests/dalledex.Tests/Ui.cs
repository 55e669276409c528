using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace dalledex.Tests
{
    /// <summary>
    /// Plays the user: the forms live on one UI thread with its own message loop, the test thread
    /// starts actions there and answers every dialog they open, in the order given.
    /// </summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static Control marshal;

        /// <summary>Texts of every message box shown so far.</summary>
        public static readonly List<string> Said = new List<string>();

        public static void Start()
        {
            if (marshal != null) return;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                var handle = marshal.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        public static T Do<T>(Func<T> f) { return (T)marshal.Invoke(f); }

        public static void Do(Action a) { marshal.Invoke(a); }

        /// <summary>
        /// From now on counts the rows added or removed and the cells changed in the grid from a
        /// thread other than the UI thread that owns it.
        /// </summary>
        public static Func<int> OffThread(DataGridView grid)
        {
            int count = 0;
            Action seen = () => { if (grid.InvokeRequired) Interlocked.Increment(ref count); };
            Do(() =>
            {
                grid.RowsAdded += (s, e) => seen();
                grid.RowsRemoved += (s, e) => seen();
                grid.CellValueChanged += (s, e) => seen();
            });
            return () => count;
        }

        /// <summary>
        /// Runs act on the UI thread and answers the dialogs it opens until it returns. A message
        /// box takes the next answer when that is a DialogResult, else OK; an input box, folder or
        /// file dialog takes the next string; any other dialog the next Action&lt;Form&gt;.
        /// </summary>
        public static void Run(Action act, params object[] answers)
        {
            var done = new ManualResetEvent(false);
            Exception error = null;
            marshal.BeginInvoke(new Action(() =>
            {
                try { act(); } catch (Exception e) { error = e; }
                done.Set();
            }));
            var queue = new Queue<object>(answers);
            Answer(queue, () => done.WaitOne(0));
            if (error != null) throw new Exception("UI action failed", error);
            Assert(queue.Count == 0, "unused answers: " + string.Join(", ", queue));
        }

        /// <summary>Answers dialogs (from any thread) until the condition holds on the UI thread.</summary>
        public static void Until(Func<bool> condition, params object[] answers)
        {
            var queue = new Queue<object>(answers);
            Answer(queue, () => Do(condition));
        }

        static void Answer(Queue<object> answers, Func<bool> finished)
        {
            var handled = new HashSet<Form>();
            DateTime limit = DateTime.Now.AddSeconds(90);
            while (!finished())
            {
                Assert(DateTime.Now < limit, "timed out; said: " + string.Join(" | ", Said));
                Form[] open;
                try { open = Application.OpenForms.Cast<Form>().ToArray(); } catch { continue; }
                foreach (Form f in open.Where(f => f.Modal && f.Visible && f.IsHandleCreated && !handled.Contains(f)))
                {
                    if (f.GetType().Name == "wait") continue;
                    handled.Add(f);
                    AnswerOne(f, answers);
                }
                Thread.Sleep(50);
            }
        }

        static void AnswerOne(Form f, Queue<object> answers)
        {
            object owner = Get(f, "owner");
            if (f.GetType().Name == "MessageBoxForm")
            {
                lock (Said) Said.Add((string)Get(f, "msgbox_text"));
                var result = answers.Count > 0 && answers.Peek() is DialogResult ? (DialogResult)answers.Dequeue() : DialogResult.OK;
                f.BeginInvoke(new Action(() => f.DialogResult = result));
            }
            else if (owner is FolderBrowserDialog)
            {
                var dialog = (FolderBrowserDialog)owner;
                string path = Next<string>(answers, f);
                f.BeginInvoke(new Action(() =>
                {
                    dialog.SelectedPath = path;
                    f.DialogResult = path == null ? DialogResult.Cancel : DialogResult.OK;
                }));
            }
            else if (owner is FileDialog)
            {
                string path = Next<string>(answers, f);
                // Closing Mono's file dialog while it still fills its file view deadlocks it.
                Thread.Sleep(1000);
                f.BeginInvoke(new Action(() =>
                {
                    ((Control)Get(owner, "fileNameComboBox")).Text = path;
                    ((Button)Get(owner, "openSaveButton")).PerformClick();
                }));
            }
            else if (f.Controls.OfType<TextBox>().Count() == 1 && f.AcceptButton != null && f.GetType() == typeof(Form))
            {
                // Microsoft.VisualBasic.Interaction.InputBox
                string text = Next<string>(answers, f);
                f.BeginInvoke(new Action(() =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = text ?? "";
                    f.DialogResult = text == null ? DialogResult.Cancel : DialogResult.OK;
                }));
            }
            else
            {
                var act = Next<Action<Form>>(answers, f);
                f.BeginInvoke(new Action(() => act(f)));
            }
        }

        static T Next<T>(Queue<object> answers, Form f) where T : class
        {
            Assert(answers.Count > 0 && (answers.Peek() == null || answers.Peek() is T), "no " + typeof(T).Name + " answer for dialog " + f.GetType().Name + " '" + f.Text + "'");
            return (T)answers.Dequeue();
        }

        /// <summary>Clicks a control or menu item the way a user does: only when enabled.</summary>
        public static void Click(object control)
        {
            bool enabled = control is Control ? ((Control)control).Enabled : ((ToolStripItem)control).Enabled;
            Assert(enabled, control + " is disabled");
            control.GetType().GetMethod("OnClick", Any, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static object Get(object o, string name)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null) return field.GetValue(o is Type ? null : o);
                PropertyInfo property = t.GetProperty(name, Any | BindingFlags.DeclaredOnly);
                if (property != null) return property.GetValue(o is Type ? null : o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static T Get<T>(object o, string name) { return (T)Get(o, name); }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(o is Type ? null : o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        static void Assert(bool condition, string message)
        {
            if (!condition) throw new Xunit.Sdk.XunitException(message);
        }
    }
}
