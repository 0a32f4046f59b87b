using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BelvinixDeployment.Domain;
using BelvinixDeployment.Prerequisites;
using DevExpress.XtraEditors;
using Oracle.DataAccess.Client;
using PribeVia;
using PribeVia.БазовыеКлассы;
using PribeVia.Ограничения;
using VelroNo;
using Xunit;
using Тип = VelroNo.ПараметрыИнсталятора.Тип;
using Обновление = PribeVia.БазовыеКлассы.Обновление;

namespace Tests
{
    /// <summary>
    /// Обработчик условия "Схема" для setup.xml: обновление только для названной схемы
    /// </summary>
    public class ПроверкаСхемы : IPrerequisiteChecker
    {
        /// <summary>
        /// Returns null for any condition other than "Схема", which leaves it unhandled (see the
        /// "Версия" case at the end of the file). Otherwise it passes only when the description's
        /// schema equals the value exactly: schema "UPDAB12CD34" against value "ДРУГАЯ" gives
        /// Passed false and "ставится в UPDAB12CD34".
        /// </summary>
        public PrerequisiteCheckResult Check(PrerequisiteCondition условие, InstallationDescription описание)
        {
            if (условие.Prerequisite != "Схема") return null;
            return new PrerequisiteCheckResult { Passed = описание.Schema == условие.Value, Message = "ставится в " + описание.Schema };
        }
    }

