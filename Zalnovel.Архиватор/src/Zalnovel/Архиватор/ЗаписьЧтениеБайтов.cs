namespace Zalnovel.Архиватор {
    using System.IO;
    using System.Text;
    using System;
    
    /// <summary>
    /// Методы для записи / чтения цельных чисел и строк 
    /// в / из потока
    /// </summary>
    public static class ЗаписьЧтениеБайтов {
        /// <summary>
        /// Записать 16-битовое целое
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="число">Число</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьЦелое16(Stream поток, Int16 число, bool писатьВПоток) {
            if(писатьВПоток) {
                поток.WriteByte((byte)(число));
                поток.WriteByte((byte)(число >> 8));
            }
            return 2;
        }
        public static int ЗаписатьЦелое16(Stream поток, UInt16 число, bool писатьВПоток) {
            if(писатьВПоток) {
                поток.WriteByte((byte)(число));
                поток.WriteByte((byte)(число >> 8));
            }
            return 2;
        }

        /// <summary>
        /// Записать 32-битовое целое
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="число">Число</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьЦелое32(Stream поток, Int32 число, bool писатьВПоток) {
            // Little-endian: low 16 bits first, then high 16 bits, each low byte first. Returns
            // the size even when nothing is written.
            ЗаписьЧтениеБайтов.ЗаписатьЦелое16(поток, (UInt16)число, писатьВПоток);
            ЗаписьЧтениеБайтов.ЗаписатьЦелое16(поток, (UInt16)(число >> 16), писатьВПоток);
            return 4;
        }
        public static int ЗаписатьЦелое32(Stream поток, UInt32 число, bool писатьВПоток) {
            ЗаписьЧтениеБайтов.ЗаписатьЦелое16(поток, (UInt16)число, писатьВПоток);
            ЗаписьЧтениеБайтов.ЗаписатьЦелое16(поток, (UInt16)(число >> 16), писатьВПоток);
            return 4;
        }
        
        /// <summary>
        /// Записать 64-битовое целое
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="число">Число</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьЦелое64(Stream поток, Int64 число, bool писатьВПоток) {
            // Low 32 bits are written before high 32 bits, matching ПрочитатьЦелое64.
            ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, (UInt32)число, писатьВПоток);
            ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, (UInt32)(число >> 32), писатьВПоток);
            return 8;
        }

        /// <summary>
        /// Записать дату
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="дата">Дата</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьДату(Stream поток, DateTime дата, bool писатьВПоток) {
            // Stored as raw Ticks; DateTime.Kind is not saved, so reading back yields an
            // Unspecified date.
            return ЗаписьЧтениеБайтов.ЗаписатьЦелое64(поток, дата.Ticks, писатьВПоток);
        }
        
        /// <summary>
        /// Записать массив байтов в поток
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="буфер">Массив байтов</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьБайты(Stream поток, byte[] буфер, bool писатьВПоток) {
            if(писатьВПоток)
                foreach(byte байт in буфер)
                    поток.WriteByte(байт);
            return буфер.Length;
        }
        
        /// <summary>
        /// Записать строку в поток
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <param name="строка">Строка</param>
        /// <param name="писатьВПоток">
        /// true  - записывать число в поток
        /// false - ничего не записывать, только рассчитывать объём записываемых данных
        /// </param>
        public static int ЗаписатьСтроку(Stream поток, string строка, bool писатьВПоток) {
            // Все записываемые строки будут иметь кодировку UTF8
            byte[] буфер = Encoding.UTF8.GetBytes(строка);
            // Layout is a 4-byte byte length followed by the UTF-8 bytes; the length counts bytes,
            // not characters. Example: "Ж" gives length 2, total 6 bytes.
            return ЗаписьЧтениеБайтов.ЗаписатьЦелое32(поток, буфер.Length, писатьВПоток) + ЗаписьЧтениеБайтов.ЗаписатьБайты(поток, буфер, писатьВПоток);
        }
        
        /// <summary>
        /// Читает из потока указанное количество байтов, повторяя Read, пока он возвращает меньше
        /// запрошенного; в конце потока недостающие байты остаются нулями
        /// </summary>
        internal static void ПрочитатьБайты(Stream поток, Byte[] буфер, Int32 количество) {
            Int32 прочитано = 0, порция;
            while(прочитано < количество && (порция = поток.Read(буфер, прочитано, количество - прочитано)) > 0)
                прочитано += порция;
        }

        internal static Int16 ПрочитатьЦелое16(Stream поток) {
            Byte[] tmp = new Byte[2];
            // At end of stream the missing bytes stay zero.
            ЗаписьЧтениеБайтов.ПрочитатьБайты(поток, tmp, 2);
            return (Int16)(tmp[0] + ((Int16)tmp[1] << 8));
        }

        internal static Int32 ПрочитатьЦелое32(Stream поток) {
            Byte[] tmp = new Byte[4];
            ЗаписьЧтениеБайтов.ПрочитатьБайты(поток, tmp, 4);
            // Low and high halves are built separately; for 0xFF 0xFF 0xFF 0xFF the sum wraps to
            // -1 in the default unchecked context.
            UInt32 tmp1 = (UInt32)tmp[0] + ((UInt32)tmp[1] << 8);
            return (((Int32)tmp[2] + ((Int32)tmp[3] << 8)) << 16) + (Int32)tmp1;
        }

        internal static Int64 ПрочитатьЦелое64(Stream поток) {
            // Each half goes through UInt32 so a negative Int32 does not sign-extend into the
            // upper 32 bits.
            UInt64 tmp1 = (UInt32)ЗаписьЧтениеБайтов.ПрочитатьЦелое32(поток);
            UInt64 tmp2 = (UInt32)ЗаписьЧтениеБайтов.ПрочитатьЦелое32(поток);
            return (Int64)(tmp1) + ((Int64)tmp2 << 32);
        }

        private static Byte[] ПрочитатьБайтыСтроки(Stream поток, Int32 размерСтроки) {
            // Negative lengths are always rejected; the remaining-bytes check only applies to
            // seekable streams.
            if(размерСтроки < 0 || (поток.CanSeek && размерСтроки > поток.Length - поток.Position))
                throw new InvalidDataException("Некорректная длина строки в потоке");
            // On a seekable stream the length was checked above, so ReadByte is not tested for -1
            // here.
            if(поток.CanSeek) {
                Byte[] буфер = new Byte[размерСтроки];
                for(Int32 счётчик = 0;счётчик < размерСтроки;счётчик++)
                    буфер[счётчик] = (Byte)поток.ReadByte();
                return буфер;
            }
            // Non-seekable streams are read byte by byte and stop with EndOfStreamException on a
            // short stream.
            using(MemoryStream данные = new MemoryStream()) {
                for(Int32 счётчик = 0;счётчик < размерСтроки;счётчик++) {
                    int байт = поток.ReadByte();
                    if(байт < 0)
                        throw new EndOfStreamException();
                    данные.WriteByte((Byte)байт);
                }
                return данные.ToArray();
            }
        }

        internal static String ПрочитатьСтроку(Stream поток) {
            Int32 размерСтроки = ЗаписьЧтениеБайтов.ПрочитатьЦелое32(поток);
            Byte[] буфер = ЗаписьЧтениеБайтов.ПрочитатьБайтыСтроки(поток, размерСтроки);
            return Encoding.UTF8.GetString(буфер);
        }

        internal static string ПрочитатьСтроку32(Stream поток) {
            return ЗаписьЧтениеБайтов.ПрочитатьСтроку(поток);
        }

        internal static String ПрочитатьСтроку16(Stream поток) {
            // 16-bit length prefix is signed, so lengths of 32768 or more read as negative and are
            // rejected.
            Int16 размерСтроки = ЗаписьЧтениеБайтов.ПрочитатьЦелое16(поток);
            Byte[] буфер = ЗаписьЧтениеБайтов.ПрочитатьБайтыСтроки(поток, размерСтроки);
            return Encoding.UTF8.GetString(буфер);
        }

        internal static String ПрочитатьСтроку16_866(Stream поток) {
            Encoding кодировка = null;
            Int16 размерСтроки = ЗаписьЧтениеБайтов.ПрочитатьЦелое16(поток);
            Byte[] буфер = ЗаписьЧтениеБайтов.ПрочитатьБайтыСтроки(поток, размерСтроки);

            try
            {
                // cp866 may not be available on every runtime; if GetEncoding throws, the bytes
                // are decoded as UTF-8 instead.
                кодировка = Encoding.GetEncoding("cp866");
            }
            catch (System.Exception)
            {
                кодировка = null;
            }

            if (кодировка != null)
                return кодировка.GetString(буфер);
            else
                return Encoding.UTF8.GetString(буфер);
        }

        /// <summary>
        /// Прочитать объект типа DateTime из потока
        /// </summary>
        /// <param name="поток">Поток</param>
        /// <returns>Объект типа DateTime</returns>
        internal static DateTime ПрочитатьДату(Stream поток) {
            return new DateTime(ЗаписьЧтениеБайтов.ПрочитатьЦелое64(поток));
        }
    }
}
