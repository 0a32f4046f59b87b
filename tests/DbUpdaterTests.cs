/*
 * Exercises the client-folder uploader: each test builds a throwaway client folder in the
 * constructor, recreates an Oracle user as the target schema, runs DbSchemeUpdater.Instance
 * through Загрузить, and reads BELVINIX_SOURCE back keyed by file_path. The upload callbacks
 * record the announced file count in объявлено and each uploaded name in загруженные, and the
 * asserts compare both with the rows. Dispose deletes the folder after each test, and НоваяСхема
 * drops and recreates the schema instead of cleaning it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using MineVo;
using Oracle.DataAccess.Client;
using PrivaRa.DbUpdater;
using Zalnovel.Архиватор;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Загрузчик папки клиента в &lt;схема&gt;.BELVINIX_SOURCE на заглушке сервера БД
    /// (её запускает команда тестов: bash stubs/oracle-server/server.sh start)
    /// </summary>
    public class DbUpdaterTests : IDisposable
    {
        /// <summary>
        /// The SYS password comes from ORACLE_STANDIN_SYS_PASSWORD and falls back to sys; the same
        /// string goes to the uploader, so the test and the uploader connect as the same user.
        /// </summary>
        static readonly string СтрокаСоединения = "Data Source=127.0.0.1:1521/xe;User Id=SYS;Password="
            + (Environment.GetEnvironmentVariable("ORACLE_STANDIN_SYS_PASSWORD") ?? "sys");

        /// <summary>
        /// A GUID-named folder per test instance keeps runs from sharing or inheriting files.
        /// </summary>
        readonly string клиент = Path.Combine(Path.GetTempPath(), "dbupdater_" + Guid.NewGuid().ToString("N"));
        readonly string модуль;
        /// <summary>
        /// загруженные collects names across every call to Загрузить in one test, while объявлено
        /// keeps only the last announced count.
        /// </summary>
        readonly List<string> загруженные = new List<string>();
        int объявлено;

        public DbUpdaterTests()
        {
            // файлы верхнего уровня, модуль с отчётами и версией, лишние файлы
            модуль = Path.Combine(клиент, "Сервер", "ИсходныеТексты", "Отчёты");
            Directory.CreateDirectory(Path.Combine(модуль, "Квартал"));
            // The NLog assembly is copied as both БарсКлиент.exe and NLog.dll because it is a real
            // PE file with version info, which the exe row's file_version assert reads through
            // FileVersionInfo.
            string сборка = typeof(NLog.Logger).Assembly.Location;
            File.Copy(сборка, Path.Combine(клиент, "БарсКлиент.exe"));
            File.Copy(сборка, Path.Combine(клиент, "NLog.dll"));
            File.WriteAllText(Path.Combine(клиент, "Клиент.cfg"), "[Клиент]");
            // readme.txt matches neither the default masks nor the registered ones, so it must
            // never reach the table.
            File.WriteAllText(Path.Combine(клиент, "readme.txt"), "не загружается");
            File.WriteAllText(Path.Combine(модуль, "Итоги.xls"), "отчёт");
            File.WriteAllText(Path.Combine(модуль, "Справка.XML"), "<a/>");
            File.WriteAllText(Path.Combine(модуль, "Квартал", "Первый.xlsx"), "xlsx");
            // лишний.txt must stay out of the module archive; the version file is also kept out of
            // it and is uploaded as a row of its own.
            File.WriteAllText(Path.Combine(модуль, "лишний.txt"), "нет");
            File.WriteAllText(Path.Combine(модуль, "Версия.Zalnovel"), "1.2.3");
        }

        public void Dispose() { Directory.Delete(клиент, true); }

        static OracleConnection Соединение()
        {
            var соединение = new OracleConnection(СтрокаСоединения);
            try { соединение.Open(); }
            catch (Exception e)
            {
                throw new InvalidOperationException("Заглушка сервера БД недоступна на 127.0.0.1:1521 (bash stubs/oracle-server/server.sh start): " + e.Message, e);
            }
            return соединение;
        }

        static object Выполнить(OracleConnection соединение, string текст, params object[] значения)
        {
            using (OracleCommand команда = соединение.CreateCommand())
            {
                команда.CommandText = текст;
                // Values are bound as p0, p1, and so on, in order; the client binds placeholders
                // by position, so names such as :u or :p in the SQL need not match.
                for (int i = 0; i < значения.Length; i++) команда.Parameters.Add("p" + i, значения[i]);
                return команда.ExecuteScalar();
            }
        }

        /// <summary>Схема заново (пользователь Oracle), при желании - со старой таблицей без CRC</summary>
        static void НоваяСхема(string схема, bool стараяТаблица)
        {
            using (var с = Соединение())
            {
                // DDL takes no bind variables, so the name is bound into an expression that builds
                // the statement, checked by dbms_assert.simple_sql_name, and run by execute
                // immediate.
                if (Выполнить(с, "select username from all_users where username=:u", схема) != null)
                    Выполнить(с, "begin execute immediate 'drop user ' || dbms_assert.simple_sql_name(:u) || ' CASCADE '; end;", схема);
                Выполнить(с, "begin execute immediate 'create user ' || dbms_assert.simple_sql_name(:u) || ' identified by \"p\"'; end;", схема);
                if (стараяТаблица)
                {
                    // The old table has file_path, file_source and file_version but no crc column;
                    // Строки later selects crc, so the uploader is expected to add it.
                    Выполнить(с, "create table " + схема + ".BELVINIX_SOURCE(file_path varchar2(2000),file_source blob,file_version varchar2(255))");
                    // This row uses the platform separator, so it shares its path with the
                    // uploaded Клиент.cfg and gets replaced; the backslash row below matches no
                    // client file and survives unless the scheme is cleared.
                    Выполнить(с, "insert into " + схема + ".BELVINIX_SOURCE values (:p, null, '0')", Path.DirectorySeparatorChar + "Клиент.cfg");
                    Выполнить(с, "insert into " + схема + ".BELVINIX_SOURCE values (:p, null, '0')", @"\старый.dll");
                }
            }
        }

        static Dictionary<string, object[]> Строки(string схема)
        {
            var строки = new Dictionary<string, object[]>();
            using (var с = Соединение())
            using (OracleCommand команда = с.CreateCommand())
            {
                команда.CommandText = "select file_path, file_source, file_version, crc from " + схема + ".BELVINIX_SOURCE";
                using (OracleDataReader читатель = команда.ExecuteReader())
                    while (читатель.Read())
                        строки.Add((string)читатель[0], new[] { читатель[1], читатель[2], читатель[3] });
            }
            return строки;
        }

        void Загрузить(string схема, bool очистить, Action<int> приНачале = null)
        {
            // The uploader is a shared singleton, so Init must run before each upload to point it
            // at this schema.
            DbSchemeUpdater.Instance.Init(схема, СтрокаСоединения);
            DbSchemeUpdater.Instance.UploadModules(new ModulesUploadParams
            {
                WinClientRootPath = клиент,
                ClearSchemeBeforeImport = очистить,
                OnFilesUploadStart = количество => { объявлено = количество; if (приНачале != null) приНачале(количество); },
                OnFileUploadHandler = файл => загруженные.Add(файл)
            });
        }

        [Fact]
        public void ЗагрузкаПапкиКлиента()
        {
            НоваяСхема("DBU_UPLOAD", false);
            var параметры = new UpdateParamsFileHandler();
            // Registered masks replace the defaults: with *.exe and *.xml, NLog.dll and Клиент.cfg
            // stay out, which leaves three files: the exe, the version file and the module
            // archive.
            параметры.RegisterMasks("*.exe, *.xml");
            параметры.SaveTo(клиент);

            Загрузить("DBU_UPLOAD", false);

            var строки = Строки("DBU_UPLOAD");
            // The upload consumes the parameters file and deletes it.
            Assert.False(File.Exists(Path.Combine(клиент, UpdateParamsFileHandler.FileName)));
            Assert.Equal(3, объявлено);
            // The names are sorted before comparing, so the order of the callbacks is not
            // asserted.
            Assert.Equal(new[] { "БарсКлиент.exe", "Версия.Zalnovel", "Отчёты.bp2" }, загруженные.OrderBy(ф => ф, StringComparer.Ordinal));
            Assert.Equal(3, строки.Count);

            string exe = Path.Combine(клиент, "БарсКлиент.exe");
            object[] строкаExe = строки[Path.DirectorySeparatorChar + "БарсКлиент.exe"];
            Assert.Equal(File.ReadAllBytes(exe), строкаExe[0]);
            Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(exe).FileVersion, строкаExe[1]);
            Assert.Equal(BelvinixArchiveUtils.GetFileCrc(exe), строкаExe[2]);

            object[] версия = строки.Single(с => с.Key.EndsWith("Версия.Zalnovel")).Value;
            Assert.Equal(File.ReadAllBytes(Path.Combine(модуль, "Версия.Zalnovel")), версия[0]);
            // For the version file, file_version holds the SHA1 hash from GetFileCrc rather than a
            // file version.
            Assert.Equal(BelvinixArchiveUtils.GetFileCrc(Path.Combine(модуль, "Версия.Zalnovel"), SHA1.Create()), версия[1]);

            // архив модуля: отчёты .xls/.xlsx/.xml из всех подпапок, без версии и лишних файлов
            object[] архив = строки[@"\Сервер\ИсходныеТексты\Отчёты.bp2"];
            // The blob is written back to disk to check its CRC and unpack it; the row's key uses
            // backslashes on every platform, unlike the exe key built with
            // Path.DirectorySeparatorChar.
            string копия = Path.Combine(клиент, "копия.bp2");
            File.WriteAllBytes(копия, (byte[])архив[0]);
            Assert.Equal(BelvinixArchiveUtils.GetFileCrc(копия), архив[2]);
            var распаковщик = new РаспаковатьБарсАрхив(копия);
            распаковщик.ПолучитьСписокФайлов();
            // Entry names come back upper-cased and may carry either separator, so only the last
            // segment is compared: Итоги.xls, Справка.XML and Первый.xlsx from the Квартал
            // subfolder.
            Assert.Equal(new[] { "ИТОГИ.XLS", "ПЕРВЫЙ.XLSX", "СПРАВКА.XML" },
                распаковщик.Архив.Файлы.Keys.Select(ф => ф.Split('\\', '/').Last()).OrderBy(ф => ф, StringComparer.Ordinal));
        }

        [Fact]
        public void СтараяТаблица_ПолучаетCRC_СтрокиТехЖеПутейЗаменяются_ОчисткаУбираетВсе()
        {
            // без файла параметров - маски по умолчанию: exe, dll, compiled, cfg, chr
            НоваяСхема("DBU_CRC", true);
            Загрузить("DBU_CRC", false);
            var строки = Строки("DBU_CRC");
            // There are six rows: БарсКлиент.exe, NLog.dll, Клиент.cfg, Версия.Zalnovel and
            // Отчёты.bp2 from the folder, plus the kept \старый.dll; the old Клиент.cfg row is
            // replaced, not duplicated.
            Assert.Equal(6, строки.Count);
            Assert.Equal(BelvinixArchiveUtils.GetFileCrc(Path.Combine(клиент, "Клиент.cfg")), строки[Path.DirectorySeparatorChar + "Клиент.cfg"][2]);
            // старый.dll was not uploaded, so its crc in the added column stays null and reads as
            // DBNull.
            Assert.Equal(DBNull.Value, строки[@"\старый.dll"][2]);
            Assert.DoesNotContain(строки.Keys, путь => путь.EndsWith("readme.txt"));

            Загрузить("DBU_CRC", true);
            // Clearing removes every earlier row first, so only the five uploaded files remain.
            Assert.Equal(5, Строки("DBU_CRC").Count);
            Assert.DoesNotContain(@"\старый.dll", Строки("DBU_CRC").Keys);
        }

        [Fact]
        public void ФайлПропалВоВремяЗагрузки_ВставкиИУдалениеОткатываются()
        {
            НоваяСхема("DBU_ERR", true);
            // архив модуля добавлен последним: к его вставке остальные строки уже вставлены,
            // а старые строки удалены (строка того же пути или, с очисткой, все)
            foreach (bool очистить in new[] { false, true })
            {
                // Assert.Throws requires exactly System.Exception, not a subtype.
                var ошибка = Assert.Throws<Exception>(() =>
                    Загрузить("DBU_ERR", очистить, количество => File.Delete(модуль + ".bp2")));
                Assert.StartsWith("Не найден файл", ошибка.Message);
                Assert.Equal(new[] { Path.DirectorySeparatorChar + "Клиент.cfg", @"\старый.dll" },
                    Строки("DBU_ERR").Keys.OrderBy(п => п, StringComparer.Ordinal));
                Assert.Equal("0", Строки("DBU_ERR")[Path.DirectorySeparatorChar + "Клиент.cfg"][1]);
            }
            // Each pass reports four files before the archive fails (the exe, NLog.dll, Клиент.cfg
            // and the version file), giving 2 × 4 = 8, even though their rows are rolled back.
            Assert.Equal(8, загруженные.Count);
        }

        [Fact]
        public void UpdateParamsFileHandler_МаскиБезПовторов_ФайлЧитаетсяИУдаляется()
        {
            var параметры = new UpdateParamsFileHandler();
            // Masks are trimmed, empty entries skipped and repeats dropped in first-seen order; a
            // null string adds nothing.
            параметры.RegisterMasks(" *.dll, *.exe,,*.dll");
            параметры.RegisterMasks(null);
            Assert.Equal(new[] { "*.dll", "*.exe" }, параметры.FileMasksList);

            // LoadFrom returns null both when the file is missing and when it is not valid XML.
            Assert.Null(UpdateParamsFileHandler.LoadFrom(клиент));
            параметры.SaveTo(клиент);
            Assert.Equal(new[] { "*.dll", "*.exe" }, UpdateParamsFileHandler.LoadFrom(клиент).FileMasksList);
            File.WriteAllText(Path.Combine(клиент, UpdateParamsFileHandler.FileName), "<не xml");
            Assert.Null(UpdateParamsFileHandler.LoadFrom(клиент));
            UpdateParamsFileHandler.Delete(клиент);
            Assert.False(File.Exists(Path.Combine(клиент, UpdateParamsFileHandler.FileName)));
        }
    }
}