    /// <summary>
    /// Менеджер схем: установка обновлений, приложений, экспорт/импорт, фасад
    /// на заглушке сервера БД и заменителе клиента БарсКлиент.exe
    /// </summary>
    [Collection("Сервер БД")]
    public class ОбновлениеTests : IDisposable
    {
        /// <summary>
        /// Test output directory: БарсКлиент.exe and PribeVia.exe are taken from here, and the
        /// script log is read from here.
        /// </summary>
        static readonly string Сборки = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A fresh GUID in "N" form (32 hex digits, no dashes) gives each test instance its own
        /// folder; Dispose deletes it recursively.
        /// </summary>
        readonly string папка = Path.Combine(Path.GetTempPath(), "обновление_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The current directory is captured at construction so Dispose can put it back, and a
        /// change made during one test does not carry into the next.
        /// </summary>
        readonly string клиент, архивы, текущийКаталог = Directory.GetCurrentDirectory();
        /// <summary>
        /// The SYS password is read from an environment variable and falls back to "sys" when that
        /// variable is unset; every helper below runs its SQL over this one connection.
        /// </summary>
        readonly OracleConnection sys = new OracleConnection("Data Source=127.0.0.1:1521/xe;User Id=SYS;DBA Privilege=SYSDBA;Password="
            + (Environment.GetEnvironmentVariable("ORACLE_STANDIN_SYS_PASSWORD") ?? "sys"));
        /// <summary>
        /// Name is "UPD" plus the first 8 hex digits of a GUID, upper-cased, e.g. "UPD1A2B3C4D";
        /// password "p1" matches the one Приложение writes into the settings file.
        /// </summary>
        readonly РабочаяСхема схема = new РабочаяСхема { Схема = "UPD" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Пароль = "p1", Название = "Учет" };

        public ОбновлениеTests()
        {
            клиент = Path.Combine(папка, "Клиент");
            архивы = Path.Combine(папка, "Архивы");
            Файл("v1", клиент, "Сервер", "ИсходныеТексты", "Отчеты", "Баланс.xml");
            Файл("<Версия><Основная>1.0</Основная></Версия>", клиент, "Сервер", "ИсходныеТексты", "Отчеты", "Версия.Zalnovel");
            File.Copy(Path.Combine(Сборки, "БарсКлиент.exe"), Path.Combine(клиент, "БарсКлиент.exe"));
            Directory.CreateDirectory(архивы);
            sys.Open();
            new МенеджерПользователей(sys).ПроверитьСуществованиеПользователяБарс();
            схема.Сохранить(true, sys, false);
            Приложение(клиент, схема.Схема);
        }

        public void Dispose()
        {
            // Directory is restored first, and the connection is closed only after the schema is
            // gone, since УдалитьСхему runs over it.
            Directory.SetCurrentDirectory(текущийКаталог);
            // по имени: номер реестра (max+1) может совпасть с номером схемы теста, идущего параллельно
            УдалитьСхему(схема.Схема);
            sys.Close();
            Directory.Delete(папка, true);
        }

        /// <summary>Строка реестра схемы, затем пользователь с данными</summary>
        void УдалитьСхему(string имя)
        {
            // The registry row goes first, while the user still exists; both statements bind the
            // name as :u.
            Выполнить("delete from belvinix.belvinix_registry where username = :u", имя);
            // DDL cannot bind an object name, so the bound value is passed through
            // dbms_assert.simple_sql_name, which raises unless it is a simple SQL identifier,
            // before being concatenated; CASCADE drops the user's objects with it.
            Выполнить("begin execute immediate 'drop user ' || dbms_assert.simple_sql_name(:u) || ' CASCADE'; end;", имя);
        }

        /// <summary>
        /// The last part is the file name; missing directories are created and an existing file is
        /// overwritten. The containing directory is returned, so the result can serve directly as a
        /// module source folder.
        /// </summary>
        static string Файл(string текст, params string[] части)
        {
            string путь = Path.Combine(части);
            Directory.CreateDirectory(Path.GetDirectoryName(путь));
            File.WriteAllText(путь, текст);
            return Path.GetDirectoryName(путь);
        }

        /// <summary>
        /// Writes Приложение.zalnovel into the given folder, pointing at the local server with the
        /// given user and password "p1"; used for the client here, and its project counterpart is
        /// read back in the template test.
        /// </summary>
        void Приложение(string каталог, string пользователь)
        {
            var настройки = new Zalnovel.DormeRix(Path.Combine(каталог, "Приложение.zalnovel"));
            настройки.Подключение.Сервер = "127.0.0.1";
            настройки.Подключение.Порт = "1521";
            настройки.Подключение.БД = "xe";
            настройки.Подключение.ИмяПользователя = пользователь;
            настройки.Подключение.Пароль = "p1";
            настройки.Сохранить();
        }

        /// <summary>Архив утилиты сборки VelroNo в папке архивов: исходники "Отчеты" и программа "Клиент"</summary>
        string Архив(string имя, Тип тип, string версия, string минимальная, string исходники = null)
        {
            var параметры = new ПараметрыИнсталятора { ИмяПроекта = "Учет", ТипСборки = тип, Описание = имя };
            параметры.Модули.Add(new ПараметрыМодуля { Название = "Отчеты", ТипМодуля = ТипМодуля.Исходники, ПутьКИсходникам = исходники ?? Файл("v2", папка, имя, "Баланс.xml"),
                СтаршаяВерсия = версия.Split('.')[0], МладшаяВерсия = версия.Split('.')[1], МинимальноДопустимаяВерсия = минимальная });
            параметры.Модули.Add(new ПараметрыМодуля { Название = "Клиент", ПутьКИсходникам = клиент, МаскаФайлов = "*.exe", ТолькоТекущаяПапка = true,
                ТипМодуля = тип == Тип.Шаблон ? ТипМодуля.ОбщийМодуль : ТипМодуля.ФайлыПоМаске, СтаршаяВерсия = "1", МладшаяВерсия = "0" });
            string путь = Path.Combine(архивы, имя + ".bp2");
            параметры.СформироватьОбновление(путь);
            return путь;
        }

        /// <summary>
        /// The value is always bound as parameter "u", so every statement passed here must use :u.
        /// </summary>
        void Выполнить(string текст, string значение)
        {
            using (OracleCommand команда = sys.CreateCommand())
            {
                команда.CommandText = текст;
                команда.Parameters.Add("u", значение);
                команда.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Collects the first column of each row as text, with Convert.ToString turning a DB null
        /// into an empty string. The :u parameter is bound only for a non-null value, so queries
        /// without it pass nothing.
        /// </summary>
        List<string> Строки(string запрос, string значение = null)
        {
            var строки = new List<string>();
            using (OracleCommand команда = sys.CreateCommand())
            {
                команда.CommandText = запрос;
                if (значение != null) команда.Parameters.Add("u", значение);
                using (OracleDataReader читатель = команда.ExecuteReader())
                    while (читатель.Read()) строки.Add(Convert.ToString(читатель[0]));
            }
            return строки;
        }

        /// <summary>
        /// Reads a private instance field by name; an unknown name makes GetField return null and
        /// the call fail, and a wrong T fails the cast.
        /// </summary>
        static T Поле<T>(object объект, string имя)
        {
            return (T)объект.GetType().GetField(имя, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(объект);
        }

        /// <summary>
        /// Depth-first, pre-order list of every descendant control; the container itself is not
        /// included.
        /// </summary>
        static IEnumerable<Control> Все(Control контейнер)
        {
            return контейнер.Controls.Cast<Control>().SelectMany(к => new[] { к }.Concat(Все(к)));
        }

        /// <summary>
        /// Single throws when no SimpleButton, or more than one, carries this text.
        /// </summary>
        static void Нажать(Control форма, string текст)
        {
            Все(форма).OfType<SimpleButton>().Single(к => к.Text == текст).PerformClick();
        }

        /// <summary>
        /// Выполняет действие; первое модальное окно этого потока, кроме сообщений, отдается шагу,
        /// окна сообщений закрываются, их тексты возвращаются
        /// </summary>
        static List<string> СОкнами(Action действие, Action<Form> шаг = null)
        {
            // The WinForms timer ticks on this thread's message loop, so it only fires while
            // действие is pumping messages, e.g. inside ShowDialog. Disposing it at the end of
            // using stops the polling.
            var сообщения = new List<string>();
            using (var таймер = new Timer { Interval = 50 })
            {
                таймер.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a form changes
                    // Application.OpenForms during the loop. InvokeRequired leaves out forms owned
                    // by other threads.
                    foreach (Form окно in Application.OpenForms.Cast<Form>().Where(ф => ф.Modal && ф.Visible && !ф.InvokeRequired).ToList())
                    {
                        FieldInfo текст = окно.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // A form with a private "msgbox_text" field is treated as a message box;
                        // its text, or an error window's message, is recorded in the order the
                        // windows appear.
                        if (текст != null || окно is СообщениеОбОшибке)
                        {
                            сообщения.Add(текст != null ? (string)текст.GetValue(окно) : ((СообщениеОбОшибке)окно).Сообщение);
                            окно.Close();
                        }
                        else if (шаг != null)
                        {
                            // шаг идет вне обработчика таймера: таймер не срабатывает, пока обработчик не вернется
                            окно.BeginInvoke(шаг, окно);
                            // Clearing the step means a second non-message modal window in the
                            // same call is neither handed the step nor closed.
                            шаг = null;
                        }
                    }
                };
                таймер.Start();
                действие();
            }
            return сообщения;
        }

        static readonly string Клиент = Path.DirectorySeparatorChar + "БарсКлиент.exe";
        const string Версия = @"\Сервер\ИсходныеТексты\Отчеты\Версия.Zalnovel";
        /// <summary>Строки BELVINIX_SOURCE: файл клиента, версия компонента Отчеты и его архив</summary>
        static readonly string[] Загружено = { Клиент, Версия, @"\Сервер\ИсходныеТексты\Отчеты.bp2" };
        /// <summary>
        /// Exact text of the message shown after a successful server-side update; tests expect it
        /// once per update.
        /// </summary>
        const string Успешно = "Обновление серверной части приложения успешно завершено.";

        [Fact]
        public void УстановкаОбновленияИзФайлаВОкне()
        {
            // A nested file under Исходники, so the archived sources include a subfolder path with
            // a space, checked at the end of the test.
            Файл("итог", папка, "Исходники", "Квартал", "Итоги года", "Итог.xml");
            // Файл returns папка\Исходники, so the Отчеты module packs both Баланс.xml and
            // Квартал\Итоги года\Итог.xml.
            Архив("Обновление", Тип.Обновление, "1.1", "1.0", Файл("v2", папка, "Исходники", "Баланс.xml"));
            var форма = new ФормаПросмотраФайлаОбновления { Соединение = sys, СхемаОбновления = схема, ПоказыватьФормуОбновления = true };
            // The panel is fetched before the dialog opens, because the step reads the update it
            // loaded after the folder is chosen.
            ПанельИнформацияОАрхиве панель = Поле<ПанельИнформацияОАрхиве>(форма, "панельСПодробнымОписаниемфайла");
            string версияУКлиента = null;
            // In the step, the client path is set and the private ВыбратьКаталог is invoked with
            // the archives folder. "Выбрать" installs, and the viewer is closed so ShowDialog
            // returns.
            var сообщения = СОкнами(() => форма.ShowDialog(), ф =>
            {
                Поле<ButtonEdit>(ф, "полеПутьККлиенту").Text = клиент;
                ф.GetType().GetMethod("ВыбратьКаталог", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ф, new object[] { архивы });
                версияУКлиента = панель.Обновление.ВерсииМодулейУКлиента["Отчеты"].ToString();
                Нажать(ф, "Выбрать");
                ф.Close();
            });
            Assert.Equal("1.0.0.0", версияУКлиента);
            Assert.Equal(new[] { Успешно }, сообщения);
            Assert.Equal("v2", File.ReadAllText(Path.Combine(клиент, "Сервер", "ИсходныеТексты", "Отчеты", "Баланс.xml")));
            string версия = Path.Combine(клиент, "Сервер", "ИсходныеТексты", "Отчеты", "Версия.Zalnovel");
            Assert.Contains("1.1", File.ReadAllText(версия));
            // компонент, о котором сообщил клиент: версия с SHA1 его файла версии и архив его файлов
            Assert.Equal(Загружено, Строки("select file_path from " + схема.Схема + ".belvinix_source"));
            // The stored file_version is the SHA1 checksum GetFileCrc computes for the client's
            // version file after the update.
            Assert.Equal(new[] { MineVo.BelvinixArchiveUtils.GetFileCrc(версия, System.Security.Cryptography.SHA1.Create()) },
                Строки("select file_version from " + схема.Схема + ".belvinix_source where file_path = :u", Версия));
            // The archive blob stored for Отчеты is written to disk so its entry names can be
            // listed with the VelroNo test helpers.
            using (OracleCommand команда = sys.CreateCommand())
            {
                команда.CommandText = "select file_source from " + схема.Схема + ".belvinix_source where file_path = :u";
                команда.Parameters.Add("u", Загружено[2]);
                File.WriteAllBytes(Path.Combine(папка, "Отчеты.bp2"), (byte[])команда.ExecuteScalar());
            }
            Assert.Equal(new[] { "Баланс.xml", @"Квартал\Итоги года\Итог.xml" }, VelroNoTests.Имена(VelroNoTests.Прочитать(Path.Combine(папка, "Отчеты.bp2"))));
        }

        [Fact]
        public void ОбновлениеПоКлиентскойЧасти()
        {
            // ПролитьСхему is called directly with the SYS connection; the step supplies the
            // client path and presses "Обновить", and the same three source rows must appear.
            var сообщения = СОкнами(() => ФормаУстановкиОбновления.ПролитьСхему(sys, схема), ф =>
            {
                ((ФормаУстановкиОбновления)ф).ПутьККлиенту = клиент;
                Нажать(ф, "Обновить");
            });
            Assert.Equal(new[] { Успешно }, сообщения);
            Assert.Equal(Загружено, Строки("select file_path from " + схема.Схема + ".belvinix_source"));
        }

        [Fact]
        public void УстановкаПриложенияИзШаблона()
        {
            // Template at 1.0 with minimum 0.0; the new schema is the fixture name plus "N", and
            // finally drops it even when an assertion fails.
            string шаблон = Архив("Шаблон", Тип.Шаблон, "1.0", "0.0");
            string проект = Path.Combine(папка, "Проект"), имя = схема.Схема + "N";
            try
            {
                // как пункт окна "Установить приложение": с соединением окна
                var менеджер = new МенеджерСхем();
                bool установлено = false;
                var сообщения = СОкнами(() => установлено = менеджер.УстановитьПриложение(шаблон, sys), ф =>
                {
                    var форма = (ФормаУстановкиПриложения)ф;
                    Assert.Equal(шаблон, форма.ПутьКШаблону);
                    форма.ИмяСхемы = имя;
                    форма.Пароль = "p1";
                    форма.ПутьКПроекту = проект;
                    Нажать(ф, "ОК");
                });
                // Manager errors are appended to the window messages, so any error text shows up
                // in the failed comparison rather than being lost.
                Assert.Equal(new[] { Успешно }, сообщения.Concat(менеджер.Ошибки));
                Assert.True(установлено);
                // The registry project comes from ИмяПроекта "Учет" set in Архив.
                Assert.Equal(new[] { "Учет" }, Строки("select project from belvinix.belvinix_registry where username = :u", имя));
                var настройки = new Zalnovel.DormeRix(Path.Combine(проект, "Приложение.zalnovel"));
                Assert.Equal(имя, настройки.Подключение.ИмяПользователя);
                Assert.True(File.Exists(Path.Combine(проект, "Сервер", "ИсходныеТексты", "Отчеты", "Баланс.xml")));
                Assert.Equal(Загружено, Строки("select file_path from " + имя + ".belvinix_source"));
            }
            finally
            {
                УдалитьСхему(имя);
            }
        }

        [Fact]
        public void ЭкспортОчисткаИмпортВДругуюСхему()
        {
            // Four levels up from the output directory; prepending it to PATH makes executables
            // found through PATH resolve there before system ones.
            string инструменты = Path.GetFullPath(Path.Combine(Сборки, "..", "..", "..", "..", "stubs", "oracle-tools"));
            Environment.SetEnvironmentVariable("PATH", инструменты + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // As the schema owner: one table with the row 7 and a view over it, so the import can
            // be checked through the view.
            using (var владелец = new OracleConnection("Data Source=127.0.0.1:1521/xe;User Id=" + схема.Схема + ";Password=p1"))
            using (OracleCommand команда = владелец.CreateCommand())
            {
                владелец.Open();
                foreach (string текст in new[] { "create table accounts (num number)", "insert into accounts values (7)", "create view v_accounts as select * from accounts" })
                {
                    команда.CommandText = текст;
                    команда.ExecuteNonQuery();
                }
            }
            string дамп = Path.Combine(папка, "схема.dmp");
            var экспорт = new ФормаЭкспортИмпорт(схема, true);
            Поле<ButtonEdit>(экспорт, "полеФайл").Text = дамп;
            // Export is the true flag and import the false one; Выполнить must return 0 for both.
            Assert.Equal(0, экспорт.Выполнить());
            // After clearing, the owner must have no tables left, so the later row can only come
            // from the dump.
            схема.ОчиститьСхему(sys);
            Assert.Empty(Строки("select table_name from all_tables where owner = :u", схема.Схема));

            // дамп схемы загружается в схему импортирующего пользователя, ее владельцем
            var вторая = new РабочаяСхема { Схема = схема.Схема + "B", Пароль = "p1", Название = "Учет" };
            try
            {
                вторая.Сохранить(true, sys, false);
                var импорт = new ФормаЭкспортИмпорт(вторая, false);
                Поле<ButtonEdit>(импорт, "полеФайл").Text = дамп;
                Assert.Equal(0, импорт.Выполнить());
                Assert.Equal(new[] { "7" }, Строки("select num from " + вторая.Схема + ".v_accounts"));
                Assert.Equal(new[] { вторая.Схема.ToLower() }, Строки("select tableowner from pg_tables where schemaname = lower(:u)", вторая.Схема));
            }
            finally
            {
                УдалитьСхему(вторая.Схема);
            }
        }

        [Fact]
        public void ФасадИзСкриптаИНапрямую()
        {
            // Both facade calls run inside one СОкнами, so exactly two success messages are
            // expected, one per update.
            string файл = Архив("Обновление", Тип.Обновление, "1.1", "1.0");
            var менеджер = new МенеджерСхем();
            Assert.Equal(new[] { Успешно, Успешно }, СОкнами(() =>
            {
                Assert.True(менеджер.ОбновитьСхемуИзФайлаОбновления(клиент, файл));
                Assert.True(менеджер.ОбновитьСхему(клиент));
            }));
            Assert.Equal("v2", File.ReadAllText(Path.Combine(клиент, "Сервер", "ИсходныеТексты", "Отчеты", "Баланс.xml")));
            Assert.Equal(Загружено, Строки("select file_path from " + схема.Схема + ".belvinix_source"));

            // скрипт без окон: обновление структуры, затем метод без пути к файлу обновления
            string скрипт = Path.Combine(папка, "скрипт.xml");
            File.WriteAllText(скрипт, "<Скрипт><ОбновитьСтруктуруБД путьККлиенту='" + клиент + "'/>"
                + "<ОбновитьСхемуИзФайлаОбновления ПутьККлиенту='" + клиент + "' ПутьКФайлуОбновлений=''/></Скрипт>");
            // PribeVia.exe runs the script under mono without shell execution; exit code 1 is
            // expected because the second method fails.
            using (Process процесс = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Сборки, "PribeVia.exe") + "\" \"" + скрипт + "\"") { UseShellExecute = false }))
            {
                процесс.WaitForExit();
                Assert.Equal(1, процесс.ExitCode);
            }
            var журнал = new XmlDocument();
            журнал.Load(Path.Combine(Сборки, "РаботаСкрипта.log"));
            // Entries are read in document order: the first method's success text, then the
            // missing-path error.
            var методы = журнал.SelectNodes("/ВыполнениеCкрипта/Метод").Cast<XmlElement>().Select(м => м.InnerText).ToList();
            Assert.Equal("Метод успешно выполнен", методы[0]);
            Assert.Contains("Необходимо указать путь к файлу обновления", методы[1]);
        }

        [Theory]
        [InlineData("1.1", "1.0", null)]
        [InlineData("2.0", "1.5", "Для установки модуля Отчеты необходима минимальная версия 1.5")]
        [InlineData("0.9", "0.0", "Версия установленного модуля Отчеты(1.0.0.0), выше версии( 0.9 ) обновления.")]
        public void ВерсииМодулейОбновленияИКлиента(string версия, string минимальная, string ошибка)
        {
            var обновление = new Обновление(Архив("Версии", Тип.Обновление, версия, минимальная));
            обновление.ОбновитьСписокМодулей(клиент);
            Exception исключение = Record.Exception((Action)обновление.ПроверитьВерсии);
            Assert.Equal(ошибка, исключение?.Message.Trim());
        }

        [Fact]
        public void БезАрхиваОтказПроверкиОтменяетОбновление()
        {
            // No archive is set. The default restriction handler is detached and replaced by one
            // that always refuses, so ОбновитьСхему must report cancellation as its only message.
            var ок = new ОбновлениеКлиента();
            ок.ПриПроверкеВозможностиОбновления -= ПроксиМенеджерПроверкиОграничений.ПроверитьВозможностьОбновления;
            ок.ПриПроверкеВозможностиОбновления += (путь, соединение, обновляемая) => false;
            Assert.Equal(new[] { "Обновление серверной части приложения отменено." }, СОкнами(() => ок.ОбновитьСхему(клиент)));
        }

        [Fact]
        public void МасокМодулейМеньшеЧемМодулей()
        {
            var архив = new Zalnovel.Архиватор.БарсАрхив();
            // Two modules ("A\nB\n") but a single mask make construction of Обновление fail;
            // Assert.Throws requires exactly Exception, not a subtype.
            foreach (string[] атрибут in new[] { new[] { "ТипЧислом", "1" }, new[] { "Модули", "A\nB\n" }, new[] { "МаскиМодулей", "*.dll" },
                new[] { "ВерсииМодулей", "1.0\n1.0\n" }, new[] { "МинимальноДопустимыеВерсии", "0.0\n0.0\n" }, new[] { "ТипыМодулей", "ФайлыПоМаске\nФайлыПоМаске\n" } })
                архив.АтрибутыАрхива.УстановитьПараметр(атрибут[0], атрибут[1]);
            string путь = Path.Combine(архивы, "маски.bp2");
            new Zalnovel.Архиватор.УпаковатьБарсАрхив().Упаковать(путь, архив);
            Assert.Equal("Ошибка при получении списка модулей.", Assert.Throws<Exception>(() => new Обновление(путь)).Message);
        }

        [Theory]
        [InlineData(Тип.Дистрибутив, "Приложение.zalnovel")]
        [InlineData(Тип.Шаблон, "Баланс.xml Версия.Zalnovel Приложение.zalnovel")]
        [InlineData(Тип.Обновление, "a.dll b.compiled setup.xml БарсКлиент.exe Приложение.zalnovel")]
        [InlineData(Тип.HotFix, "a.dll b.compiled setup.xml Баланс.xml Версия.Zalnovel БарсКлиент.exe Приложение.zalnovel")]
        public void ПодготовкаПапкиКлиентаПоТипуОбновления(Тип тип, string остаются)
        {
            // Files are named by type, plus AddInLib\x.dll. Expected survivors, compared by file
            // name across all subfolders: Дистрибутив keeps only the settings file, Шаблон keeps
            // sources and settings, Обновление drops sources and x.dll, and HotFix drops only
            // x.dll.
            foreach (string имя in new[] { "a.dll", "b.compiled", "setup.xml", Path.Combine("AddInLib", "x.dll") }) Файл("", клиент, имя);
            var ок = new ОбновлениеКлиента { Обновление = new Обновление(Архив("Тип", тип, "1.1", "1.0")) };
            // The private method is reached through reflection, so its exceptions arrive wrapped
            // in TargetInvocationException.
            Action подготовить = () => typeof(ОбновлениеКлиента).GetMethod("ПодготовитьКаталогКлиентскойЧасти", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ок, new object[] { клиент });
            подготовить();
            Assert.Equal(остаются.Split(' ').OrderBy(и => и), Directory.GetFiles(клиент, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(и => и));
            if (тип == Тип.Обновление || тип == Тип.HotFix)
            {
                // без клиента ставятся только дистрибутив и шаблон
                File.Delete(Path.Combine(клиент, "БарсКлиент.exe"));
                Assert.Equal("Обновление можно установить только для рабочего клиента.", Assert.Throws<TargetInvocationException>(подготовить).InnerException.Message);
            }
        }

        [Fact]
        public void ИсходПроверкиОграничений()
        {
            // в программе проверка идет в отдельном домене; здесь - сама проверка
            var проверка = new ПроверкаОграниченийОбновления(new[] { typeof(ПроверкаСхемы).Assembly.Location }, клиент, new InstallationDescription { Schema = схема.Схема });
            Func<string, PrerequisiteCondition> условие = значение => new PrerequisiteCondition { Prerequisite = "Схема", Value = значение };
            // Results come back limitations first, then prerequisites, each with Passed as the
            // handler returned it: "ДРУГАЯ" fails, the fixture schema passes.
            var результаты = проверка.ПроверитьВозможностьУстановки(new LimitationList { условие("ДРУГАЯ") }, new PrerequisiteList { условие(схема.Схема) }).ToList();
            Assert.Equal(new[] { false, true }, результаты.Select(р => р.Passed));
            Assert.Equal("ставится в " + схема.Схема, результаты[0].Message);
            // A condition no loaded handler accepts throws InvalidOperationException naming the
            // condition.
            Assert.Equal("Не найден обработчик для проверки условия 'Версия'", Assert.Throws<InvalidOperationException>(() =>
                проверка.ПроверитьВозможностьУстановки(new LimitationList(), new PrerequisiteList { new PrerequisiteCondition { Prerequisite = "Версия" } })).Message);
        }
    }
}
