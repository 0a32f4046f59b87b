/*
 * Holds the installer settings stored in a project and builds the packed archive from them.
 * СформироватьОбновление makes two passes over the modules. The first pass validates paths and
 * module types, collects per-module metadata into newline-separated archive attributes, counts
 * files and raises ПриНачалеАрхивации with that count. The second pass adds the files and raises
 * ПриАрхивацииСледующегоФайла once per file, and the archive is then compressed with GZip.
 * ДобавитьМодуль and ИзменитьМодуль keep module names unique, ignoring case and surrounding
 * spaces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Zalnovel.Архиватор;
using System.Reflection;


namespace VelroNo
{
    public class ПараметрыИнсталятора
    {
        /// <summary>
        /// Fires once for every file in the second pass, including skipped service files but not
        /// the generated version file. The number of calls therefore matches the count passed to
        /// ПриНачалеАрхивации if the folders don't change in between.
        /// </summary>
        public event ОбработчикАрхивацииСледующегоФайла ПриАрхивацииСледующегоФайла;

        public event ОбработчикНачалаАрхивации ПриНачалеАрхивации;
      
        public delegate void ОбработчикАрхивацииСледующегоФайла();

        public delegate void ОбработчикНачалаАрхивации(int КоличествоФайлов);

        /// <summary>
        /// ТИПЧислом stores the ordinal (Обновление 0 through Шаблон 3), so reordering these
        /// members changes the numbers written to archives.
        /// </summary>
        public enum Тип
        {
            Обновление,
            Дистрибутив,
            HotFix,
            Шаблон
        };

        public string ГруппаШаблона { get; set; }
        public DateTime ДатаОбновления { get; set; }
        public string ИмяПроекта { get; set; }
        public string ИмяСхемы { get; set; }
        public List<ПараметрыМодуля> Модули { get; set; }
        public string Описание { get; set; }
        public string ПутьКСхеме { get; set; }
        public string РодительскаяГруппа { get; set; }
        public string СтаршаяВерсия { get; set; }
        public Тип ТипСборки { get; set; }

        public ПараметрыИнсталятора()
        {
            Модули = new List<ПараметрыМодуля>();
            ТипСборки = Тип.Обновление;
            ДатаОбновления = DateTime.Now;
        }

        /// <summary>
        /// Throws in the first pass if a module folder is missing, or if an ОбщийМодуль is used
        /// outside Дистрибутив or Шаблон. Nothing is packed and no temp files exist at that point.
        /// </summary>
        public void СформироватьОбновление(string файлРезультата)
        {
            БарсАрхив ба = new БарсАрхив();
            ба.АтрибутыАрхива.УстановитьПараметр("ИмяПроекта", ИмяПроекта);
            ба.АтрибутыАрхива.УстановитьПараметр("ИмяСхемы", ИмяСхемы);
            ба.АтрибутыАрхива.УстановитьПараметр("ТИП", ТипСборки.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("ТИПЧислом", ((int)ТипСборки).ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("ДатаОбновления", ДатаОбновления.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("Описание", Описание);
            ба.АтрибутыАрхива.УстановитьПараметр("СтаршаяВерсия", СтаршаяВерсия);

            // Files with these names in any module folder are left out of the archive. The check
            // upper-cases the file name, so any letter case matches.
            Dictionary<string, string> словарСлужебныхФайлов = new Dictionary<string, string>();
            словарСлужебныхФайлов.Add("ВЕРСИЯ.ZALNOVEL", string.Empty);
            словарСлужебныхФайлов.Add("ПРИЛОЖЕНИЕ.ZALNOVEL", string.Empty);

            StringBuilder sb = new StringBuilder();
            StringBuilder sbМаска = new StringBuilder();
            StringBuilder sbВерсия = new StringBuilder();
            StringBuilder sbМинимально = new StringBuilder();
            StringBuilder sbТипы = new StringBuilder();

            int количествоФайлов = 0;
            List<string> файлыВерсий = new List<string>();
            foreach (ПараметрыМодуля модуль in Модули)
            {
                if (!Directory.Exists(модуль.ПутьКИсходникам))
                    throw new Exception(String.Format("Для модуля \"{0}\" задан не существуюший путь - {1}",
                        модуль.Название, модуль.ПутьКИсходникам));

                // Each builder gets one line per module in the same order, so line i of every
                // module attribute describes module i.
                sb.AppendLine(модуль.Название);
                sbМаска.AppendLine(модуль.МаскаФайлов);
                sbВерсия.AppendLine(модуль.СтаршаяВерсия + "." + модуль.МладшаяВерсия);
                sbТипы.AppendLine(модуль.ТипМодуля.ToString());
                sbМинимально.AppendLine(модуль.МинимальноДопустимаяВерсия);

                bool общийМодуль = модуль.ТипМодуля == ТипМодуля.ОбщийМодуль;

                if (общийМодуль && ТипСборки != Тип.Дистрибутив && ТипСборки != Тип.Шаблон)
                {
                    throw new Exception("Общий модуль может быть задан только для дистрибутива или шаблона");
                }
                // считаются те же файлы, что архивируются ниже: у исходников - только xls и xml
                SearchOption поиск = (модуль.ТолькоТекущаяПапка) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories;
                // Source modules count only *.xls and *.xml files, and other module types count
                // all files, matching the lists built in the second pass.
                количествоФайлов += (модуль.ТипМодуля == ТипМодуля.Исходники)
                    ? Directory.GetFiles(модуль.ПутьКИсходникам, "*.xls", поиск).Length + Directory.GetFiles(модуль.ПутьКИсходникам, "*.xml", поиск).Length
                    : Directory.GetFiles(модуль.ПутьКИсходникам, "*", поиск).Length;
            }
            ба.АтрибутыАрхива.УстановитьПараметр("Модули", sb.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("МаскиМодулей", sbМаска.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("ВерсииМодулей", sbВерсия.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("МинимальноДопустимыеВерсии", sbМинимально.ToString());
            ба.АтрибутыАрхива.УстановитьПараметр("ТипыМодулей", sbТипы.ToString());

            // Raised once, before any file is added.
            if (ПриНачалеАрхивации != null)
                ПриНачалеАрхивации(количествоФайлов);

            foreach (ПараметрыМодуля модуль in Модули)
            {
                string каталогМодуля = String.Empty;
                List<string> фильтрФайлов = new List<string>();
                // Source modules go under Сервер\ИсходныеТексты\<Название> and get a generated
                // Версия.Zalnovel. Other modules keep their relative paths at the archive root
                // because каталогМодуля stays empty.
                if (модуль.ТипМодуля == ТипМодуля.Исходники)
                {
                    каталогМодуля = "Сервер\\ИсходныеТексты\\" + модуль.Название;
                    // The temp file path is kept in файлыВерсий so it can be deleted after
                    // packing.
                    файлыВерсий.Add(СформироватьФайлВерсии(модуль));
                    ба.ДобавитьФайл(каталогМодуля + "\\Версия.Zalnovel", файлыВерсий[файлыВерсий.Count - 1]);
                    фильтрФайлов.AddRange(Directory.GetFiles(модуль.ПутьКИсходникам, "*.xls",
                        (модуль.ТолькоТекущаяПапка) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories));
                    фильтрФайлов.AddRange(Directory.GetFiles(модуль.ПутьКИсходникам, "*.xml",
                        (модуль.ТолькоТекущаяПапка) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories));
                }else
                {
                    фильтрФайлов.AddRange(Directory.GetFiles(модуль.ПутьКИсходникам, "*",
                        (модуль.ТолькоТекущаяПапка) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories));
                }

                foreach (string файл in фильтрФайлов)
                {
                    string имяФайла = Path.GetFileName(файл);
                    // Strips the source root and the separator after it. For example, root
                    // C:\src\A and file C:\src\A\sub\x.xml give sub\x.xml. ПутьКИсходникам is
                    // expected without a trailing separator.
                    string локальныйПуть = файл.Substring(модуль.ПутьКИсходникам.Length + 1, файл.Length - модуль.ПутьКИсходникам.Length - 1);
                    if (!словарСлужебныхФайлов.ContainsKey(имяФайла.ToUpper()))
                        ба.ДобавитьФайл(Path.Combine(каталогМодуля,локальныйПуть), файл);

                    if (ПриАрхивацииСледующегоФайла != null)
                        ПриАрхивацииСледующегоФайла();
                }
            }
          
            // The template group attributes are written only for Шаблон builds.
            if (ТипСборки == Тип.Шаблон)
            {
                ба.АтрибутыАрхива.УстановитьПараметр("ГруппаШаблона", ГруппаШаблона);
                ба.АтрибутыАрхива.УстановитьПараметр("РодительскаяГруппа", РодительскаяГруппа);
            }

            // GetFullPath lets a bare file name resolve to the current directory before its folder
            // is created.
            string каталог = Path.GetDirectoryName(Path.GetFullPath(файлРезультата));

            if (!Directory.Exists(каталог))
                Directory.CreateDirectory(каталог);

            УпаковатьБарсАрхив упаковка = new УпаковатьБарсАрхив();
            упаковка.Упаковать(файлРезультата, ба, Константы.Алгоритм.GZip);
            // Temp version files are deleted only after Упаковать returns. If packing throws, they
            // remain in the temp folder.
            foreach (string файлВерсии in файлыВерсий)
                File.Delete(файлВерсии);
        }

        /// <summary>
        /// Names are compared after upper-casing and trimming, so " core " and "CORE" collide.
        /// </summary>
        internal void ДобавитьМодуль(ПараметрыМодуля новыйМодуль)
        {
            foreach (var м in Модули)
            {
                if (м.Название.ToUpper().Trim() == новыйМодуль.Название.ToUpper().Trim())
                {
                    throw new Exception("Уже существует модуль с именем " + новыйМодуль.Название);
                }
            }
            Модули.Add(новыйМодуль);
        }

        /// <summary>
        /// Runs the same uniqueness check but skips the module being edited, which is compared by
        /// reference. It then copies every settable public property onto редактируемыйМодуль, so
        /// existing references to that instance see the new values. The read-only Версия has no
        /// setter and is recomputed from the copied parts.
        /// </summary>
        internal void ИзменитьМодуль(ПараметрыМодуля редактируемыйМодуль, ПараметрыМодуля новыйМодуль)
        {
            foreach (var м in Модули)
            {
                if (м.Название.ToUpper().Trim() == новыйМодуль.Название.ToUpper().Trim() && м != редактируемыйМодуль)
                {
                    throw new Exception("Уже существует модуль с именем " + новыйМодуль.Название);
                }
            }
            PropertyInfo[] информацияОбОбъекте = typeof(ПараметрыМодуля).GetProperties();
            foreach (PropertyInfo п in информацияОбОбъекте)
            {
                if (п.GetSetMethod() != null)
                    п.SetValue(редактируемыйМодуль, п.GetValue(новыйМодуль, null), null);
            }
        }

        /// <summary>
        /// Writes
        /// &lt;Версия&gt;&lt;Основная&gt;major.minor&lt;/Основная&gt;&lt;Дополнительная/&gt;&lt;/Версия&gt;
        /// with a UTF-8 declaration to a new temp file and returns its path. The caller deletes it.
        /// </summary>
        private string СформироватьФайлВерсии(ПараметрыМодуля модуль)
        {
            XmlDocument xd = new XmlDocument();

            XmlElement xpВерсия = xd.CreateElement("Версия");
            xd.AppendChild(xpВерсия);

            XmlDeclaration объявление = xd.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            // The declaration has to come before the root element, so it is inserted ahead of the
            // element already appended.
            xd.InsertBefore(объявление, xpВерсия);

            XmlElement xpОсновная = xd.CreateElement("Основная");
            xpОсновная.InnerText = модуль.СтаршаяВерсия + "." + модуль.МладшаяВерсия;
            xpВерсия.AppendChild(xpОсновная);

            XmlElement xpДополнительная = xd.CreateElement("Дополнительная");
            xpДополнительная.InnerText = String.Empty;
            xpВерсия.AppendChild(xpДополнительная);

            string файлСВерсией = Path.GetTempFileName();

            xd.Save(файлСВерсией);

            return файлСВерсией;
        }
    }
}
