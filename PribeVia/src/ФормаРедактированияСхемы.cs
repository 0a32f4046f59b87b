/*
 * Dialog for creating or editing a working schema record over an Oracle connection, opened through
 * the two static factories. Each factory sets the private state (new-schema flag, a working
 * РабочаяСхема and the connection), fills the schema list from the database users, initialises the
 * controls, then shows the form modally. On OK the control values are copied back into the working
 * object, checked by ПроверитьСхему and saved only if the check passes. The factory returns the
 * checked object, or null on cancel, on a save error or when fields are missing.
 */
namespace PribeVia
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraNavBar;
    using Oracle.DataAccess.Client;
    using DevExpress.XtraEditors.Controls;
    using System.Collections.Generic;
    using DevExpress.XtraEditors.Repository;
    using System.ComponentModel;
    using System.Drawing;
    using System;
    using PribeVia.БазовыеКлассы;
    using DevExpress.XtraLayout;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;

    public class ФормаРедактированияСхемы : XtraForm
    {
        #region Переменные
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton кнопкаЗакрыть;
        private DevExpress.XtraEditors.SimpleButton кнопкаПрименитьИзменения;
        private DevExpress.XtraNavBar.NavBarGroup навОсновнаяГруппа;
        private DevExpress.XtraEditors.TextEdit полеПароль;
        private System.Windows.Forms.Label lbl_ПарольПользователя;
        private System.Windows.Forms.Label lbl_ИмяПользователяБД;
        private DevExpress.XtraEditors.ComboBoxEdit полеСхема;
        private DevExpress.XtraEditors.TextEdit полеНаименованиеПроекта;
        private DevExpress.XtraEditors.TextEdit полеИнформацияОПроекта;
        private DevExpress.XtraEditors.MemoEdit полеОписаниеПроекта;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton button_Help;
        private DevExpress.XtraEditors.CheckEdit полеНеМенятьПароль;
        private System.Windows.Forms.Label lbl_Аутентификация;
        private DevExpress.XtraEditors.CheckEdit полеИспользоватьСерверАутентификации;

        /// <summary>
        /// Признак того, что форма вызывается для создания новой схемы
        /// </summary>
        private bool новаяСхема = false;

        /// <summary>
        /// Working copy that the controls read from and write to. It must be assigned before the
        /// schema field changes, because полеСхема_EditValueChanged writes straight into it.
        /// </summary>
        private РабочаяСхема схема;

        /// <summary>
        /// Same connection is used to list database users and to save the schema.
        /// </summary>
        private OracleConnection соединение;

        #endregion
        #region Свойства

        #endregion
        #region Методы

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The schema field mask is a letter followed by 1 to 20 letters, digits or underscores, so
        /// names are 2 to 21 characters long: "A1" passes, "1A" is rejected. Close is also the
        /// CancelButton, so Esc ends the dialog with Cancel. Apply is the AcceptButton, so Enter
        /// presses it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ФормаРедактированияСхемы));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.button_Help = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаПрименитьИзменения = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаЗакрыть = new DevExpress.XtraEditors.SimpleButton();
            this.навОсновнаяГруппа = new DevExpress.XtraNavBar.NavBarGroup();
            this.полеПароль = new DevExpress.XtraEditors.TextEdit();
            this.lbl_ПарольПользователя = new System.Windows.Forms.Label();
            this.lbl_ИмяПользователяБД = new System.Windows.Forms.Label();
            this.полеСхема = new DevExpress.XtraEditors.ComboBoxEdit();
            this.полеНаименованиеПроекта = new DevExpress.XtraEditors.TextEdit();
            this.полеИнформацияОПроекта = new DevExpress.XtraEditors.TextEdit();
            this.полеОписаниеПроекта = new DevExpress.XtraEditors.MemoEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.полеНеМенятьПароль = new DevExpress.XtraEditors.CheckEdit();
            this.lbl_Аутентификация = new System.Windows.Forms.Label();
            this.полеИспользоватьСерверАутентификации = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.полеПароль.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеСхема.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеНаименованиеПроекта.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеИнформацияОПроекта.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеОписаниеПроекта.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеНеМенятьПароль.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеИспользоватьСерверАутентификации.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.button_Help);
            this.panelControl1.Controls.Add(this.кнопкаПрименитьИзменения);
            this.panelControl1.Controls.Add(this.кнопкаЗакрыть);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 216);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(432, 34);
            this.panelControl1.TabIndex = 123;
            // 
            // button_Help
            // 
            this.button_Help.Location = new System.Drawing.Point(6, 6);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(29, 23);
            this.button_Help.TabIndex = 9;
            this.button_Help.Text = "?";
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // кнопкаПрименитьИзменения
            // 
            this.кнопкаПрименитьИзменения.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.кнопкаПрименитьИзменения.Location = new System.Drawing.Point(248, 6);
            this.кнопкаПрименитьИзменения.Name = "кнопкаПрименитьИзменения";
            this.кнопкаПрименитьИзменения.Size = new System.Drawing.Size(84, 23);
            this.кнопкаПрименитьИзменения.TabIndex = 7;
            this.кнопкаПрименитьИзменения.Text = "Применить";
            this.кнопкаПрименитьИзменения.Click += new System.EventHandler(this.кнопкаПрименитьИзменения_Click);
            // 
            // кнопкаЗакрыть
            // 
            this.кнопкаЗакрыть.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.кнопкаЗакрыть.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.кнопкаЗакрыть.Location = new System.Drawing.Point(338, 6);
            this.кнопкаЗакрыть.Name = "кнопкаЗакрыть";
            this.кнопкаЗакрыть.Size = new System.Drawing.Size(84, 23);
            this.кнопкаЗакрыть.TabIndex = 8;
            this.кнопкаЗакрыть.Text = "Закрыть";
            this.кнопкаЗакрыть.Click += new System.EventHandler(this.кнопкаЗакрыть_Click);
            // 
            // навОсновнаяГруппа
            // 
            this.навОсновнаяГруппа.Caption = "Основная";
            this.навОсновнаяГруппа.Expanded = true;
            this.навОсновнаяГруппа.Name = "навОсновнаяГруппа";
            // 
            // полеПароль
            // 
            this.полеПароль.Location = new System.Drawing.Point(129, 40);
            this.полеПароль.Name = "полеПароль";
            this.полеПароль.Properties.PasswordChar = '*';
            this.полеПароль.Size = new System.Drawing.Size(99, 20);
            this.полеПароль.TabIndex = 1;
            // 
            // lbl_ПарольПользователя
            // 
            this.lbl_ПарольПользователя.AutoSize = true;
            this.lbl_ПарольПользователя.Location = new System.Drawing.Point(8, 43);
            this.lbl_ПарольПользователя.Name = "lbl_ПарольПользователя";
            this.lbl_ПарольПользователя.Size = new System.Drawing.Size(122, 13);
            this.lbl_ПарольПользователя.TabIndex = 49;
            this.lbl_ПарольПользователя.Text = "Пароль пользователя:";
            // 
            // lbl_ИмяПользователяБД
            // 
            this.lbl_ИмяПользователяБД.AutoSize = true;
            this.lbl_ИмяПользователяБД.Location = new System.Drawing.Point(8, 15);
            this.lbl_ИмяПользователяБД.Name = "lbl_ИмяПользователяБД";
            this.lbl_ИмяПользователяБД.Size = new System.Drawing.Size(121, 13);
            this.lbl_ИмяПользователяБД.TabIndex = 48;
            this.lbl_ИмяПользователяБД.Text = "Имя пользователя БД:";
            // 
            // полеСхема
            // 
            this.полеСхема.Location = new System.Drawing.Point(129, 12);
            this.полеСхема.Name = "полеСхема";
            this.полеСхема.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.полеСхема.Properties.Mask.EditMask = "[a-zA-Z][a-zA-Z0-9_]{1,20}";
            this.полеСхема.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.полеСхема.Size = new System.Drawing.Size(295, 20);
            this.полеСхема.TabIndex = 0;
            this.полеСхема.EditValueChanged += new System.EventHandler(this.полеСхема_EditValueChanged);
            // 
            // полеНаименованиеПроекта
            // 
            this.полеНаименованиеПроекта.Location = new System.Drawing.Point(129, 92);
            this.полеНаименованиеПроекта.Name = "полеНаименованиеПроекта";
            this.полеНаименованиеПроекта.Size = new System.Drawing.Size(294, 20);
            this.полеНаименованиеПроекта.TabIndex = 2;
            // 
            // полеИнформацияОПроекта
            // 
            this.полеИнформацияОПроекта.Location = new System.Drawing.Point(129, 118);
            this.полеИнформацияОПроекта.Name = "полеИнформацияОПроекта";
            this.полеИнформацияОПроекта.Size = new System.Drawing.Size(294, 20);
            this.полеИнформацияОПроекта.TabIndex = 3;
            // 
            // полеОписаниеПроекта
            // 
            this.полеОписаниеПроекта.Location = new System.Drawing.Point(129, 144);
            this.полеОписаниеПроекта.Name = "полеОписаниеПроекта";
            this.полеОписаниеПроекта.Size = new System.Drawing.Size(294, 61);
            this.полеОписаниеПроекта.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 13);
            this.label3.TabIndex = 43;
            this.label3.Text = "Комментарий к схеме:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Проект:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Наименование:";
            // 
            // полеНеМенятьПароль
            // 
            this.полеНеМенятьПароль.Location = new System.Drawing.Point(233, 41);
            this.полеНеМенятьПароль.Name = "полеНеМенятьПароль";
            this.полеНеМенятьПароль.Properties.Caption = "Не менять пароль пользователя";
            this.полеНеМенятьПароль.Size = new System.Drawing.Size(190, 18);
            this.полеНеМенятьПароль.TabIndex = 124;
            // 
            // lbl_Аутентификация
            // 
            this.lbl_Аутентификация.AutoSize = true;
            this.lbl_Аутентификация.Location = new System.Drawing.Point(8, 68);
            this.lbl_Аутентификация.Name = "lbl_Аутентификация";
            this.lbl_Аутентификация.Size = new System.Drawing.Size(98, 13);
            this.lbl_Аутентификация.TabIndex = 125;
            this.lbl_Аутентификация.Text = "Аутентификация:";
            // 
            // полеИспользоватьСерверАутентификации
            // 
            this.полеИспользоватьСерверАутентификации.Location = new System.Drawing.Point(126, 66);
            this.полеИспользоватьСерверАутентификации.Name = "полеИспользоватьСерверАутентификации";
            this.полеИспользоватьСерверАутентификации.Properties.Caption = "Использовать Сервер Аутентификации";
            this.полеИспользоватьСерверАутентификации.Size = new System.Drawing.Size(296, 18);
            this.полеИспользоватьСерверАутентификации.TabIndex = 126;
            this.полеИспользоватьСерверАутентификации.CheckedChanged += new System.EventHandler(this.полеИспользоватьСерверАутентификации_CheckedChanged);
            // 
            // ФормаРедактированияСхемы
            // 
            this.AcceptButton = this.кнопкаПрименитьИзменения;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.кнопкаЗакрыть;
            this.ClientSize = new System.Drawing.Size(432, 250);
            this.Controls.Add(this.полеИспользоватьСерверАутентификации);
            this.Controls.Add(this.lbl_Аутентификация);
            this.Controls.Add(this.полеНеМенятьПароль);
            this.Controls.Add(this.полеПароль);
            this.Controls.Add(this.lbl_ПарольПользователя);
            this.Controls.Add(this.lbl_ИмяПользователяБД);
            this.Controls.Add(this.полеСхема);
            this.Controls.Add(this.полеНаименованиеПроекта);
            this.Controls.Add(this.полеИнформацияОПроекта);
            this.Controls.Add(this.полеОписаниеПроекта);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ФормаРедактированияСхемы";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактирование схемы";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.полеПароль.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеСхема.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеНаименованиеПроекта.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеИнформацияОПроекта.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеОписаниеПроекта.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеНеМенятьПароль.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.полеИспользоватьСерверАутентификации.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Copies the working object into the controls. Call it after СоздатьСписокРабочихСхем,
        /// because the loop below searches the list items.
        /// </summary>
        private void ИнициализацияФормы()
        {
            // Case-insensitive match by upper-casing both sides, so a stored "scott" selects the
            // item "SCOTT". If nothing matches, the selection is left unchanged.
            for (int i = 0; i < полеСхема.Properties.Items.Count; i++)
            {
                if (полеСхема.Properties.Items[i].ToString().ToUpper() == схема.Схема.ToUpper())
                {
                    полеСхема.SelectedIndex = i;
                    break;
                }
            }

            // For a new schema the text fields stay empty, and the "[Нет названия]" placeholder is
            // never shown.
            if (!новаяСхема)
            {
                // An empty project name is shown as the placeholder. РедактироватьСхему turns it
                // back into an empty string when saving.
                полеИнформацияОПроекта.Text = (схема.Проект == string.Empty) ? "[Нет названия]" : схема.Проект;

                полеНаименованиеПроекта.Text = схема.Название;
                полеСхема.Text = схема.Схема;
                // A schema that uses the authentication server and has no stored password opens
                // with the password controls locked and "do not change password" checked.
                if (схема.ИспользоватьСерверАутентификации && string.IsNullOrEmpty(схема.Пароль))
                {
                    полеПароль.Text = string.Empty;
                    полеИспользоватьСерверАутентификации.Checked = true;
                    полеНеМенятьПароль.Checked = true;
                    полеПароль.Enabled = false;
                    полеНеМенятьПароль.Enabled = false;
                }
                else
                {
                    полеПароль.Text = схема.Пароль;
                }
                полеОписаниеПроекта.Lines = схема.Описание.Split('\n');
            }


        }

        /// <summary>
        /// Fills the schema combo with the keys of the user list returned for the current
        /// connection.
        /// </summary>
        private void СоздатьСписокРабочихСхем()
        {
            // The update is closed in finally, so the combo is unlocked even if the user query
            // throws.
            полеСхема.Properties.BeginUpdate();
            try
            {
                МенеджерПользователей схемы = new МенеджерПользователей(соединение);
                полеСхема.Properties.Items.AddRange(схемы.ПолучитьСписокПользователей().Keys);
            }
            finally
            {
                полеСхема.Properties.EndUpdate();
            }
        }

        /// <summary>
        /// Проверка формы на заполненность всеми необходимыми полями
        /// </summary>
        /// <returns>Результат проверки формы на корректность заполнения полей</returns>
        public РабочаяСхема ПроверитьСхему()
        {
            // Checks the working object, not the controls. The factories must copy control values
            // into it before calling this.
            if (!новаяСхема)
            {
                if (схема.Название != string.Empty && схема.Схема != string.Empty && схема.Описание != string.Empty)
                {
                    // When editing, an empty password is allowed only if the authentication-server
                    // box is checked.
                    if (полеИспользоватьСерверАутентификации.Checked || схема.Пароль != string.Empty)
                    {
                        return схема;
                    }
                }
            }
            else
            {
                // A new schema always needs a password, whatever the checkbox shows.
                if (схема.Название != string.Empty && схема.Схема != string.Empty && схема.Описание != string.Empty && схема.Пароль != string.Empty)
                {
                    return схема;
                }
            }
            return null;
        }

        /// <summary>
        /// Shows the dialog for a new schema. It returns the saved object, or null on cancel, on a
        /// save error or when fields are missing.
        /// </summary>
        public static РабочаяСхема СоздатьНовуюСхему(OracleConnection соединение)
        {
            ФормаРедактированияСхемы окно = new ФормаРедактированияСхемы();
            окно.новаяСхема = true;
            окно.схема = new РабочаяСхема();
            окно.соединение = соединение;

            окно.СоздатьСписокРабочихСхем();
            окно.ИнициализацияФормы();
            // Unlike editing, the schema name can be picked or typed here.
            окно.полеСхема.Enabled = true;

            if (окно.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    окно.схема.Схема = окно.полеСхема.Text;
                    окно.схема.Пароль = окно.полеПароль.Text;
                    окно.схема.ПользовательСУБДФиксирован = окно.полеНеМенятьПароль.Checked;
                    окно.схема.Название = окно.полеНаименованиеПроекта.Text;
                    окно.схема.Описание = окно.полеОписаниеПроекта.Text;
                    окно.схема.Проект = окно.полеИнформацияОПроекта.Text;
                    окно.схема.ИспользоватьСерверАутентификации = окно.полеИспользоватьСерверАутентификации.Checked;
                    // The message below only informs the user. The dialog is already closed, and
                    // the later ПроверитьСхему call then returns null.
                    if (окно.ПроверитьСхему() != null)
                    {
                        окно.схема.Сохранить(окно.новаяСхема, соединение, окно.полеИспользоватьСерверАутентификации.Checked);
                    }
                    else
                    {
                        Сообщить.Информацию("Необходимо заполнить все поля формы.");
                    }
                }
                catch (Exception exc)
                {
                    ФормаПоказаИсключительнойСитуации.Показать("Не удалось создать новую схему. Текст пояснительного сообщения: " + exc.Message, exc);
                    return null;
                }
                // The check runs a second time, so the result is the same object that was saved,
                // or null.
                return окно.ПроверитьСхему();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Edits a copy of the given schema. Control changes go only to the new instance, which is
        /// returned on success.
        /// </summary>
        public static РабочаяСхема РедактироватьСхему(OracleConnection соединение, РабочаяСхема схема)
        {
            ФормаРедактированияСхемы окно = new ФормаРедактированияСхемы();
            окно.новаяСхема = false;
            // The fields are copied one by one into a fresh object, so the caller's instance is
            // not changed by the handlers or on cancel.
            окно.схема = new РабочаяСхема();

            окно.схема.ID = схема.ID;
            окно.схема.Port = схема.Port;
            окно.схема.Название = схема.Название;
            окно.схема.Описание = схема.Описание;
            окно.схема.ПапкаСИсходниками = схема.ПапкаСИсходниками;
            окно.схема.Пароль = схема.Пароль;
            окно.схема.Проект = схема.Проект;
            окно.схема.БД = схема.БД;
            окно.схема.Схема = схема.Схема;
            окно.схема.ИспользоватьСерверАутентификации = схема.ИспользоватьСерверАутентификации;
            // In edit mode the labels speak of the schema, and the name cannot be changed.
            окно.lbl_ИмяПользователяБД.Text = "Имя схемы:";
            окно.lbl_ПарольПользователя.Text = "Пароль схемы:";
            окно.полеСхема.Enabled = false;
            окно.схема.Хост = схема.Хост;
            окно.соединение = соединение;


            окно.СоздатьСписокРабочихСхем();
            окно.ИнициализацияФормы();

            // With server authentication on, or with no stored password, the form is forced into
            // server-authentication mode. For example, server authentication off and an empty
            // password still opens with the box checked and the password field cleared and locked.
            if (схема.ИспользоватьСерверАутентификации || string.IsNullOrEmpty(схема.Пароль))
            {
                окно.полеНеМенятьПароль.Enabled = false;
                окно.полеНеМенятьПароль.Checked = true;
                окно.полеПароль.Enabled = false;
                окно.полеПароль.Text = string.Empty;
                окно.полеИспользоватьСерверАутентификации.Checked = true;
            }

            // Same copy, check and save sequence as in СоздатьНовуюСхему, except that the project
            // placeholder is mapped back to empty.
            if (окно.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    окно.схема.Схема = окно.полеСхема.Text;
                    окно.схема.Пароль = окно.полеПароль.Text;
                    окно.схема.Название = окно.полеНаименованиеПроекта.Text;
                    окно.схема.Описание = окно.полеОписаниеПроекта.Text;
                    // "[Нет названия]" only stands in the field for an empty project name
                    окно.схема.Проект = окно.полеИнформацияОПроекта.Text == "[Нет названия]" ? string.Empty : окно.полеИнформацияОПроекта.Text;
                    окно.схема.ПользовательСУБДФиксирован = окно.полеНеМенятьПароль.Checked;
                    окно.схема.ИспользоватьСерверАутентификации = окно.полеИспользоватьСерверАутентификации.Checked;
                    if (окно.ПроверитьСхему() != null)
                    {
                        окно.схема.Сохранить(окно.новаяСхема, соединение, окно.полеИспользоватьСерверАутентификации.Checked);
                    }
                    else
                    {
                        Сообщить.Информацию("Необходимо заполнить все поля формы.");
                    }
                }
                catch (Exception exc)
                {
                    ФормаПоказаИсключительнойСитуации.Показать("Не удалось внести изменения в параметры существующей схемы. Текст пояснительного сообщения: " + exc.Message, exc);
                    return null;
                }
                // Returns the checked working copy, or null if required fields were empty.
                return окно.ПроверитьСхему();
            }
            return null;
        }

        public ФормаРедактированияСхемы()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Sets Cancel explicitly, so the factories take their null branch.
        /// </summary>
        private void кнопкаЗакрыть_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Setting DialogResult on a modally shown form closes it, and ShowDialog in the factories
        /// then returns OK.
        /// </summary>
        private void кнопкаПрименитьИзменения_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void полеСхема_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the working object's name in step as the user types or picks an item,
            // including the selection made during ИнициализацияФормы.
            схема.Схема = полеСхема.Text;
        }

        private void button_Help_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the help viewer is shown through the exception form with an
                // empty message.
                System.Diagnostics.Process.Start(@"C:\Program Files\Common Files\microsoft shared\Help 8\dexplore.exe", @"/helpcol ms-help://Belvinix2Doc /LaunchFKeywordTopic ""HelpIndex_SMan_ServerConnect""");
            }
            catch (Exception exc)
            {
                ФормаПоказаИсключительнойСитуации.Показать(string.Empty, exc);
            }
        }

        private void полеИспользоватьСерверАутентификации_CheckedChanged(object sender, EventArgs e)
        {
            // The lock applies only when editing. For a new schema the password stays editable,
            // and ПроверитьСхему still requires it.
            if (!новаяСхема)
            {
                if (полеИспользоватьСерверАутентификации.Checked)
                {
                    полеПароль.Enabled = false;
                    полеПароль.Text = string.Empty;
                    полеНеМенятьПароль.Enabled = false;
                    // Checking the box clears the password and marks it as unchanged. Unchecking
                    // only re-enables the controls and does not restore the cleared text.
                    полеНеМенятьПароль.Checked = true;
                }
                else
                {
                    полеПароль.Enabled = true;
                    полеНеМенятьПароль.Enabled = true;
                }
            }
        }
        #endregion
    }
}
