/*
 * Modal error dialog built on a DevExpress form, with an icon, a message label, an OK button and a
 * second button that opens ОписаниеИсключения for the attached exception. Each constructor builds
 * the controls through InitializeComponent first. Only then does it set the label's alignment and
 * text, the form caption and the exception, since those controls exist only after that call. The
 * static Показать overloads create the dialog, show it modally, dispose it and swallow any
 * exception, so callers just pass text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace PribeVia
{
    /// <summary>
    /// Сообщение об ошибке.
    /// </summary>
    public class СообщениеОбОшибке : XtraForm
    {
        public СообщениеОбОшибке()
        {
            InitializeComponent();
            // Alignment is set here because InitializeComponent leaves the label at its default.
            сообщение.TextAlign = ContentAlignment.TopCenter;
        }

        public СообщениеОбОшибке(string сообщение)
        {
            InitializeComponent();
            this.сообщение.TextAlign = ContentAlignment.TopCenter;
            this.сообщение.Text = сообщение;
        }

        public СообщениеОбОшибке(string сообщение, string заголовок)
        {
            InitializeComponent();
            this.сообщение.TextAlign = ContentAlignment.TopCenter;
            this.сообщение.Text = сообщение;
            // Replaces the default caption set in InitializeComponent.
            Text = заголовок;
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        public СообщениеОбОшибке(string сообщение, string заголовок, Exception исключение)
        {
            InitializeComponent();
            this.сообщение.TextAlign = ContentAlignment.TopCenter;
            this.сообщение.Text = сообщение;
            Text = заголовок;
            this.исключение = исключение;
        }
        /// <summary>
        /// Сообщение.
        /// </summary>
        public string Сообщение { set { сообщение.Text = value; } get { return сообщение.Text; } }
        /// <summary>
        /// Заголовок.
        /// </summary>
        public string Заголовок { set { Text = value; } get { return Text; } }
        /// <summary>
        /// Stays null unless the four-argument constructor or Исключение sets it, and is handed to
        /// ОписаниеИсключения as it is.
        /// </summary>
        private Exception исключение;
        /// <summary>
        /// Исключение.
        /// </summary>
        public Exception Исключение { get { return исключение; } set { исключение = value; } }

        /// <summary>
        /// Wired to the second button in InitializeComponent; any failure opening the details
        /// dialog is ignored, so this dialog stays open.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                ОписаниеИсключения описание = new ОписаниеИсключения(исключение);
                описание.ShowDialog();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Стандартное показание сообщения.
        /// </summary>
        public static void Показать(string сообщение, string заголовок)
        {
            try
            {
                СообщениеОбОшибке ошибка = new СообщениеОбОшибке(сообщение, заголовок);
                ошибка.ShowDialog();
                // A form shown with ShowDialog is hidden rather than disposed when it closes, so
                // it is disposed here.
                ошибка.Dispose();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Стандартное показание сообщения.
        /// </summary>
        public static void Показать(string сообщение, string заголовок, Exception исключение)
        {
            try
            {
                СообщениеОбОшибке ошибка = new СообщениеОбОшибке(сообщение, заголовок, исключение);
                ошибка.ShowDialog();
                ошибка.Dispose();
            }
            catch
            {

            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(СообщениеОбОшибке));
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.сообщение = new System.Windows.Forms.Label();
            this.ok = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(12, 12);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(47, 47);
            this.pictureEdit1.TabIndex = 0;
            // 
            // сообщение
            // 
            this.сообщение.Location = new System.Drawing.Point(74, 12);
            this.сообщение.Name = "сообщение";
            this.сообщение.Size = new System.Drawing.Size(430, 47);
            this.сообщение.TabIndex = 1;
            this.сообщение.Text = "ВНИМАНИЕ! Произошла ошибка.";
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(191, 62);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(85, 23);
            this.ok.TabIndex = 2;
            this.ok.Text = "OK";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(295, 62);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(85, 23);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "Дополнително";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // СообщениеОбОшибке
            // 
            this.ClientSize = new System.Drawing.Size(513, 94);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.сообщение);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "СообщениеОбОшибке";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SelmeTix";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when not null; the child controls are released by
            // base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label сообщение;
        /// <summary>
        /// Its DialogResult of OK closes the modal dialog when clicked, with no handler needed.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton ok;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
