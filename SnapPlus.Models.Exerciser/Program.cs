using System;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser
{
    static class Program
    {
        /// <summary>
        /// The program's start: the models exerciser window. An argument names a farm database,
        /// whose models are then run once and the program closes.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ModelsExerciser(args));
        }
    }
}
