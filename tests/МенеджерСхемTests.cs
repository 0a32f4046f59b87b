/*
 * Integration tests for the schema manager against an Oracle instance reached as SYSDBA at
 * localhost:1521/xe. Each test gets a random label, and the users it creates are named with that
 * label plus A, B, S or R. Dispose deletes their registry rows, drops them, restores or deletes
 * the settings file snapshotted at construction, and removes the temp folder. Windows are driven
 * as in the update utility tests: СОкнами polls topmost modal forms and hands them to steps such
 * as Ответ and Файл, while Вызвать and Поле reach private handlers and fields. Tests cover
 * settings, auto-connection, schemas, the starter in BELVINIX_EXTSTORE, PribeVia.exe scripts and
 * registry numbering.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using Oracle.DataAccess.Client;
using PribeVia;
using PribeVia.БазовыеКлассы;
using Xunit;
using Zalnovel.Архиватор;

namespace Tests
{
    /// <summary>
    /// Менеджер схем: окно и настройки, подключение, реестр схем, эталонный стартер, скрипт
    /// (ДобавитьСхему) на заглушке сервера БД
    /// </summary>
    [Collection("Сервер БД")]
    public class МенеджерСхемTests : IDisposable
    {
        /// <summary>
        /// The SYS password comes from the environment variable when it is set, otherwise from a
        /// fixed default.
        /// </summary>
        static readonly string ПарольSys = Environment.GetEnvironmentVariable("ORACLE_STANDIN_SYS_PASSWORD") ?? "sys";
        /// <summary>
        /// One SYSDBA connection per test, opened in the constructor and closed in Dispose; every
        /// helper query runs on it.
        /// </summary>
        readonly OracleConnection sys = new OracleConnection("Data Source=localhost:1521/xe;User Id=SYS;DBA Privilege=SYSDBA;Password=" + ПарольSys);
        /// <summary>
        /// "MS" plus six upper-case hex digits. User names built from it start with a letter and
        /// end in one of the suffixes listed in Dispose, so cleanup finds them.
        /// </summary>
        readonly string метка = "MS" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        readonly string папка = Path.Combine(Path.GetTempPath(), "схемы_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the settings file as
        /// it was before the test; null means there was none, and Dispose then deletes whatever the
        /// test wrote.
        /// </summary>
        readonly byte[] настройкиБыли = File.Exists(КлассПутейДоФайлов.ПутьКФайлуНастроек) ? File.ReadAllBytes(КлассПутейДоФайлов.ПутьКФайлуНастроек) : null;
        readonly List<string> сообщения = new List<string>();

        public МенеджерСхемTests()
        {
            sys.Open();
            new МенеджерПользователей(sys).ПроверитьСуществованиеПользователяБарс();
        }

        public void Dispose()
        {
            // Only this test's users that still exist are cleaned up; the method group
            // ПроверитьСуществование serves as the filter.
            foreach (string пользователь in new[] { "A", "B", "S", "R" }.Select(с => метка + с).Where(new МенеджерПользователей(sys).ПроверитьСуществование))
            {
                // Registry rows are deleted before the user is dropped.
                Выполнить("delete from belvinix.belvinix_registry where username = :u", пользователь);
                // DDL cannot take a bind variable for a user name, so the name is concatenated
                // inside PL/SQL after dbms_assert.simple_sql_name checks that it is a plain
                // identifier.
                Выполнить("begin execute immediate 'drop user ' || dbms_assert.simple_sql_name(:u) || ' CASCADE '; end;", пользователь);
            }
            sys.Close();
            if (настройкиБыли != null) File.WriteAllBytes(КлассПутейДоФайлов.ПутьКФайлуНастроек, настройкиБыли);
            else File.Delete(КлассПутейДоФайлов.ПутьКФайлуНастроек);
            if (Directory.Exists(папка)) Directory.Delete(папка, true);
        }

        object Выполнить(string текст, params object[] значения)
        {
            using (OracleCommand команда = sys.CreateCommand())
            {
                команда.CommandText = текст;
                // Parameters are named p0, p1 and so on. ODP.NET binds by position unless
                // BindByName is set, so values must follow the order of the placeholders, even
                // when a placeholder name repeats.
                for (int i = 0; i < значения.Length; i++) команда.Parameters.Add("p" + i, значения[i]);
                return команда.ExecuteScalar();
            }
        }

        long Число(string текст, params object[] значения)
        {
            // Oracle NUMBER values come back as decimal, and Convert.ToInt64 turns counts into
            // long.
            return Convert.ToInt64(Выполнить(текст, значения));
        }

        РабочаяСхема Схема(string буква, string пароль = "p1")
        {
            // The user name is the test label plus the letter, and the password defaults to p1.
            var схема = new РабочаяСхема { Схема = метка + буква, Пароль = пароль, Название = "Учет " + буква, Описание = "схема " + буква, Проект = "Учет" };
            // Сохранить(true, sys, false) is the call these tests use to create a schema; later
            // updates pass false as the first argument.
            схема.Сохранить(true, sys, false);
            return схема;
        }

        static object Вызвать(object объект, string метод, params object[] аргументы)
        {
            MethodInfo м = объект.GetType().GetMethod(метод, BindingFlags.NonPublic | BindingFlags.Instance);
            // With no arguments, two nulls are passed, matching the (sender, e) signature of the
            // event handlers invoked this way.
            return м.Invoke(объект, аргументы.Length == 0 ? new object[] { null, null } : аргументы);
        }

        static T Поле<T>(object объект, string имя)
        {
            // Walks up the base types, because GetField with NonPublic does not return private
            // fields declared on a base class.
            for (Type т = объект.GetType(); т != null; т = т.BaseType)
            {
                FieldInfo поле = т.GetField(имя, BindingFlags.NonPublic | BindingFlags.Instance);
                if (поле != null) return (T)поле.GetValue(объект);
            }
            // If no type up to object declares the field, this throws with the field name.
            throw new MissingFieldException(имя);
        }

        /// <summary>
        /// Выполняет действие; модальные окна своего потока обрабатываются шагами по очереди
        /// (шаг говорит, обработал ли он верхнее окно)
        /// </summary>
        void СОкнами(Action действие, params Func<Form, bool>[] шаги)
        {
            var очередь = new Queue<Func<Form, bool>>(шаги);
            // Ticks on the UI loop every 50 ms, and so only while действие is inside a modal loop.
            using (var таймер = new Timer { Interval = 50 })
            {
                таймер.Tick += (s, e) =>
                {
                    Form верхнее = Application.OpenForms.Cast<Form>().LastOrDefault(ф => ф.Modal && ф.Visible && !ф.InvokeRequired);
                    if (верхнее != null && очередь.Count > 0 && очередь.Peek()(верхнее)) очередь.Dequeue();
                };
                таймер.Start();
                действие();
            }
            // A step left over means its window never appeared.
            Assert.Empty(очередь);
        }

        /// <summary>Шаг: окно сообщения (или формы ошибки); текст запоминается, ответ - указанный</summary>
        Func<Form, bool> Ответ(DialogResult ответ)
        {
            return ф =>
            {
                FieldInfo текст = ф.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // Message boxes are recognised by their private msgbox_text field and error forms
                // by their type; any other form is declined, so the step waits.
                if (текст == null && !(ф is СообщениеОбОшибке)) return false;
                сообщения.Add(текст != null ? (string)текст.GetValue(ф) : ((СообщениеОбОшибке)ф).Сообщение);
                // Posted so the result is set from the dialog's own loop after the tick returns.
                ф.BeginInvoke((Action)(() => ф.DialogResult = ответ));
                return true;
            };
        }

        /// <summary>Шаг: в диалоге выбора файла окна выбирается файл</summary>
        static Func<Form, bool> Файл(DradeVel окно, string путь)
        {
            return ф =>
            {
                // The dialog's form is read on each tick from the window's private openFileDialog,
                // and only that form is accepted.
                OpenFileDialog диалог = Поле<OpenFileDialog>(окно, "openFileDialog");
                if (Поле<Form>(диалог, "form") != ф) return false;
                // The path goes into the file name box and the open button is pressed, as a user
                // would do.
                Поле<ComboBox>(диалог, "fileNameComboBox").Text = путь;
                ф.BeginInvoke((Action)(() => Поле<Button>(диалог, "openSaveButton").PerformClick()));
                return true;
            };
        }

        /// <summary>Главное окно, подключенное автосоединением с настройками SYS</summary>
        ФормаУправлениеСхемами ОкноССоединением()
        {
            // The connection section is shared settings state: the window reads it when
            // constructed, and Автосоединение makes it connect at once.
            СекцияНастройкаСоединенияСБД настройка = НастройкаЛейки.СекцияНастройкаСоединения;
            настройка.ИмяСхемы = "SYS";
            настройка.ПарольБД = ПарольSys;
            настройка.ИмяСервера = "localhost";
            настройка.Порт = "1521";
            настройка.Sid = "xe";
            настройка.КакДБА = true;
            // Connects by server, port and Sid rather than through TNS names.
            настройка.ИспользоватьTNS = false;
            настройка.Автосоединение = true;
            return new ФормаУправлениеСхемами();
        }

        [Fact]
        public void ОкноСЗаголовком_АвтосоединениеСохраняетсяВНастройках()
        {
            // Starts with auto-connection off so the window opens unconnected. The link click asks
            // whether to use auto-connection, and Yes switches it on and writes it to the settings
            // file.
            НастройкаЛейки.СекцияНастройкаСоединения.Автосоединение = false;
            using (var окно = new ФормаУправлениеСхемами())
            {
                Assert.Equal("Менеджер схем", окно.Text);
                окно.Show();
                СОкнами(() => Вызвать(окно, "навАвтосоединение_LinkClicked"), Ответ(DialogResult.Yes));
                окно.Close();
            }
            Assert.Equal("Использовать автосоединение?", сообщения.Single());
            // A fresh XMLХранитель reads the file from disk, proving the setting was saved and not
            // only changed in memory.
            var настройки = new XMLХранитель();
            настройки.Соединение(КлассПутейДоФайлов.ПутьКФайлуНастроек);
            Assert.True(((СекцияНастройкаСоединенияСБД)настройки.ПолучитьСекцию("Соединение")).Автосоединение);
        }

        [Fact]
        public void Автосоединение_ЗаголовокИРеестр_НеверныйПарольБезСоединения()
        {
            // Dropping BELVINIX lets the test see that the window's connection recreates the user
            // and both registry tables.
            Выполнить("begin execute immediate 'drop user BELVINIX CASCADE'; end;");
            using (var окно = ОкноССоединением())
            {
                // The user name is lower-cased before matching, so the title may show it in either
                // case.
                Assert.Matches(@"^Менеджер схем - Сервер: .+/xe; Подключен как sys\.$", окно.Text.Replace("SYS", "sys"));
            }
            Assert.Equal(1, Число("select count(*) from all_users where username = 'BELVINIX'"));
            Assert.Equal(2, Число("select count(*) from all_tables where owner = 'BELVINIX' and table_name in ('BELVINIX_REGISTRY', 'BELVINIX_EXTSTORE')"));
            // пароль созданного пользователя BELVINIX - не его имя
            using (var belvinix = new OracleConnection("Data Source=localhost:1521/xe;User Id=BELVINIX;Password=BELVINIX"))
                Assert.ThrowsAny<Exception>(() => belvinix.Open());

            // Starts as a non-null connection, so the null check below shows the method really
            // returned null.
            OracleConnection соединение = new OracleConnection();
            // Order matters: press Подключиться, acknowledge the failure message, then cancel the
            // still-open connection form. The != null comparison only turns BeginInvoke into a
            // bool.
            СОкнами(() => соединение = ФормаПодключения.ПолучитьСоединение("SYS", "неверный", "localhost", "1521", "xe", true, false, true),
                ф => ф is ФормаПодключения && ф.BeginInvoke((Action)(() => Поле<SimpleButton>(ф, "кнопкаПодключиться").PerformClick())) != null,
                Ответ(DialogResult.OK),
                ф => ф is ФормаПодключения && ф.BeginInvoke((Action)(() => Поле<SimpleButton>(ф, "кнопкаОтмена").PerformClick())) != null);
            Assert.Null(соединение);
            Assert.StartsWith("Не удалось подключиться к серверу БД: ", сообщения.Single());
        }

        [Fact]
        public void СхемыСоздаютсяИзменяютсяОчищаютсяУдаляются()
        {
            РабочаяСхема a = Схема("A"), b = Схема("B");
            foreach (РабочаяСхема схема in new[] { a, b })
            {
                Assert.True(new МенеджерПользователей(sys).ПроверитьСуществование(схема.Схема));
                // The registry row carries the description, keyed by user name and the generated
                // ID.
                Assert.Equal(схема.Описание, Выполнить("select descr from belvinix.belvinix_registry where username = :u and id = :id", схема.Схема, схема.ID));
            }

            a.Описание = "изменено";
            // Two updates, description first and then password; logging in with p2 below proves
            // the password change reached the database user.
            a.Сохранить(false, sys, false);
            a.Пароль = "p2";
            a.Сохранить(false, sys, false);
            Assert.Equal("изменено", Выполнить("select descr from belvinix.belvinix_registry where id = :id", a.ID));
            using (var владелец = new OracleConnection("Data Source=localhost:1521/xe;User Id=" + a.Схема + ";Password=p2"))
            {
                владелец.Open();
            }

            using (var владелец = new OracleConnection("Data Source=localhost:1521/xe;User Id=" + b.Схема + ";Password=p1"))
            {
                владелец.Open();
                // A table, a dependent table with a foreign key and a view, so clearing must cope
                // with dependencies.
                foreach (string текст in new[] { "create table t1(id number primary key)", "create table товары(id number references t1)", "create view v1 as select * from t1" })
                {
                    using (OracleCommand команда = владелец.CreateCommand()) { команда.CommandText = текст; команда.ExecuteNonQuery(); }
                }
                // ОчиститьСхему runs through the SYS connection while the owner stays connected.
                // Afterwards the owner sees no objects, but the user itself remains.
                b.ОчиститьСхему(sys);
                using (OracleCommand команда = владелец.CreateCommand())
                {
                    команда.CommandText = "select count(*) from user_objects";
                    Assert.Equal(0, Convert.ToInt64(команда.ExecuteScalar()));
                }
            }
            Assert.True(new МенеджерПользователей(sys).ПроверитьСуществование(b.Схема));

            using (var окно = ОкноССоединением())
            {
                окно.Show();
                DataGridView таблица = Поле<Control>(окно, "сеткаСписокСхем").Controls.OfType<DataGridView>().Single();
                // With no current row, the edit link must answer with the select-a-schema message,
                // recorded as сообщения[0].
                таблица.CurrentCell = null;
                СОкнами(() => Вызвать(окно, "навИзменить_LinkClicked"), Ответ(DialogResult.OK));
                таблица.CurrentCell = таблица.Rows.Cast<DataGridViewRow>().Single(с => ((РабочаяСхема)с.DataBoundItem).Схема == a.Схема).Cells[0];
                // Deleting asks twice, both answered Yes; afterwards the registry row and the user
                // are gone.
                СОкнами(() => Вызвать(окно, "навУдалитьСхему_LinkClicked"), Ответ(DialogResult.Yes), Ответ(DialogResult.Yes));
                окно.Close();
            }
            Assert.Equal("Небходимо выбрать схему", сообщения[0]);
            Assert.Equal(0, Число("select count(*) from belvinix.belvinix_registry where id = :id", a.ID));
            Assert.False(new МенеджерПользователей(sys).ПроверитьСуществование(a.Схема));
        }

        [Fact]
        public void ЭталонныйСтартер_УстановкаЗаменаСтатусУдаление()
        {
            // Removes any stored starter so the table starts empty and the counts below are exact.
            Выполнить("delete from BELVINIX.BELVINIX_EXTSTORE where RESOURCE_ID = 'ДистрибутивСтартера'");
            string первый = Path.Combine(папка, "Стартер", "БарсСтарт.exe"), второй = Path.Combine(папка, "Стартер2", "БарсСтарт.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(первый));
            Directory.CreateDirectory(Path.GetDirectoryName(второй));
            // Existing assemblies are copied as the files to upload because they carry file
            // versions.
            File.Copy(typeof(МенеджерСхем).Assembly.Location, первый);
            File.Copy(typeof(FactAttribute).Assembly.Location, второй);
            // The extra libraries sit next to the first executable; the archive check shows
            // Библиотека.dll is packed and Ядро.dll is not.
            foreach (string библиотека in new[] { "Библиотека.dll", "Ядро.dll" })
                File.Copy(typeof(БарсАрхив).Assembly.Location, Path.Combine(папка, "Стартер", библиотека));

            using (var окно = new DradeVel(sys))
            {
                окно.Show();
                // The install button opens the file dialog and then asks for confirmation,
                // answered Yes.
                СОкнами(() => Вызвать(окно, "кнопкаУстановитьНовуюВерсию_Click"), Файл(окно, первый), Ответ(DialogResult.Yes));
                byte[] архив = File.ReadAllBytes(Path.Combine(папка, "Стартер.bp2"));
                // FILE_SIZE is the archive length in whole kilobytes by integer division, so
                // 10,500 bytes give 10. NOT_USED starts at 1, and the decimals match Oracle NUMBER
                // values.
                Assert.Equal(new object[] { FileVersionInfo.GetVersionInfo(первый).FileVersion, (decimal)(архив.Length / 1024), 1m, "ДистрибутивСтартера.bp2" },
                    new[] { "FILE_VERSION", "FILE_SIZE", "NOT_USED", "FILE_NAME" }.Select(с => Выполнить("select " + с + " from BELVINIX.BELVINIX_EXTSTORE")));
                // FILE_CONTENT holds the archive bytes unchanged.
                Assert.Equal(архив, Выполнить("select FILE_CONTENT from BELVINIX.BELVINIX_EXTSTORE"));
                var распаковщик = new РаспаковатьБарсАрхив(Path.Combine(папка, "Стартер.bp2"));
                распаковщик.ПолучитьСписокФайлов();
                Assert.Equal(new[] { "БАРССТАРТ.EXE", "БИБЛИОТЕКА.DLL" }, распаковщик.Архив.Файлы.Keys.OrderBy(к => к));

                // A second install replaces the stored version instead of adding a row; its
                // confirmation text, сообщения[1], names the old version.
                СОкнами(() => Вызвать(окно, "кнопкаУстановитьНовуюВерсию_Click"), Файл(окно, второй), Ответ(DialogResult.Yes));
                Assert.Equal(FileVersionInfo.GetVersionInfo(второй).FileVersion, Выполнить("select FILE_VERSION from BELVINIX.BELVINIX_EXTSTORE"));
                Assert.Equal(1, Число("select count(*) from BELVINIX.BELVINIX_EXTSTORE"));

                // "Не используется" отмечено, пока NOT_USED = 1; щелчок ставит NOT_USED = 0
                CheckEdit неИспользуется = Поле<CheckEdit>(окно, "НеИспользуется");
                Assert.True(неИспользуется.Checked);
                // The click is raised through the protected OnClick, so the box's click handling,
                // confirmation included, runs as for a user click.
                MethodInfo щелчок = typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                СОкнами(() => щелчок.Invoke(неИспользуется, new object[] { EventArgs.Empty }), Ответ(DialogResult.Yes));
                Assert.False(неИспользуется.Checked);
                Assert.Equal(0m, Выполнить("select NOT_USED from BELVINIX.BELVINIX_EXTSTORE"));
                // Answering No leaves both the box and NOT_USED as they were.
                СОкнами(() => щелчок.Invoke(неИспользуется, new object[] { EventArgs.Empty }), Ответ(DialogResult.No));
                Assert.False(неИспользуется.Checked);

                // After deletion the table is empty and the current-version field shows its
                // no-data text.
                СОкнами(() => Вызвать(окно, "кнопкаУдалитьДистрибутив_Click"), Ответ(DialogResult.Yes));
                Assert.Equal(0, Число("select count(*) from BELVINIX.BELVINIX_EXTSTORE"));
                Assert.Equal("Нет данных", Поле<TextEdit>(окно, "txtТекущаяВерсия").Text);
                окно.Close();
            }
            Assert.Contains("версии " + FileVersionInfo.GetVersionInfo(первый).FileVersion + " новой версией", сообщения[1]);
        }

        /// <summary>Запускает mono PribeVia.exe скрипт.xml; возвращает код выхода и журнал РаботаСкрипта.log</summary>
        int Скрипт(string методы, out XmlDocument журнал)
        {
            // The folder may not exist yet in a test that has written no files.
            Directory.CreateDirectory(папка);
            string скрипт = Path.Combine(папка, "скрипт.xml");
            // The method elements are wrapped in a <Скрипт> root element.
            File.WriteAllText(скрипт, "<Скрипт>" + методы + "</Скрипт>");
            string программа = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PribeVia.exe");
            var старт = new ProcessStartInfo("mono", "\"" + программа + "\" \"" + скрипт + "\"") { UseShellExecute = false };
            // MONO_IOMAP=all makes Mono ignore case and backslash differences in paths; removing
            // DISPLAY gives the process no X display.
            старт.EnvironmentVariables["MONO_IOMAP"] = "all";
            старт.EnvironmentVariables.Remove("DISPLAY");
            using (Process процесс = Process.Start(старт))
            {
                процесс.WaitForExit();
                журнал = new XmlDocument();
                // The log is read from the program's folder, not the script's, after the process
                // has exited; console output is not captured.
                журнал.Load(Path.Combine(Path.GetDirectoryName(программа), "РаботаСкрипта.log"));
                return процесс.ExitCode;
            }
        }

        [Fact]
        public void ДобавитьСхемуИзСкрипта_ЖурналСкрипта()
        {
            XmlDocument журнал;
            // Exit code 0 means success. The registry query passes the same value twice because
            // binding is positional, one value for each :u.
            Assert.Equal(0, Скрипт("<ДобавитьСхему Сервер='localhost:1521/xe' Логин='sys' Пароль='" + ПарольSys + "' Имяпользователя='" + метка + "S' ПарольПользователя='p1'/>", out журнал));
            Assert.Equal(1, Число("select count(*) from belvinix.belvinix_registry where username = :u and name = :u", метка + "S", метка + "S"));
            Assert.Equal("Метод успешно выполнен", журнал.SelectSingleNode("/ВыполнениеCкрипта/Метод[@ИмяМетода='ДобавитьСхему']").InnerText);

            // метод вернул false (ошибка не в Ошибки, а в окно, которого без экрана нет) - скрипт не выполнен
            Assert.Equal(1, Скрипт("<ДобавитьСхему Сервер='localhost:1521/xe' Логин='sys' Пароль='неверный' Имяпользователя='" + метка + "R' ПарольПользователя='p1'/>", out журнал));
            Assert.StartsWith("Во время выполнения метода произошли ошибки", журнал.SelectSingleNode("/ВыполнениеCкрипта/Метод").InnerText);
        }

        [Fact]
        public void РедактированиеСхемы_СерверАутентификацииИОшибкаСохранения()
        {
            РабочаяСхема a = Схема("A");
            // Auth-server mode with an empty password must still save.
            a.ИспользоватьСерверАутентификации = true;
            a.Пароль = "";
            // Presses Применить in the edit form; the same step is reused for both edits.
            Func<Form, bool> применить = ф => ф is ФормаРедактированияСхемы && ф.BeginInvoke((Action)(() => Поле<SimpleButton>(ф, "кнопкаПрименитьИзменения").PerformClick())) != null;
            РабочаяСхема изменена = null;
            СОкнами(() => изменена = ФормаРедактированияСхемы.РедактироватьСхему(sys, a), применить);
            Assert.True(изменена.ИспользоватьСерверАутентификации);

            // пользователя схемы уже нет: ошибка сохранения показана, схема не возвращается
            РабочаяСхема b = Схема("B");
            // Dropping B's user first makes the save fail: the error is answered OK and the method
            // returns null.
            Выполнить("begin execute immediate 'drop user ' || dbms_assert.simple_sql_name(:u) || ' CASCADE '; end;", b.Схема);
            СОкнами(() => изменена = ФормаРедактированияСхемы.РедактироватьСхему(sys, b), применить, Ответ(DialogResult.OK));
            Assert.Null(изменена);
            Assert.StartsWith("Не удалось внести изменения", сообщения.Single());
        }

        [Fact]
        public void ВыполнитьСкрипт_НеизвестныйМетодПрерываетСкрипт()
        {
            XmlDocument журнал;
            // The unknown element stops the run at once. No Метод entry is logged, even for the
            // valid ОбновитьСхему after it, and a top-level Ошибка carries the text.
            Assert.Equal(1, Скрипт("<НетТакогоМетода А='1'/><ОбновитьСхему ПутьККлиенту=''/>", out журнал));
            Assert.Null(журнал.SelectSingleNode("//Метод"));
            Assert.StartsWith("Во время выполнения : ", журнал.SelectSingleNode("/ВыполнениеCкрипта/Ошибка").InnerText);
        }

        [Fact]
        public void Пользователь_ИмяИПарольПроверяютсяДоСоздания()
        {
            // A name starting with a digit breaks Oracle's identifier rule, and a password with a
            // double quote is refused. Both throw ArgumentException before any user exists, as the
            // check below confirms.
            var неверноеИмя = new РабочаяСхема { Схема = "1" + метка, Пароль = "p1" };
            Assert.Contains("Недопустимое имя объекта Oracle", Assert.Throws<ArgumentException>(() => неверноеИмя.Сохранить(true, sys, false)).Message);
            var неверныйПароль = new РабочаяСхема { Схема = метка + "R", Пароль = "p\"1" };
            Assert.Throws<ArgumentException>(() => неверныйПароль.Сохранить(true, sys, false));
            Assert.False(new МенеджерПользователей(sys).ПроверитьСуществование(метка + "R"));
        }

        [Fact]
        public void Реестр_НовыйНомерНаЕдиницуБольшеНаибольшего()
        {
            // Inserts a row with an ID ten above the current maximum, under this test's "A" user
            // name so Dispose also removes it. If the largest ID were 40, the row gets 50 and the
            // next schema 51.
            decimal наибольший = (decimal)Выполнить("select nvl(max(id),0) + 10 from belvinix.belvinix_registry");
            Выполнить("insert into belvinix.belvinix_registry(id, name, host, sid, username) values (:id, 'x', 'x', 'x', :u)", наибольший, метка + "A");
            // Deleting an unsaved schema must leave existing rows, this one included, in place.
            new РабочаяСхема().Удалить(sys);
            Assert.Equal(1, Число("select count(*) from belvinix.belvinix_registry where id = :id", наибольший));
            Assert.Equal(наибольший + 1, Схема("B").ID);
            Выполнить("delete from belvinix.belvinix_registry where id = :id", наибольший);
        }
    }
}
