// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Сетка: GridControl с представлением GridView поверх DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>Сетка: таблица DataGridView, над ней панель группировки, под ней строка итогов.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Таблица = new DataGridView();
        internal readonly Label ПанельГруппировки = new Label();
        internal readonly Label Итоги = new Label();
        internal readonly BindingSource Источник = new BindingSource();
        private object данные;

        public GridControl()
        {
            Таблица.Dock = DockStyle.Fill;
            Таблица.AllowUserToAddRows = false;
            Таблица.AllowUserToDeleteRows = false;
            Таблица.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Таблица.MultiSelect = false;
            Таблица.RowHeadersVisible = false;
            Таблица.BackgroundColor = SystemColors.Window;
            ПанельГруппировки.Dock = DockStyle.Top;
            ПанельГруппировки.Height = 22;
            ПанельГруппировки.TextAlign = ContentAlignment.MiddleLeft;
            ПанельГруппировки.BackColor = SystemColors.ControlDark;
            ПанельГруппировки.ForeColor = SystemColors.ControlLightLight;
            Итоги.Dock = DockStyle.Bottom;
            Итоги.Height = 20;
            Итоги.TextAlign = ContentAlignment.MiddleLeft;
            Итоги.Visible = false;
            Controls.Add(Таблица);
            Controls.Add(ПанельГруппировки);
            Controls.Add(Итоги);
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>Список строк; колонки берутся из GridView.Columns.</summary>
        public object DataSource
        {
            get { return данные; }
            set { данные = value; Привязать(); }
        }

        /// <summary>Перечитать строки из источника (после изменения списка).</summary>
        public void RefreshDataSource()
        {
            Источник.ResetBindings(false);
            if (MainView != null) MainView.Обновлено();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Привязать();
        }

        private void Привязать()
        {
            Таблица.DataSource = null;
            if (MainView != null) MainView.Построить();
            Источник.DataSource = данные;
            if (данные != null) Таблица.DataSource = Источник;
            if (MainView != null) MainView.Обновлено();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Представление данных сетки.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        /// <summary>Что под точкой (в координатах сетки).</summary>
        public abstract object CalcHitInfo(Point точка);

        internal abstract void Построить();
        internal abstract void Обновлено();

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(int строка, bool чтение)
        {
            ListSourceRowIndex = строка;
            IsGetData = чтение;
        }

        /// <summary>Индекс строки в источнике данных.</summary>
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs { }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Табличное представление: колонки, фокус строки, несвязанные колонки, двойной щелчок.</summary>
    public class GridView : BaseView
    {
        private GridControl сетка;
        private string текстГруппировки;

        public GridView()
        {
            Appearance = new GridViewAppearances();
        }

        public GridViewAppearances Appearance { get; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public int FooterPanelHeight { get; set; }
        public string ViewCaption { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public string GroupPanelText
        {
            get { return текстГруппировки ?? GridLocalizer.Active.GetLocalizedString(GridStringId.GridGroupPanelText); }
            set { текстГруппировки = value; }
        }

        public event EventHandler DoubleClick;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridControl GridControl
        {
            get { return сетка; }
            set
            {
                сетка = value;
                DataGridView т = сетка.Таблица;
                т.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
                т.CellFormatting += ПриФорматированииЯчейки;
                // CustomDrawCell gets empty arguments with no cell, graphics or Handled flag, and
                // the default painting always follows, unlike XtraGrid.
                т.CellPainting += (s, e) => { if (CustomDrawCell != null && e.RowIndex >= 0) CustomDrawCell(this, new RowCellCustomDrawEventArgs()); };
            }
        }

        /// <summary>Строка в фокусе; отрицательное значение — строки нет.</summary>
        public int FocusedRowHandle
        {
            // With no current row this gives -1, while XtraGrid reports
            // GridControl.InvalidRowHandle; the negative handles XtraGrid gives group rows never
            // occur here because this stub does no grouping.
            get { return сетка.Таблица.CurrentRow == null ? -1 : сетка.Таблица.CurrentRow.Index; }
        }

        /// <summary>Индекс в исходном списке для строки сетки.</summary>
        public int GetDataSourceRowIndex(int строка)
        {
            DataGridView т = сетка.Таблица;
            if (строка < 0 || строка >= т.Rows.Count) return -1;
            return сетка.Источник.IndexOf(т.Rows[строка].DataBoundItem);
        }

        public override object CalcHitInfo(Point точка)
        {
            DataGridView т = сетка.Таблица;
            DataGridView.HitTestInfo где = т.HitTest(точка.X - т.Left, точка.Y - т.Top);
            // The returned GridHitInfo carries only InRow, whereas XtraGrid's also reports the
            // column, row handle and hit area.
            return new GridHitInfo(где.RowIndex >= 0 &&
                (где.Type == DataGridViewHitTestType.Cell || где.Type == DataGridViewHitTestType.RowHeader));
        }

        /// <summary>Колонки таблицы из Columns в порядке VisibleIndex; без колонок — по свойствам данных.</summary>
        internal override void Построить()
        {
            DataGridView т = сетка.Таблица;
            т.Columns.Clear();
            т.AutoGenerateColumns = Columns.Count == 0;
            т.ReadOnly = !OptionsBehavior.Editable;
            if (Appearance.Row.Options.UseBackColor) т.RowsDefaultCellStyle.BackColor = Appearance.Row.BackColor;
            if (Appearance.Row.Options.UseFont && Appearance.Row.Font != null) т.RowsDefaultCellStyle.Font = Appearance.Row.Font;
            foreach (GridColumn колонка in Columns.OrderBy(к => к.Visible ? к.VisibleIndex : int.MaxValue))
            {
                DataGridViewTextBoxColumn к = new DataGridViewTextBoxColumn();
                к.Name = колонка.FieldName;
                к.HeaderText = колонка.Caption;
                к.Visible = колонка.Visible;
                if (колонка.Width > 0) к.Width = колонка.Width;
                if (колонка.UnboundType == UnboundColumnType.Bound) к.DataPropertyName = колонка.FieldName;
                к.Tag = колонка;
                т.Columns.Add(к);
            }
            // The group panel is only a caption label here; dragging columns onto it does not
            // group rows as it does in XtraGrid.
            сетка.ПанельГруппировки.Text = GroupPanelText;
            сетка.ПанельГруппировки.Visible = OptionsView.ShowGroupPanel;
            сетка.Итоги.Visible = OptionsView.ShowFooter;
        }

        /// <summary>Строка итогов: по колонкам с итогом Count — число строк по их формату.</summary>
        internal override void Обновлено()
        {
            int строк = сетка.Источник.Count;
            // Only Count summaries are shown, all joined in one bottom label rather than under
            // their columns; Sum, Min, Max, Average and Custom summaries, which XtraGrid computes,
            // are dropped.
            сетка.Итоги.Text = string.Join("   ", Columns
                .Where(к => к.Visible && к.SummaryItem.SummaryType == SummaryItemType.Count)
                .Select(к => string.Format(к.SummaryItem.DisplayFormat ?? "{0}", строк)));
        }

        private void ПриФорматированииЯчейки(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn колонка = сетка.Таблица.Columns[e.ColumnIndex].Tag as GridColumn;
            if (колонка == null || колонка.UnboundType == UnboundColumnType.Bound || e.RowIndex < 0) return;
            // The event is raised only to read values, with IsGetData true; cell edits never reach
            // it, while XtraGrid also raises it with IsGetData false so the handler can store
            // them.
            CustomColumnDataEventArgs данные = new CustomColumnDataEventArgs(GetDataSourceRowIndex(e.RowIndex), true);
            if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, данные);
            e.Value = данные.Value;
        }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject(null);
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(bool вСтроке) { InRow = вСтроке; }

        public bool InRow { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();
    }

    public class GridSummaryItem
    {
        public string DisplayFormat { get; set; }
        public SummaryItemType SummaryType { get; set; }
    }
}
