using System;
using System.Windows.Forms;
namespace Oblelor.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form { Text = "Oblelor example" });
        }
    }
}
