namespace PribeVia
{
	partial class ПанельИнформацияОАрхиве
	{
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Обязательный метод для поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.панельСПодробнымОписаниемфайла = new DevExpress.XtraEditors.GroupControl();
			this.labelControlПроект = new DevExpress.XtraEditors.LabelControl();
			this.надписьТипОбновления = new DevExpress.XtraEditors.LabelControl();
			this.списокМодулейВОбновлении = new DevExpress.XtraGrid.GridControl();
			this.сеткаСписокМодулей = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.надписьСписокМодулей = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.полеОписание = new DevExpress.XtraEditors.MemoEdit();
			this.надписьДатаОбновления = new DevExpress.XtraEditors.LabelControl();
			this.надписьМинимальнаяВерсия = new DevExpress.XtraEditors.LabelControl();
			this.НадписьНазвание = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.панельСПодробнымОписаниемфайла)).BeginInit();
			this.панельСПодробнымОписаниемфайла.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.списокМодулейВОбновлении)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.сеткаСписокМодулей)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.полеОписание.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// панельСПодробнымОписаниемфайла
			// 
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.labelControlПроект);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.надписьТипОбновления);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.списокМодулейВОбновлении);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.надписьСписокМодулей);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.labelControl3);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.полеОписание);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.надписьДатаОбновления);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.надписьМинимальнаяВерсия);
			this.панельСПодробнымОписаниемфайла.Controls.Add(this.НадписьНазвание);
			this.панельСПодробнымОписаниемфайла.Dock = System.Windows.Forms.DockStyle.Fill;
			this.панельСПодробнымОписаниемфайла.Location = new System.Drawing.Point(0, 0);
			this.панельСПодробнымОписаниемфайла.Name = "панельСПодробнымОписаниемфайла";
			this.панельСПодробнымОписаниемфайла.Size = new System.Drawing.Size(464, 328);
			this.панельСПодробнымОписаниемфайла.TabIndex = 1;
			this.панельСПодробнымОписаниемфайла.Text = "Описание файла";
			// 
			// labelControlПроект
			// 
			this.labelControlПроект.Location = new System.Drawing.Point(280, 23);
			this.labelControlПроект.Name = "labelControlПроект";
			this.labelControlПроект.Size = new System.Drawing.Size(37, 13);
			this.labelControlПроект.TabIndex = 8;
			this.labelControlПроект.Text = "Проект";
			// 
			// надписьТипОбновления
			// 
			this.надписьТипОбновления.Location = new System.Drawing.Point(280, 42);
			this.надписьТипОбновления.Name = "надписьТипОбновления";
			this.надписьТипОбновления.Size = new System.Drawing.Size(18, 13);
			this.надписьТипОбновления.TabIndex = 7;
			this.надписьТипОбновления.Text = "Тип";
			// 
			// списокМодулейВОбновлении
			// 
			this.списокМодулейВОбновлении.EmbeddedNavigator.Name = "";
			this.списокМодулейВОбновлении.Anchor =
				System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			this.списокМодулейВОбновлении.Location = new System.Drawing.Point(10, 192);
			this.списокМодулейВОбновлении.MainView = this.сеткаСписокМодулей;
			this.списокМодулейВОбновлении.Name = "списокМодулейВОбновлении";
			this.списокМодулейВОбновлении.Size = new System.Drawing.Size(445, 128);
			this.списокМодулейВОбновлении.TabIndex = 6;
			this.списокМодулейВОбновлении.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.сеткаСписокМодулей});
			// 
			// сеткаСписокМодулей
			// 
			this.сеткаСписокМодулей.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
			this.сеткаСписокМодулей.GridControl = this.списокМодулейВОбновлении;
			this.сеткаСписокМодулей.Name = "сеткаСписокМодулей";
			this.сеткаСписокМодулей.OptionsBehavior.Editable = false;
			this.сеткаСписокМодулей.OptionsView.ShowGroupPanel = false;
			this.сеткаСписокМодулей.CustomUnboundColumnData +=
				new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(
					this.сеткаСписокМодулей_CustomUnboundColumnData);
			this.сеткаСписокМодулей.CustomDrawCell +=
				new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(
					this.сеткаСписокМодулей_CustomDrawCell);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Название";
			this.gridColumn1.FieldName = "Название";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Версия";
			this.gridColumn2.FieldName = "Версия";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			// 
			// gridColumn3
			// 
			this.gridColumn3.Caption = "Минимально допустимая версия";
			this.gridColumn3.FieldName = "МинимальнаяВерсия";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			// 
			// gridColumn4
			// 
			this.gridColumn4.Caption = "Версия клиента";
			this.gridColumn4.FieldName = "gridColumn4";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			// 
			// надписьСписокМодулей
			// 
			this.надписьСписокМодулей.Location = new System.Drawing.Point(9, 167);
			this.надписьСписокМодулей.Name = "надписьСписокМодулей";
			this.надписьСписокМодулей.Size = new System.Drawing.Size(82, 13);
			this.надписьСписокМодулей.TabIndex = 5;
			this.надписьСписокМодулей.Text = "Список модулей";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(9, 61);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(49, 13);
			this.labelControl3.TabIndex = 4;
			this.labelControl3.Text = "Описание";
			// 
			// полеОписание
			// 
			this.полеОписание.Anchor =
				System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			this.полеОписание.Location = new System.Drawing.Point(5, 80);
			this.полеОписание.Name = "полеОписание";
			this.полеОписание.Properties.ReadOnly = true;
			this.полеОписание.Size = new System.Drawing.Size(450, 81);
			this.полеОписание.TabIndex = 3;
			// 
			// надписьДатаОбновления
			// 
			this.надписьДатаОбновления.Location = new System.Drawing.Point(280, 61);
			this.надписьДатаОбновления.Name = "надписьДатаОбновления";
			this.надписьДатаОбновления.Size = new System.Drawing.Size(89, 13);
			this.надписьДатаОбновления.TabIndex = 2;
			this.надписьДатаОбновления.Text = "Дата обновления";
			// 
			// надписьМинимальнаяВерсия
			// 
			this.надписьМинимальнаяВерсия.Location = new System.Drawing.Point(9, 42);
			this.надписьМинимальнаяВерсия.Name = "надписьМинимальнаяВерсия";
			this.надписьМинимальнаяВерсия.Size = new System.Drawing.Size(106, 13);
			this.надписьМинимальнаяВерсия.TabIndex = 1;
			this.надписьМинимальнаяВерсия.Text = "Минимальная версия";
			// 
			// НадписьНазвание
			// 
			this.НадписьНазвание.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.НадписьНазвание.Appearance.Options.UseFont = true;
			this.НадписьНазвание.Location = new System.Drawing.Point(9, 23);
			this.НадписьНазвание.Name = "НадписьНазвание";
			this.НадписьНазвание.Size = new System.Drawing.Size(55, 13);
			this.НадписьНазвание.TabIndex = 0;
			this.НадписьНазвание.Text = "Название";
			// 
			// ПанельИнформацияОАрхиве
			// 
			this.Controls.Add(this.панельСПодробнымОписаниемфайла);
			this.Name = "ПанельИнформацияОАрхиве";
			this.Size = new System.Drawing.Size(464, 328);
			((System.ComponentModel.ISupportInitialize)(this.панельСПодробнымОписаниемфайла)).EndInit();
			this.панельСПодробнымОписаниемфайла.ResumeLayout(false);
			this.панельСПодробнымОписаниемфайла.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.списокМодулейВОбновлении)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.сеткаСписокМодулей)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.полеОписание.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.GroupControl панельСПодробнымОписаниемфайла;
		private DevExpress.XtraGrid.GridControl списокМодулейВОбновлении;
		private DevExpress.XtraGrid.Views.Grid.GridView сеткаСписокМодулей;
		private DevExpress.XtraEditors.LabelControl надписьСписокМодулей;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.MemoEdit полеОписание;
		private DevExpress.XtraEditors.LabelControl надписьДатаОбновления;
		private DevExpress.XtraEditors.LabelControl надписьМинимальнаяВерсия;
		private DevExpress.XtraEditors.LabelControl НадписьНазвание;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraEditors.LabelControl надписьТипОбновления;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraEditors.LabelControl labelControlПроект;
	}
}
