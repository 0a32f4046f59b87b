/*
 * Subclasses the DevExpress bar customization control and, in InitializeComponent, replaces the
 * captions of the tabs, buttons, labels and check boxes it inherits with Russian text, also
 * setting two sizes. Each constructor call applies these changes once to that instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Zalnovel.Локализация
{
	public class XtraBarНастройкиРусский : DevExpress.XtraBars.Customization.CustomizationControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public XtraBarНастройкиРусский()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void XtraBarНастройкиРусский_Load(object sender, System.EventArgs e)
		{
		
		}

		private void tabControl_Click(object sender, System.EventArgs e)
		{
		
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is released, and only when disposing is true;
			// base.Dispose always runs so the inherited controls are cleaned up as well.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tpOptions.SuspendLayout();
			this.tpCommands.SuspendLayout();
			this.tpToolbars.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCommands)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCategories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).BeginInit();
			this.pnlNBDlg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.Text = "Закрыть";
			// 
			// lbDescCaption
			// 
			this.lbDescCaption.Text = "Описание";
			// 
			// tpOptions
			// 
			this.tpOptions.Size = new System.Drawing.Size(351, 242);
			this.tpOptions.Text = "Опции";
			// 
			// tpCommands
			// 
			this.tpCommands.Text = "Команды";
			// 
			// tpToolbars
			// 
			this.tpToolbars.Text = "Панели";
			// 
			// btNewBar
			// 
			this.btNewBar.Text = "&Новый";
			// 
			// btDeleteBar
			// 
			this.btDeleteBar.Text = "Удалить";
			// 
			// lbCommands
			// 
			this.lbCommands.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.lbCommands.Appearance.Options.UseBackColor = true;
			// 
			// cbOptionsShowFullMenus
			// 
			this.cbOptionsShowFullMenus.Properties.Caption = "Всегда показывать полные меню";
			// 
			// cbOptions_showFullMenusAfterDelay
			// 
			this.cbOptions_showFullMenusAfterDelay.Properties.Caption = "Показывать полные меню при длительной задержке";
			// 
			// btOptions_Reset
			// 
			this.btOptions_Reset.Text = "&Сброс настроек";
			// 
			// cbOptions_showTips
			// 
			this.cbOptions_showTips.Properties.Caption = "Показывать подсказки на панели";
			// 
			// cbOptions_ShowShortcutInTips
			// 
			this.cbOptions_ShowShortcutInTips.Properties.Caption = "Показывать сочетания клавиш в подсказках";
			// 
			// lbOptions_Other
			// 
			this.lbOptions_Other.Text = "Другое";
			// 
			// lbOptions_PCaption
			// 
			this.lbOptions_PCaption.Text = "Персональные меню и панели";
			// 
			// tabControl
			// 
			this.tabControl.Text = "Команды";
			this.tabControl.Click += new System.EventHandler(this.tabControl_Click);
			// 
			// lbCategoriesCaption
			// 
			this.lbCategoriesCaption.Text = "Группы:";
			// 
			// lbCommandsCaption
			// 
			this.lbCommandsCaption.Text = "Команды:";
			// 
			// lbToolbarCaption
			// 
			this.lbToolbarCaption.Text = "Панели:";
			// 
			// btResetBar
			// 
			this.btResetBar.Text = "Очистить";
			// 
			// tbNBDlgName
			// 
			this.tbNBDlgName.Size = new System.Drawing.Size(328, 20);
			// 
			// btRenameBar
			// 
			this.btRenameBar.Text = "Переименовать";
			// 
			// cbOptions_largeIcons
			// 
			this.cbOptions_largeIcons.Properties.Caption = "&Большие иконки";
			// 
			// lbOptions_MenuAnimation
			// 
			this.lbOptions_MenuAnimation.Text = "&Анимация меню:";
			// 
			// XtraBarНастройкиРусский
			// 
			this.Name = "XtraBarНастройкиРусский";
			this.Load += new System.EventHandler(this.XtraBarНастройкиРусский_Load);
			this.tpOptions.ResumeLayout(false);
			this.tpCommands.ResumeLayout(false);
			this.tpToolbars.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCommands)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCategories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).EndInit();
			this.pnlNBDlg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).EndInit();
			this.ResumeLayout(false);

		}		
		#endregion
		#endregion
	}
}
