using System;
using System.Windows.Forms;

namespace DialupMgr
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
