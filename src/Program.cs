/*
 * Starts the application on one main form and passes true when any argument is exactly "-debug".
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace glo2vbo
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args.Contains("-debug")));
        }
    }
}
