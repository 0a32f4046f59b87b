// Заменитель (stand-in) клиентской программы платформы: самой программы здесь нет.
// БарсКлиент.exe [/РежимРазработчика] /Обновление:"<журнал>" структуру БД не обновляет: пишет в журнал
// <Обновление> с <ВерсияКомпоненты Компонент ПапкаРасположения SHA1/> для каждого компилируемого компонента
// клиента (текущая папка и её Приложение.zalnovel), у которого есть Версия.Zalnovel, и завершается с кодом 0.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using MineVo;
using Zalnovel;

namespace БарсКлиент
{
    static class Program
    {
        static int Main(string[] args)
        {
            bool режимРазработки = Array.IndexOf(args, "/РежимРазработчика") >= 0;
            foreach (string аргумент in args)
            {
                if (аргумент.StartsWith("/Обновление:"))
                {
                    XmlDocument журнал = new XmlDocument();
                    XmlElement обновление = журнал.CreateElement("Обновление");
                    журнал.AppendChild(обновление);
                    DormeRix настройки = new DormeRix(Path.Combine(Environment.CurrentDirectory, "Приложение.zalnovel"));
                    foreach (НастройкиПапокРасположения.НастройкаКомпонентаСистемы компонент in
                        new НастройкиПапокРасположения(настройки, режимРазработки).ПолучитьНастройкиКомпонентов())
                    {
                        // SHA1 - как у загрузчика БД PrivaRa.DbUpdater для файла версии компонента
                        string версия = Path.Combine(компонент.ПапкаРасположения, "Версия.Zalnovel");
                        if (компонент.Тип != НастройкиПапокРасположения.ТипКомпонентаСистемы.Компилируемый || !File.Exists(версия))
                            continue;
                        XmlElement элемент = журнал.CreateElement("ВерсияКомпоненты");
                        элемент.SetAttribute("Компонент", компонент.Имя);
                        элемент.SetAttribute("ПапкаРасположения", компонент.ПапкаРасположения);
                        элемент.SetAttribute("SHA1", BelvinixArchiveUtils.GetFileCrc(версия, SHA1.Create()));
                        обновление.AppendChild(элемент);
                    }
                    журнал.Save(аргумент.Substring("/Обновление:".Length).Trim('"'));
                }
            }
            return 0;
        }
    }
}
