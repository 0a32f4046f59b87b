/*
 * Round-trips the .bp2 archive format. Упаковать builds a БарсАрхив with two attributes and two
 * files, one nested and one of 5000 characters, and packs it with УпаковатьБарсАрхив into a
 * per-test temp folder; the tests read it back with РаспаковатьБарсАрхив. They cover reading
 * attributes and the file list, unpacking one file, unpacking all files with progress events, and
 * static unpacking from a path, a MemoryStream and a stream returning at most 3 bytes per Read.
 * They also cover updating only changed files, file checksums, and rejecting foreign files and
 * names that climb out of the target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineVo;
using Xunit;
using Zalnovel.Архиватор;

namespace Tests
{
    /// <summary>
    /// Архив .bp2: упаковка, чтение описания, распаковка
    /// </summary>
    public class АрхиваторTests : IDisposable
    {
        /// <summary>
        /// Per-test folder, created by the constructor and deleted with its contents by Dispose.
        /// </summary>
        readonly string папка = Path.Combine(Path.GetTempPath(), "архив_" + Guid.NewGuid().ToString("N"));

        public АрхиваторTests() { Directory.CreateDirectory(папка); }
        public void Dispose() { Directory.Delete(папка, true); }

        /// <summary>
        /// Returns the full path, which the tests pass to ДобавитьФайл as the source file on disk.
        /// </summary>
        string Файл(string имя, string текст)
        {
            string путь = Path.Combine(папка, имя);
            File.WriteAllText(путь, текст);
            return путь;
        }

        /// <summary>Собирает архив из двух файлов (один во вложенной папке) с атрибутами</summary>
        string Упаковать(string имяАрхива = "обновление.bp2")
        {
            var архив = new БарсАрхив();
            архив.АтрибутыАрхива.УстановитьПараметр("ИмяПроекта", "Зарплата");
            архив.АтрибутыАрхива.УстановитьПараметр("Тип", "Обновление");
            // The first argument is the name stored in the archive, nested folders included; the
            // second is the disk file whose bytes are packed.
            архив.ДобавитьФайл("Ядро\\Формы\\Отчёт.xml", Файл("a.xml", "<Отчёт>данные</Отчёт>"));
            архив.ДобавитьФайл("Версия.Zalnovel", Файл("b.txt", new string('в', 5000)));
            string путь = Path.Combine(папка, имяАрхива);
            new УпаковатьБарсАрхив().Упаковать(путь, архив);
            return путь;
        }

        [Fact]
        public void УпаковкаЧтениеИРаспаковка()
        {
            var распаковщик = new РаспаковатьБарсАрхив(Упаковать());
            // атрибуты читаются без учёта регистра ключа
            Assert.Equal("Зарплата", распаковщик.Архив.АтрибутыАрхива.ПолучитьПараметр("имяпроекта"));
            // A key that is not present reads as an empty string, not as null or an exception.
            Assert.Equal("", распаковщик.Архив.АтрибутыАрхива.ПолучитьПараметр("Нет"));
            // The header carries the archiver version as two bytes, 1 and 0.
            Assert.Equal(new byte[] { 1, 0 }, распаковщик.Архив.версияАрхиватора);

            распаковщик.ПолучитьСписокФайлов();
            // Keys of Файлы are the stored names in upper case, while ИмяФайла keeps the original
            // case, so lookups must use the upper-case form.
            Assert.Equal(new[] { "ВЕРСИЯ.ZALNOVEL", "ЯДРО\\ФОРМЫ\\ОТЧЁТ.XML" }, распаковщик.Архив.Файлы.Keys.OrderBy(к => к));
            var отчёт = распаковщик.Архив.Файлы["ЯДРО\\ФОРМЫ\\ОТЧЁТ.XML"];
            Assert.Equal("Ядро\\Формы\\Отчёт.xml", отчёт.ИмяФайла);
            // РазмерФайла is the source file's length in bytes, which for this Cyrillic UTF-8 text
            // is larger than its character count.
            Assert.Equal(new FileInfo(Path.Combine(папка, "a.xml")).Length, отчёт.РазмерФайла);

            // один файл
            string один = Path.Combine(папка, "один");
            // The entry is written under the target with its stored folders recreated, and nothing
            // else is extracted.
            распаковщик.РаспаковатьФайл(отчёт, один);
            Assert.Equal("<Отчёт>данные</Отчёт>", File.ReadAllText(Path.Combine(один, "Ядро", "Формы", "Отчёт.xml")));
            Assert.False(File.Exists(Path.Combine(один, "Версия.Zalnovel")));

            // все файлы, с событиями хода распаковки
            int всего = 0, шагов = 0;
            // ПриСтартеРазархивации reports the file count once and ПриРазархивацииСледующегоФайла
            // fires once per file, so both counters reach 2.
            распаковщик.ПриСтартеРазархивации += к => всего = к;
            распаковщик.ПриРазархивацииСледующегоФайла += () => шагов++;
            string все = Path.Combine(папка, "все");
            распаковщик.РаспаковатьВсеФайлы(все);
            Assert.Equal(2, всего);
            Assert.Equal(2, шагов);
            Assert.Equal(new string('в', 5000), File.ReadAllText(Path.Combine(все, "Версия.Zalnovel")));

            // статическая распаковка, из файла и из потока
            string статика = Path.Combine(папка, "статика");
            // The static form opens the archive itself and unpacks every file to the target.
            РаспаковатьБарсАрхив.РаспаковатьАрхив(Path.Combine(папка, "обновление.bp2"), статика);
            Assert.True(File.Exists(Path.Combine(статика, "Ядро", "Формы", "Отчёт.xml")));
            using (var поток = new MemoryStream(File.ReadAllBytes(Path.Combine(папка, "обновление.bp2"))))
                РаспаковатьБарсАрхив.РаспаковатьАрхив(поток, Path.Combine(папка, "поток"));
            Assert.Equal(new string('в', 5000), File.ReadAllText(Path.Combine(папка, "поток", "Версия.Zalnovel")));
            // поток, отдающий за одно чтение меньше запрошенного (как сеть или канал)
            using (var поток = new ПотокПоЧастям(File.ReadAllBytes(Path.Combine(папка, "обновление.bp2"))))
                РаспаковатьБарсАрхив.РаспаковатьАрхив(поток, Path.Combine(папка, "частями"));
            // Passing here shows the unpacker keeps reading until it has all the bytes it needs,
            // instead of assuming one Read fills the buffer.
            Assert.Equal("<Отчёт>данные</Отчёт>", File.ReadAllText(Path.Combine(папка, "частями", "Ядро", "Формы", "Отчёт.xml")));
            Assert.Equal(new string('в', 5000), File.ReadAllText(Path.Combine(папка, "частями", "Версия.Zalnovel")));
        }

        class ПотокПоЧастям : MemoryStream
        {
            public ПотокПоЧастям(byte[] данные) : base(данные) { }
            /// <summary>
            /// Caps every read at 3 bytes, so any field longer than that takes several calls.
            /// </summary>
            public override int Read(byte[] буфер, int смещение, int сколько) => base.Read(буфер, смещение, Math.Min(сколько, 3));
        }

        [Fact]
        public void РаспаковкаТолькоНовыхФайлов()
        {
            // The client folder gets an identical Версия.Zalnovel, a changed Отчёт.xml, an extra
            // Своё.txt and a same-named Отчёт.xml in an unrelated folder.
            string архив = Упаковать();
            string клиент = Path.Combine(папка, "клиент");
            Directory.CreateDirectory(Path.Combine(клиент, "Ядро", "Формы"));
            File.WriteAllText(Path.Combine(клиент, "Версия.Zalnovel"), new string('в', 5000));
            var времяНеизменного = new DateTime(2001, 1, 1);
            // A distinct old modification time shows whether the identical file gets rewritten.
            File.SetLastWriteTime(Path.Combine(клиент, "Версия.Zalnovel"), времяНеизменного);
            File.WriteAllText(Path.Combine(клиент, "Ядро", "Формы", "Отчёт.xml"), "старый");
            File.WriteAllText(Path.Combine(клиент, "Своё.txt"), "своё");
            // файл с тем же именем в другой папке клиента
            Directory.CreateDirectory(Path.Combine(клиент, "Другая"));
            File.WriteAllText(Path.Combine(клиент, "Другая", "Отчёт.xml"), "другой");

            // The changed file is replaced, the identical one keeps its time, and files absent
            // from the archive are left as they are.
            new РаспаковатьБарсАрхив(архив).UnpackOnlyNewFiles(клиент);

            Assert.Equal("<Отчёт>данные</Отчёт>", File.ReadAllText(Path.Combine(клиент, "Ядро", "Формы", "Отчёт.xml")));
            Assert.Equal(времяНеизменного, File.GetLastWriteTime(Path.Combine(клиент, "Версия.Zalnovel")));
            Assert.Equal("своё", File.ReadAllText(Path.Combine(клиент, "Своё.txt")));

            // файла нет в клиенте - он копируется на своё место, одноимённый в другой папке не трогается
            File.Delete(Path.Combine(клиент, "Ядро", "Формы", "Отчёт.xml"));
            // On this second run the missing file is restored to its stored relative path, and the
            // same-named file in Другая is untouched.
            new РаспаковатьБарсАрхив(архив).UnpackOnlyNewFiles(клиент);
            Assert.Equal("<Отчёт>данные</Отчёт>", File.ReadAllText(Path.Combine(клиент, "Ядро", "Формы", "Отчёт.xml")));
            Assert.Equal("другой", File.ReadAllText(Path.Combine(клиент, "Другая", "Отчёт.xml")));
        }

        [Fact]
        public void КонтрольнаяСуммаФайла()
        {
            string путь = Файл("crc.txt", "abc");
            // MD5("abc") = 900150983cd24fb0d6963f7d28e17f72, каждый байт - две цифры
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", BelvinixArchiveUtils.GetFileCrc(путь));
            // Passing a HashAlgorithm replaces the default one; SHA1 yields 40 upper-case hex
            // digits for its 20-byte hash.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", BelvinixArchiveUtils.GetFileCrc(путь, System.Security.Cryptography.SHA1.Create()));
            // файл, открытый другим на запись, только читается
            using (new FileStream(путь, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", BelvinixArchiveUtils.GetFileCrc(путь));
        }

        [Fact]
        public void ЧужойФорматИИмяВнеКаталогаОтвергаются()
        {
            // A file not in the archive format fails already in the constructor.
            Assert.Equal("Не верный формат файла",
                Assert.Throws<Exception>(() => new РаспаковатьБарсАрхив(Файл("чужой.bp2", "НЕ АРХИВ НЕ АРХИВ НЕ АРХИВ"))).Message);

            var архив = new БарсАрхив();
            // Packing accepts a stored name that climbs out with "..\"; only unpacking refuses it,
            // with the message checked below.
            архив.ДобавитьФайл("..\\вне.txt", Файл("вне.txt", "x"));
            string путь = Path.Combine(папка, "вне.bp2");
            new УпаковатьБарсАрхив().Упаковать(путь, архив);
            Assert.Equal("Недопустимое имя файла в архиве",
                Assert.Throws<Exception>(() => РаспаковатьБарсАрхив.РаспаковатьАрхив(путь, Path.Combine(папка, "цель"))).Message);
        }
    }
}
