using System;
using System.Windows.Forms;

namespace BelsaTec
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal do instalador.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmInstalacao());
        }
    }
}
