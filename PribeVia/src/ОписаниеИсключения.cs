using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PribeVia
{
    /// <summary>
    /// Подробное описание исключения: тип, текст, вложенные исключения и стек вызовов.
    /// </summary>
    public class ОписаниеИсключения : XtraForm
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="исключение">Исключение</param>
        public ОписаниеИсключения(Exception исключение)
        {
            InitializeComponent();
            // A null exception shows fixed text. Removing CR before splitting on LF gives one line
            // per break for both CRLF and LF text.
            текстИсключения.Lines = (исключение == null ? "Нет сведений об исключении." : исключение.ToString()).Replace("\r", "").Split('\n');
        }

        private void InitializeComponent()
        {
            this.текстИсключения = new DevExpress.XtraEditors.MemoEdit();
            this.кнопкаЗакрыть = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // текстИсключения
            // 
            this.текстИсключения.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.текстИсключения.Location = new System.Drawing.Point(8, 8);
            this.текстИсключения.Name = "текстИсключения";
            this.текстИсключения.Properties.ReadOnly = true;
            this.текстИсключения.Size = new System.Drawing.Size(576, 300);
            this.текстИсключения.TabIndex = 0;
            // 
            // кнопкаЗакрыть
            // 
            this.кнопкаЗакрыть.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.кнопкаЗакрыть.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.кнопкаЗакрыть.Location = new System.Drawing.Point(499, 316);
            this.кнопкаЗакрыть.Name = "кнопкаЗакрыть";
            this.кнопкаЗакрыть.Size = new System.Drawing.Size(85, 23);
            this.кнопкаЗакрыть.TabIndex = 1;
            this.кнопкаЗакрыть.Text = "Закрыть";
            // 
            // ОписаниеИсключения
            // 
            this.CancelButton = this.кнопкаЗакрыть;
            this.ClientSize = new System.Drawing.Size(592, 347);
            this.Controls.Add(this.кнопкаЗакрыть);
            this.Controls.Add(this.текстИсключения);
            this.MinimizeBox = false;
            this.Name = "ОписаниеИсключения";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Описание исключения";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.MemoEdit текстИсключения;
        private DevExpress.XtraEditors.SimpleButton кнопкаЗакрыть;
    }
}
