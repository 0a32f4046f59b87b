namespace PribeVia
{
    partial class ФормаУправлениеСхемами
    {
        /// <summary>
        /// Контейнер компонентов формы.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освобождение используемых ресурсов.
        /// </summary>
        /// <param name="disposing">true, если управляемые ресурсы должны быть освобождены</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ФормаУправлениеСхемами));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.кнопкаЗакрыть = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.сеткаСписокСхем = new DevExpress.XtraGrid.GridControl();
            this.СписокСхем = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.навПомощь = new DevExpress.XtraNavBar.NavBarGroup();
            this.навПомощьОПрограмме = new DevExpress.XtraNavBar.NavBarItem();
            this.навСоединение = new DevExpress.XtraNavBar.NavBarGroup();
            this.навПодключение = new DevExpress.XtraNavBar.NavBarItem();
            this.навАвтосоединение = new DevExpress.XtraNavBar.NavBarItem();
            this.навУправлениеСхемами = new DevExpress.XtraNavBar.NavBarGroup();
            this.навСоздатьСхему = new DevExpress.XtraNavBar.NavBarItem();
            this.навИзменить = new DevExpress.XtraNavBar.NavBarItem();
            this.навОчиститьСхему = new DevExpress.XtraNavBar.NavBarItem();
            this.навУдалитьСхему = new DevExpress.XtraNavBar.NavBarItem();
            this.navУстановитьПриложение = new DevExpress.XtraNavBar.NavBarItem();
            this.навГруппаОбновление = new DevExpress.XtraNavBar.NavBarGroup();
            this.навУстановитьИзФайлаОбновления = new DevExpress.XtraNavBar.NavBarItem();
            this.навПролитьСхему = new DevExpress.XtraNavBar.NavBarItem();
            this.навАдминистрирование = new DevExpress.XtraNavBar.NavBarGroup();
            this.навИморт = new DevExpress.XtraNavBar.NavBarItem();
            this.навЭкпорт = new DevExpress.XtraNavBar.NavBarItem();
            this.навРесурсыСервера = new DevExpress.XtraNavBar.NavBarGroup();
            this.навРес = new DevExpress.XtraNavBar.NavBarItem();
            this.навОбновить = new DevExpress.XtraNavBar.NavBarItem();
            this.навЭкспорт = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.сеткаСписокСхем)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.СписокСхем)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.кнопкаЗакрыть);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 531);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(858, 30);
            this.panelControl1.TabIndex = 0;
            // 
            // кнопкаЗакрыть
            // 
            this.кнопкаЗакрыть.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.кнопкаЗакрыть.Location = new System.Drawing.Point(773, 0);
            this.кнопкаЗакрыть.Name = "кнопкаЗакрыть";
            this.кнопкаЗакрыть.Size = new System.Drawing.Size(75, 21);
            this.кнопкаЗакрыть.TabIndex = 0;
            this.кнопкаЗакрыть.Text = "Закрыть";
            this.кнопкаЗакрыть.Click += new System.EventHandler(this.кнопкаЗакрыть_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.сеткаСписокСхем);
            this.panelControl2.Controls.Add(this.splitterControl1);
            this.panelControl2.Controls.Add(this.navBarControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(858, 531);
            this.panelControl2.TabIndex = 1;
            // 
            // сеткаСписокСхем
            // 
            this.сеткаСписокСхем.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.сеткаСписокСхем.Dock = System.Windows.Forms.DockStyle.Fill;
            this.сеткаСписокСхем.EmbeddedNavigator.Name = "";
            this.сеткаСписокСхем.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.сеткаСписокСхем.Location = new System.Drawing.Point(264, 3);
            this.сеткаСписокСхем.MainView = this.СписокСхем;
            this.сеткаСписокСхем.Name = "сеткаСписокСхем";
            this.сеткаСписокСхем.Size = new System.Drawing.Size(591, 525);
            this.сеткаСписокСхем.TabIndex = 2;
            this.сеткаСписокСхем.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.СписокСхем});
            // 
            // СписокСхем
            // 
            this.СписокСхем.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.СписокСхем.Appearance.Row.Options.UseBackColor = true;
            this.СписокСхем.Appearance.Row.Options.UseBorderColor = true;
            this.СписокСхем.Appearance.Row.Options.UseFont = true;
            this.СписокСхем.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn5,
            this.gridColumn3,
            this.gridColumn4});
            this.СписокСхем.FooterPanelHeight = 10;
            this.СписокСхем.GridControl = this.сеткаСписокСхем;
            this.СписокСхем.GroupPanelText = "Список схем";
            this.СписокСхем.Name = "СписокСхем";
            this.СписокСхем.OptionsBehavior.Editable = false;
            this.СписокСхем.OptionsMenu.EnableFooterMenu = false;
            this.СписокСхем.OptionsView.ShowFooter = true;
            this.СписокСхем.ViewCaption = "Список схем";
            this.СписокСхем.DoubleClick += new System.EventHandler(this.СписокСхем_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Наименование";
            this.gridColumn1.FieldName = "Название";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.SummaryItem.DisplayFormat = "Всего схем={0}";
            this.gridColumn1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 160;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Схема";
            this.gridColumn2.FieldName = "Схема";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 95;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Проект";
            this.gridColumn5.FieldName = "Проект";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 89;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Сервер";
            this.gridColumn3.FieldName = "Хост";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 84;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Комментарий";
            this.gridColumn4.FieldName = "Описание";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 70;
            // 
            // splitterControl1
            // 
            this.splitterControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterControl1.Location = new System.Drawing.Point(258, 3);
            this.splitterControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(6, 525);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.навПомощь;
            this.navBarControl1.ContentButtonHint = null;
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.навСоединение,
            this.навУправлениеСхемами,
            this.навГруппаОбновление,
            this.навАдминистрирование,
            this.навРесурсыСервера,
            this.навПомощь});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.навПодключение,
            this.навСоздатьСхему,
            this.навУдалитьСхему,
            this.навИзменить,
            this.навОбновить,
            this.навЭкспорт,
            this.navBarItem2,
            this.навЭкпорт,
            this.навИморт,
            this.навПролитьСхему,
            this.навАвтосоединение,
            this.навУстановитьИзФайлаОбновления,
            this.navУстановитьПриложение,
            this.навОчиститьСхему,
            this.навРес,
            this.навПомощьОПрограмме});
            this.navBarControl1.Location = new System.Drawing.Point(3, 3);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 255;
            this.navBarControl1.Size = new System.Drawing.Size(255, 525);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            // 
            // навПомощь
            // 
            this.навПомощь.Caption = "Помощь";
            this.навПомощь.Expanded = true;
            this.навПомощь.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навПомощьОПрограмме)});
            this.навПомощь.Name = "навПомощь";
            // 
            // навПомощьОПрограмме
            // 
            this.навПомощьОПрограмме.Caption = "О Менеджере Схем..";
            this.навПомощьОПрограмме.Name = "навПомощьОПрограмме";
            this.навПомощьОПрограмме.SmallImage = ((System.Drawing.Image)(resources.GetObject("навПомощьОПрограмме.SmallImage")));
            this.навПомощьОПрограмме.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навПомощьОПрограмме_LinkClicked);
            // 
            // навСоединение
            // 
            this.навСоединение.Caption = "Соединение";
            this.навСоединение.Expanded = true;
            this.навСоединение.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навПодключение),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навАвтосоединение)});
            this.навСоединение.Name = "навСоединение";
            this.навСоединение.SmallImage = ((System.Drawing.Image)(resources.GetObject("навСоединение.SmallImage")));
            // 
            // навПодключение
            // 
            this.навПодключение.Caption = "Подключиться к серверу ";
            this.навПодключение.Name = "навПодключение";
            this.навПодключение.SmallImage = ((System.Drawing.Image)(resources.GetObject("навПодключение.SmallImage")));
            this.навПодключение.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навПодключение_LinkClicked);
            // 
            // навАвтосоединение
            // 
            this.навАвтосоединение.Caption = "Настроить автосоединение";
            this.навАвтосоединение.Name = "навАвтосоединение";
            this.навАвтосоединение.SmallImage = ((System.Drawing.Image)(resources.GetObject("навАвтосоединение.SmallImage")));
            this.навАвтосоединение.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навАвтосоединение_LinkClicked);
            // 
            // навУправлениеСхемами
            // 
            this.навУправлениеСхемами.Caption = "Управление схемами";
            this.навУправлениеСхемами.Expanded = true;
            this.навУправлениеСхемами.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навСоздатьСхему),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навИзменить),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навОчиститьСхему),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навУдалитьСхему),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navУстановитьПриложение)});
            this.навУправлениеСхемами.Name = "навУправлениеСхемами";
            this.навУправлениеСхемами.SmallImage = ((System.Drawing.Image)(resources.GetObject("навУправлениеСхемами.SmallImage")));
            this.навУправлениеСхемами.Visible = false;
            // 
            // навСоздатьСхему
            // 
            this.навСоздатьСхему.Caption = "Создать новую схему";
            this.навСоздатьСхему.Name = "навСоздатьСхему";
            this.навСоздатьСхему.SmallImage = ((System.Drawing.Image)(resources.GetObject("навСоздатьСхему.SmallImage")));
            this.навСоздатьСхему.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навСоздатьСхему_LinkClicked);
            // 
            // навИзменить
            // 
            this.навИзменить.Caption = "Изменить параметры схемы";
            this.навИзменить.Name = "навИзменить";
            this.навИзменить.SmallImage = ((System.Drawing.Image)(resources.GetObject("навИзменить.SmallImage")));
            this.навИзменить.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навИзменить_LinkClicked);
            // 
            // навОчиститьСхему
            // 
            this.навОчиститьСхему.Caption = "Очистить схему";
            this.навОчиститьСхему.Hint = resources.GetString("навОчиститьСхему.Hint");
            this.навОчиститьСхему.Name = "навОчиститьСхему";
            this.навОчиститьСхему.SmallImage = ((System.Drawing.Image)(resources.GetObject("навОчиститьСхему.SmallImage")));
            this.навОчиститьСхему.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навОчиститьСхему_LinkClicked);
            // 
            // навУдалитьСхему
            // 
            this.навУдалитьСхему.Caption = "Удалить схему";
            this.навУдалитьСхему.Name = "навУдалитьСхему";
            this.навУдалитьСхему.SmallImage = ((System.Drawing.Image)(resources.GetObject("навУдалитьСхему.SmallImage")));
            this.навУдалитьСхему.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навУдалитьСхему_LinkClicked);
            // 
            // navУстановитьПриложение
            // 
            this.navУстановитьПриложение.Caption = "Установить приложение";
            this.navУстановитьПриложение.Name = "navУстановитьПриложение";
            this.navУстановитьПриложение.SmallImage = ((System.Drawing.Image)(resources.GetObject("navУстановитьПриложение.SmallImage")));
            this.navУстановитьПриложение.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navУстановитьПриложение_LinkClicked);
            // 
            // навГруппаОбновление
            // 
            this.навГруппаОбновление.Caption = "Обновление";
            this.навГруппаОбновление.Expanded = true;
            this.навГруппаОбновление.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навУстановитьИзФайлаОбновления),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навПролитьСхему)});
            this.навГруппаОбновление.Name = "навГруппаОбновление";
            this.навГруппаОбновление.SmallImage = ((System.Drawing.Image)(resources.GetObject("навГруппаОбновление.SmallImage")));
            this.навГруппаОбновление.Visible = false;
            // 
            // навУстановитьИзФайлаОбновления
            // 
            this.навУстановитьИзФайлаОбновления.Caption = "Установить обновление";
            this.навУстановитьИзФайлаОбновления.Hint = "Установка обновления приложения из файла bp2.";
            this.навУстановитьИзФайлаОбновления.Name = "навУстановитьИзФайлаОбновления";
            this.навУстановитьИзФайлаОбновления.SmallImage = ((System.Drawing.Image)(resources.GetObject("навУстановитьИзФайлаОбновления.SmallImage")));
            this.навУстановитьИзФайлаОбновления.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навУстановитьИзФайлаОбновления_LinkClicked);
            // 
            // навПролитьСхему
            // 
            this.навПролитьСхему.Caption = "Обновление по клиентской части";
            this.навПролитьСхему.Name = "навПролитьСхему";
            this.навПролитьСхему.SmallImage = ((System.Drawing.Image)(resources.GetObject("навПролитьСхему.SmallImage")));
            this.навПролитьСхему.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навПролитьСхему_LinkClicked);
            // 
            // навАдминистрирование
            // 
            this.навАдминистрирование.Caption = "Администрирование";
            this.навАдминистрирование.Expanded = true;
            this.навАдминистрирование.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навИморт),
            new DevExpress.XtraNavBar.NavBarItemLink(this.навЭкпорт)});
            this.навАдминистрирование.Name = "навАдминистрирование";
            this.навАдминистрирование.SmallImage = ((System.Drawing.Image)(resources.GetObject("навАдминистрирование.SmallImage")));
            this.навАдминистрирование.Visible = false;
            // 
            // навИморт
            // 
            this.навИморт.Caption = "Импорт";
            this.навИморт.Name = "навИморт";
            this.навИморт.SmallImage = ((System.Drawing.Image)(resources.GetObject("навИморт.SmallImage")));
            this.навИморт.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навИморт_LinkClicked);
            // 
            // навЭкпорт
            // 
            this.навЭкпорт.Caption = "Экспорт";
            this.навЭкпорт.Name = "навЭкпорт";
            this.навЭкпорт.SmallImage = ((System.Drawing.Image)(resources.GetObject("навЭкпорт.SmallImage")));
            this.навЭкпорт.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навЭкпорт_LinkClicked);
            // 
            // навРесурсыСервера
            // 
            this.навРесурсыСервера.Caption = "Ресурсы сервера";
            this.навРесурсыСервера.Expanded = true;
            this.навРесурсыСервера.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.навРес)});
            this.навРесурсыСервера.Name = "навРесурсыСервера";
            this.навРесурсыСервера.SmallImage = global::PribeVia.Properties.Resources.UTIL_16;
            this.навРесурсыСервера.Visible = false;
            // 
            // навРес
            // 
            this.навРес.Caption = "Эталонный Стартер Орион";
            this.навРес.Name = "навРес";
            this.навРес.SmallImage = global::PribeVia.Properties.Resources.ИконкаБарсСтарт;
            this.навРес.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.навРес_LinkClicked);
            // 
            // навОбновить
            // 
            this.навОбновить.Caption = "Обновить";
            this.навОбновить.Name = "навОбновить";
            this.навОбновить.SmallImage = ((System.Drawing.Image)(resources.GetObject("навОбновить.SmallImage")));
            // 
            // навЭкспорт
            // 
            this.навЭкспорт.Caption = "navBarItem1";
            this.навЭкспорт.Name = "навЭкспорт";
            // 
            // navBarItem2
            // 
            this.navBarItem2.Caption = "navBarItem2";
            this.navBarItem2.Name = "navBarItem2";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Money Twins";
            // 
            // ФормаУправлениеСхемами
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 561);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Money Twins";
            this.Name = "ФормаУправлениеСхемами";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Управление схемами";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.формаУправлениеСхемами_FormClosed);
            this.Load += new System.EventHandler(this.ФормаУправлениеСхемами_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.сеткаСписокСхем)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.СписокСхем)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton кнопкаЗакрыть;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup навУправлениеСхемами;
        private DevExpress.XtraNavBar.NavBarGroup навАдминистрирование;
        private DevExpress.XtraNavBar.NavBarGroup навСоединение;
        private DevExpress.XtraNavBar.NavBarItem навПодключение;
        private DevExpress.XtraNavBar.NavBarItem навИзменить;
        private DevExpress.XtraNavBar.NavBarItem навУдалитьСхему;
        private DevExpress.XtraNavBar.NavBarItem навОбновить;
        private DevExpress.XtraNavBar.NavBarItem навСоздатьСхему;
        private DevExpress.XtraNavBar.NavBarItem навЭкспорт;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem навЭкпорт;
        private DevExpress.XtraNavBar.NavBarItem навИморт;
        private DevExpress.XtraNavBar.NavBarItem навПролитьСхему;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl сеткаСписокСхем;
        private DevExpress.XtraGrid.Views.Grid.GridView СписокСхем;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraNavBar.NavBarItem навАвтосоединение;
        private DevExpress.XtraNavBar.NavBarGroup навГруппаОбновление;
        private DevExpress.XtraNavBar.NavBarItem навУстановитьИзФайлаОбновления;
        private DevExpress.XtraNavBar.NavBarItem navУстановитьПриложение;
        private DevExpress.XtraNavBar.NavBarItem навОчиститьСхему;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraNavBar.NavBarGroup навПомощь;
        private DevExpress.XtraNavBar.NavBarItem навПомощьОПрограмме;
        private DevExpress.XtraNavBar.NavBarGroup навРесурсыСервера;
        private DevExpress.XtraNavBar.NavBarItem навРес;
    }
}
