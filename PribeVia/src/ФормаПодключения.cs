namespace PribeVia
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Oracle.DataAccess.Client;

    /// <summary>
    /// Форма подключения к серверу БД
    /// </summary>
    public class ФормаПодключения : XtraForm
    {
        #region Переменные
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton кнопкаПодключиться;
        private DevExpress.XtraEditors.SimpleButton кнопкаОтмена;
        private DevExpress.XtraEditors.TextEdit полеПользователь;
        private DevExpress.XtraEditors.TextEdit полеПароль;
        private DevExpress.XtraEditors.TextEdit полеСервер;
        private DevExpress.XtraEditors.TextEdit полеПорт;
        private DevExpress.XtraEditors.TextEdit полеSid;
        private DevExpress.XtraEditors.CheckEdit полеКакДБА;
        private DevExpress.XtraEditors.CheckEdit полеИспользоватьTNS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Открытое соединение, полученное формой
        /// </summary>
        private OracleConnection соединение;
        #endregion

        /// <summary>
        /// Имя сервера, к которому выполнено подключение
        /// </summary>
        public static string ИмяСервера { get; set; }

        public ФормаПодключения()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Получить открытое соединение с сервером БД. При автосоединении сначала выполняется попытка
        /// подключиться с переданными параметрами без показа формы; если она не удалась или
        /// автосоединение не требуется, параметры уточняются в форме.
        /// </summary>
        /// <returns>Открытое соединение или null, если пользователь отказался от подключения</returns>
        public static OracleConnection ПолучитьСоединение(string имяСхемы, string пароль, string имяСервера, string порт, string sid, bool какДБА, bool использоватьTNS, bool автосоединение)
        {
            using (ФормаПодключения форма = new ФормаПодключения())
            {
                форма.полеПользователь.Text = имяСхемы;
                форма.полеПароль.Text = пароль;
                форма.полеСервер.Text = имяСервера;
                форма.полеПорт.Text = порт;
                форма.полеSid.Text = sid;
                форма.полеКакДБА.Checked = какДБА;
                форма.полеИспользоватьTNS.Checked = использоватьTNS;
                if (автосоединение)
                {
                    try
                    {
                        форма.Подключиться();
                        return форма.соединение;
                    }
                    catch (Exception)
                    {
                        // Автосоединение не удалось - параметры уточняются в форме
                    }
                }
                if (форма.ShowDialog() == DialogResult.OK)
                {
                    return форма.соединение;
                }
                return null;
            }
        }

        /// <summary>
        /// Открывает соединение с параметрами формы и запоминает их в настройках
        /// </summary>
        private void Подключиться()
        {
            string источник = полеИспользоватьTNS.Checked ? полеСервер.Text :
                "(DESCRIPTION =(ADDRESS_LIST =(ADDRESS = (PROTOCOL = TCP)(HOST = " + полеСервер.Text + ")(PORT = " + полеПорт.Text + ")))(CONNECT_DATA =(SERVICE_NAME = " + полеSid.Text + ")))";
            OracleConnection новоеСоединение = new OracleConnection("Data Source=" + источник + ";User Id=" + полеПользователь.Text + ";Password=" + полеПароль.Text + ";" + (полеКакДБА.Checked ? "DBA Privilege=SYSDBA;" : ""));
            новоеСоединение.Open();
            соединение = новоеСоединение;

            СекцияНастройкаСоединенияСБД настройка = НастройкаЛейки.СекцияНастройкаСоединения;
            настройка.ИмяСхемы = полеПользователь.Text;
            настройка.ПарольБД = полеПароль.Text;
            настройка.ИмяСервера = полеСервер.Text;
            настройка.Порт = полеПорт.Text;
            настройка.Sid = полеSid.Text;
            настройка.КакДБА = полеКакДБА.Checked;
            настройка.ИспользоватьTNS = полеИспользоватьTNS.Checked;
            ИмяСервера = полеСервер.Text;
        }

        private void кнопкаПодключиться_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Подключиться();
                DialogResult = DialogResult.OK;
            }
            catch (Exception исключение)
            {
                Cursor = Cursors.Default;
                ФормаПоказаИсключительнойСитуации.Показать("Не удалось подключиться к серверу БД: " + исключение.Message, исключение);
            }
        }

        private void полеИспользоватьTNS_CheckedChanged(object sender, EventArgs e)
        {
            полеПорт.Enabled = !полеИспользоватьTNS.Checked;
            полеSid.Enabled = !полеИспользоватьTNS.Checked;
        }

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.кнопкаПодключиться = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаОтмена = new DevExpress.XtraEditors.SimpleButton();
            this.полеПользователь = new DevExpress.XtraEditors.TextEdit();
            this.полеПароль = new DevExpress.XtraEditors.TextEdit();
            this.полеСервер = new DevExpress.XtraEditors.TextEdit();
            this.полеПорт = new DevExpress.XtraEditors.TextEdit();
            this.полеSid = new DevExpress.XtraEditors.TextEdit();
            this.полеКакДБА = new DevExpress.XtraEditors.CheckEdit();
            this.полеИспользоватьTNS = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.кнопкаПодключиться);
            this.panelControl1.Controls.Add(this.кнопкаОтмена);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 196);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(344, 34);
            this.panelControl1.TabIndex = 7;
            // 
            // кнопкаПодключиться
            // 
            this.кнопкаПодключиться.Location = new System.Drawing.Point(150, 6);
            this.кнопкаПодключиться.Name = "кнопкаПодключиться";
            this.кнопкаПодключиться.Size = new System.Drawing.Size(95, 23);
            this.кнопкаПодключиться.TabIndex = 0;
            this.кнопкаПодключиться.Text = "Подключиться";
            this.кнопкаПодключиться.Click += new System.EventHandler(this.кнопкаПодключиться_Click);
            // 
            // кнопкаОтмена
            // 
            this.кнопкаОтмена.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.кнопкаОтмена.Location = new System.Drawing.Point(251, 6);
            this.кнопкаОтмена.Name = "кнопкаОтмена";
            this.кнопкаОтмена.Size = new System.Drawing.Size(84, 23);
            this.кнопкаОтмена.TabIndex = 1;
            this.кнопкаОтмена.Text = "Отмена";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Пользователь:";
            // 
            // полеПользователь
            // 
            this.полеПользователь.Location = new System.Drawing.Point(110, 12);
            this.полеПользователь.Name = "полеПользователь";
            this.полеПользователь.Size = new System.Drawing.Size(225, 20);
            this.полеПользователь.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Пароль:";
            // 
            // полеПароль
            // 
            this.полеПароль.Location = new System.Drawing.Point(110, 38);
            this.полеПароль.Name = "полеПароль";
            this.полеПароль.Properties.PasswordChar = '*';
            this.полеПароль.Size = new System.Drawing.Size(225, 20);
            this.полеПароль.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Сервер:";
            // 
            // полеСервер
            // 
            this.полеСервер.Location = new System.Drawing.Point(110, 64);
            this.полеСервер.Name = "полеСервер";
            this.полеСервер.Size = new System.Drawing.Size(225, 20);
            this.полеСервер.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Порт:";
            // 
            // полеПорт
            // 
            this.полеПорт.Location = new System.Drawing.Point(110, 90);
            this.полеПорт.Name = "полеПорт";
            this.полеПорт.Size = new System.Drawing.Size(225, 20);
            this.полеПорт.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 119);
            this.label5.Name = "label5";
            this.label5.Text = "Служба (SID):";
            // 
            // полеSid
            // 
            this.полеSid.Location = new System.Drawing.Point(110, 116);
            this.полеSid.Name = "полеSid";
            this.полеSid.Size = new System.Drawing.Size(225, 20);
            this.полеSid.TabIndex = 4;
            // 
            // полеКакДБА
            // 
            this.полеКакДБА.Location = new System.Drawing.Point(108, 144);
            this.полеКакДБА.Name = "полеКакДБА";
            this.полеКакДБА.Properties.Caption = "Подключиться как SYSDBA";
            this.полеКакДБА.Size = new System.Drawing.Size(227, 18);
            this.полеКакДБА.TabIndex = 5;
            // 
            // полеИспользоватьTNS
            // 
            this.полеИспользоватьTNS.Location = new System.Drawing.Point(108, 168);
            this.полеИспользоватьTNS.Name = "полеИспользоватьTNS";
            this.полеИспользоватьTNS.Properties.Caption = "Имя сервера - псевдоним TNS";
            this.полеИспользоватьTNS.Size = new System.Drawing.Size(227, 18);
            this.полеИспользоватьTNS.TabIndex = 6;
            this.полеИспользоватьTNS.CheckedChanged += new System.EventHandler(this.полеИспользоватьTNS_CheckedChanged);
            // 
            // ФормаПодключения
            // 
            this.AcceptButton = this.кнопкаПодключиться;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.кнопкаОтмена;
            this.ClientSize = new System.Drawing.Size(344, 230);
            this.Controls.Add(this.полеИспользоватьTNS);
            this.Controls.Add(this.полеКакДБА);
            this.Controls.Add(this.полеSid);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.полеПорт);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.полеСервер);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.полеПароль);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.полеПользователь);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ФормаПодключения";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Подключение к серверу БД";
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
