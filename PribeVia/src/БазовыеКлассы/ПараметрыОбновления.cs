/*
 * Builds a set of file masks from update modules and stores it as XML in a client folder, so that
 * a later run can read it back. ДобавитьПараметрыОбновления turns each module that is not flagged
 * Исходник into comma-separated masks, defaulting to executables and libraries. ДобавитьМаскуФайла
 * splits, trims and de-duplicates those masks into МаскиФайлов. The static save, load and delete
 * methods all work on the same file name inside the given folder. Loading returns null instead of
 * throwing when the file is missing or unreadable.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace PribeVia.БазовыеКлассы
{
    /// <summary>
    /// Класс, описывающий параметры обновления системы
    /// </summary>
    [Serializable()]
    public class ПараметрыОбновления
    {
        /// <summary>
        /// Наименование файла параметров обновления
        /// </summary>
        public static readonly String ИмяФайлаПараметровОбновления = "ПараметрыОбновления.xml";

        /// <summary>
        /// Starts empty, so a new or deserialized instance never has a null list; XmlSerializer
        /// fills a get-only List property by adding to the list its getter returns.
        /// </summary>
        private List<String> маскиФайлов = new List<string>();

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public ПараметрыОбновления()
        { }

        public List<String> МаскиФайлов
        {
            get
            {
                return this.маскиФайлов;
            }
        }

        /// <summary>
        /// Добавляет параметры обновления, необходимые для обновления указанного модуля
        /// </summary>
        /// <param name="МодульОбновления">Модуль обновления</param>
        public void ДобавитьПараметрыОбновления(Модуль МодульОбновления)
        {
            // A module with Исходник set adds no masks at all.
            if (МодульОбновления.Исходник) return;

            if (String.IsNullOrEmpty(МодульОбновления.МаскаМодуля))
            {
                // Example: a module with no mask adds "*.exe" and "*.dll" as two separate entries.
                ДобавитьМаскуФайла("*.exe,*.dll");
                return;
            }
            ДобавитьМаскуФайла(МодульОбновления.МаскаМодуля);
        }

        private void ДобавитьМаскуФайла(String МаскаФайла)
        {
            if (String.IsNullOrEmpty(МаскаФайла)) return;

            // Example: "*.exe, *.dll,,*.exe" gives "*.exe" and "*.dll"; the empty piece is
            // dropped, and the repeated mask is skipped because Contains finds it with
            // case-sensitive matching.
            String[] массивМасок = МаскаФайла.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (String маскаФайла in массивМасок)
            {
                String тмп = маскаФайла.Trim();
                if (!маскиФайлов.Contains(тмп)) маскиФайлов.Add(тмп);
            }
        }

        /// <summary>
        /// Сохраняет параметры обновления в файл в папке клиента
        /// </summary>
        /// <param name="Параметры">Параметры</param>
        /// <param name="ПутьКПапкеКлиента">Путь к клиенту</param>
        public static void СохранитьПараметрыОбновления(ПараметрыОбновления Параметры, String ПутьКПапкеКлиента)
        {
            String путьКФайлуПараметровОбновления = Path.Combine(ПутьКПапкеКлиента, ИмяФайлаПараметровОбновления);
            XmlSerializer s = new XmlSerializer(typeof(ПараметрыОбновления));
            // FileMode.Create truncates an existing parameters file, so each save replaces the
            // whole mask list.
            Stream WriteFileStream = new FileStream(путьКФайлуПараметровОбновления, FileMode.Create);
            s.Serialize(WriteFileStream, Параметры);
            WriteFileStream.Close();
        }

        /// <summary>
        /// Загружает параметры обновления из файла клиента, в случае остутствия файла возвращает пустой список
        /// </summary>
        /// <param name="ПутьКПапкеКлиента">Путь к клиенту</param>
        /// <returns>Параметры обновления</returns>
        public static ПараметрыОбновления ЗагрузитьПараметрыОбновления(String ПутьКПапкеКлиента)
        {
            try
            {
                String ПутьКФайлуПараметровОбновления = Path.Combine(ПутьКПапкеКлиента, ИмяФайлаПараметровОбновления);
                // A missing file is turned into an exception only so that it reaches the catch
                // below, which returns null.
                if (!File.Exists(ПутьКФайлуПараметровОбновления))
                {
                    throw new Exception("Не обнаружен файл параметров обновления.");
                }
                XmlSerializer s = new XmlSerializer(typeof(ПараметрыОбновления));
                using (Stream ReadFileStream = new FileStream(ПутьКФайлуПараметровОбновления, FileMode.Open))
                {
                    ПараметрыОбновления Параметры = (ПараметрыОбновления)s.Deserialize(ReadFileStream);
                    ReadFileStream.Close();
                    return Параметры;
                }
            }
            catch
            {            
                // Every failure ends here, a malformed XML file included, so callers must check
                // the result for null.
                return null;
            }
        }

        /// <summary>
        /// Удаляет файл параметров обновления из папки клиента
        /// </summary>
        /// <param name="ПутьКПапкеКлиента">Путь к клиенту</param>
        public static void УдалитьФайлПараметровОбновления(String ПутьКПапкеКлиента)
        {
            try
            {
                String ПутьКФайлуПараметровОбновления = Path.Combine(ПутьКПапкеКлиента, ИмяФайлаПараметровОбновления);
                // File.Delete does nothing when the file is absent; any other error, such as a
                // locked file, is swallowed.
                File.Delete(ПутьКФайлуПараметровОбновления);
            }
            catch
            { 
            }
        }
    }
}
