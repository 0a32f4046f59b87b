namespace PribeVia
{
    partial class ФормаПросмотраФайлаОбновления
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ФормаПросмотраФайлаОбновления));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.кнопкаОтменить = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаВыбрать = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.списокФайловОбновления = new DevExpress.XtraGrid.GridControl();
            this.сеткаОбновлений = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.полеВыбратьКаталогСОбновлением = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.панельСПодробнымОписаниемфайла = new PribeVia.ПанельИнформацияОАрхиве();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.списокФайловОбновления)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.сеткаОбновлений)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.полеВыбратьКаталогСОбновлением.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.кнопкаОтменить);
            this.panelControl1.Controls.Add(this.кнопкаВыбрать);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 513);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(541, 36);
            this.panelControl1.TabIndex = 0;
            // 
            // кнопкаОтменить
            // 
            this.кнопкаОтменить.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.кнопкаОтменить.Location = new System.Drawing.Point(458, 6);
            this.кнопкаОтменить.Name = "кнопкаОтменить";
            this.кнопкаОтменить.Size = new System.Drawing.Size(75, 23);
            this.кнопкаОтменить.TabIndex = 2;
            this.кнопкаОтменить.Text = "Отменить";
            // 
            // кнопкаВыбрать
            // 
            this.кнопкаВыбрать.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.кнопкаВыбрать.Location = new System.Drawing.Point(377, 6);
            this.кнопкаВыбрать.Name = "кнопкаВыбрать";
            this.кнопкаВыбрать.Size = new System.Drawing.Size(75, 23);
            this.кнопкаВыбрать.TabIndex = 1;
            this.кнопкаВыбрать.Text = "Выбрать";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.списокФайловОбновления);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl2);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.панельСПодробнымОписаниемфайла);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(541, 513);
            this.splitContainerControl1.SplitterPosition = 176;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // списокФайловОбновления
            // 
            this.списокФайловОбновления.Dock = System.Windows.Forms.DockStyle.Fill;
            this.списокФайловОбновления.EmbeddedNavigator.Name = "";
            this.списокФайловОбновления.Location = new System.Drawing.Point(0, 30);
            this.списокФайловОбновления.MainView = this.сеткаОбновлений;
            this.списокФайловОбновления.Name = "списокФайловОбновления";
            this.списокФайловОбновления.Size = new System.Drawing.Size(535, 140);
            this.списокФайловОбновления.TabIndex = 1;
            this.списокФайловОбновления.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.сеткаОбновлений});
            // 
            // сеткаОбновлений
            // 
            this.сеткаОбновлений.GridControl = this.списокФайловОбновления;
            this.сеткаОбновлений.Name = "сеткаОбновлений";
            this.сеткаОбновлений.OptionsView.ShowGroupPanel = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.полеВыбратьКаталогСОбновлением);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(535, 30);
            this.panelControl2.TabIndex = 0;
            // 
            // полеВыбратьКаталогСОбновлением
            // 
            this.полеВыбратьКаталогСОбновлением.Location = new System.Drawing.Point(132, 5);
            this.полеВыбратьКаталогСОбновлением.Name = "полеВыбратьКаталогСОбновлением";
            this.полеВыбратьКаталогСОбновлением.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.полеВыбратьКаталогСОбновлением.Size = new System.Drawing.Size(363, 20);
            this.полеВыбратьКаталогСОбновлением.TabIndex = 4;
            this.полеВыбратьКаталогСОбновлением.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.полеВыбратьКаталогСОбновлением_ButtonClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(18, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(100, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Путь к обновлению";
            // 
            // панельСПодробнымОписаниемфайла
            // 
            this.панельСПодробнымОписаниемфайла.Dock = System.Windows.Forms.DockStyle.Fill;
            this.панельСПодробнымОписаниемфайла.Location = new System.Drawing.Point(0, 0);
            this.панельСПодробнымОписаниемфайла.Name = "панельСПодробнымОписаниемфайла";
            this.панельСПодробнымОписаниемфайла.Size = new System.Drawing.Size(535, 325);
            this.панельСПодробнымОписаниемфайла.TabIndex = 0;
            this.панельСПодробнымОписаниемфайла.Обновление = null;
            // 
            // ФормаПросмотраФайловОбновления
            // 
            this.ClientSize = new System.Drawing.Size(541, 549);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ФормаПросмотраФайловОбновления";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ФормаПросмотраФайлаОбновления";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.списокФайловОбновления)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.сеткаОбновлений)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.полеВыбратьКаталогСОбновлением.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton кнопкаОтменить;
        private DevExpress.XtraEditors.SimpleButton кнопкаВыбрать;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl списокФайловОбновления;
        private DevExpress.XtraGrid.Views.Grid.GridView сеткаОбновлений;
        private DevExpress.XtraEditors.ButtonEdit полеВыбратьКаталогСОбновлением;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
