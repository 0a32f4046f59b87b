/*
 * Registers an Oracle working schema in the belvinix.belvinix_registry table, creates or updates
 * its database user, uploads program files and component archives into the schema's
 * BELVINIX_SOURCE table as blobs, and can drop every object the schema owns. An upload starts in
 * ПролитьСхему: it checks the source folder, makes sure the table exists and reads the component
 * list from ФайлЛогОшибок. ВыложитьНаСерверИсходники then collects file descriptions through
 * ПолучитьСписокДоступныхФайлов, keeps one entry per server path, deletes the old rows and inserts
 * one row per file. Progress goes out through three events, and messages reach only subscribed
 * listeners. Сохранить saves the user first, then refreshes host and instance from v$instance, and
 * then writes the registry row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using System.Data;
using System.Xml;
using System.IO;
using System.Data.Common;
using System.Diagnostics;

namespace PribeVia.БазовыеКлассы
{
    /// <summary>
    /// Holds one registry entry: its connection details, schema credentials and the settings for
    /// uploading sources. Every property is a plain read/write wrapper over its field, and nothing
    /// is validated on assignment.
    /// </summary>
    public class РабочаяСхема
    {
        /// <summary>
        /// Used by the constructor and as the fallback port when the server query in
        /// ОбновитьИнформациюОСервере fails.
        /// </summary>
        internal const int ПортПоУмолчанию = 1521;
        public delegate void ОбработчикВыводаСообщения(string ТекстСообщения);
        public delegate void ОбработчикНачалоПроливки(int КоличествоФайлов);
        public delegate void ОбработчикПроливкиСледующегоФайла(string ИмяФайла);
        /// <summary>
        /// Stays -1 until Сохранить with НоваяЗапись assigns the next registry id. Удалить and the
        /// update branch of Сохранить both match rows by this value.
        /// </summary>
        private int id;
        private string название;
        private string описание;
        private string бд;
        private string хост;
        private int port;
        private string схема;
        private string пароль;
        private string папкаСИсходниками;
        private string проект;
        private bool использоватьСерверАутентификации;
        /// <summary>
        /// Its ВерсияКомпоненты elements list the components to upload. When it is null, only the
        /// files of the main source folder are uploaded.
        /// </summary>
        private XmlDocument файлЛогОшибок;
        /// <summary>
        /// Passed to the user object as НеИзменятьПользователяORACLE when Сохранить runs.
        /// </summary>
        private Boolean пользовательСУБДФиксирован;

        /// <summary>
        /// Leaves хост, пароль, проект and the source folder null, so they must be set before
        /// Сохранить or an upload uses them.
        /// </summary>
        public РабочаяСхема()
        {
            id = -1;
            название = "";
            описание = "";
            бд = "";
            port = ПортПоУмолчанию;
            схема = "";
        }

        public string Название { get { return название; } set { название = value; } }
        public int ID { get { return id; } set { id = value; } }
        public string Описание { get { return описание; }set { описание = value; } }
        public string БД { get { return бд; } set { бд = value; } }
        public string Хост { get { return хост; } set { хост = value; } }
        public int Port { get { return port; } set { port = value; } }
        public string Схема { get { return схема; } set { схема = value; } }
        public Boolean ИспользоватьСерверАутентификации { get { return использоватьСерверАутентификации; } set { использоватьСерверАутентификации = value; } }
        public string Проект { get { return проект; } set { проект = value; } }
        public string Пароль { get { return пароль; } set { пароль = value; } }
        public string ПапкаСИсходниками { get { return папкаСИсходниками; } set { папкаСИсходниками = value; } }
        public XmlDocument ФайлЛогОшибок { get { return файлЛогОшибок; } set { файлЛогОшибок = value; } }
		public Boolean ПользовательСУБДФиксирован { get { return пользовательСУБДФиксирован; } set { пользовательСУБДФиксирован = value; } }
        internal List<ИнформацияОбКомпоненте> СписокКомпонентов { get; set; }
        /// <summary>
        /// Removes only the registry row with this id; the database user and the schema's objects
        /// stay. With the default id of -1 the statement targets rows whose id is -1.
        /// </summary>
        public void Удалить(OracleConnection соединение)
        {

            using (OracleCommand cmd = соединение.CreateCommand())
            {

                cmd.CommandText = "delete from belvinix.belvinix_registry where id=" + this.id.ToString();
                cmd.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// Raised through ВывестиСообщение for every progress or error message during an upload.
        /// </summary>
        public event ОбработчикВыводаСообщения ПриВыводеСообщения;

        /// <summary>
        /// Указывает о готовности к выполнению проливке файлов.
        /// </summary>
        public event ОбработчикНачалоПроливки ПриНачалеПроливки;

        /// <summary>
        /// Указывает по приходу каждого файла.
        /// </summary>
        public event ОбработчикПроливкиСледующегоФайла ПриПроливкеСледующегоФайла;

        /// <summary>
        /// Uses Дистрибутив, so only rows whose paths are uploaded again are replaced and all other
        /// rows in BELVINIX_SOURCE stay.
        /// </summary>
        public bool ПролитьСхему(OracleConnection соединение, string путьКИсходникам)
        {
            return ПролитьСхему(соединение, путьКИсходникам, ТипОбновления.Дистрибутив);
        }
        
        /// <summary>
        /// Returns true on success and never returns false; any failure is reported to listeners
        /// and rethrown. An empty схема throws before any SQL runs.
        /// </summary>
        public bool ПролитьСхему(OracleConnection соединение,string путьКИсходникам,ТипОбновления типОбновления)
        {
            using (OracleCommand cmd = соединение.CreateCommand())
            {
                if (String.IsNullOrEmpty(схема))
                {
                    throw new Exception("Не правильный формат данных!");
                }
                try
                {
                    // Проверка наличия БарсКлиента
                    if (!File.Exists(System.IO.Path.Combine(путьКИсходникам, "БарсКлиент.exe")))
                    {
                        ВывестиСообщение("Ошибка в каталоге с обновлением не найден файл БарсКлиент.exe...");
                        throw new Exception("В каталоге с обновлением не найден файл БарсКлиент.exe...");
                    }

                    ВывестиСообщение("---------------------------------------------------------------------------");
                    ВывестиСообщение("Обновление прикладных объектов проекта...");
                    ВывестиСообщение("---------------------------------------------------------------------------");
                    // Oracle stores unquoted owner names in upper case, so the bound owner is
                    // upper-cased to match all_tables.
                    cmd.CommandText = "select t.table_name from all_tables t where t.table_name='BELVINIX_SOURCE' and t.owner=:owner";
                    cmd.Parameters.Add("owner", схема.ToUpper());
                    using (OracleDataReader dr = cmd.ExecuteReader())
                    {
                        ВывестиСообщение("Проверка системных таблиц");
                        if (!dr.HasRows)
                        {
                            // The command is reused, so the owner bind is cleared before the
                            // create statement, which takes no parameters.
                            cmd.Parameters.Clear();
                            // One row per uploaded file: its server-side path, its contents as a
                            // blob and its version string.
                            cmd.CommandText = "create table " + схема + ".BELVINIX_SOURCE(file_path varchar2(2000),file_source blob,file_version varchar2(255))";
                            cmd.ExecuteNonQuery();
                            ВывестиСообщение("Создана таблица belvinix_source");
                        } else
                        {
                            cmd.Parameters.Clear();
                            ВывестиСообщение("Ok");
                        }
                    }

                    
                    ВывестиСообщение("Обновление файлов");
                    List<ИнформацияОбКомпоненте> Компоненты = new List<ИнформацияОбКомпоненте>();
                    if (файлЛогОшибок != null)
                    {
                        // The XPath matches ВерсияКомпоненты elements at any depth. Each element
                        // gives the component's SHA1 version, its name and its local folder; a
                        // missing attribute yields an empty string.
                        foreach (XmlNode xmlНаборКомпонентов in файлЛогОшибок.SelectNodes("//ВерсияКомпоненты"))
                        {
                            ИнформацияОбКомпоненте Компонент = new ИнформацияОбКомпоненте();
                            Компонент.Версия = (xmlНаборКомпонентов as XmlElement).GetAttribute("SHA1");
                            Компонент.Имя = (xmlНаборКомпонентов as XmlElement).GetAttribute("Компонент");
                            Компонент.Путь = (xmlНаборКомпонентов as XmlElement).GetAttribute("ПапкаРасположения");
                            Компоненты.Add(Компонент);
                        }
                    }
                    // Дистрибутив and HotFix delete only the rows for paths being uploaded. Every
                    // other update type empties the whole table first.
                    if (типОбновления == ТипОбновления.Дистрибутив || типОбновления == ТипОбновления.HotFix)
                    {
                        ВыложитьНаСерверИсходники(соединение, путьКИсходникам,Компоненты,false);
                    }
                    else
                    {
                        ВыложитьНаСерверИсходники(соединение, путьКИсходникам, Компоненты);
                    }
                    ВывестиСообщение("Все файлы на сервере обновлены...");
                        
                }
                catch (Exception ex)
                {
                    // The message goes to listeners before the exception propagates, so a UI sees
                    // the reason even if the caller does not catch it.
                    this.ВывестиСообщение(ex.Message);
                    throw ex;
                }
            }
            return true;
        }

        /// <summary>
        /// With no subscribers the message is silently dropped.
        /// </summary>
        private void ВывестиСообщение(string Сообщение)
        {
            if (ПриВыводеСообщения != null) ПриВыводеСообщения(Сообщение);
        }
        
        /// <summary>
        /// Класс описывает информацию об исходниках.
        /// </summary>
        internal class ИнформацияОбИсходниках
        {
            public string Путь;
            public string ПутьНаСервере;
            public string Версия;
        }

        /// <summary>
        ///  Класс описывает информацию о компоненте.
        /// </summary>
        internal class ИнформацияОбКомпоненте
        {
            public string Имя;
            public string Путь;
            public string Версия;
        }

        internal List<ИнформацияОбИсходниках> ПолучитьСписокДоступныхФайлов(string root,string БазовыйКаталог,string ВерсияКомпоненты)
        {
            List<ИнформацияОбИсходниках> Результат = new List<ИнформацияОбИсходниках>();
            // A missing folder throws, which aborts the whole upload in ВыложитьНаСерверИсходники.
            if (!Directory.Exists(root)) throw new Exception("Не найден путь " + root);

            string[] allProgrammFiles;
            if (String.IsNullOrEmpty(БазовыйКаталог))
            {
                // Если есть файл описания целости и достоверности 
                ПараметрыОбновления ПараметрыОбновления = ПараметрыОбновления.ЗагрузитьПараметрыОбновления(root);
                // Without an update-parameters file, a fixed set of extensions is used: exe, dll,
                // compiled, cfg and chr.
                if (ПараметрыОбновления == null)
                {
                    string[] exeProgrammFiles = System.IO.Directory.GetFiles(root, "*.exe");
                    string[] dllProgrammFiles = System.IO.Directory.GetFiles(root, "*.dll");
                    string[] compiledProgrammFiles = System.IO.Directory.GetFiles(root, "*.compiled");
                    string[] configProgrammFiles = System.IO.Directory.GetFiles(root, "*.cfg");
                    string[] stringProgrammFiles = System.IO.Directory.GetFiles(root, "*.chr");

                    // The five lists are concatenated in extension order, each copied at the
                    // running sum of the previous lengths.
                    allProgrammFiles = new string[exeProgrammFiles.Length + dllProgrammFiles.Length + compiledProgrammFiles.Length + configProgrammFiles.Length + stringProgrammFiles.Length];
                    exeProgrammFiles.CopyTo(allProgrammFiles, 0);
                    dllProgrammFiles.CopyTo(allProgrammFiles, exeProgrammFiles.Length);
                    compiledProgrammFiles.CopyTo(allProgrammFiles, exeProgrammFiles.Length + dllProgrammFiles.Length);
                    configProgrammFiles.CopyTo(allProgrammFiles, exeProgrammFiles.Length + dllProgrammFiles.Length + compiledProgrammFiles.Length);
                    stringProgrammFiles.CopyTo(allProgrammFiles, exeProgrammFiles.Length + dllProgrammFiles.Length + compiledProgrammFiles.Length + configProgrammFiles.Length);
                }
                else
                {
                    List<string> allTempFiles = new List<string>();

                    foreach (string Маска in ПараметрыОбновления.МаскиФайлов)
                    {
                        try
                        {
                            // A mask that makes GetFiles throw is skipped, and the remaining masks
                            // still contribute files.
                            allTempFiles.AddRange(System.IO.Directory.GetFiles(root, Маска));
                        }
                        catch { }
                    }
                    allProgrammFiles = allTempFiles.ToArray();
                }
                ПараметрыОбновления.УдалитьФайлПараметровОбновления(root);
            }
            else
            {
                allProgrammFiles = System.IO.Directory.GetFiles(root, "*", System.IO.SearchOption.AllDirectories);
            }

            if (!String.IsNullOrEmpty(БазовыйКаталог))
            {
                ИнформацияОбИсходниках ВерсияСервера = new ИнформацияОбИсходниках();
                // The marker is added first. Its version is the component's SHA1 attribute, and
                // its local file must exist under root, because the upload throws on any missing
                // file.
                ВерсияСервера.ПутьНаСервере = БазовыйКаталог + "\\Версия.Zalnovel";
                ВерсияСервера.Путь = Path.Combine(root, "Версия.Zalnovel");
                ВерсияСервера.Версия = ВерсияКомпоненты;
                Результат.Add(ВерсияСервера);
            }
            // Создаём архив.
            Zalnovel.Архиватор.БарсАрхив БарсАрхив = new Zalnovel.Архиватор.БарсАрхив();
            foreach (string ИмяФайла in allProgrammFiles)
            {
                // The version marker and the parameters file are never uploaded as ordinary files.
                // Names are compared upper-cased, so case does not matter.
                if (Path.GetFileName(ИмяФайла).ToUpper() == "ВЕРСИЯ.ZALNOVEL" || Path.GetFileName(ИмяФайла).ToUpper() == ПараметрыОбновления.ИмяФайлаПараметровОбновления.ToUpper()) continue;
                if (!String.IsNullOrEmpty(БазовыйКаталог))
                {
                    // Strips root plus one separator; for example, root C:\c and file
                    // C:\c\bin\x.dll give bin\x.dll inside the archive. This relies on root having
                    // no trailing separator.
                    string ОтносительныйПуть = ИмяФайла.Substring(root.Length + 1);
                    // Добавляем в архив.
                    БарсАрхив.ДобавитьФайл(ОтносительныйПуть, ИмяФайла);
                }
                else
                {
                    ИнформацияОбИсходниках ФайлОписание = new ИнформацияОбИсходниках();
                    // FileVersion is null for files without a version resource, and that null is
                    // stored as the version.
                    ФайлОписание.Версия = System.Diagnostics.FileVersionInfo.GetVersionInfo(ИмяФайла).FileVersion;
                    ФайлОписание.Путь = ИмяФайла;
                    // БазовыйКаталог is empty in this branch, so the server path is just the
                    // remainder after root, which keeps the leading separator.
                    ФайлОписание.ПутьНаСервере = БазовыйКаталог + (ИмяФайла.Remove(0, root.Length));
                    Результат.Add(ФайлОписание);
                }
            }
            // Упаковываем косолидированный архив
            if (!String.IsNullOrEmpty(БазовыйКаталог))
            {
                Zalnovel.Архиватор.УпаковатьБарсАрхив УпаковкаАрхива = new Zalnovel.Архиватор.УпаковатьБарсАрхив();
                // папка, внутри которой упаковывается архив
                DirectoryInfo info_folder_source = new DirectoryInfo(root);
                // Собираем архив главных компонент
        
                string СобранныйАрхив = string.Format("{0}\\{1}.bp2", info_folder_source.Parent.FullName,info_folder_source.Name);
                УпаковкаАрхива.Упаковать(СобранныйАрхив, БарсАрхив, Zalnovel.Архиватор.Константы.Алгоритм.ДвоичныйАлгоритм);
                ИнформацияОбИсходниках ФайлОписание = new ИнформацияОбИсходниках();
                ФайлОписание.Версия = System.Diagnostics.FileVersionInfo.GetVersionInfo(СобранныйАрхив).FileVersion;
                ФайлОписание.Путь = СобранныйАрхив;
                ФайлОписание.ПутьНаСервере = БазовыйКаталог + (СобранныйАрхив.Remove(0, root.Length));
                Результат.Add(ФайлОписание);
            }
            return Результат;
        }

        /// <summary>
        /// This overload empties BELVINIX_SOURCE before inserting.
        /// </summary>
        private void ВыложитьНаСерверИсходники(OracleConnection соединение, string путьКИсходникам, List<ИнформацияОбКомпоненте> Компоненты)
        {
            ВыложитьНаСерверИсходники(соединение, путьКИсходникам, Компоненты, true);
        }

        /// <summary>
        /// The first entry for each server path wins. Main-folder files are collected before
        /// component entries, so they take precedence over a component entry with the same path.
        /// Keys are compared case-sensitively with the default string comparer.
        /// </summary>
        private List<ИнформацияОбИсходниках> ИсключитьПовторяющиесяФайлы(IEnumerable<ИнформацияОбИсходниках> исходники)
        {
            Dictionary<string,ИнформацияОбИсходниках> Результат = new Dictionary<string,ИнформацияОбИсходниках>();
            foreach (ИнформацияОбИсходниках f in исходники)
            {
                if (!Результат.ContainsKey(f.ПутьНаСервере))
                {
                    Результат.Add(f.ПутьНаСервере, f);
                }
            }

            return new List<ИнформацияОбИсходниках>(Результат.Values);
        }

        /// <summary>
        /// Collects the main folder and every component, removes duplicates, deletes old rows (all
        /// of them or only the matching ones), then inserts each file as a blob while raising the
        /// start and per-file events.
        /// </summary>
        private void ВыложитьНаСерверИсходники(OracleConnection соединение, string путьКИсходникам, List<ИнформацияОбКомпоненте> Компоненты,bool очиститьBARS_SOURCE)
        {

            List<ИнформацияОбИсходниках> Исходники = new List<ИнформацияОбИсходниках>();
            // Выгружаем текущий каталог с исполняемыми файлами.
            Исходники.AddRange(ПолучитьСписокДоступныхФайлов(путьКИсходникам, String.Empty, String.Empty));
            foreach (ИнформацияОбКомпоненте Компонент in Компоненты)
            {
                // Each component's files land under \Сервер\ИсходныеТексты\ followed by the
                // component name on the server.
                Исходники.AddRange(ПолучитьСписокДоступныхФайлов(Компонент.Путь,@"\Сервер\ИсходныеТексты\" + Компонент.Имя,Компонент.Версия));
            }
            // Все исходники собраны
            if (Исходники.Count != 0)
            {
                // Убираем повторяющиеся исходники
                Исходники = ИсключитьПовторяющиесяФайлы(Исходники);
                // Загружаем на сервер
                using (OracleCommand loadfilecmdd = соединение.CreateCommand())
                {
                    // Removes every row, including files not part of this upload.
                    if (очиститьBARS_SOURCE)
                    {
                        loadfilecmdd.CommandText = "delete from " + Схема + ".BELVINIX_SOURCE ";
                        loadfilecmdd.ExecuteNonQuery();
                    }
                    else
                    {
						if (Исходники.Count == 0)
                        {
                            throw new Exception("Коллекция \"исходники\" не может быть пустой...");
                        }
                       // Builds one delete with a bind per file, such as "where FILE_PATH = :p0 or
                       // FILE_PATH = :p1 or FILE_PATH = :p2" for three files.
                       StringBuilder strb = new StringBuilder();
                       strb.Append("delete from "); 
                       strb.Append(Схема); 
                       strb.Append(".BELVINIX_SOURCE ");
                       strb.Append("where ");
                       bool isFirst = true;
                       int номерПараметра = 0;
                        foreach (ИнформацияОбИсходниках file in Исходники)
                        {
                            if (!isFirst)
                            {
                                strb.Append("or ");
                            }
                            else
                            {
                                isFirst = false;
                            }
                            strb.Append("FILE_PATH = :p");
                            strb.Append(номерПараметра);
                            strb.Append(" ");
                            loadfilecmdd.Parameters.Add("p" + номерПараметра, file.ПутьНаСервере);
                            номерПараметра++;
                        }
						
                        loadfilecmdd.CommandText = strb.ToString();
                        loadfilecmdd.ExecuteNonQuery();
                        // Clears the delete binds so that the insert below starts with only its
                        // own three parameters.
                        loadfilecmdd.Parameters.Clear();
                    }
                    // A single insert command is reused; only the parameter values change for each
                    // file.
                    loadfilecmdd.CommandText = "insert into " + Схема + ".BELVINIX_SOURCE(file_path,file_source,file_version) values (:file_path,:file_source,:file_version) ";
                    using (OracleParameter path_file = new OracleParameter("file_path", OracleDbType.Varchar2, ParameterDirection.Input))
                    {
                        OracleParameter source_file = new OracleParameter("file_source", OracleDbType.Blob, ParameterDirection.Input);
                        OracleParameter version_file = new OracleParameter("file_version", OracleDbType.Varchar2, ParameterDirection.Input);
                        loadfilecmdd.Parameters.Add(path_file);
                        loadfilecmdd.Parameters.Add(source_file);
                        loadfilecmdd.Parameters.Add(version_file);

                        ВывестиСообщение("Всего файлов " + Исходники.Count.ToString());
                        // The count reported here is taken after duplicates are removed, so it
                        // matches the number of per-file events raised below.
                        if (ПриНачалеПроливки != null) ПриНачалеПроливки(Исходники.Count);
                        long размер = 0;
                        int текущийФайл = 0;
                        foreach (ИнформацияОбИсходниках file in Исходники)
                        {
                            path_file.Value = file.ПутьНаСервере;
                            
                            // A missing local file throws mid-loop. Rows inserted earlier in the
                            // loop are not removed by this method.
                            if (!File.Exists(file.Путь))
                            {
                                throw new Exception("Не найден файл " + file.Путь);
                            }
                            version_file.Value = file.Версия;
                            // A temporary blob on the same connection receives the whole file,
                            // read into memory at once, and is bound as the blob parameter for
                            // this one insert.
                            using (OracleBlob blobs = new OracleBlob(соединение))
                            {
                                byte[] buf = File.ReadAllBytes(file.Путь);
                                blobs.Write(buf, 0, buf.Length);
                                размер += buf.Length;
                                source_file.Value = blobs;
                                loadfilecmdd.ExecuteNonQuery();
                            }
                            if (ПриПроливкеСледующегоФайла != null) ПриПроливкеСледующегоФайла(Path.GetFileName(file.Путь));
                            текущийФайл++;
                            
                        }
                        
                        // Integer division truncates; for example, 1536 bytes is reported as 1 Кб.
                        ВывестиСообщение("Ok  Всего загружено " + (размер / 1024).ToString() + " Кб");
                    }
                }
            }
        }        

        /// <summary>
        /// Saves the Oracle user first, then refreshes server information, then inserts or updates
        /// the registry row. The использоватьСерверАутентификации parameter, not the property of
        /// the same name, decides whether the password is stored.
        /// </summary>
        public void Сохранить(Boolean НоваяЗапись, OracleConnection соединение,bool использоватьСерверАутентификации)
        {
            Пользователь User = new Пользователь();
            // The user name is the upper-cased schema, and the same value is written to the
            // registry's username column.
            string ИмяПользователя = this.Схема.ToUpper();
            User.наименование = ИмяПользователя;
            User.пароль = this.Пароль;
			User.НеИзменятьПользователяORACLE = this.ПользовательСУБДФиксирован;
            МенеджерПользователей Пользователи = new МенеджерПользователей(соединение);

            if (НоваяЗапись)
            {
                // An existing user is accepted for a new entry only if ПолучитьСписокПользователей
                // contains its name. In that case it is saved as an existing user; otherwise the
                // method throws before touching the registry.
                if (Пользователи.ПроверитьСуществование(ИмяПользователя))
                {
                    Dictionary<string, Пользователь> СписокПользователей = Пользователи.ПолучитьСписокПользователей();
                    if (!СписокПользователей.ContainsKey(ИмяПользователя))
                     throw new Exception("Указанный пользователь существует");
                     User.Сохранить(false, соединение);
                }
                else
                {
                User.Сохранить(true, соединение);
                }
            }
            else
            {
                User.Сохранить(false, соединение);
            }
			
			// This overwrites any host and instance the caller set with those of the connected
			// server.
			ОбновитьИнформациюОСервере(соединение);
            if (НоваяЗапись)
            {
                using (OracleCommand cmd = соединение.CreateCommand())
                {
                    // The next id is max+1, or 1 on an empty table. Two concurrent saves can read
                    // the same value.
                    cmd.CommandText = "select nvl(max(id),0)+1 from belvinix.belvinix_registry";
                    // The reader is closed explicitly before the same command is reused for the
                    // insert.
                    OracleDataReader Читатель = cmd.ExecuteReader();
                    Читатель.Read();
                    // The number comes back as a decimal and is narrowed to int.
                    ID = (int)Читатель.GetDecimal(0);
                    Читатель.Close();

                    cmd.CommandText = "insert into belvinix.belvinix_registry(id,name,host,port,sid,username,password,project,descr)\n";
                    cmd.CommandText = cmd.CommandText + "values(:id,:name,:host,:port,:sid,:username,:password,:project,:descr)";
                    // Parameters are added in the order of the placeholders. The command does not
                    // set BindByName, so ODP.NET binds them by position.
                    cmd.Parameters.Add("id", ID);
                    cmd.Parameters.Add("name", this.Название);
                    cmd.Parameters.Add("host", this.Хост);
                    cmd.Parameters.Add("port", this.Port);
                    cmd.Parameters.Add("sid", this.БД);
                    cmd.Parameters.Add("username", ИмяПользователя);
                    // With server authentication an empty password is stored in the registry
                    // instead of the schema password.
                    if (использоватьСерверАутентификации)
                    {
                        cmd.Parameters.Add("password", "");
                    }
                    else
                    {
                        cmd.Parameters.Add("password", this.Пароль);
                    }
                    cmd.Parameters.Add("project", this.Проект);
                    cmd.Parameters.Add("descr", this.Описание);
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                using (OracleCommand cmd = соединение.CreateCommand())
                {
                    // The id bind is added last to match its position at the end of the statement,
                    // because binding is positional here too.
                    cmd.CommandText = "update belvinix.belvinix_registry set name=:name,host=:host,port=:port,sid=:sid\n";
                    cmd.CommandText = cmd.CommandText + ",username=:username,password=:password,project=:project,descr=:descr\n where id=:id";
                    cmd.Parameters.Add("name", this.Название);
                    cmd.Parameters.Add("host", this.Хост);
                    cmd.Parameters.Add("port", this.Port);
                    cmd.Parameters.Add("sid", this.БД);
                    cmd.Parameters.Add("username", ИмяПользователя);
                    if (использоватьСерверАутентификации)
                    {
                        cmd.Parameters.Add("password", "");
                    }
                    else
                    {
                        cmd.Parameters.Add("password", this.Пароль);
                    }
                    cmd.Parameters.Add("project", this.Проект);
                    cmd.Parameters.Add("descr", this.Описание);
                    cmd.Parameters.Add("id", this.ID);
                    cmd.ExecuteNonQuery();
                }
                
            }
        }
        /// <summary>
        /// Drops every object the schema owns except indexes, triggers and LOBs, which go along
        /// with their tables, and package and type bodies, which go along with their specifications.
        /// A temporary procedure inside the schema runs the drops with the
        /// schema's own rights, and it is dropped afterwards. Any failing drop aborts the run and
        /// leaves the procedure in place.
        /// </summary>
        public void ОчиститьСхему(OracleConnection Соединение)
        {
            using(OracleCommand cmd = Соединение.CreateCommand())
            {
                // The decode appends CASCADE CONSTRAINTS PURGE for tables, FORCE for indexes and
                // FORCE for types. The CLEAR_USER name is excluded so that the procedure does not
                // drop itself mid-loop.
                cmd.CommandText = "create or replace procedure " + this.Схема.ToUpper() + ".clear_user\r\nas\r\nbegin\r\nfor c in (select 'drop ' || object_type || ' ' || object_name ||\r\n               decode(object_type, 'TABLE', ' CASCADE CONSTRAINTS PURGE', 'INDEX', ' FORCE', 'TYPE', ' FORCE') as ddd\r\n               from user_objects where not object_name = 'CLEAR_USER' and\r\n                                       object_type not in ('INDEX', 'TRIGGER', 'LOB', 'PACKAGE BODY', 'TYPE BODY')) loop\r\n  begin\r\n      execute immediate c.ddd;\r\n--    exception\r\n--        when others then\r\n--            null;\r\n  end;\r\nend loop;\r\nend clear_user;";
                // Carriage returns are stripped so the stored PL/SQL text contains only line
                // feeds.
                cmd.CommandText = cmd.CommandText.Replace("\r", "");
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                // Called by its schema-qualified name as a stored procedure with no parameters.
                cmd.CommandText = this.Схема.ToUpper() + ".clear_user";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
				cmd.CommandText = "drop procedure " + this.Схема.ToUpper() + ".clear_user";
				cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the instance name and host from v$instance; the caller's port stays. If that query
        /// fails, the values fall back to port 1521, instance "xe" and host "localhost".
        /// </summary>
        private void ОбновитьИнформациюОСервере(OracleConnection соединение)
        {
            try
            {
                using (OracleCommand cmd = соединение.CreateCommand())
                {
                    // Reading v$instance needs privileges the connecting user may lack; any
                    // failure falls through to the catch with fixed values.
                    cmd.CommandText = "select i.INSTANCE_NAME,i.HOST_NAME from v$instance i";
                    using (OracleDataReader drServerData = cmd.ExecuteReader())
                    {
                        // The result of Read is not checked; v$instance returns a row for the
                        // connected instance.
                        drServerData.Read();
                        this.БД = drServerData.GetString(0);
                        this.Хост = drServerData.GetString(1);
                        drServerData.Close();
                    }
                }
            }
            catch (Exception)
            {
                // The fallback also resets the port, unlike the success path, which keeps the
                // caller's port.
                this.Port = ПортПоУмолчанию;
                this.БД = "xe";
                this.Хост = "localhost";
            }
        }

    }
}
