// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Локализаторы: статический Active, виртуальные Language и GetLocalizedString; нейтральный текст — имя идентификатора.

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Идентификаторы строк сетки (те, что называет код).</summary>
    public enum GridStringId
    {
        FileIsNotFoundError, FilterPanelCustomizeButton, ColumnViewExceptionMessage, CustomizationCaption, CustomizationColumns,
        CustomizationBands, PopupFilterAll, PopupFilterCustom, PopupFilterBlanks, PopupFilterNonBlanks,
        CustomFilterDialogFormCaption, CustomFilterDialogCaption, CustomFilterDialogRadioAnd, CustomFilterDialogRadioOr, CustomFilterDialogOkButton,
        CustomFilterDialogClearFilter, CustomFilterDialogCancelButton, CustomFilterDialog2FieldCheck, MenuFooterSum, MenuFooterMin,
        MenuFooterMax, MenuFooterCount, MenuFooterAverage, MenuFooterNone, MenuFooterSumFormat,
        MenuFooterMinFormat, MenuFooterMaxFormat, MenuFooterCountFormat, MenuFooterCountGroupFormat, MenuFooterAverageFormat,
        MenuFooterCustomFormat, MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup,
        MenuColumnUnGroup, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnFilter, MenuColumnFilterEditor,
        MenuColumnClearFilter, MenuColumnBestFitAllColumns, MenuGroupPanelFullExpand, MenuGroupPanelFullCollapse, MenuGroupPanelClearGrouping,
        PrintDesignerBandedView, PrintDesignerGridView, PrintDesignerCardView, PrintDesignerDescription, PrintDesignerBandHeader,
        MenuColumnGroupBox, CardViewNewCard, CardViewQuickCustomizationButton, CardViewQuickCustomizationButtonFilter, CardViewQuickCustomizationButtonSort,
        GridGroupPanelText, GridNewRowText, FilterBuilderApplyButton, FilterBuilderCancelButton, FilterBuilderOkButton,
        FilterBuilderCaption, GridOutlookIntervals, CustomizationFormColumnHint, CustomizationFormBandHint, LayoutViewSingleRecordBtnHint,
        LayoutViewRowBtnHint, LayoutViewColumnBtnHint, LayoutViewMultiRowBtnHint, LayoutViewMultiColumnBtnHint, LayoutViewCarouselBtnHint,
        LayoutViewPanBtnHint, LayoutViewCloseZoomBtnHintClose, LayoutViewCloseZoomBtnHintZoom, LayoutViewButtonApply, LayoutViewButtonPreview,
        LayoutViewButtonSaveLayout, LayoutViewButtonLoadLayout, LayoutViewPageTemplateCard, LayoutViewPageViewLayout, LayoutViewButtonCustomizeShow,
        LayoutViewButtonCustomizeHide, LayoutViewButtonReset, LayoutViewButtonShrinkToMinimum, LayoutViewGroupCustomization, LayoutViewGroupCaptions,
        LayoutViewGroupIndents, LayoutViewGroupHiddenItems, LayoutViewGroupTreeStructure, LayoutViewGroupPropertyGrid, LayoutViewLabelTextIndent,
        LayoutViewLabelPadding, LayoutViewLabelSpacing, LayoutViewLabelCaptionLocation, LayoutViewLabelGroupCaptionLocation, LayoutViewLabelTextAlignment,
        LayoutViewGroupView, LayoutViewGroupLayout, LayoutViewGroupCards, LayoutViewGroupFields, LayoutViewLabelShowLines,
        LayoutViewLabelShowHeaderPanel, LayoutViewLabelShowFilterPanel, LayoutViewLabelScrollBarOrientation, LayoutViewLabelViewMode, LayoutViewLabelCardArrangeRule,
        LayoutViewLabelCardEdgeAlignment, LayoutViewGroupIntervals, LayoutViewLabelHorizontal, LayoutViewLabelVertical, LayoutViewLabelShowCardCaption,
        LayoutViewLabelShowCardExpandButton, LayoutViewLabelShowCardBorder, LayoutViewLabelAllowFieldHotTracking, LayoutViewLabelShowFieldBorder, LayoutViewLabelShowFieldHint,
        LayoutViewCustomizationFormCaption, LayoutViewButtonOk, LayoutViewButtonCancel, LayoutViewCustomizationFormDescription, LayoutModified,
        MenuGroupPanelShow, MenuGroupPanelHide, MenuColumnRemoveColumn, MenuColumnBandCustomization, MenuColumnFindFilterShow,
        MenuColumnFindFilterHide, MenuColumnAutoFilterRowHide, MenuColumnAutoFilterRowShow, MenuColumnSortGroupBySummaryMenu, MenuColumnResetGroupSummarySort,
        MenuColumnGroupSummarySortFormat, MenuColumnAscendingSortOrderDescription
    }

    /// <summary>Локализатор сетки: активный экземпляр даёт тексты элементам.</summary>
    public class GridLocalizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        /// <summary>
        /// Every localizer in this stub returns the enum member's name as its text, so a caption
        /// shows an identifier such as MenuFooterSum. The DevExpress localizers return readable
        /// English captions by default, so a derived localizer that falls back to the base call
        /// gets different text here than it would with the real library.
        /// </summary>
        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(GridStringId id) { return id.ToString(); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Идентификаторы строк редакторов (те, что называет код).</summary>
    public enum StringId
    {
        None, CaptionError, InvalidValueText, CheckChecked, CheckUnchecked,
        CheckIndeterminate, DateEditToday, DateEditClear, OK, Cancel,
        NavigatorFirstButtonHint, NavigatorPreviousButtonHint, NavigatorPreviousPageButtonHint, NavigatorNextButtonHint, NavigatorNextPageButtonHint,
        NavigatorLastButtonHint, NavigatorAppendButtonHint, NavigatorRemoveButtonHint, NavigatorEditButtonHint, NavigatorEndEditButtonHint,
        NavigatorCancelEditButtonHint, NavigatorTextStringFormat, PictureEditMenuCut, PictureEditMenuCopy, PictureEditMenuPaste,
        PictureEditMenuDelete, PictureEditMenuLoad, PictureEditMenuSave, PictureEditOpenFileFilter, PictureEditSaveFileFilter,
        MaskBoxValidateError, PictureEditOpenFileTitle, PictureEditSaveFileTitle, PictureEditOpenFileError, PictureEditOpenFileErrorCaption,
        LookUpEditValueIsNull, LookUpInvalidEditValueType, LookUpColumnDefaultName, UnknownPictureFormat, DataEmpty,
        NotValidArrayLength, ImagePopupEmpty, ImagePopupPicture, ColorTabCustom, ColorTabWeb,
        ColorTabSystem, CalcButtonMC, CalcButtonMR, CalcButtonMS, CalcButtonMx,
        CalcButtonSqrt, CalcButtonBack, CalcButtonCE, CalcButtonC, CalcError,
        TabHeaderButtonPrev, TabHeaderButtonNext, TabHeaderButtonClose, XtraMessageBoxOkButtonText, XtraMessageBoxCancelButtonText,
        XtraMessageBoxYesButtonText, XtraMessageBoxNoButtonText, XtraMessageBoxAbortButtonText, XtraMessageBoxRetryButtonText, XtraMessageBoxIgnoreButtonText,
        TextEditMenuUndo, TextEditMenuCut, TextEditMenuCopy, TextEditMenuPaste, TextEditMenuDelete,
        TextEditMenuSelectAll, FilterGroupAnd, FilterGroupNotAnd, FilterGroupNotOr, FilterGroupOr,
        FilterClauseAnyOf, FilterClauseBeginsWith, FilterClauseBetween, FilterClauseBetweenAnd, FilterClauseContains,
        FilterClauseEndsWith, FilterClauseEquals, FilterClauseGreater, FilterClauseGreaterOrEqual, FilterClauseIsNotNull,
        FilterClauseIsNull, FilterClauseLess, FilterClauseLessOrEqual, FilterClauseLike, FilterClauseNoneOf,
        FilterClauseNotBetween, FilterClauseDoesNotContain, FilterClauseDoesNotEqual, FilterClauseNotLike, FilterEmptyEnter,
        FilterEmptyValue, FilterMenuConditionAdd, FilterMenuGroupAdd, FilterMenuClearAll, FilterMenuRowRemove,
        FilterToolTipNodeAdd, FilterToolTipNodeRemove, FilterToolTipNodeAction, FilterToolTipValueType, FilterToolTipElementAdd,
        FilterToolTipKeysAdd, FilterToolTipKeysRemove, ContainerAccessibleEditName, FilterOutlookDateText, FilterCriteriaToStringGroupOperatorAnd,
        FilterCriteriaToStringGroupOperatorOr, FilterCriteriaToStringUnaryOperatorBitwiseNot, FilterCriteriaToStringUnaryOperatorIsNull, FilterCriteriaToStringUnaryOperatorMinus, FilterCriteriaToStringUnaryOperatorNot,
        FilterCriteriaToStringUnaryOperatorPlus, FilterCriteriaToStringBinaryOperatorBitwiseAnd, FilterCriteriaToStringBinaryOperatorBitwiseOr, FilterCriteriaToStringBinaryOperatorBitwiseXor, FilterCriteriaToStringBinaryOperatorDivide,
        FilterCriteriaToStringBinaryOperatorEqual, FilterCriteriaToStringBinaryOperatorGreater, FilterCriteriaToStringBinaryOperatorGreaterOrEqual, FilterCriteriaToStringBinaryOperatorLess, FilterCriteriaToStringBinaryOperatorLessOrEqual,
        FilterCriteriaToStringBinaryOperatorLike, FilterCriteriaToStringBinaryOperatorMinus, FilterCriteriaToStringBinaryOperatorModulo, FilterCriteriaToStringBinaryOperatorMultiply, FilterCriteriaToStringBinaryOperatorNotEqual,
        FilterCriteriaToStringBinaryOperatorPlus, FilterCriteriaToStringBetween, FilterCriteriaToStringIn, FilterCriteriaToStringIsNotNull, FilterCriteriaToStringNotLike,
        FilterCriteriaToStringFunctionIif, FilterCriteriaToStringFunctionIsNull, FilterCriteriaToStringFunctionLen, FilterCriteriaToStringFunctionLower, FilterCriteriaToStringFunctionNone,
        FilterCriteriaToStringFunctionSubstring, FilterCriteriaToStringFunctionTrim, FilterCriteriaToStringFunctionUpper, FilterCriteriaToStringFunctionCustom, CustomTextDlgApplyButtonText,
        PictureEditPreviewLabelText, TransparentBackColorNotSupported, FilterClauseIsNullOrEmpty, FilterClauseIsNotNullOrEmpty
    }

    /// <summary>Локализатор редакторов: активный экземпляр даёт тексты элементам.</summary>
    public class Localizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(StringId id) { return id.ToString(); }
    }
}

