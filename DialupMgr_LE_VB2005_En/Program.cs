using System;
using System.Windows.Forms;

namespace jp.co.telsano.Dialup
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run( new FormMain() );
        }
    }
}
