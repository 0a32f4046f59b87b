/*
 * Edits one module in a modal form. The constructor only reads the given module into the editors.
 * OK builds a new ПараметрыМодуля from them and passes it to the caller's callback, and the form
 * closes only if that succeeds. The layout reuses ГлавноеОкно.Поле.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VelroNo
{
    /// <summary>
    /// Диалог параметров модуля: собирает новый ПараметрыМодуля и отдает его на применение
    /// (ДобавитьМодуль / ИзменитьМодуль); при ошибке диалог остается открытым
    /// </summary>
    public class ФормаМодуля : XtraForm
    {
        /// <summary>
        /// Supplied by the caller; an exception from it is shown and keeps the form open.
        /// </summary>
        private readonly Action<ПараметрыМодуля> применить;

        private TextEdit полеНазвание;
        private ComboBoxEdit полеТипМодуля;
        private ButtonEdit полеПутьКИсходникам;
        private CheckEdit полеТолькоТекущаяПапка;
        private TextEdit полеМаскаФайлов;
        private TextEdit полеСтаршаяВерсия;
        private TextEdit полеМладшаяВерсия;
        private TextEdit полеМинимальноДопустимаяВерсия;
        private TextEdit полеИмяВХранилище;
        private TextEdit полеДополнительныеКлючиХранилища;

        public ФормаМодуля(ПараметрыМодуля модуль, Action<ПараметрыМодуля> применить)
        {
            this.применить = применить;
            InitializeComponent();
            полеНазвание.Text = модуль.Название;
            // Relies on the combo items coming from Enum.GetNames in value order, so the enum
            // value equals its position.
            полеТипМодуля.SelectedIndex = (int)модуль.ТипМодуля;
            полеПутьКИсходникам.Text = модуль.ПутьКИсходникам;
            полеТолькоТекущаяПапка.Checked = модуль.ТолькоТекущаяПапка;
            полеМаскаФайлов.Text = модуль.МаскаФайлов;
            полеСтаршаяВерсия.Text = модуль.СтаршаяВерсия;
            полеМладшаяВерсия.Text = модуль.МладшаяВерсия;
            полеМинимальноДопустимаяВерсия.Text = модуль.МинимальноДопустимаяВерсия;
            полеИмяВХранилище.Text = модуль.ИмяВХранилище;
            полеДополнительныеКлючиХранилища.Text = модуль.ДополнительныеКлючиХранилища;
        }

        private void кнопкаОк_Click(object sender, EventArgs e)
        {
            ПараметрыМодуля модуль = new ПараметрыМодуля();
            // Only the name is trimmed; the other texts are stored as typed.
            модуль.Название = полеНазвание.Text.Trim();
            модуль.ПутьКИсходникам = полеПутьКИсходникам.Text;
            модуль.ТолькоТекущаяПапка = полеТолькоТекущаяПапка.Checked;
            модуль.МаскаФайлов = полеМаскаФайлов.Text;
            модуль.СтаршаяВерсия = полеСтаршаяВерсия.Text;
            модуль.МладшаяВерсия = полеМладшаяВерсия.Text;
            модуль.МинимальноДопустимаяВерсия = полеМинимальноДопустимаяВерсия.Text;
            модуль.ИмяВХранилище = полеИмяВХранилище.Text;
            модуль.ДополнительныеКлючиХранилища = полеДополнительныеКлючиХранилища.Text;
            try
            {
                // Parsing happens inside the try, so a bad type text is reported like any other
                // error.
                модуль.ТипМодуля = (ТипМодуля)Enum.Parse(typeof(ТипМодуля), полеТипМодуля.Text);
                применить(модуль);
                // Setting DialogResult closes the modal form; on an exception it stays open with
                // the entered values.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ошибка)
            {
                XtraMessageBox.Show(ошибка.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void полеПутьКИсходникам_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog выбор = new FolderBrowserDialog())
            {
                выбор.Description = "Укажите каталог с файлами модуля";
                // The browser starts at the current path and changes it only on OK.
                выбор.SelectedPath = полеПутьКИсходникам.Text;
                if (выбор.ShowDialog(this) == DialogResult.OK)
                    полеПутьКИсходникам.Text = выбор.SelectedPath;
            }
        }

        /// <summary>
        /// OK has no DialogResult of its own, so Enter runs кнопкаОк_Click rather than closing
        /// directly, while Esc closes through the Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Параметры модуля";
            ClientSize = new Size(520, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            полеНазвание = ГлавноеОкно.Поле(this, "Название:", new TextEdit(), 10);
            полеТипМодуля = ГлавноеОкно.Поле(this, "Тип модуля:", new ComboBoxEdit(), 36);
            полеТипМодуля.Properties.Items.AddRange(Enum.GetNames(typeof(ТипМодуля)));
            полеТипМодуля.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            полеПутьКИсходникам = ГлавноеОкно.Поле(this, "Путь к исходникам:", new ButtonEdit(), 62);
            полеПутьКИсходникам.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton() });
            полеПутьКИсходникам.ButtonClick += полеПутьКИсходникам_ButtonClick;
            полеТолькоТекущаяПапка = ГлавноеОкно.Поле(this, "", new CheckEdit(), 88);
            полеТолькоТекущаяПапка.Properties.Caption = "Только текущая папка (без вложенных)";
            полеМаскаФайлов = ГлавноеОкно.Поле(this, "Маска файлов:", new TextEdit(), 114);
            полеСтаршаяВерсия = ГлавноеОкно.Поле(this, "Старшая версия:", new TextEdit(), 140);
            полеМладшаяВерсия = ГлавноеОкно.Поле(this, "Младшая версия:", new TextEdit(), 166);
            полеМинимальноДопустимаяВерсия = ГлавноеОкно.Поле(this, "Мин. допустимая версия:", new TextEdit(), 192);
            полеИмяВХранилище = ГлавноеОкно.Поле(this, "Имя в хранилище:", new TextEdit(), 218);
            полеДополнительныеКлючиХранилища = ГлавноеОкно.Поле(this, "Ключи хранилища:", new TextEdit(), 244);

            SimpleButton кнопкаОк = new SimpleButton();
            кнопкаОк.Text = "OK";
            кнопкаОк.Location = new Point(350, 285);
            кнопкаОк.Click += кнопкаОк_Click;
            SimpleButton кнопкаОтмена = new SimpleButton();
            кнопкаОтмена.Text = "Отмена";
            кнопкаОтмена.Location = new Point(435, 285);
            кнопкаОтмена.DialogResult = DialogResult.Cancel;
            Controls.Add(кнопкаОк);
            Controls.Add(кнопкаОтмена);
            AcceptButton = кнопкаОк;
            CancelButton = кнопкаОтмена;
        }
    }
}
