using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Oracle.DataAccess.Client;
using PribeVia.БазовыеКлассы;

namespace PribeVia
{
    /// <summary>
    /// Обновление схемы по клиентской части: структура БД обновляется клиентом из выбранной папки,
    /// файлы клиента загружаются в схему
    /// </summary>
    public class ФормаУстановкиОбновления : XtraForm
    {
        private ButtonEdit полеПутьККлиенту = new ButtonEdit();
        private SimpleButton кнопкаОК = new SimpleButton();
        private SimpleButton кнопкаОтмена = new SimpleButton();

        public ФормаУстановкиОбновления()
        {
            Text = "Обновление по клиентской части";
            Label метка = new Label();
            метка.Text = "Папка клиента";
            метка.SetBounds(12, 15, 90, 20);
            полеПутьККлиенту.SetBounds(102, 12, 378, 20);
            // The path starts as the current working directory.
            полеПутьККлиенту.Text = Directory.GetCurrentDirectory();
            полеПутьККлиенту.Properties.Buttons.Add(new EditorButton());
            полеПутьККлиенту.ButtonClick += полеПутьККлиенту_ButtonClick;
            кнопкаОК.Text = "Обновить";
            кнопкаОК.SetBounds(324, 44, 75, 23);
            кнопкаОК.Click += кнопкаОК_Click;
            кнопкаОтмена.Text = "Отмена";
            кнопкаОтмена.SetBounds(405, 44, 75, 23);
            // Cancel closes the dialog through its DialogResult. OK has none, so its Click handler
            // decides whether to close.
            кнопкаОтмена.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { метка, полеПутьККлиенту, кнопкаОК, кнопкаОтмена });
            AcceptButton = кнопкаОК;
            CancelButton = кнопкаОтмена;
            ClientSize = new System.Drawing.Size(492, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public String ПутьККлиенту { get { return полеПутьККлиенту.Text; } set { полеПутьККлиенту.Text = value; } }

        /// <summary>
        /// Спрашивает папку клиента и обновляет из нее схему через данное соединение
        /// </summary>
        public static void ПролитьСхему(OracleConnection соединение, РабочаяСхема схема)
        {
            String путьККлиенту;
            using (ФормаУстановкиОбновления форма = new ФормаУстановкиОбновления())
            {
                форма.Text += " - " + схема.Схема;
                // Cancel or closing the dialog returns without touching the schema.
                if (форма.ShowDialog() != DialogResult.OK) return;
                // The path is copied before the using block disposes the form.
                путьККлиенту = форма.ПутьККлиенту;
            }
            ОбновлениеКлиента ок = new ОбновлениеКлиента();
            try
            {
                ок.ОбновитьСхему(путьККлиенту, соединение, схема);
            }
            catch (Exception ex) when (ex is ОшибкаПриОбновленииСтруктурыБД || ex is ОшибкаПриПостроенииПриложения)
            {
                СообщениеОбОшибке.Показать(String.Join(Environment.NewLine, ок.ОшибкиОбновления.ToArray()), "Ошибка при обновлении схемы");
            }
        }

        private void полеПутьККлиенту_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog выборКаталога = new FolderBrowserDialog();
            выборКаталога.Description = "Укажите папку клиента";
            выборКаталога.SelectedPath = ПутьККлиенту;
            if (выборКаталога.ShowDialog() == DialogResult.OK)
            {
                ПутьККлиенту = выборКаталога.SelectedPath;
            }
        }

        private void кнопкаОК_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when БарсКлиент.exe exists in the chosen folder.
            // Otherwise it stays open after the warning.
            if (!File.Exists(Path.Combine(ПутьККлиенту, "БарсКлиент.exe")))
            {
                Сообщить.Предупреждение("В папке " + ПутьККлиенту + " не найден клиент (БарсКлиент.exe)");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
