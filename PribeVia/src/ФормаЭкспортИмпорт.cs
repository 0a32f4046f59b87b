using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PribeVia.БазовыеКлассы;

namespace PribeVia
{
    /// <summary>
    /// Экспорт схемы в файл дампа и импорт из него программами exp/imp сервера БД (ищутся по PATH)
    /// </summary>
    public class ФормаЭкспортИмпорт : XtraForm
    {
        private ButtonEdit полеФайл = new ButtonEdit();
        private TextEdit полеПароль = new TextEdit();
        private MemoEdit полеЖурнал = new MemoEdit();
        private SimpleButton кнопкаВыполнить = new SimpleButton();
        private SimpleButton кнопкаЗакрыть = new SimpleButton();
        private РабочаяСхема схема;
        private Boolean экспорт;

        /// <summary>
        /// Builds the layout in code. экспорт chooses exp or imp, the save or open dialog, and the
        /// title and button texts.
        /// </summary>
        internal ФормаЭкспортИмпорт(РабочаяСхема схема, Boolean экспорт)
        {
            this.схема = схема;
            this.экспорт = экспорт;
            Text = (экспорт ? "Экспорт схемы " : "Импорт схемы ") + схема.Схема;
            Label метка = new Label();
            метка.Text = "Файл дампа";
            метка.SetBounds(12, 15, 90, 20);
            полеФайл.SetBounds(102, 12, 378, 20);
            // The default dump is named after the schema in the backup folder, so schema "S" gives
            // "<ПапкаBackup>\S.dmp".
            полеФайл.Text = Path.Combine(НастройкаЛейки.СекцияАдминистрирование.ПапкаBackup, схема.Схема + ".dmp");
            полеФайл.Properties.Buttons.Add(new EditorButton());
            полеФайл.ButtonClick += полеФайл_ButtonClick;
            Label меткаПароль = new Label();
            меткаПароль.Text = "Пароль схемы";
            меткаПароль.SetBounds(12, 43, 90, 20);
            полеПароль.SetBounds(102, 40, 160, 20);
            полеПароль.Properties.PasswordChar = '*';
            // The field starts with the schema's password, but userid is built from the text in
            // this field, so an edited password is used as typed.
            полеПароль.Text = схема.Пароль;
            полеЖурнал.SetBounds(12, 68, 468, 200);
            полеЖурнал.Properties.ReadOnly = true;
            кнопкаВыполнить.Text = экспорт ? "Экспорт" : "Импорт";
            кнопкаВыполнить.SetBounds(324, 278, 75, 23);
            кнопкаВыполнить.Click += кнопкаВыполнить_Click;
            кнопкаЗакрыть.Text = "Закрыть";
            кнопкаЗакрыть.SetBounds(405, 278, 75, 23);
            кнопкаЗакрыть.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { метка, полеФайл, меткаПароль, полеПароль, полеЖурнал, кнопкаВыполнить, кнопкаЗакрыть });
            CancelButton = кнопкаЗакрыть;
            ClientSize = new System.Drawing.Size(492, 313);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public static void ЭкспортСхемы(РабочаяСхема схема)
        {
            using (ФормаЭкспортИмпорт форма = new ФормаЭкспортИмпорт(схема, true)) форма.ShowDialog();
        }

        public static void ИмпортСхемы(РабочаяСхема схема)
        {
            using (ФормаЭкспортИмпорт форма = new ФормаЭкспортИмпорт(схема, false)) форма.ShowDialog();
        }

        private void полеФайл_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FileDialog выборФайла = экспорт ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            выборФайла.Filter = "Файлы дампа (*.dmp)|*.dmp|Все файлы (*.*)|*.*";
            выборФайла.FileName = полеФайл.Text;
            if (выборФайла.ShowDialog() == DialogResult.OK)
            {
                полеФайл.Text = выборФайла.FileName;
            }
        }

        /// <summary>
        /// Запускает exp (владелец - схема) или imp (весь файл, существующие объекты пропускаются)
        /// от имени схемы; журнал программы показывается в форме. Возвращает код завершения.
        /// </summary>
        internal Int32 Выполнить()
        {
            // GetFullPath resolves a relative entry against the current directory and throws on an
            // empty one. The click handler catches that exception.
            String файл = Path.GetFullPath(полеФайл.Text);
            // The log goes beside the dump, so "C:\B\S.dmp" gives "C:\B\S.log".
            String журнал = Path.ChangeExtension(файл, ".log");
            // For schema "S", password "p", host "h", port 1521 and database "D", this gives
            // "S/p@h:1521/D".
            String пользователь = String.Format("{0}/{1}@{2}:{3}/{4}", схема.Схема, полеПароль.Text, схема.Хост, схема.Port, схема.БД);
            ProcessStartInfo запуск = new ProcessStartInfo(экспорт ? "exp" : "imp",
                String.Format("userid={0} file=\"{1}\" log=\"{2}\" ", пользователь, файл, журнал) + (экспорт ? "owner=" + схема.Схема : "full=y ignore=y"));
            // CreateNoWindow only takes effect when UseShellExecute is false.
            запуск.UseShellExecute = false;
            запуск.CreateNoWindow = true;
            Int32 код;
            using (Process процесс = Process.Start(запуск))
            {
                // This blocks the UI thread until the program exits, so the form does not repaint
                // in the meantime.
                процесс.WaitForExit();
                код = процесс.ExitCode;
            }
            // The journal is left empty if the program wrote no log. The backup folder below is
            // updated even for a non-zero exit code.
            полеЖурнал.Text = File.Exists(журнал) ? File.ReadAllText(журнал) : "";
            // Папка последнего дампа становится папкой по умолчанию
            НастройкаЛейки.СекцияАдминистрирование.ПапкаBackup = Path.GetDirectoryName(файл);
            return код;
        }

        private void кнопкаВыполнить_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only exit code 0 counts as success. Any other code is reported as an error that
                // points to the log.
                if (Выполнить() == 0)
                    Сообщить.Информацию((экспорт ? "Экспорт" : "Импорт") + " схемы " + схема.Схема + " успешно завершен.", Text);
                else
                    Сообщить.Ошибку((экспорт ? "Экспорт" : "Импорт") + " схемы " + схема.Схема + " завершен с ошибками. Смотрите журнал.", Text);
            }
            catch (Exception ex)
            {
                // This also catches a failed start, for example when the program is not found on
                // PATH.
                СообщениеОбОшибке.Показать(ex.Message, Text, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
