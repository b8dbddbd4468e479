/*
 * Entry point: runs the Editor form as the main window with visual styles on.
 */
using System;
using System.Windows.Forms;
using PernEdit;

namespace PernEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Shows only the message, and the application keeps running.
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { MessageBox.Show(e.Exception.Message); };
            Application.Run(new Editor());
        }
    }
}
