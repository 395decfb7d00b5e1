/*
 * Builds one window filled by a tab control, adds the four example pages to it as tabs in a fixed
 * order, and runs the Windows Forms message loop until the window closes. addPage docks each page
 * to fill its tab, so resizing the window resizes every page.
 */
using System;
using System.Windows.Forms;

namespace Oblelor.Example
{
    /// <summary>
    /// 例題ホスト: 1 つのウィンドウに各パートの中心画面を 1 ページずつ並べる。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for OLE features such
        /// as the clipboard, drag and drop, and the common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Oblelor example host";
            form.Width = 1280;
            form.Height = 900;
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            addPage(tabs, "001 JobInfo", new JobInfoPage());
            addPage(tabs, "002 Alignment", new AlignmentPage());
            addPage(tabs, "003 RecipeEditor", new RecipeEditorPage());
            addPage(tabs, "004 Vision", new VisionPage());
            form.Controls.Add(tabs);
            Application.Run(form);
        }

        private static void addPage(TabControl tabs, string title, Control page)
        {
            TabPage tab = new TabPage(title);
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            tabs.TabPages.Add(tab);
        }
    }
}
