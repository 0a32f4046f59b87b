using System;
using System.Linq;
using System.Reflection;
using SelmeTix;

namespace ХостМодуля
{
    /// <summary>
    /// Делает часть хоста: загружает сборку модуля, находит тип с интерфейсом внешнего модуля,
    /// создаёт его, вызывает Инициализация и Выполнить (окно модуля показывается модально)
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Запуск: ХостМодуля.exe <путь к VelroNo.exe>");
                return 1;
            }
            Assembly сборка = Assembly.LoadFrom(args[0]);
            Type тип = сборка.GetTypes().First(т => typeof(ИнтерфейсВнешнегоМодуля).IsAssignableFrom(т) && !т.IsAbstract);
            ИнтерфейсВнешнегоМодуля модуль = (ИнтерфейсВнешнегоМодуля)Activator.CreateInstance(тип);
            Console.WriteLine(модуль.Название + " (" + модуль.ВсплывающаяПодсказка + ")");
            модуль.Инициализация();
            модуль.Выполнить();
            return 0;
        }
    }
}
