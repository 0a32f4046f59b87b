/*
 * Holds a file's named string parameters with case-insensitive keys and saves them to a stream.
 * СохранитьВПоток writes a 32-bit byte-size prefix, a 32-bit count and then each key and value as
 * length-prefixed UTF-8 strings. ПрочитатьИзПотока reads that same layout back, reading the prefix
 * and discarding it.
 */
namespace Zalnovel.Архиватор {
    using System;
    using System.Collections.Generic;
    using System.IO;
    
    /// <summary>
    /// Параметры физического файла
    /// </summary>
    public class ПараметрыФайла {
        /// <summary>
        /// Словарь 
        /// ключ - название параметра
        /// значение - строковое представление значения параметра
        /// </summary>
        private Dictionary<string, string> параметры;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ПараметрыФайла() {
            this.параметры = new Dictionary<string, string>();
        }

        /// <summary>
        /// Установить параметр
        /// </summary>
        /// <param name="параметр">Название параметра</param>
        /// <param name="значение">Значение параметра</param>
        public void УстановитьПараметр(string параметр, string значение) {
            // Keys are uppercased, so setting "name" after "NAME" overwrites the same entry.
            String параметрВВерхнемРегистре = параметр.ToUpper();
            if (this.параметры.ContainsKey(параметрВВерхнемРегистре))
                this.параметры[параметрВВерхнемРегистре] = значение;
            else
                this.параметры.Add(параметрВВерхнемРегистре, значение);
        }

        /// <summary>
        /// Получить параметр
        /// </summary>
        /// <param name="параметр">Название параметра</param>
        /// <param name="значениеПоУмолчанию">Значение параметра по умолчанию</param>
        /// <returns>Значение параметра</returns>
        public string ПолучитьПараметр(string параметр, string значениеПоУмолчанию) {
            String параметрВВерхнемРегистре = параметр.ToUpper();
            if (this.параметры.ContainsKey(параметрВВерхнемРегистре))
                return this.параметры[параметрВВерхнемРегистре];

            return значениеПоУмолчанию;
        }

        public string ПолучитьПараметр(string параметр)
        {
            // An absent parameter returns an empty string, which looks the same as one stored as
            // empty.
            return ПолучитьПараметр(параметр, string.Empty);
        }

        /// <summary>
        /// Сохранить параметры в поток
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <returns>Объём сохранённых данных в байтах</returns>
        public int СохранитьВПоток(Stream поток) {
            // The first pass writes nothing and only sums sizes: 4 for the count, then 4 plus the
            // UTF-8 byte length for each string, so one pair "A" to "xy" gives 4 + 5 + 6 = 15.
            int объём = ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, this.параметры.Count, false);
            foreach(String параметр in this.параметры.Keys) {
                объём += ЗаписьЧтениеБайтов.ЗаписатьСтроку(поток, параметр, false);
                // Null values are saved as empty strings, so they read back as empty, not null.
                объём += ЗаписьЧтениеБайтов.ЗаписатьСтроку(поток, this.параметры[параметр] == null ? string.Empty : this.параметры[параметр], false);
            }
            // The sum is written as the prefix and its own 4 bytes are added, so the example
            // returns 19, the total bytes written.
            объём += ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, объём, true);

            ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, this.параметры.Count, true);
            foreach(String параметр in this.параметры.Keys) {
                ЗаписьЧтениеБайтов.ЗаписатьСтроку(поток, параметр, true);
                ЗаписьЧтениеБайтов.ЗаписатьСтроку(поток, this.параметры[параметр] == null ? string.Empty : this.параметры[параметр], true);
            }

            return объём;
        }

        /// <summary>
        /// Прочитатать параметры из потока
        /// </summary>
        /// <param name="поток">Поток</param>
        public void ПрочитатьИзПотока(Stream поток) {
            // Existing entries are dropped first, so reading replaces them rather than merging.
            this.параметры.Clear();
            ЗаписьЧтениеБайтов.ПрочитатьЦелое32(поток);
            int размер = ЗаписьЧтениеБайтов.ПрочитатьЦелое32(поток);
            // Arguments evaluate left to right, so the key is read before its value; a repeated
            // key in the stream makes Add throw.
            for(int индекс = 0;индекс < размер;индекс++)
                this.параметры.Add(ЗаписьЧтениеБайтов.ПрочитатьСтроку(поток), ЗаписьЧтениеБайтов.ПрочитатьСтроку(поток));
        }
    }
}
