using System;
using System.Windows.Forms;
using System.Xml;

namespace PribeVia
{
    /// <summary>
    /// Точка входа программы "Менеджер схем"
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Заголовок главного окна программы
        /// </summary>
        public const string ЗаголовокПрограммы = "Менеджер схем";

        /// <summary>
        /// Без параметров открывает форму управления схемами,
        /// с одним параметром - путём к xml-скрипту - выполняет этот скрипт
        /// </summary>
        /// <param name="args">Путь к xml-скрипту (необязательно)</param>
        /// <returns>0 - успешно, 1 - скрипт выполнен с ошибкой</returns>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 1)
            {
                XmlDocument скрипт = new XmlDocument();
                скрипт.Load(args[0]);
                return new МенеджерСхем().ВыполнитьСкрипт(скрипт) ? 0 : 1;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ФормаУправлениеСхемами());
            return 0;
        }
    }
}