namespace DevExpress.XtraLayout.Localization
{
    /// <summary>Идентификаторы строк раскладки (те, что называет код).</summary>
    public enum LayoutStringId
    {
        CustomizationParentName, DefaultItemText, DefaultActionText, DefaultEmptyText, LayoutItemDescription,
        LayoutGroupDescription, TabbedGroupDescription, LayoutControlDescription, CustomizationFormTitle, TreeViewPageTitle,
        HiddenItemsPageTitle, RenameSelected, HideItemMenutext, LockItemSizeMenuText, UnLockItemSizeMenuText,
        GroupItemsMenuText, UnGroupItemsMenuText, CreateTabbedGroupMenuText, AddTabMenuText, UnGroupTabbedGroupMenuText,
        TreeViewRootNodeName, ShowCustomizationFormMenuText, HideCustomizationFormMenuText, EmptySpaceItemDefaultText, ControlGroupDefaultText,
        EmptyRootGroupText, EmptyTabbedGroupText, ResetLayoutMenuText, RenameMenuText, TextPositionMenuText,
        TextPositionLeftMenuText, TextPositionRightMenuText, TextPositionTopMenuText, TextPositionBottomMenuText, ShowTextMenuItem,
        HideTextMenuItem, LockSizeMenuItem, LockWidthMenuItem, LockHeightMenuItem, FreeSizingMenuItem,
        CreateEmptySpaceItem, SizeConstraintsMenuItem, ResetConstraintsToDefaultsMenuItem, SplitterItemDefaultText, SimpleLabelItemDefaultText,
        SimpleSeparatorItemDefaultText, UndoButtonHintText, RedoButtonHintText, SaveButtonHintText, LoadButtonHintText,
        UndoHintCaption, RedoHintCaption, LoadHintCaption, SaveHintCaption
    }

