using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalnovel.Архиватор;
using DevExpress.XtraEditors;
using Оракл = Oracle.DataAccess.Client;

namespace PribeVia
{
    public partial class ФормаПросмотраФайлаОбновления : DevExpress.XtraEditors.XtraForm
    {
        List<БарсАрхив> списокАрхивов;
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
        /// Показывать форму индикатора обновления
        /// </summary>
        public Boolean ПоказыватьФормуОбновления { get; set; }

        public ФормаПросмотраФайлаОбновления()
        {
            InitializeComponent();

            // An empty path hides the details panel and disables the list until a folder is
            // chosen.
            ВыбратьКаталог("");
        }

        private void ВыбратьКаталог(String каталог)
        {
            if (String.IsNullOrEmpty(каталог) || !System.IO.Directory.Exists(каталог))
            {
                панельСПодробнымОписаниемфайла.Visible = false;

                списокФайловОбновления.Enabled = false;
                return;
            }

            String[] списокФайлов = System.IO.Directory.GetFiles(каталог, "*.BP2", System.IO.SearchOption.TopDirectoryOnly);

            if (списокФайлов.Length == 0)
            {
                панельСПодробнымОписаниемфайла.Visible = false;

                списокФайловОбновления.Enabled = false;
                return;
            }

            // The list is rebuilt only when the folder has .BP2 files. Otherwise the earlier list
            // is kept.
            списокАрхивов = new List<БарсАрхив>();

            
            foreach(String файл in списокФайлов)
            {
                try
                {
                    РаспаковатьБарсАрхив распаковщик = new РаспаковатьБарсАрхив(файл);
                    // Archives without a ТИП attribute are left out. A file that fails to open is
                    // skipped without a message.
                    if (!String.IsNullOrEmpty(распаковщик.Архив.АтрибутыАрхива.ПолучитьПараметр("ТИП")))
                    {
                        списокАрхивов.Add(распаковщик.Архив);
                    }
                }
                catch { }
            }            
        }

        private void полеВыбратьКаталогСОбновлением_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderBrowserDialog выборКаталога = new FolderBrowserDialog();
            выборКаталога.Description = "Укажите каталог с обновлением";
            // The dialog starts at the process current directory, which ОбновитьСтруктуруБД moves
            // to the client folder.
            выборКаталога.SelectedPath = System.IO.Directory.GetCurrentDirectory();

            if (выборКаталога.ShowDialog() == DialogResult.OK)
            {
                ВыбратьКаталог(выборКаталога.SelectedPath);
            }
        }
    }
}
