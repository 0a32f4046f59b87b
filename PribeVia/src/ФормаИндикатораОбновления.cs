using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PribeVia
{
    /// <summary>
    /// Форма индикатора хода обновления схемы
    /// </summary>
    public class ФормаИндикатораОбновления : XtraForm
    {
        private Label надписьЭтап;
        private ProgressBar индикатор;

        public ФормаИндикатораОбновления()
        {
            надписьЭтап = new Label();
            надписьЭтап.SetBounds(12, 12, 376, 20);
            надписьЭтап.Text = "Подготовка к обновлению...";
            индикатор = new ProgressBar();
            индикатор.SetBounds(12, 40, 376, 22);
            Controls.Add(надписьЭтап);
            Controls.Add(индикатор);
            ClientSize = new System.Drawing.Size(400, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Обновление схемы";
        }

        /// <summary>
        /// Смена этапа (данные - число файлов) или следующий шаг этапа (данные = -1)
        /// </summary>
        public void установкаОбновления_ПриИзмененииЭтапаОбновленияБД(ЭтапОбновленияБД этап, Int32 данные)
        {
            switch (этап)
            {
                case ЭтапОбновленияБД.Распаковка: надписьЭтап.Text = "Распаковка файлов обновления..."; break;
                case ЭтапОбновленияБД.ОбновлениеСтруктуры: надписьЭтап.Text = "Обновление структуры БД..."; break;
                case ЭтапОбновленияБД.ПроливкаСхемы: надписьЭтап.Text = "Загрузка файлов клиента в схему..."; break;
            }
            if (данные >= 0)
            {
                индикатор.Maximum = данные;
                индикатор.Value = 0;
            }
            else if (индикатор.Value < индикатор.Maximum)
            {
                индикатор.Value++;
            }
            Application.DoEvents();
        }
    }
}
