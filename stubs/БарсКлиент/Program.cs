// Заменитель (stand-in) клиентской программы платформы: самой программы здесь нет.
// БарсКлиент.exe [/РежимРазработчика] /Обновление:"<журнал>" пишет в журнал <Обновление/>
// (обновление структуры БД без ошибок) и завершается с кодом 0.
using System;
using System.IO;

namespace БарсКлиент
{
    static class Program
    {
        static int Main(string[] args)
        {
            foreach (string аргумент in args)
            {
                if (аргумент.StartsWith("/Обновление:"))
                {
                    File.WriteAllText(аргумент.Substring("/Обновление:".Length).Trim('"'), "<Обновление/>");
                }
            }
            return 0;
        }
    }
}
