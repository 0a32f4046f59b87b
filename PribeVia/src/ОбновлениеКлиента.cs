/*
 * Installs an update archive into a client folder and brings the Oracle schema in line with it.
 * The two-path ОбновитьСхему loads the archive into the shared обновление field. The one-path
 * overload turns Приложение.zalnovel into an open connection and a РабочаяСхема. The
 * three-argument overload then cleans the folder, unpacks, asks the restriction check, optionally
 * runs the client executable to rebuild the structure, and pours the schema, reporting progress
 * through ПриИзмененииЭтапаОбновленияБД to a progress form that lives for one call. Structure
 * errors are gathered into ОшибкиОбновления and ФайлЛогОшибок before the typed exception is
 * thrown, so callers can read them in their catch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.IO;
using Оракл = Oracle.DataAccess.Client;

namespace PribeVia
{
    public class ОбновлениеКлиента
    {
        /// <summary>
        /// Read after catching ОшибкаПриОбновленииСтруктурыБД or ОшибкаПриПостроенииПриложения;
        /// those are thrown without a message, so this list holds the only error text.
        /// </summary>
        public List<String> ОшибкиОбновления { get { return ошибкиОбновления; } }
        public XmlDocument ФайлЛогОшибок { get { return файлЛогОшибок; } }

        /// <summary>
        /// данные is the file count when a stage starts and -1 for each following file, so a
        /// handler can set a range once and then step it.
        /// </summary>
        public delegate void ОбработчикЭтапаОбновленияБД(ЭтапОбновленияБД этап, Int32 данные);
        public event ОбработчикЭтапаОбновленияБД ПриИзмененииЭтапаОбновленияБД;

        /// <summary>
        /// Returning false cancels the server update; with no handler attached the update is
        /// cancelled as well.
        /// </summary>
        public delegate Boolean ОбработчикПроверкиВозможностиОбновления(String ПутьККлиенту, Оракл.OracleConnection соединение, PribeVia.БазовыеКлассы.РабочаяСхема обновляемаяСхема);
        public event ОбработчикПроверкиВозможностиОбновления ПриПроверкеВозможностиОбновления;

        XmlDocument файлЛогОшибок;
        /// <summary>
        /// Replaced by a new list on each ОбновитьСтруктуруБД run, so it holds only that run's
        /// messages.
        /// </summary>
        List<String> ошибкиОбновления = new List<String>();

        /// <summary>
        /// Null means no archive: the schema keeps its application name, no files are cleaned or
        /// unpacked, and the structure update always runs.
        /// </summary>
        БазовыеКлассы.Обновление обновление;

        /// <summary>
        /// Текущий устанавливаемый архив обновления
        /// </summary>
        public БазовыеКлассы.Обновление Обновление { get { return обновление; } set { обновление = value; } }

        /// <summary>
        /// Bound on construction, so each instance starts with one check handler; the event's
        /// Boolean result comes from the last handler added.
        /// </summary>
        public ОбновлениеКлиента()
        {
            // Возможность обновления решают условия setup.xml из папки клиента
            ПриПроверкеВозможностиОбновления += Ограничения.ПроксиМенеджерПроверкиОграничений.ПроверитьВозможностьОбновления;
        }

        /// <summary>
        /// Обновление структуры БД запуском клиентского приложения
        /// </summary>
        /// <param name="ПутьККлиенту">Путь к каталогу клиента</param>
        public void ОбновитьСтруктуруБД(String ПутьККлиенту)
        {
            ошибкиОбновления = new List<String>();

            //Запуск обновления структуры
            Process процессОбновления = new Process();

            // StartInfo.WorkingDirectory stays empty, so the client starts in the current
            // directory; this makes that the client folder, and the change remains for the rest of
            // this process.
            Directory.SetCurrentDirectory(ПутьККлиенту);
            процессОбновления.StartInfo.FileName = Path.Combine(ПутьККлиенту, "БарсКлиент.exe");

            // GetTempFileName creates an empty file whose path is handed to the client, which
            // writes its XML log there.
            String файлЛога = Path.GetTempFileName();
            // In developer mode the arguments become /РежимРазработчика /Обновление:"<temp path>";
            // otherwise only the second switch is passed.
            процессОбновления.StartInfo.Arguments = (ФормаУправлениеСхемами.ЗапускВРежимеРазработчик ? "/РежимРазработчика " : "") +
                                                    "/Обновление:\"" + файлЛога + "\"";
            процессОбновления.Start();
            // Blocks the calling thread until the client exits, since the log and ExitCode are
            // only complete then.
            процессОбновления.WaitForExit();

            файлЛогОшибок = new XmlDocument();
            // Load throws if the client left the file empty or not well-formed XML.
            файлЛогОшибок.Load(файлЛога);
            File.Delete(файлЛога);

            // An Обновление root means the build passed; then only exit code 1 counts as failure,
            // and any other code returns normally.
            if (файлЛогОшибок.DocumentElement.Name == "Обновление")
            {
                if (процессОбновления.ExitCode == 1)
                {
                    // Each matched element's InnerText becomes one list entry; the exception is
                    // thrown even when nothing matches.
                    XmlNodeList ошибки = файлЛогОшибок.SelectNodes("/Обновление/Ошибки");

                    foreach (XmlNode ошибка in ошибки)
                    {
                        ошибкиОбновления.Add(ошибка.InnerText);
                    }

                    throw new ОшибкаПриОбновленииСтруктурыБД();
                }
            }
            else
            {
                // Any other root is read as a build log, and the build exception is thrown
                // whatever the exit code or number of Ошибка nodes.
                XmlNodeList ошибки = файлЛогОшибок.SelectNodes("/Компиляция/Ошибка");

                foreach (XmlNode ошибка in ошибки)
                {
                    ошибкиОбновления.Add(ошибка.InnerText);
                }

                throw new ОшибкаПриПостроенииПриложения();
            }
        }   

        public void ОбновитьСхему(String ПутьККлиенту, String ПутьКФайлуОбновления)
        {
            //Подготовка к обновлению
            обновление = new БазовыеКлассы.Обновление(ПутьКФайлуОбновления);
            // Both run before the overload below, so anything they throw stops the call before the
            // client folder is cleaned or unpacked.
            обновление.ОбновитьСписокМодулей(ПутьККлиенту);
            обновление.ПроверитьВерсии();

            ОбновитьСхему(ПутьККлиенту);
        }

        /// <summary>
        /// Without Обновление the schema is named after the application in Приложение.zalnovel.
        /// Connection settings come from Приложение.zalnovel in the client folder.
        /// </summary>
        public void ОбновитьСхему(String ПутьККлиенту)
        {
            //Подключение
            Zalnovel.DormeRix настройкиПриложения = new Zalnovel.DormeRix(Path.Combine(ПутьККлиенту, "Приложение.zalnovel"));
            // Opened here; the using below disposes it once the three-argument overload returns or
            // throws.
            Оракл.OracleConnection соединение = new Оракл.OracleConnection(настройкиПриложения.СтрокаСоединения);
            соединение.Open();

            //Входные данные для обновления схемы
            БазовыеКлассы.РабочаяСхема обновляемаяСхема = new БазовыеКлассы.РабочаяСхема();
            обновляемаяСхема.ПапкаСИсходниками = Path.Combine(ПутьККлиенту, "Сервер\\ИсходныеТексты\\");
            // The обновление field may hold an archive from an earlier call or the Обновление
            // setter, and its name then wins over the application name.
            обновляемаяСхема.Название = обновление != null ? обновление.Название : настройкиПриложения.Дизайнер.НазваниеПриложения;
            обновляемаяСхема.Схема = настройкиПриложения.Подключение.ИмяПользователя;
            обновляемаяСхема.Пароль = настройкиПриложения.Подключение.Пароль;
            Int32 номерПорта;
            // Port is text in the settings: "1521" gives 1521, while an empty or non-numeric value
            // falls back to ПортПоУмолчанию.
            if (Int32.TryParse(настройкиПриложения.Подключение.Порт, out номерПорта))
            {
                обновляемаяСхема.Port = номерПорта;
            }
            else обновляемаяСхема.Port = БазовыеКлассы.РабочаяСхема.ПортПоУмолчанию;
            обновляемаяСхема.Хост = настройкиПриложения.Подключение.Сервер;
            обновляемаяСхема.БД = настройкиПриложения.Подключение.БД;

            using (соединение)
                ОбновитьСхему(ПутьККлиенту, соединение, обновляемаяСхема);
        }

        public void ОбновитьСхему(String ПутьККлиенту, Оракл.OracleConnection соединение, БазовыеКлассы.РабочаяСхема обновляемаяСхема)
        {
            // Created before try so finally can always close it; Show is non-modal and the work
            // runs on the same thread, hence the Refresh calls before each stage report.
            ФормаИндикатораОбновления формаИндикатора = new ФормаИндикатораОбновления();
            try
            {
                формаИндикатора.Show();

                //Обновление структуры и удаление объектов, которые больше не нужны
                Boolean обновлениеСхемыБД = true;

                if (обновление != null)
                {
                    ПриИзмененииЭтапаОбновленияБД += формаИндикатора.установкаОбновления_ПриИзмененииЭтапаОбновленияБД;

                    // Runs before unpacking, so deletions hit only files already in the folder,
                    // not the ones the archive is about to write.
                    ПодготовитьКаталогКлиентскойЧасти(ПутьККлиенту);

                    //Распаковка
                    обновление.АрхивОбновления.ПриСтартеРазархивации += delegate(Int32 КоличествоФайлов)
                    {
                        if (ПриИзмененииЭтапаОбновленияБД != null)
                        {
                            формаИндикатора.Refresh();
                            ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД.Распаковка, КоличествоФайлов);
                        }
                    };
                    обновление.АрхивОбновления.ПриРазархивацииСледующегоФайла += delegate()
                    {
                        if (ПриИзмененииЭтапаОбновленияБД != null)
                        {
                            формаИндикатора.Refresh();
                            ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД.Распаковка, -1);
                        }
                    };

                    формаИндикатора.Refresh();
                    обновление.РаспаковатьФайлы(ПутьККлиенту);

                    if (обновление.Модули != null)
                    {
                        // With a module list, the structure is rebuilt only if at least one module
                        // carries sources; an archive whose modules are all non-source skips the
                        // client run.
                        обновлениеСхемыБД = false;
                        foreach (БазовыеКлассы.Модуль модуль in обновление.Модули)
                        {
                            if (модуль.Исходник)
                            {
                                обновлениеСхемыБД = true;
                                break;
                            }
                        }
                    }
                }

                // On cancel the clean-up runs again and removes the same kinds of files it removed
                // before unpacking (with no archive there was none).
                if (ПриПроверкеВозможностиОбновления == null ||
                    !ПриПроверкеВозможностиОбновления(ПутьККлиенту, соединение, обновляемаяСхема))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Обновление серверной части приложения отменено.", "Обновление схемы",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);                    

                    if (обновление != null) ПодготовитьКаталогКлиентскойЧасти(ПутьККлиенту);
                    return;
                }
            
                if (обновлениеСхемыБД)
                {
                    // Without an archive the form was never subscribed, so stage reports here and
                    // below reach only outside subscribers.
                    if (ПриИзмененииЭтапаОбновленияБД != null)
                    {
                        формаИндикатора.Refresh();
                        ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД.ОбновлениеСтруктуры, -1);
                    }

                    // Its exceptions leave through finally, which closes the form; ФайлЛогОшибок
                    // and ОшибкиОбновления are filled before that.
                    ОбновитьСтруктуруБД(ПутьККлиенту);
                }

                //Обновление схемы
                обновляемаяСхема.ФайлЛогОшибок = ФайлЛогОшибок;

                обновляемаяСхема.ПриНачалеПроливки += delegate(Int32 КоличествоФайлов)
                {
                    if (ПриИзмененииЭтапаОбновленияБД != null)
                    {
                        формаИндикатора.Refresh();
                        ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД.ПроливкаСхемы, КоличествоФайлов);
                    }
                };
                обновляемаяСхема.ПриПроливкеСледующегоФайла += delegate(String ИмяФайла)
                {
                    if (ПриИзмененииЭтапаОбновленияБД != null)
                    {
                        формаИндикатора.Refresh();
                        ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД.ПроливкаСхемы, -1);
                    }
                };
                // Without an archive the schema is poured as a plain Обновление.
                обновляемаяСхема.ПролитьСхему(соединение, ПутьККлиенту, обновление != null ? обновление.ТипОбновления : БазовыеКлассы.ТипОбновления.Обновление);

                DevExpress.XtraEditors.XtraMessageBox.Show("Обновление серверной части приложения успешно завершено.", "Обновление схемы",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                ПриИзмененииЭтапаОбновленияБД -= формаИндикатора.установкаОбновления_ПриИзмененииЭтапаОбновленияБД;
                формаИндикатора.Close();
            }
        }

        /// <summary>
        /// Needs обновление to be set. Each deletion failure becomes a plain Exception naming the
        /// file, and the first one stops the clean-up with earlier files already gone.
        /// </summary>
        private void ПодготовитьКаталогКлиентскойЧасти(String путьККлиенту)
        {
            String форматОшибкиУдаления = "Ошибка удаления файла '{0}'.\n\nВозможно запущен дизайнер отчетных форм или клиентское приложение Web-своды.";
            //удаляем только для дистрибутива
            if (обновление.ТипОбновления == БазовыеКлассы.ТипОбновления.Дистрибутив || обновление.ТипОбновления == БазовыеКлассы.ТипОбновления.Шаблон)
            {
                foreach (String имяФайла in Directory.GetFiles(путьККлиенту, "*.dll", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        File.Delete(имяФайла);
                    }
                    catch
                    {
                        throw new Exception(String.Format(форматОшибкиУдаления, имяФайла));
                    }
                }

                foreach (String имяФайла in Directory.GetFiles(путьККлиенту, "*.exe", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        File.Delete(имяФайла);
                    }
                    catch
                    {
                        throw new Exception(String.Format(форматОшибкиУдаления, имяФайла));
                    }
                }

                foreach (String имяФайла in Directory.GetFiles(путьККлиенту, "*.compiled", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        File.Delete(имяФайла);
                    }
                    catch
                    {
                        throw new Exception(String.Format(форматОшибкиУдаления, имяФайла));
                    }
                }

                // Not wrapped, so a failure here surfaces with its own message.
                if (File.Exists(Path.Combine(путьККлиенту, "setup.xml"))) File.Delete(Path.Combine(путьККлиенту, "setup.xml"));
            }
            else if(обновление.ТипОбновления != БазовыеКлассы.ТипОбновления.Шаблон)
            {
                if (!File.Exists(Path.Combine(путьККлиенту, "БарсКлиент.exe")))
                {
                    throw new Exception("Обновление можно установить только для рабочего клиента.");
                }
            }

            // Runs for every archive type, whichever branch above was taken.
            УдалитьКаталогAddInLib(путьККлиенту);

            // A plain update (Обновление) also loses its sources; HotFix and Шаблон keep them. Only
            // files are deleted, and the folders remain.
            if (обновление.ТипОбновления == БазовыеКлассы.ТипОбновления.Дистрибутив || обновление.ТипОбновления == БазовыеКлассы.ТипОбновления.Обновление)
            {
                //удаление всег исходных кодов
                foreach (БазовыеКлассы.Модуль модуль in обновление.Модули)
                {
                    if (модуль.Исходник)
                    {
                        // For a module named M this is <client>\Сервер\ИсходныеТексты\M; a missing
                        // folder is skipped, and all nested files are deleted.
                        String имяПапки = Path.Combine(путьККлиенту, "Сервер\\ИсходныеТексты\\" + модуль.Название);
                        if (!Directory.Exists(имяПапки))
                        {
                            continue;
                        }
                        foreach (String имяФайла in Directory.GetFiles(имяПапки, "*", SearchOption.AllDirectories))
                        {
                            try
                            {
                                File.Delete(имяФайла);
                            }
                            catch
                            {
                                throw new Exception(String.Format(форматОшибкиУдаления, имяФайла));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive delete of the whole AddInLib folder; its absence is not an error.
        /// </summary>
        private static void УдалитьКаталогAddInLib(String путьККлиенту)
        {
            String путь = Path.Combine(путьККлиенту, "AddInLib");
            if (Directory.Exists(путь))
            {
                Directory.Delete(путь, true);
            }
        }
    }
}
