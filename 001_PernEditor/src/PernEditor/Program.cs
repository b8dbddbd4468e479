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
            Application.Run(new Editor());
        }
    }
}