    /// <summary>Локализатор раскладки: активный экземпляр даёт тексты элементам.</summary>
    public class LayoutLocalizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static LayoutLocalizer Active { get; set; } = new LayoutLocalizer();

        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(LayoutStringId id) { return id.ToString(); }
    }
}

namespace DevExpress.XtraPivotGrid.Localization
{
    /// <summary>Идентификаторы строк сводной таблицы (те, что называет код).</summary>
    public enum PivotGridStringId
    {
        RowHeadersCustomization, ColumnHeadersCustomization, FilterHeadersCustomization, DataHeadersCustomization, RowArea,
        ColumnArea, FilterArea, DataArea, FilterShowAll, FilterOk,
        FilterCancel, FilterShowBlanks, CustomizationFormCaption, CustomizationFormText, CustomizationFormAddTo,
        Total, GrandTotal, TotalFormat, TotalFormatCount, TotalFormatSum,
        TotalFormatMin, TotalFormatMax, TotalFormatAverage, TotalFormatStdDev, TotalFormatStdDevp,
        TotalFormatVar, TotalFormatVarp, TotalFormatCustom, PrintDesigner, PrintDesignerPageOptions,
        PrintDesignerPageBehavior, PrintDesignerCategoryDefault, PrintDesignerCategoryLines, PrintDesignerCategoryHeaders, PrintDesignerCategoryFieldValues,
        PrintDesignerHorizontalLines, PrintDesignerVerticalLines, PrintDesignerFilterHeaders, PrintDesignerDataHeaders, PrintDesignerColumnHeaders,
        PrintDesignerRowHeaders, PrintDesignerHeadersOnEveryPage, PrintDesignerUnusedFilterFields, PrintDesignerMergeColumnFieldValues, PrintDesignerMergeRowFieldValues,
        PrintDesignerUsePrintAppearance, PopupMenuRefreshData, PopupMenuHideField, PopupMenuShowFieldList, PopupMenuHideFieldList,
        PopupMenuFieldOrder, PopupMenuMovetoBeginning, PopupMenuMovetoLeft, PopupMenuMovetoRight, PopupMenuMovetoEnd,
        PopupMenuExpand, PopupMenuCollapse, PopupMenuExpandAll, PopupMenuCollapseAll, DataFieldCaption,
        TopValueOthersRow, CellError, PopupMenuHidePrefilter, PopupMenuShowPrefilter, PrefilterFormCaption,
        EditPrefilter, OLAPMeasuresCaption, OLAPDrillDownFilterException, TrendGoingDown, TrendGoingUp,
        TrendNoChange, StatusBad, StatusGood, StatusNeutral, Alt_Expand,
        Alt_Collapse, Alt_SortedAscending, Alt_SortedDescending, PopupMenuSortFieldByColumn, PopupMenuSortFieldByRow,
        PopupMenuRemoveAllSortByColumn, Alt_FilterWindowSizeGrip, Alt_FilterButton, Alt_FilterButtonActive, Alt_DragHideField
    }

