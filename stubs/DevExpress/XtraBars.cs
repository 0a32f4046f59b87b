// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Панели инструментов (пространство имён XtraBars): содержимое диалога настройки панелей.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace DevExpress.XtraBars.Customization
{
    /// <summary>
    /// Диалог настройки панелей: вкладки «панели», «команды», «параметры» и кнопка закрытия.
    /// Нейтральные надписи; наследник задаёт свои. Списки анимации и групп — из BarLocalizer.Active.
    /// </summary>
    public class CustomizationControl : UserControl
    {
        protected XtraTabControl tabControl;
        protected TabPage tpToolbars, tpCommands, tpOptions;
        protected LabelControl lbToolbarCaption, lbCategoriesCaption, lbCommandsCaption, lbDescCaption;
        protected LabelControl lbOptions_PCaption, lbOptions_Other, lbOptions_MenuAnimation;
        protected ListBoxControl toolBarsList, lbCategories, lbCommands;
        protected SimpleButton btNewBar, btRenameBar, btDeleteBar, btResetBar, btOptions_Reset, btClose;
        protected CheckEdit cbOptionsShowFullMenus, cbOptions_showFullMenusAfterDelay, cbOptions_largeIcons;
        protected CheckEdit cbOptions_showTips, cbOptions_ShowShortcutInTips;
        protected ComboBoxEdit cbOptions_MenuAnimation;
        protected PanelControl pnlNBDlg;
        protected TextEdit tbNBDlgName;

        public CustomizationControl()
        {
            BarLocalizer тексты = BarLocalizer.Active;
            Size = new Size(380, 330);
            tabControl = new XtraTabControl { Location = new Point(8, 8), Size = new Size(364, 280), Text = "Commands" };
            tpToolbars = new TabPage("Toolbars");
            tpCommands = new TabPage("Commands");
            tpOptions = new TabPage("Options");
            tabControl.TabPages.AddRange(new[] { tpToolbars, tpCommands, tpOptions });
            btClose = Кнопка(this, "Close", 292, 296, 80);
            btClose.Click += (s, e) => { if (FindForm() != null) FindForm().Close(); };

            lbToolbarCaption = Надпись(tpToolbars, "Toolbars:", 8, 8);
            toolBarsList = Список(tpToolbars, 8, 26, 220, 180);
            btNewBar = Кнопка(tpToolbars, "&New...", 236, 26, 110);
            btRenameBar = Кнопка(tpToolbars, "Rename...", 236, 54, 110);
            btDeleteBar = Кнопка(tpToolbars, "Delete", 236, 82, 110);
            btResetBar = Кнопка(tpToolbars, "&Reset...", 236, 110, 110);
            pnlNBDlg = new PanelControl { Location = new Point(8, 212), Size = new Size(338, 28), Visible = false };
            tbNBDlgName = new TextEdit { Location = new Point(4, 4), Size = new Size(330, 20) };
            pnlNBDlg.Controls.Add(tbNBDlgName);
            tpToolbars.Controls.Add(pnlNBDlg);

            lbCategoriesCaption = Надпись(tpCommands, "Categories:", 8, 8);
            lbCategories = Список(tpCommands, 8, 26, 130, 180);
            lbCategories.Items.Add(тексты.GetLocalizedString(BarString.AllCategories));
            lbCommandsCaption = Надпись(tpCommands, "Commands:", 146, 8);
            lbCommands = Список(tpCommands, 146, 26, 200, 180);
            lbDescCaption = Надпись(tpCommands, "Description", 8, 214);

            lbOptions_PCaption = Надпись(tpOptions, "Personalized Menus and Toolbars", 8, 8);
            cbOptionsShowFullMenus = Флажок(tpOptions, "Always show full menus", 16, 28);
            cbOptions_showFullMenusAfterDelay = Флажок(tpOptions, "Show full menus after a short delay", 32, 50);
            btOptions_Reset = Кнопка(tpOptions, "&Reset my usage data", 16, 74, 180);
            lbOptions_Other = Надпись(tpOptions, "Other", 8, 108);
            cbOptions_largeIcons = Флажок(tpOptions, "&Large icons", 16, 128);
            cbOptions_showTips = Флажок(tpOptions, "Show ScreenTips on toolbars", 16, 150);
            cbOptions_ShowShortcutInTips = Флажок(tpOptions, "Show shortcut keys in ScreenTips", 32, 172);
            lbOptions_MenuAnimation = Надпись(tpOptions, "&Menu animations:", 16, 200);
            cbOptions_MenuAnimation = new ComboBoxEdit { Location = new Point(150, 196), Size = new Size(180, 20), DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (BarString вид in new[] { BarString.MenuAnimation_Default, BarString.MenuAnimation_No, BarString.MenuAnimation_Slide,
                BarString.MenuAnimation_Unfold, BarString.MenuAnimation_UnfoldFromCorner, BarString.MenuAnimation_Random })
                cbOptions_MenuAnimation.Items.Add(тексты.GetLocalizedString(вид));
            cbOptions_MenuAnimation.SelectedIndex = 0;
            tpOptions.Controls.Add(cbOptions_MenuAnimation);

            Controls.Add(tabControl);
        }

        private static LabelControl Надпись(Control где, string текст, int x, int y)
        {
            LabelControl надпись = new LabelControl { Text = текст, Location = new Point(x, y) };
            где.Controls.Add(надпись);
            return надпись;
        }

        private static SimpleButton Кнопка(Control где, string текст, int x, int y, int ширина)
        {
            SimpleButton кнопка = new SimpleButton { Text = текст, Location = new Point(x, y), Size = new Size(ширина, 23) };
            где.Controls.Add(кнопка);
            return кнопка;
        }

        private static ListBoxControl Список(Control где, int x, int y, int ширина, int высота)
        {
            ListBoxControl список = new ListBoxControl { Location = new Point(x, y), Size = new Size(ширина, высота) };
            где.Controls.Add(список);
            return список;
        }

        private static CheckEdit Флажок(Control где, string текст, int x, int y)
        {
            CheckEdit флажок = new CheckEdit { Location = new Point(x, y), Size = new Size(310, 18) };
            флажок.Properties.Caption = текст;
            где.Controls.Add(флажок);
            return флажок;
        }
    }
}

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Derives from the WinForms TabControl, so its pages are plain TabPage objects added through
    /// TabPages. DevExpress's XtraTabControl is not a TabControl and holds XtraTabPage pages
    /// instead.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
