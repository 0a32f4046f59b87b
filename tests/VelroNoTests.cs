/*
 * Tests the update-build utility end to end. The constructor fills a fresh temp folder with source
 * and client files. The tests drive ГлавноеОкно and ФормаМодуля by setting their private fields
 * through reflection, then read the produced .bp2 archive with РаспаковатьБарсАрхив. Modal dialogs
 * are handled by СДиалогами: a timer polls the topmost modal form and hands it to a queue of steps
 * such as Модуль, Сообщение and Отмена, and Сообщение collects message texts for comparison at the
 * end. Other tests run VelroNo.exe under mono, create the single external-module type, and check
 * module-name uniqueness, per-build-type attributes and wildcard version comparison.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelmeTix;
using VelroNo;
using Xunit;
using Zalnovel.Архиватор;

namespace Tests
{
    /// <summary>
    /// Утилита сборки обновления: окно, командная строка, внешний модуль, правила сборки
    /// </summary>
    [Collection("Окна")]
    public class VelroNoTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so the GUID gives each test its own folder
        /// under the temp path; the constructor fills it and Dispose deletes it with its contents.
        /// </summary>
        readonly string папка = Path.Combine(Path.GetTempPath(), "велроно_" + Guid.NewGuid().ToString("N"));
        readonly string исходники, файлы;
        /// <summary>
        /// Texts of the message boxes in the order Сообщение answered them; the window test
        /// compares the whole list at the end.
        /// </summary>
        readonly List<string> сообщения = new List<string>();

        public VelroNoTests()
        {
            исходники = Path.Combine(папка, "Исходные тексты");
            файлы = Path.Combine(папка, "Файлы клиента");
            // Заметки.txt and the client folder's Версия.zalnovel do not appear in ФайлыАрхива
            // under their own relative paths, so the build tests expect neither to be archived as
            // is.
            Файл(исходники, "Отчёты", "Квартал", "Отчёт.xls");
            Файл(исходники, "Формы", "Форма заказа.xml");
            Файл(исходники, "Заметки.txt");
            Файл(файлы, "Справка", "Руководство.pdf");
            Файл(файлы, "Версия.zalnovel");
            Файл(файлы, "Клиент.dll");
        }

        public void Dispose() { Directory.Delete(папка, true); }

        /// <summary>
        /// Creates any missing parent folders first, then writes "содержимое " plus the file name,
        /// so each file has distinct, nonempty content.
        /// </summary>
        static void Файл(params string[] части)
        {
            string путь = Path.Combine(части);
            Directory.CreateDirectory(Path.GetDirectoryName(путь));
            File.WriteAllText(путь, "содержимое " + Path.GetFileName(путь));
        }

        static T Поле<T>(object форма, string имя)
        {
            // The field is looked up only on the object's own runtime type, not on its base
            // classes; a wrong name makes GetField return null, and the call then fails with
            // NullReferenceException.
            return (T)форма.GetType().GetField(имя, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(форма);
        }

        static IEnumerable<Control> Все(Control контейнер)
        {
            // Pre-order walk: each child is yielded before its own descendants, recursively; the
            // container passed in is not itself included.
            return контейнер.Controls.Cast<Control>().SelectMany(к => new[] { к }.Concat(Все(к)));
        }

        static SimpleButton Кнопка(Control форма, string текст)
        {
            // Single throws when no button, or more than one, has this exact caption, so any
            // caption used here must be unique in the whole form.
            return Все(форма).OfType<SimpleButton>().Single(к => к.Text == текст);
        }

        /// <summary>
        /// Выполняет действие окна; появляющиеся модальные окна обрабатываются шагами по очереди
        /// (шаг берет верхнее модальное окно своего потока и говорит, обработал ли он его)
        /// </summary>
        static void СДиалогами(Action действие, params Func<Form, bool>[] шаги)
        {
            // Steps run strictly in order: a step that returns false stays at the head and is
            // offered the topmost window again on the next tick.
            var очередь = new Queue<Func<Form, bool>>(шаги);
            // This Windows Forms timer ticks on the UI thread's message loop, so it fires only
            // while действие is pumping messages, typically inside the ShowDialog of a window it
            // opened; 50 ms is the polling period.
            using (var таймер = new Timer { Interval = 50 })
            {
                таймер.Tick += (s, e) =>
                {
                    // LastOrDefault takes the most recently opened form that is modal and visible;
                    // the InvokeRequired check drops forms owned by other threads.
                    Form верхнее = Application.OpenForms.Cast<Form>().LastOrDefault(ф => ф.Modal && ф.Visible && !ф.InvokeRequired);
                    if (верхнее != null && очередь.Count > 0 && очередь.Peek()(верхнее))
                        очередь.Dequeue();
                };
                таймер.Start();
                // Returns only when the action does, which for a button that opens dialogs means
                // after those dialogs have closed.
                действие();
            }
            // Fails if some step never found a window to accept, for example when an expected
            // message box did not appear.
            Assert.Empty(очередь);
        }

        /// <summary>Шаг: окно сообщения; его текст запоминается, ответ - указанный</summary>
        Func<Form, bool> Сообщение(DialogResult ответ = DialogResult.OK)
        {
            return ф =>
            {
                // Declining while a module dialog or the main window is on top lets the step wait
                // until the message box opens over them; any other modal form is assumed to have a
                // private msgbox_text field.
                if (ф is ФормаМодуля || ф is ГлавноеОкно)
                    return false;
                сообщения.Add((string)ф.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ф));
                // Posted with BeginInvoke, so the answer is set after the tick handler returns,
                // from the dialog's own loop; setting DialogResult ends its ShowDialog with that
                // result.
                ф.BeginInvoke((Action)(() => ф.DialogResult = ответ));
                return true;
            };
        }

        /// <summary>Шаг: диалог модуля заполняется и подтверждается</summary>
        static Func<Form, bool> Модуль(string название, ТипМодуля тип, string путь)
        {
            return ф =>
            {
                // Only a blank module dialog is filled. A dialog that already has a name, such as
                // one left open after a duplicate-name error, is declined so a later step like
                // Отмена can handle it.
                if (!(ф is ФормаМодуля) || Поле<TextEdit>(ф, "полеНазвание").Text != "")
                    return false;
                Поле<TextEdit>(ф, "полеНазвание").Text = название;
                Поле<ComboBoxEdit>(ф, "полеТипМодуля").SelectedIndex = (int)тип;
                Поле<ButtonEdit>(ф, "полеПутьКИсходникам").Text = путь;
                Поле<TextEdit>(ф, "полеСтаршаяВерсия").Text = "2.1.0";
                // Only Исходники modules get a minor version; the window test expects a module
                // with an empty minor version to appear as *.*.*.* in ВерсииМодулей.
                Поле<TextEdit>(ф, "полеМладшаяВерсия").Text = тип == ТипМодуля.Исходники ? "17" : "";
                // OK is pressed through BeginInvoke, after the fields are set and the tick handler
                // has returned.
                ф.BeginInvoke((Action)(() => Кнопка(ф, "OK").PerformClick()));
                return true;
            };
        }

        static Func<Form, bool> Отмена()
        {
            return ф =>
            {
                // Unlike Модуль, this step accepts any module dialog on top, whether filled or
                // not.
                if (!(ф is ФормаМодуля))
                    return false;
                ф.BeginInvoke((Action)(() => Кнопка(ф, "Отмена").PerformClick()));
                return true;
            };
        }

        /// <summary>Архив: атрибуты и имена файлов (разделитель папок - '\')</summary>
        internal static БарсАрхив Прочитать(string путь)
        {
            var распаковщик = new РаспаковатьБарсАрхив(путь);
            // The constructor alone leaves Архив.Файлы unread; ПолучитьСписокФайлов reads the file
            // list, so it must run before Архив is returned.
            распаковщик.ПолучитьСписокФайлов();
            return распаковщик.Архив;
        }

        internal static string[] Имена(БарсАрхив архив)
        {
            // Both sides of the name checks are sorted with the same default string comparison, so
            // only the set of names matters, not their order inside the archive.
            return архив.Файлы.Values.Select(ф => ф.ИмяФайла.Replace('/', '\\')).OrderBy(и => и).ToArray();
        }

        /// <summary>
        /// Expected archive names for the two-module project built by both build tests, compared
        /// case-sensitively after sorting: source files appear under Сервер\ИсходныеТексты\Ядро,
        /// client files at their relative paths.
        /// </summary>
        static readonly string[] ФайлыАрхива =
        {
            @"Клиент.dll", @"Сервер\ИсходныеТексты\Ядро\Версия.Zalnovel", @"Сервер\ИсходныеТексты\Ядро\Отчёты\Квартал\Отчёт.xls",
            @"Сервер\ИсходныеТексты\Ядро\Формы\Форма заказа.xml", @"Справка\Руководство.pdf"
        };

        /// <summary>
        /// Walks the main window through a full project cycle: fill fields, add modules, save,
        /// reopen, fail a build, delete and edit modules, build, then close with saving. Messages,
        /// archive attributes, archive names and the reloaded project are all checked at the end.
        /// </summary>
        [Fact]
        public void ОкноСоздаетСохраняетОткрываетИСобираетПроект()
        {
            // The Сборка folder does not exist yet, so a successful build must create the result
            // folder.
            string файлПроекта = Path.Combine(папка, "Проект обновления.xml"), архив = Path.Combine(папка, "Сборка", "Обновление.bp2");
            var окно = new ГлавноеОкно();
            окно.Show();
            // An unsaved project is titled with "- Новый". Any edit appends " *", checked once the
            // result path is set, and saving replaces the title suffix with the file name without
            // its extension.
            Assert.Equal("Утилита сборки обновления - Новый", окно.Text);
            Поле<TextEdit>(окно, "полеИмяПроекта").Text = "Учёт";
            Поле<TextEdit>(окно, "полеИмяСхемы").Text = "UCHET";
            Поле<TextEdit>(окно, "полеСтаршаяВерсия").Text = "2.1.0";
            Поле<ComboBoxEdit>(окно, "полеТипСборки").SelectedIndex = (int)ПараметрыИнсталятора.Тип.Шаблон; // выбор из списка
            // The type box accepts only list items: the typed "7" is dropped, which is why the
            // reopened project still reports "Шаблон".
            Поле<ComboBoxEdit>(окно, "полеТипСборки").Text = "7"; // типы только из списка: набранное не принимается
            // A separate module dialog checks the same rule for module type: typing "5" leaves the
            // text of the default ТипМодуля. The using disposes the dialog, which is never shown.
            using (var форма = new ФормаМодуля(new ПараметрыМодуля(), м => { }))
            {
                Поле<ComboBoxEdit>(форма, "полеТипМодуля").Text = "5";
                Assert.Equal(new ПараметрыМодуля().ТипМодуля.ToString(), Поле<ComboBoxEdit>(форма, "полеТипМодуля").Text);
            }
            // The template group field is enabled because the build type is Шаблон.
            Assert.True(Поле<TextEdit>(окно, "полеГруппаШаблона").Enabled);
            Поле<ButtonEdit>(окно, "полеФайлРезультата").Text = архив;
            Assert.EndsWith(" *", окно.Text);
            var добавить = Кнопка(окно, "Добавить...");
            СДиалогами(добавить.PerformClick, Модуль("Ядро", ТипМодуля.Исходники, исходники));
            СДиалогами(добавить.PerformClick, Модуль("Клиент", ТипМодуля.ФайлыПоМаске, файлы));
            // " ядро " clashes with "Ядро" despite case and surrounding spaces. The error message
            // keeps the module dialog open, so Сообщение answers the message and Отмена then
            // closes the dialog.
            СДиалогами(добавить.PerformClick, Модуль(" ядро ", ТипМодуля.ФайлыПоМаске, файлы), Сообщение(), Отмена());
            окно.СохранитьПроект(файлПроекта);
            Assert.Equal("Утилита сборки обновления - Проект обновления", окно.Text);

            // заново открытый проект: модуль с пропавшей папкой не дает собрать, после удаления - собирается
            окно.ОткрытьПроект(файлПроекта);
            Assert.Equal(new[] { "Учёт", "Шаблон" }, new[] { Поле<TextEdit>(окно, "полеИмяПроекта").Text, Поле<ComboBoxEdit>(окно, "полеТипСборки").Text });
            // A module that points at a missing folder makes the next build stop with the path
            // error instead of writing the archive.
            СДиалогами(добавить.PerformClick, Модуль("Пропавший", ТипМодуля.ФайлыПоМаске, Path.Combine(папка, "Нет такой")));
            var собрать = Кнопка(окно, "Собрать");
            СДиалогами(собрать.PerformClick, Сообщение());
            var таблица = Все(Поле<Control>(окно, "списокМодулей")).OfType<DataGridView>().Single();
            // Three rows: Ядро, Клиент and Пропавший. Row 2, the missing-folder module, is removed
            // next.
            Assert.Equal(3, таблица.Rows.Count);
            таблица.CurrentCell = таблица.Rows[2].Cells[0];
            Кнопка(окно, "Удалить").PerformClick();
            // модуль меняется через окно: новая младшая версия попадает в архив
            таблица.CurrentCell = таблица.Rows[0].Cells[0];
            СДиалогами(Кнопка(окно, "Изменить...").PerformClick, ф =>
            {
                if (!(ф is ФормаМодуля))
                    return false;
                Поле<TextEdit>(ф, "полеМладшаяВерсия").Text = "18";
                ф.BeginInvoke((Action)(() => Кнопка(ф, "OK").PerformClick()));
                return true;
            });
            СДиалогами(собрать.PerformClick, Сообщение());
            var индикатор = Поле<ProgressBar>(окно, "индикатор");
            // After the successful build the progress bar stands at its maximum, 5, the same count
            // as the names in ФайлыАрхива.
            Assert.Equal(new[] { 5, 5 }, new[] { индикатор.Maximum, индикатор.Value });
            // The deletion and edit left unsaved changes, so closing asks to save. Answering Yes
            // writes the project file that is reloaded at the end with only two modules.
            СДиалогами(окно.Close, Сообщение(DialogResult.Yes));
            Assert.True(окно.IsDisposed);

            Assert.Equal(new[] { "Уже существует модуль с именем ядро",
                "Для модуля \"Пропавший\" задан не существуюший путь - " + Path.Combine(папка, "Нет такой"),
                "Обновление собрано: " + архив, "Сохранить изменения в проекте \"Проект обновления\"?" }, сообщения);
            var атрибуты = Прочитать(архив).АтрибутыАрхива;
            // Carriage returns are removed so the lists match with either CRLF or LF line ends.
            // Модули and ВерсииМодулей hold one line per module in list order, and Ядро's version
            // joins the major version 2.1.0 with minor 18.
            Assert.Equal(new[] { "Учёт", "UCHET", "2.1.0", "Шаблон", "Ядро\nКлиент\n", "2.1.0.18\n*.*.*.*\n" },
                new[] { "ИмяПроекта", "ИмяСхемы", "СтаршаяВерсия", "ТИП", "Модули", "ВерсииМодулей" }.Select(а => атрибуты.ПолучитьПараметр(а).Replace("\r", "")));
            Assert.Equal(ФайлыАрхива.OrderBy(и => и), Имена(Прочитать(архив)));
            // A fresh Проект loaded from the file confirms that the deletion was saved by the Yes
            // answer on close.
            var проект = new Проект { ПутьКФайлу = файлПроекта };
            проект.Загрузить();
            Assert.Equal(new[] { "Ядро", "Клиент" }, проект.Параметры.Модули.Select(м => м.Название));
        }

        /// <summary>
        /// Saves a project through the Проект API, runs VelroNo.exe under mono with the project and
        /// result paths, and checks the archive; with only one argument the program must stay open
        /// as a window.
        /// </summary>
        [Fact]
        public void КоманднаяСтрокаСобираетАрхивИзПроекта()
        {
            var проект = new Проект { ПутьКФайлу = Path.Combine(папка, "проект.xml") };
            проект.Параметры.ИмяПроекта = "Учёт";
            // Ядро keeps the default ТипМодуля and minor version 17, which reappears in
            // ВерсииМодулей below.
            проект.Параметры.Модули.Add(new ПараметрыМодуля { Название = "Ядро", ПутьКИсходникам = исходники, СтаршаяВерсия = "2.1.0", МладшаяВерсия = "17" });
            проект.Параметры.Модули.Add(new ПараметрыМодуля { Название = "Клиент", ПутьКИсходникам = файлы, ТипМодуля = ТипМодуля.ФайлыПоМаске });
            проект.Сохранить();
            string архив = Path.Combine(папка, "Результат", "Обновление.bp2");
            // The Результат folder does not exist beforehand; standard error is redirected so its
            // text can serve as the failure message.
            var старт = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelroNo.exe") + "\" \"" + проект.ПутьКФайлу + "\" \"" + архив + "\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var процесс = Process.Start(старт))
            {
                // Standard error is read to the end before WaitForExit, so a full pipe buffer
                // cannot block the child while the test waits for it.
                string ошибки = процесс.StandardError.ReadToEnd();
                процесс.WaitForExit();
                Assert.True(0 == процесс.ExitCode, ошибки);
            }
            Assert.Equal(ФайлыАрхива.OrderBy(и => и), Имена(Прочитать(архив)));
            Assert.Equal("2.1.0.17\n*.*.*.*\n", Прочитать(архив).АтрибутыАрхива.ПолучитьПараметр("ВерсииМодулей").Replace("\r", ""));

            // с одним аргументом - окно, как без аргументов
            старт.Arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelroNo.exe") + "\" \"" + проект.ПутьКФайлу + "\"";
            using (var процесс = Process.Start(старт))
            {
                // Success means the process is still running after 5000 ms, that is, it opened a
                // window instead of building. It is killed before the assertion so it does not
                // outlive the test, and if it did exit, its error output becomes the failure text.
                bool завершился = процесс.WaitForExit(5000);
                if (!завершился)
                    процесс.Kill();
                Assert.False(завершился, завершился ? процесс.StandardError.ReadToEnd() : "");
            }
        }

        [Fact]
        public void ХостОткрываетОкноЧерезВнешнийМодуль()
        {
            // Single requires exactly one type in the utility's assembly to implement
            // ИнтерфейсВнешнегоМодуля.
            Type тип = typeof(Проект).Assembly.GetTypes().Single(т => typeof(ИнтерфейсВнешнегоМодуля).IsAssignableFrom(т));
            var модуль = (ИнтерфейсВнешнегоМодуля)Activator.CreateInstance(тип);
            модуль.Инициализация();
            bool показано = false;
            // The step accepts only the main window and posts its Close. Comparing the
            // IAsyncResult from BeginInvoke with null just turns the call into a bool, so the
            // assignment records that the window appeared.
            СДиалогами(модуль.Выполнить, ф => показано = ф is ГлавноеОкно && ф.BeginInvoke((Action)ф.Close) != null);
            Assert.True(показано);
            Assert.Equal("Утилита сборки обновления", модуль.Название);
        }

        [Fact]
        public void ИменаМодулейНеПовторяются()
        {
            var параметры = new ПараметрыИнсталятора();
            var ядро = new ПараметрыМодуля { Название = "Ядро" };
            var клиент = new ПараметрыМодуля { Название = "Клиент" };
            параметры.ДобавитьМодуль(ядро);
            параметры.ДобавитьМодуль(клиент);
            // The duplicate check ignores case and a leading space, while the message repeats the
            // name exactly as given, leading space included.
            Assert.Equal("Уже существует модуль с именем  ЯДРО", Assert.Throws<Exception>(() => параметры.ДобавитьМодуль(new ПараметрыМодуля { Название = " ЯДРО" })).Message);
            // Renaming клиент to another module's name, in any letter case, is rejected.
            Assert.Throws<Exception>(() => параметры.ИзменитьМодуль(клиент, new ПараметрыМодуля { Название = "ядро" }));
            // Keeping a module's own name is allowed, and the new values are copied into the
            // existing object, so ядро itself gets МладшаяВерсия "5".
            параметры.ИзменитьМодуль(ядро, new ПараметрыМодуля { Название = "Ядро", МладшаяВерсия = "5" });
            Assert.Equal("5", ядро.МладшаяВерсия);
        }

        [Fact]
        public void ОбщийМодульИАтрибутыШаблонаПоТипуСборки()
        {
            // Each build type is tried with an ОбщийМодуль module: Дистрибутив and Шаблон must
            // build, and every other type must throw the shown message.
            foreach (ПараметрыИнсталятора.Тип тип in Enum.GetValues(typeof(ПараметрыИнсталятора.Тип)))
            {
                var параметры = new ПараметрыИнсталятора { ТипСборки = тип, ГруппаШаблона = "Бюджет", РодительскаяГруппа = "Учёт" };
                параметры.Модули.Add(new ПараметрыМодуля { Название = "Общий", ПутьКИсходникам = файлы, ТипМодуля = ТипМодуля.ОбщийМодуль });
                string архив = Path.Combine(папка, тип + ".bp2");
                bool допустим = тип == ПараметрыИнсталятора.Тип.Дистрибутив || тип == ПараметрыИнсталятора.Тип.Шаблон;
                if (!допустим)
                {
                    Assert.Equal("Общий модуль может быть задан только для дистрибутива или шаблона",
                        Assert.Throws<Exception>(() => параметры.СформироватьОбновление(архив)).Message);
                    continue;
                }
                параметры.СформироватьОбновление(архив);
                var атрибуты = Прочитать(архив).АтрибутыАрхива;
                bool шаблон = тип == ПараметрыИнсталятора.Тип.Шаблон;
                // ТИПЧислом holds the enum's integer value. The template group attributes are
                // written only for Шаблон; otherwise they read back as empty strings, since a
                // missing attribute reads as "".
                Assert.Equal(new[] { ((int)тип).ToString(), шаблон ? "Бюджет" : "", шаблон ? "Учёт" : "" },
                    new[] { "ТИПЧислом", "ГруппаШаблона", "РодительскаяГруппа" }.Select(а => атрибуты.ПолучитьПараметр(а)));
            }
        }

        [Fact]
        public void ВерсииСравниваютсяСоЗвездочкой()
        {
            Assert.True(new Версия("1.2.*.*") == new Версия("1.2.7.3"));
            Assert.False(new Версия("1.2.*") != new Версия("1.2.7"));
            // Components compare left to right and the first difference decides: 3 > 2 in the
            // second place, so the later "*" and 9 do not matter.
            Assert.True(new Версия("1.3") > new Версия("1.2.*.9"));
            // The "*" matches 5, then 1 < 2 decides.
            Assert.True(new Версия("*.1") < new Версия("5.2"));
            // The "*" matches 9 and 5 equals 5, so the versions are equal and neither is greater.
            Assert.False(new Версия("1.*.5") > new Версия("1.9.5"));
            // Missing components are filled with 0 up to four, and "*" is kept.
            Assert.Equal("1.*.0.0", new Версия("1.*").ToString());
            // A component that is neither a number nor "*" makes the constructor throw.
            Assert.Throws<Exception>(() => new Версия("1.a"));
        }
    }
}