    /// <summary>Локализатор сводной таблицы: активный экземпляр даёт тексты элементам.</summary>
    public class PivotGridLocalizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static PivotGridLocalizer Active { get; set; } = new PivotGridLocalizer();

        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(PivotGridStringId id) { return id.ToString(); }
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    /// <summary>Идентификаторы строк дерева (те, что называет код).</summary>
    public enum TreeListStringId
    {
        MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage,
        MenuFooterNone, MenuFooterAllNodes, MenuFooterSumFormat, MenuFooterMinFormat, MenuFooterMaxFormat,
        MenuFooterCountFormat, MenuFooterAverageFormat, MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnColumnCustomization,
        MenuColumnBestFit, MenuColumnBestFitAllColumns, ColumnCustomizationText, ColumnNamePrefix, PrintDesignerHeader,
        PrintDesignerDescription, InvalidNodeExceptionText, MultiSelectMethodNotSupported
    }

    /// <summary>Локализатор дерева: активный экземпляр даёт тексты элементам.</summary>
    public class TreeListLocalizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static TreeListLocalizer Active { get; set; } = new TreeListLocalizer();

        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(TreeListStringId id) { return id.ToString(); }
    }
}

namespace DevExpress.XtraBars.Localization
{
    /// <summary>Идентификаторы строк панелей инструментов (те, что называет код).</summary>
    public enum BarString
    {
        NFM, MenuEditor_BarTitle, ReplaceBarWarning, CategoryCaption_Options, MenuEditor_btnClearBar,
        MenuEditor_btnCustomize, MenuEditor_pmCommandMenu, MenuEditor_FormTitle, NewBar_lbCaption, ToolBars_NewToolBar,
        ToolBars_UserToolBar, CategoryCaption_RenameDlg, CategoryName_Options, MenuAnimation_Default, MenuAnimation_No,
        MenuAnimation_Slide, MenuAnimation_Unfold, MenuAnimation_UnfoldFromCorner, MenuAnimation_Random, MoveLinksUp,
        MoveLinksDown, RemoveFromQuickAccess, AddToQuickAccess, HideMenuBar, AllCategories,
        UnassignedCommands, UnassignedComponentsItem, AllCommandsItem, UnassignedComponentsGroup, AllCommandsGroup
    }

    /// <summary>Локализатор панелей инструментов: активный экземпляр даёт тексты элементам.</summary>
    public class BarLocalizer
    {
        /// <summary>Действующий локализатор; по умолчанию нейтральный.</summary>
        public static BarLocalizer Active { get; set; } = new BarLocalizer();

        public virtual string Language { get { return "Neutral"; } }

        /// <summary>Нейтральный текст — имя идентификатора.</summary>
        public virtual string GetLocalizedString(BarString id) { return id.ToString(); }

        /// <summary>Содержимое диалога настройки панелей; наследник подменяет его своим.</summary>
        protected virtual DevExpress.XtraBars.Customization.CustomizationControl CreateCustomizationControl()
        {
            return new DevExpress.XtraBars.Customization.CustomizationControl();
        }
    }
}
