/*
 * Installs Russian localizers for the DevExpress grid, editors, layout, pivot grid, tree list and
 * bars. It prints one sample string from each, prints two ORA- error descriptions, then shows the
 * bar customization dialog in a window. The window can close itself after a number of seconds
 * given as the first argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraPivotGrid.Localization;
using DevExpress.XtraTreeList.Localization;
using Zalnovel.Локализация;

// Пример: русские тексты элементов DevExpress, описания ошибок ORA- и русский диалог настройки панелей.
// Запуск (окну нужен экран): xvfb-run -a mono ПримерЛокализации.exe [секунд до закрытия окна]
class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // Created first because the same object serves as the bar localizer and supplies the
        // dialog shown below.
        var панели = new МенеджерПанелей();
        GridLocalizer.Active = new XtraGridРусский();
        Localizer.Active = new XtraEditorsРусский();
        LayoutLocalizer.Active = new XtraLayoutРусский();
        PivotGridLocalizer.Active = new XtraPivotGridРусский();
        TreeListLocalizer.Active = new XtraTreeListРусский();
        BarLocalizer.Active = панели;

        Console.WriteLine("Сетка: " + GridLocalizer.Active.GetLocalizedString(GridStringId.PopupFilterAll));
        Console.WriteLine("Редакторы: " + Localizer.Active.GetLocalizedString(StringId.CaptionError));
        Console.WriteLine("Раскладка: " + LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.CustomizationFormTitle));
        Console.WriteLine("Сводная таблица: " + PivotGridLocalizer.Active.GetLocalizedString(PivotGridStringId.GrandTotal));
        Console.WriteLine("Дерево: " + TreeListLocalizer.Active.GetLocalizedString(TreeListStringId.MenuColumnSortAscending));
        Console.WriteLine("Панели: " + BarLocalizer.Active.GetLocalizedString(BarString.ToolBars_NewToolBar));

        // One description is looked up by the full server message text and the other by the error
        // number alone.
        Console.WriteLine(ЛокализацияИсключенийСервераБД.ПолучитьОписание("ORA-00942: table or view does not exist"));
        Console.WriteLine(ЛокализацияИсключенийСервераБД.ПолучитьОписание(1017));

        Form окно = new Form();
        окно.Text = "Настройка панелей";
        окно.ClientSize = new Size(380, 330);
        окно.Controls.Add(панели.ДиалогНастройки());
        if (args.Length > 0)
        {
            Timer таймер = new Timer();
            // Seconds are converted to the timer's milliseconds, e.g. "5" gives 5000.
            таймер.Interval = int.Parse(args[0]) * 1000;
            таймер.Tick += (s, e) => окно.Close();
            таймер.Start();
        }
        // Without an argument, the window stays until the user closes it.
        Application.Run(окно);
    }
}

/// <summary>Делает то, что делает менеджер панелей: берёт диалог настройки у локализатора панелей.</summary>
class МенеджерПанелей : XtraBarРусский
{
    /// <summary>
    /// Exposes the protected CreateCustomizationControl so that Main can place the dialog in its
    /// own form.
    /// </summary>
    public CustomizationControl ДиалогНастройки()
    {
        return CreateCustomizationControl();
    }
}
