using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Oblelor.ControlTools;

namespace Oblelor.Tests.RecipeEditor
{
    /// <summary>
    /// Runs a test body on its own UI thread and answers the modal dialogs it opens: a timer
    /// passes each open modal form to the handlers, which act on it (type a number, press OK...).
    /// Message dialogs not taken by a handler are answered OK; their texts are collected.
    /// </summary>
    internal class UiDriver
    {
        public readonly List<string> Messages = new List<string>();
        private readonly List<Func<Form, bool>> handlers = new List<Func<Form, bool>>();

        /// <summary>Answers the next modal form of type T with the action (once).</summary>
        public UiDriver On<T>(Action<T> act) where T : Form
        {
            bool done = false;
            handlers.Add(f => {
                if (done || !(f is T)) return false;
                done = true;
                act((T)f);
                return true;
            });
            return this;
        }

        /// <summary>Types a number into the next keypad and presses OK.</summary>
        public UiDriver Keypad(string number)
        {
            return On<NumKeyPadForm>(k => { k.numKeyPad.SetNumber(number); k.DialogResult = DialogResult.OK; });
        }

        /// <summary>libgdiplus/pango are not thread-safe: one UI thread at a time.</summary>
        private static readonly object uiLock = new object();

        public void Run(Action body)
        {
            lock (uiLock) run(body);
        }

        private void run(Action body)
        {
            Exception err = null;
            Thread t = new Thread(() => {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 30;
                timer.Tick += (s, e) => tick();
                timer.Start();
                try { body(); }
                catch (Exception ex) { err = ex; }
                finally { timer.Stop(); timer.Dispose(); }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(60000)) throw new TimeoutException("UI test did not finish");
            if (err != null) throw new Exception(err.Message, err);
        }

        private void tick()
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
            if (f == null) return;
            foreach (Func<Form, bool> h in handlers) if (h(f)) return;
            OblelorMessageDialog md = f as OblelorMessageDialog;
            if (md != null) {
                Messages.Add(md.Message);
                md.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>Named child control (searched in the whole tree).</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Raises a control event through its protected On* method, as a user action does.</summary>
        public static void Raise(Control c, string onMethod, EventArgs e)
        {
            MethodInfo m = c.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null);
            m.Invoke(c, new object[] { e });
        }

        public static void DoubleClickCell(DataGridView grid, int row, int col)
        {
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(col, row));
        }

        public static void ClickTool(Control form, string name)
        {
            foreach (ToolStrip ts in form.Controls.OfType<ToolStrip>()) {
                if (ts.Items.ContainsKey(name)) { ts.Items[name].PerformClick(); return; }
            }
            throw new ArgumentException(name);
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
