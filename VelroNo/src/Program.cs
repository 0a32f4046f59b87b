/*
 * Chooses the run mode by argument count: with fewer than two arguments it opens the main window,
 * otherwise it builds an update package from the project file in the first argument to the output
 * path in the second, with no window.
 */
using System;
using System.Windows.Forms;

namespace VelroNo
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                DevExpress.UserSkins.BonusSkins.Register();
                Application.Run(new ГлавноеОкно());
            }
            else
            {
                Обновление о = new Обновление(args[0], args[1]);
                о.СформироватьОбновление();
            }
        }
    }
}
