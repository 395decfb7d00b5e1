using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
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
            // What a shown screen throws while it lays out, paints or takes input goes here (Mono
            // would show its error dialog); the first one fails the test.
            ThreadExceptionEventHandler uiError = (s, e) => { if (err == null) err = e.Exception; };
            Thread t = new Thread(() => {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 30;
                timer.Tick += (s, e) => tick();
                timer.Start();
                Application.ThreadException += uiError;
                try { body(); }
                catch (Exception ex) { if (err == null) err = ex; }
                finally { Application.ThreadException -= uiError; timer.Stop(); timer.Dispose(); }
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

        /// <summary>Shows the control in a form of the given size, as a host shows it.</summary>
        public static Form Host(Control c, int width, int height)
        {
            Form f = new Form();
            f.Size = new Size(width, height);
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// A real left click (clicks 2: double-click) on a cell: the X server's test extension moves
        /// the pointer there and presses the button, and Mono's X11 driver makes the messages of it,
        /// as of a user's clicks. (Mono takes a second press for a double-click only where it lands
        /// on the same client point as the first.)
        /// </summary>
        public static void ClickCell(DataGridView grid, int row, int col, int clicks)
        {
            Rectangle r = grid.GetCellDisplayRectangle(col, row, false);
            Point p = grid.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try {
                XTestFakeMotionEvent(display, -1, p.X, p.Y, 0);
                for (int i = 0; i < clicks; i++) {
                    XTestFakeButtonEvent(display, 1, true, 0);
                    XTestFakeButtonEvent(display, 1, false, 0);
                    XSync(display, false);
                    for (int n = 0; n < 5; n++) { Thread.Sleep(10); Application.DoEvents(); }
                }
            }
            finally { XCloseDisplay(display); }
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, uint delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, uint delay);

        /// <summary>Drags with the left button from one point of the control to another (down, move, up).</summary>
        public static void Drag(Control c, Point from, Point to)
        {
            send(c, WM_LBUTTONDOWN, 1, from);
            send(c, WM_MOUSEMOVE, 1, to);
            send(c, WM_LBUTTONUP, 0, to);
        }

        private const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        /// <summary>
        /// Mono's XplatUI.SendMessage: the message reaches the control's window procedure as the X11
        /// driver's mouse events do (and what it throws goes to Application.ThreadException).
        /// </summary>
        private static void send(Control c, int msg, int wParam, Point p)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msgType = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo m = xplat.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);
            m.Invoke(null, new object[] { c.Handle, Enum.ToObject(msgType, msg), (IntPtr)wParam, (IntPtr)((p.Y << 16) | p.X) });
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
