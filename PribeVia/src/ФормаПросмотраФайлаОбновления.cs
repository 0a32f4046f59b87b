/*
 * Lets the user pick a folder of .bp2 update archives and a client folder, shows each archive's
 * details, and can install the chosen one. ВыбратьКаталог fills two parallel lists, the opened
 * archives and their paths, which the unbound grid column and ПоказатьОбновление read by the same
 * index. Choosing an archive either just closes the dialog with OK or, when
 * ПоказыватьФормуОбновления is set, runs ОбновлениеКлиента against the caller's Соединение and
 * СхемаОбновления, which must be set beforehand; the connection is not closed here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalnovel.Архиватор;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using PribeVia.БазовыеКлассы;
using Оракл = Oracle.DataAccess.Client;

namespace PribeVia
{
    public partial class ФормаПросмотраФайлаОбновления : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept in step with путиКАрхивам: index i in both refers to the same file, and the grid
        /// binds to this list.
        /// </summary>
        List<БарсАрхив> списокАрхивов;
        List<String> путиКАрхивам;
        /// <summary>
        /// Built in code rather than in the designer, and placed in the bottom button panel by the
        /// constructor.
        /// </summary>
        ButtonEdit полеПутьККлиенту = new ButtonEdit();
        ПанельИнформацияОАрхиве панельСПодробнымОписаниемфайла;

        /// <summary>
        /// Соединение, через которое обновляется схема
        /// </summary>
        public Оракл.OracleConnection Соединение { get; set; }
        /// <summary>
        /// Обновляемая схема
        /// </summary>
        public PribeVia.БазовыеКлассы.РабочаяСхема СхемаОбновления { get; set; }
        /// <summary>
        /// Закрывать форму после установки обновления
        /// </summary>
        public Boolean ЗакрыватьФорму { get; set; }
        /// <summary>
        /// Ставить выбранный архив (с формой хода обновления); иначе архив только выбирается
        /// </summary>
        public Boolean ПоказыватьФормуОбновления { get; set; }

        public ФормаПросмотраФайлаОбновления()
        {
            InitializeComponent();

            // Колонка списка архивов: имя файла, тип и проект архива
            GridColumn колонкаФайл = new GridColumn();
            колонкаФайл.Caption = "Файл обновления (тип, проект)";
            колонкаФайл.FieldName = "Файл";
            // The column is unbound: its text comes from сеткаОбновлений_CustomUnboundColumnData,
            // not from a property of the bound archive objects.
            колонкаФайл.UnboundType = DevExpress.Data.UnboundColumnType.String;
            колонкаФайл.Visible = true;
            колонкаФайл.Width = 500;
            сеткаОбновлений.Columns.Add(колонкаФайл);
            сеткаОбновлений.OptionsBehavior.Editable = false;
            сеткаОбновлений.CustomUnboundColumnData += сеткаОбновлений_CustomUnboundColumnData;
            сеткаОбновлений.DoubleClick += сеткаОбновлений_DoubleClick;
            кнопкаВыбрать.Click += кнопкаВыбрать_Click;
            // Cancel closes the dialog through DialogResult with no handler of its own.
            кнопкаОтменить.DialogResult = DialogResult.Cancel;
            // Папка клиента, в которую ставится обновление; по ней показываются версии модулей у клиента
            Label меткаКлиент = new Label();
            меткаКлиент.Text = "Клиент";
            меткаКлиент.SetBounds(8, 11, 60, 20);
            полеПутьККлиенту.SetBounds(70, 8, 300, 20);
            // Starts as the current directory, which ОбновитьСтруктуруБД may earlier have switched
            // to a client folder.
            полеПутьККлиенту.Text = System.IO.Directory.GetCurrentDirectory();
            полеПутьККлиенту.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            полеПутьККлиенту.ButtonClick += полеПутьККлиенту_ButtonClick;
            panelControl1.Controls.Add(меткаКлиент);
            panelControl1.Controls.Add(полеПутьККлиенту);

            // An empty path disables the list and hides the details until a folder is chosen.
            ВыбратьКаталог("");
        }

        private void ВыбратьКаталог(String каталог)
        {
            // An invalid folder, or one without archives, disables the grid but leaves any earlier
            // lists bound, and the path field keeps its old text.
            if (String.IsNullOrEmpty(каталог) || !System.IO.Directory.Exists(каталог))
            {
                панельСПодробнымОписаниемфайла.Visible = false;

                списокФайловОбновления.Enabled = false;
                return;
            }

            // Only the folder's top level is scanned, so a .bp2 file in a subfolder is not found.
            String[] списокФайлов = System.IO.Directory.GetFiles(каталог, "*.bp2", System.IO.SearchOption.TopDirectoryOnly);

            if (списокФайлов.Length == 0)
            {
                панельСПодробнымОписаниемфайла.Visible = false;

                списокФайловОбновления.Enabled = false;
                return;
            }

            списокАрхивов = new List<БарсАрхив>();
            путиКАрхивам = new List<String>();

            
            foreach(String файл in списокФайлов)
            {
                try
                {
                    РаспаковатьБарсАрхив распаковщик = new РаспаковатьБарсАрхив(файл);
                    // Files that fail to open are dropped silently, as are archives whose ТИП
                    // attribute is missing or empty, so the list can end up empty even with .bp2
                    // files present.
                    if (!String.IsNullOrEmpty(распаковщик.Архив.АтрибутыАрхива.ПолучитьПараметр("ТИП")))
                    {
                        списокАрхивов.Add(распаковщик.Архив);
                        путиКАрхивам.Add(файл);
                    }
                }
                catch { }
            }            
            полеВыбратьКаталогСОбновлением.Text = каталог;
            списокФайловОбновления.DataSource = списокАрхивов;
            // With no usable archive both the grid and the details panel are switched off.
            списокФайловОбновления.Enabled = списокАрхивов.Count > 0;
            панельСПодробнымОписаниемфайла.Visible = списокАрхивов.Count > 0;
            if (списокАрхивов.Count > 0)
            {
                ПоказатьОбновление(0);
            }
        }

        private void сеткаОбновлений_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && e.ListSourceRowIndex >= 0)
            {
                // Shows text such as "upd.bp2 (Обновление, Проект)"; e.ListSourceRowIndex is the
                // data-source index, so it addresses both parallel lists directly.
                e.Value = String.Format("{0} ({1}, {2})", System.IO.Path.GetFileName(путиКАрхивам[e.ListSourceRowIndex]),
                    списокАрхивов[e.ListSourceRowIndex].АтрибутыАрхива.ПолучитьПараметр("ТИП"), списокАрхивов[e.ListSourceRowIndex].АтрибутыАрхива.ПолучитьПараметр("ИмяПроекта"));
            }
        }

        /// <summary>
        /// Подробности архива с версиями модулей у клиента
        /// </summary>
        private void ПоказатьОбновление(Int32 индекс)
        {
            // Each call reopens the archive from its path, so the panel gets a fresh Обновление
            // object.
            панельСПодробнымОписаниемфайла.Обновление = new Обновление(путиКАрхивам[индекс]);
            панельСПодробнымОписаниемфайла.ЗадатьПутьККлиенту(полеПутьККлиенту.Text);
        }

        private void сеткаОбновлений_DoubleClick(object sender, EventArgs e)
        {
            // GetDataSourceRowIndex gives a negative value when no data row is focused, which is
            // ignored here.
            Int32 индекс = сеткаОбновлений.GetDataSourceRowIndex(сеткаОбновлений.FocusedRowHandle);
            if (индекс >= 0)
            {
                ПоказатьОбновление(индекс);
            }
        }

        private void полеПутьККлиенту_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderBrowserDialog выборКаталога = new FolderBrowserDialog();
            выборКаталога.Description = "Укажите каталог клиента";
            выборКаталога.SelectedPath = полеПутьККлиенту.Text;
            if (выборКаталога.ShowDialog() == DialogResult.OK)
            {
                полеПутьККлиенту.Text = выборКаталога.SelectedPath;
                // The details panel is told at once, so it follows the new client without
                // reselecting the archive.
                панельСПодробнымОписаниемфайла.ЗадатьПутьККлиенту(полеПутьККлиенту.Text);
            }
            выборКаталога.Dispose();
        }

        /// <summary>
        /// Выбранный архив ставится в папку клиента и в схему СхемаОбновления через Соединение;
        /// без ПоказыватьФормуОбновления архив только выбирается
        /// </summary>
        private void кнопкаВыбрать_Click(object sender, EventArgs e)
        {
            Int32 индекс = сеткаОбновлений.GetDataSourceRowIndex(сеткаОбновлений.FocusedRowHandle);
            if (индекс < 0)
            {
                Сообщить.Информацию("Необходимо выбрать файл обновления");
                return;
            }
            // When the form is shown modally, setting DialogResult closes it with OK.
            if (!ПоказыватьФормуОбновления)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            ОбновлениеКлиента ок = new ОбновлениеКлиента();
            try
            {
                // Reloads the focused archive so the install uses a fresh Обновление, then checks
                // versions before the three-argument ОбновитьСхему, which uses the caller's
                // Соединение and leaves it open.
                ПоказатьОбновление(индекс);
                ок.Обновление = панельСПодробнымОписаниемфайла.Обновление;
                ок.Обновление.ПроверитьВерсии();
                ок.ОбновитьСхему(полеПутьККлиенту.Text, Соединение, СхемаОбновления);
                if (ЗакрыватьФорму)
                {
                    Close();
                    return;
                }
                // Reloaded after the install so the panel shows the client's state after the
                // update.
                ПоказатьОбновление(индекс);
            }
            catch (Exception ex) when (ex is ОшибкаПриОбновленииСтруктурыБД || ex is ОшибкаПриПостроенииПриложения)
            {
                СообщениеОбОшибке.Показать(String.Join(Environment.NewLine, ок.ОшибкиОбновления.ToArray()), "Ошибка при установке обновления");
            }
            catch (Exception ex)
            {
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка при установке обновления", ex);
            }
        }

        private void полеВыбратьКаталогСОбновлением_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderBrowserDialog выборКаталога = new FolderBrowserDialog();
            выборКаталога.Description = "Укажите каталог с обновлением";
            // Always starts from the current directory, not from the folder chosen last time.
            выборКаталога.SelectedPath = System.IO.Directory.GetCurrentDirectory();

            if (выборКаталога.ShowDialog() == DialogResult.OK)
            {
                ВыбратьКаталог(выборКаталога.SelectedPath);
            }
            выборКаталога.Dispose();
        }
    }
}
