/*
 * Edits an update-build project and builds its .bp2 archive from a single form. The current Проект
 * is held in one field. ПоказатьПроект pushes its settings into the editors. The TextChanged
 * events of the eight editors all go through поле_Изменено, which copies every field back and
 * marks the project modified, unless the заполнение flag says the change came from loading. Module
 * rows are edited in ФормаМодуля, which applies the change itself, and the grid is then refreshed.
 * New, Open and closing the window first ask about saving, and file and build actions run through
 * Выполнить so that errors become message boxes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace VelroNo
{
    /// <summary>
    /// Главное окно утилиты сборки обновления: проект, параметры инсталятора, список модулей, сборка архива
    /// </summary>
    public class ГлавноеОкно : XtraForm
    {
        private const string ЗАГОЛОВОК = "Утилита сборки обновления";
        private const string ФИЛЬТР_ПРОЕКТА = "Проект обновления (*.xml)|*.xml|Все файлы (*.*)|*.*";

        /// <summary>
        /// The project being edited; it is replaced as a whole by ПоказатьПроект and never null
        /// after the constructor.
        /// </summary>
        private Проект проект;
        /// <summary>
        /// Поля заполняются из проекта, их изменение не отмечает проект измененным
        /// </summary>
        private bool заполнение;

        private TextEdit полеИмяПроекта;
        private TextEdit полеИмяСхемы;
        private TextEdit полеСтаршаяВерсия;
        private ComboBoxEdit полеТипСборки;
        private TextEdit полеГруппаШаблона;
        private TextEdit полеРодительскаяГруппа;
        private MemoEdit полеОписание;
        private GridControl списокМодулей;
        private GridView сеткаМодулей;
        /// <summary>
        /// Its text is copied into проект.ПутьКФайлуРезультату by поле_Изменено, so choosing a file
        /// here also sets the build target.
        /// </summary>
        private ButtonEdit полеФайлРезультата;
        /// <summary>
        /// Driven only by the archiving events that Собрать_Click subscribes for the duration of
        /// one build.
        /// </summary>
        private ProgressBar индикатор;

        public ГлавноеОкно()
        {
            // Must run before ПоказатьПроект, which writes into the editors created here.
            InitializeComponent();
            ПоказатьПроект(new Проект());
        }

        #region Проект
        internal void ОткрытьПроект(string путь)
        {
            Проект открытый = new Проект();
            открытый.ПутьКФайлу = путь;
            открытый.Загрузить();
            открытый.Название = Path.GetFileNameWithoutExtension(путь);
            ПоказатьПроект(открытый);
        }

        internal void СохранитьПроект(string путь)
        {
            проект.ПутьКФайлу = путь;
            // The name follows the new file, so Save As renames the project; the title is
            // refreshed afterwards to show it.
            проект.Название = Path.GetFileNameWithoutExtension(путь);
            проект.Сохранить();
            ОбновитьЗаголовок();
        }

        private void ПоказатьПроект(Проект новыйПроект)
        {
            проект = новыйПроект;
            ПараметрыИнсталятора п = проект.Параметры;
            // While set, the TextChanged events raised by the assignments below do not copy values
            // back or mark the project modified.
            заполнение = true;
            полеИмяПроекта.Text = п.ИмяПроекта;
            полеИмяСхемы.Text = п.ИмяСхемы;
            полеСтаршаяВерсия.Text = п.СтаршаяВерсия;
            // Relies on the combo items coming from Enum.GetNames in value order, so an enum value
            // equals its list position.
            полеТипСборки.SelectedIndex = (int)п.ТипСборки;
            полеГруппаШаблона.Text = п.ГруппаШаблона;
            полеРодительскаяГруппа.Text = п.РодительскаяГруппа;
            полеОписание.Text = п.Описание;
            полеФайлРезультата.Text = проект.ПутьКФайлуРезультату;
            // The grid is bound directly to the module list, so later edits to that list need
            // RefreshDataSource to show.
            списокМодулей.DataSource = п.Модули;
            списокМодулей.RefreshDataSource();
            заполнение = false;
            ОбновитьЗаголовок();
        }

        private void поле_Изменено(object sender, EventArgs e)
        {
            // The template fields are enabled only for type Шаблон. This part runs even while
            // loading, so a loaded project gets the right enabled state.
            ПараметрыИнсталятора.Тип тип;
            bool известныйТип = Enum.TryParse(полеТипСборки.Text, out тип);
            bool шаблон = известныйТип && тип == ПараметрыИнсталятора.Тип.Шаблон;
            полеГруппаШаблона.Enabled = шаблон;
            полеРодительскаяГруппа.Enabled = шаблон;
            // Everything below copies all editors back at once, not just the one that changed.
            if (заполнение)
                return;
            ПараметрыИнсталятора п = проект.Параметры;
            п.ИмяПроекта = полеИмяПроекта.Text;
            п.ИмяСхемы = полеИмяСхемы.Text;
            п.СтаршаяВерсия = полеСтаршаяВерсия.Text;
            // With an unparseable combo text, e.g. empty before any selection, the stored build
            // type is left as it was.
            if (известныйТип)
                п.ТипСборки = тип;
            п.ГруппаШаблона = полеГруппаШаблона.Text;
            п.РодительскаяГруппа = полеРодительскаяГруппа.Text;
            п.Описание = полеОписание.Text;
            проект.ПутьКФайлуРезультату = полеФайлРезультата.Text;
            ОтметитьИзменение();
        }

        private void ОтметитьИзменение()
        {
            проект.Изменен = true;
            ОбновитьЗаголовок();
        }

        private void ОбновитьЗаголовок()
        {
            // E.g. a modified project named "release" gives "Утилита сборки обновления - release
            // *".
            Text = ЗАГОЛОВОК + " - " + проект.Название + (проект.Изменен ? " *" : "");
        }

        /// <summary>
        /// Сохраняет проект; новый проект (или по запросу) - в файл, выбранный пользователем
        /// </summary>
        private bool Сохранить(bool выбратьФайл)
        {
            // A project that already has a file is saved in place; a new one, or Save As, goes
            // through the dialog.
            if (!выбратьФайл && !проект.Новый)
                return Выполнить(() => СохранитьПроект(проект.ПутьКФайлу));
            using (SaveFileDialog выбор = new SaveFileDialog())
            {
                выбор.Filter = ФИЛЬТР_ПРОЕКТА;
                выбор.FileName = проект.Название + ".xml";
                // The && means saving happens only after OK; Cancel or a failed save returns
                // false.
                return выбор.ShowDialog(this) == DialogResult.OK && Выполнить(() => СохранитьПроект(выбор.FileName));
            }
        }

        /// <summary>
        /// Предлагает сохранить измененный проект; false - пользователь отказался продолжать
        /// </summary>
        private bool ЗапроситьСохранение()
        {
            if (!проект.Изменен)
                return true;
            // Yes returns whatever the save returns, so a cancelled or failed save also stops the
            // caller. Cancel or closing the box gives false.
            switch (XtraMessageBox.Show("Сохранить изменения в проекте \"" + проект.Название + "\"?", ЗАГОЛОВОК,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return Сохранить(false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Keeps the window open when the user backs out of the save prompt.
            e.Cancel = !ЗапроситьСохранение();
            base.OnFormClosing(e);
        }

        private void Новый_Click(object sender, EventArgs e)
        {
            if (ЗапроситьСохранение())
                ПоказатьПроект(new Проект());
        }

        private void Открыть_Click(object sender, EventArgs e)
        {
            if (!ЗапроситьСохранение())
                return;
            using (OpenFileDialog выбор = new OpenFileDialog())
            {
                выбор.Filter = ФИЛЬТР_ПРОЕКТА;
                if (выбор.ShowDialog(this) == DialogResult.OK)
                    Выполнить(() => ОткрытьПроект(выбор.FileName));
            }
        }

        /// <summary>
        /// Выполняет действие, сообщение исключения показывается пользователю
        /// </summary>
        private static bool Выполнить(Action действие)
        {
            // Every exception is caught and only its Message is shown; the bool lets callers
            // continue only on success.
            try
            {
                действие();
                return true;
            }
            catch (Exception ошибка)
            {
                XtraMessageBox.Show(ошибка.Message, ЗАГОЛОВОК, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Модули
        private ПараметрыМодуля ВыбранныйМодуль()
        {
            // Converts the grid's row handle to a list index; the range check returns null when
            // nothing usable is focused, e.g. on an empty list.
            int индекс = сеткаМодулей.GetDataSourceRowIndex(сеткаМодулей.FocusedRowHandle);
            return индекс >= 0 && индекс < проект.Параметры.Модули.Count ? проект.Параметры.Модули[индекс] : null;
        }

        private void ИзменитьСписокМодулей(ПараметрыМодуля модуль, Action<ПараметрыМодуля> применить)
        {
            // The dialog calls применить itself on OK, so the list is already changed when
            // ShowDialog returns OK; on cancel nothing is refreshed or marked.
            using (ФормаМодуля форма = new ФормаМодуля(модуль, применить))
            {
                if (форма.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            списокМодулей.RefreshDataSource();
            ОтметитьИзменение();
        }

        private void Добавить_Click(object sender, EventArgs e)
        {
            ИзменитьСписокМодулей(new ПараметрыМодуля(), проект.Параметры.ДобавитьМодуль);
        }

        private void Изменить_Click(object sender, EventArgs e)
        {
            ПараметрыМодуля модуль = ВыбранныйМодуль();
            if (модуль != null)
                ИзменитьСписокМодулей(модуль, новый => проект.Параметры.ИзменитьМодуль(модуль, новый));
        }

        private void Удалить_Click(object sender, EventArgs e)
        {
            ПараметрыМодуля модуль = ВыбранныйМодуль();
            if (модуль == null)
                return;
            // Removes by reference and asks for no confirmation.
            проект.Параметры.Модули.Remove(модуль);
            списокМодулей.RefreshDataSource();
            ОтметитьИзменение();
        }
        #endregion

        #region Сборка обновления
        private void полеФайлРезультата_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ВыбратьФайлРезультата();
        }

        private bool ВыбратьФайлРезультата()
        {
            using (SaveFileDialog выбор = new SaveFileDialog())
            {
                выбор.Filter = "Архив обновления (*.bp2)|*.bp2";
                выбор.FileName = полеФайлРезультата.Text;
                if (выбор.ShowDialog(this) != DialogResult.OK)
                    return false;
                полеФайлРезультата.Text = выбор.FileName;
                return true;
            }
        }

        private void Собрать_Click(object sender, EventArgs e)
        {
            // When the path is empty, the chosen file reaches проект through the field's
            // TextChanged, which поле_Изменено copies before the path is read below.
            if (String.IsNullOrEmpty(проект.ПутьКФайлуРезультату) && !ВыбратьФайлРезультата())
                return;
            ПараметрыИнсталятора п = проект.Параметры;
            // Handlers are added per build and removed in finally, so repeated builds do not stack
            // them.
            п.ПриНачалеАрхивации += НачалоАрхивации;
            п.ПриАрхивацииСледующегоФайла += СледующийФайл;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Как при сборке из командной строки (Обновление): дата сборки и младшие версии модулей
                if (Выполнить(() =>
                    {
                        // The date and the minor versions are set just before the archive is
                        // formed, so each build records fresh values.
                        п.ДатаОбновления = DateTime.Now;
                        foreach (ПараметрыМодуля м in п.Модули)
                            м.ПолучитьМладшуюВерсию();
                        п.СформироватьОбновление(проект.ПутьКФайлуРезультату);
                    }))
                    XtraMessageBox.Show("Обновление собрано: " + проект.ПутьКФайлуРезультату, ЗАГОЛОВОК,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor = Cursors.Default;
                п.ПриНачалеАрхивации -= НачалоАрхивации;
                п.ПриАрхивацииСледующегоФайла -= СледующийФайл;
            }
        }

        private void НачалоАрхивации(int количествоФайлов)
        {
            // The maximum is the announced file count and each file steps by 1, e.g. 40 files fill
            // the bar after 40 steps. Update repaints at once because the build runs on the UI
            // thread.
            индикатор.Maximum = количествоФайлов;
            индикатор.Value = 0;
            индикатор.Update();
        }

        private void СледующийФайл()
        {
            индикатор.PerformStep();
            индикатор.Update();
        }
        #endregion

        #region Размещение элементов
        /// <summary>
        /// Добавляет в контейнер подпись и поле справа от неё
        /// </summary>
        internal static T Поле<T>(Control контейнер, string подпись, T поле, int y, int высота = 20) where T : Control
        {
            // Also used by ФормаМодуля. The label is lowered by 3 to line up with the editor's
            // text.
            LabelControl надпись = new LabelControl();
            надпись.Text = подпись;
            надпись.Location = new Point(10, y + 3);
            надпись.AutoSize = true;
            поле.Location = new Point(170, y);
            // The editor starts at x 170 and ends 10 pixels from the right edge, e.g. a 640-wide
            // container gives a width of 460.
            поле.Size = new Size(контейнер.ClientSize.Width - 180, высота);
            поле.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            контейнер.Controls.Add(надпись);
            контейнер.Controls.Add(поле);
            return поле;
        }

        private static SimpleButton Кнопка(Control контейнер, string текст, int y, EventHandler обработчик)
        {
            SimpleButton кнопка = new SimpleButton();
            кнопка.Text = текст;
            кнопка.Location = new Point(5, y);
            кнопка.Size = new Size(90, 23);
            кнопка.Click += обработчик;
            контейнер.Controls.Add(кнопка);
            return кнопка;
        }

        /// <summary>
        /// Docked controls are laid out from the last added to the first, so the menu, added last,
        /// takes the top, then the parameters group, the bottom build panel, and the modules group
        /// fills the rest. The grid column FieldName values must match property names of
        /// ПараметрыМодуля. The result field is narrowed by 100 to make room for the Собрать
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            ClientSize = new Size(640, 540);
            StartPosition = FormStartPosition.CenterScreen;

            MenuStrip меню = new MenuStrip();
            ToolStripMenuItem менюПроект = new ToolStripMenuItem("Проект");
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Новый", null, Новый_Click, Keys.Control | Keys.N));
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Открыть...", null, Открыть_Click, Keys.Control | Keys.O));
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Сохранить", null, (s, e) => Сохранить(false), Keys.Control | Keys.S));
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Сохранить как...", null, (s, e) => Сохранить(true)));
            менюПроект.DropDownItems.Add(new ToolStripSeparator());
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Собрать обновление", null, Собрать_Click, Keys.F5));
            менюПроект.DropDownItems.Add(new ToolStripSeparator());
            менюПроект.DropDownItems.Add(new ToolStripMenuItem("Выход", null, (s, e) => Close()));
            меню.Items.Add(менюПроект);

            GroupControl группаПараметры = new GroupControl();
            группаПараметры.Text = "Параметры инсталятора";
            группаПараметры.Dock = DockStyle.Top;
            группаПараметры.Size = new Size(640, 262);
            полеИмяПроекта = Поле(группаПараметры, "Имя проекта:", new TextEdit(), 25);
            полеИмяСхемы = Поле(группаПараметры, "Имя схемы:", new TextEdit(), 51);
            полеСтаршаяВерсия = Поле(группаПараметры, "Старшая версия:", new TextEdit(), 77);
            полеТипСборки = Поле(группаПараметры, "Тип сборки:", new ComboBoxEdit(), 103);
            полеТипСборки.Properties.Items.AddRange(Enum.GetNames(typeof(ПараметрыИнсталятора.Тип)));
            полеТипСборки.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            полеГруппаШаблона = Поле(группаПараметры, "Группа шаблона:", new TextEdit(), 129);
            полеРодительскаяГруппа = Поле(группаПараметры, "Родительская группа:", new TextEdit(), 155);
            полеОписание = Поле(группаПараметры, "Описание:", new MemoEdit(), 181, 72);

            GroupControl группаМодули = new GroupControl();
            группаМодули.Text = "Модули";
            группаМодули.Dock = DockStyle.Fill;
            PanelControl панельКнопок = new PanelControl();
            панельКнопок.Dock = DockStyle.Right;
            панельКнопок.Width = 100;
            Кнопка(панельКнопок, "Добавить...", 5, Добавить_Click);
            Кнопка(панельКнопок, "Изменить...", 33, Изменить_Click);
            Кнопка(панельКнопок, "Удалить", 61, Удалить_Click);
            списокМодулей = new GridControl();
            сеткаМодулей = new GridView();
            списокМодулей.Dock = DockStyle.Fill;
            списокМодулей.MainView = сеткаМодулей;
            сеткаМодулей.GridControl = списокМодулей;
            сеткаМодулей.OptionsBehavior.Editable = false;
            сеткаМодулей.OptionsView.ShowGroupPanel = false;
            string[,] колонки = { { "Название", "Название" }, { "ТипМодуля", "Тип" }, { "ПутьКИсходникам", "Путь к исходникам" },
                { "СтаршаяВерсия", "Старшая версия" }, { "МладшаяВерсия", "Младшая версия" } };
            for (int i = 0; i < колонки.GetLength(0); i++)
            {
                GridColumn колонка = new GridColumn();
                колонка.FieldName = колонки[i, 0];
                колонка.Caption = колонки[i, 1];
                колонка.Visible = true;
                колонка.VisibleIndex = i;
                сеткаМодулей.Columns.Add(колонка);
            }
            сеткаМодулей.DoubleClick += Изменить_Click;
            группаМодули.Controls.Add(списокМодулей);
            группаМодули.Controls.Add(панельКнопок);

            PanelControl панельСборки = new PanelControl();
            панельСборки.Dock = DockStyle.Bottom;
            панельСборки.Size = new Size(640, 62);
            полеФайлРезультата = Поле(панельСборки, "Файл обновления (.bp2):", new ButtonEdit(), 6);
            полеФайлРезультата.Width -= 100;
            полеФайлРезультата.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton() });
            полеФайлРезультата.ButtonClick += полеФайлРезультата_ButtonClick;
            SimpleButton кнопкаСобрать = Кнопка(панельСборки, "Собрать", 5, Собрать_Click);
            кнопкаСобрать.Location = new Point(540, 5);
            кнопкаСобрать.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            индикатор = new ProgressBar();
            индикатор.Step = 1;
            индикатор.Location = new Point(10, 34);
            индикатор.Size = new Size(620, 20);
            индикатор.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            панельСборки.Controls.Add(индикатор);

            foreach (Control поле in new Control[] { полеИмяПроекта, полеИмяСхемы, полеСтаршаяВерсия, полеТипСборки,
                полеГруппаШаблона, полеРодительскаяГруппа, полеОписание, полеФайлРезультата })
                поле.TextChanged += поле_Изменено;

            Controls.Add(группаМодули);
            Controls.Add(панельСборки);
            Controls.Add(группаПараметры);
            Controls.Add(меню);
            MainMenuStrip = меню;
        }
        #endregion
    }
}
