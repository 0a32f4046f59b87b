/*
 * Supplies Russian captions, hints and format strings for the DevExpress grid by overriding
 * Language and GetLocalizedString of GridLocalizer. GetLocalizedString runs one switch over
 * GridStringId and maps each listed id to a fixed literal. Any id without a case falls through to
 * the base localizer, so those texts come back exactly as the library supplies them. The class has
 * no fields and keeps no state, so each call is independent of earlier ones. The returned text
 * never depends on the thread culture or on the Language name. Format strings keep their
 * composite-format placeholders, which are filled in after this method returns.
 */
#region Using directives

using DevExpress.XtraGrid.Localization;

#endregion Using directives

namespace Zalnovel.Локализация
{
    /// <summary>
    /// Локализация интерфейса Grid в составе пакета DevExpress.
    /// </summary>
    /// <remarks> См. например С:\Program Files\DevExpress 13.1\Components\Sources\DevExpress.XtraGrid\XtraGrid\GridStrings.Key.cs. </remarks>
    public class XtraGridРусский : GridLocalizer
    {
        /// <summary>
        /// <para> Название локализации. </para>
        /// </summary>
        public override string Language
        {
            // A fixed label only: GetLocalizedString never reads it, so changing this name alters
            // none of the returned texts.
            get { return "Русский"; }
        }

        /// <summary>
        /// <para> Местный эквивалент строки, полученной по указанному идентификатору. </para>
        /// </summary>
        /// <returns> Возвращает запись из перечня локализации вида: Comparison_GreaterOrEqual = "Больше или равно". </returns>
        /// <param name="id"> <para> Идентификатор. </para> </param>
        public override string GetLocalizedString(GridStringId id)
        {
            // Each GridStringId may appear in only one case, because a repeated constant label in
            // a switch does not compile. To change a text, edit its existing case instead of
            // adding another one. The order of the cases has no effect on which literal is
            // returned.
            switch(id)
            {
                case GridStringId.FileIsNotFoundError:
                    // {0} is a composite-format placeholder and must stay in the text, or the
                    // argument formatted into it is dropped. Any literal brace added here would
                    // have to be doubled as {{ or }}, otherwise formatting throws FormatException.
                    return "Файл {0} не найден";

                case GridStringId.FilterPanelCustomizeButton:
                    return "Изменить отбор";

                case GridStringId.ColumnViewExceptionMessage:
                    // The leading space and the space before the question mark are part of the
                    // returned value; nothing in this method trims them.
                    return " Изменить значение ?";
                case GridStringId.CustomizationCaption:
                    return "Настройка";
                case GridStringId.CustomizationColumns:
                    return "Колонки";
                case GridStringId.CustomizationBands:
                    return "Полосы";

                case GridStringId.PopupFilterAll:
                    return "(Все)";
                case GridStringId.PopupFilterCustom:
                    return "(Произвольно)";
                case GridStringId.PopupFilterBlanks:
                    return "(Пустые)";
                case GridStringId.PopupFilterNonBlanks:
                    return "(Не пустые)";

                case GridStringId.CustomFilterDialogFormCaption:
                    return "Пользовательский автоотбор";
                case GridStringId.CustomFilterDialogCaption:
                    return "Показать строки:";
                // In these custom-filter dialog captions, & marks the access-key letter: И, л, П,
                // У and О. No two of them share a letter. A literal ampersand in any of these
                // texts would have to be written as &&.
                case GridStringId.CustomFilterDialogRadioAnd:
                    return "&И";
                case GridStringId.CustomFilterDialogRadioOr:
                    return "И&ли";
                case GridStringId.CustomFilterDialogOkButton:
                    return "&Применить";
                case GridStringId.CustomFilterDialogClearFilter:
                    return "&Убрать отбор";
                case GridStringId.CustomFilterDialogCancelButton:
                    return "&Отказ";
                case GridStringId.CustomFilterDialog2FieldCheck:
                    return "Поле";

                case GridStringId.MenuFooterSum:
                    // Short names for the footer summary menu. The matching *Format entries below
                    // carry the placeholders; these five plus Нет are plain words.
                    return "Сум";
                case GridStringId.MenuFooterMin:
                    return "Мин";
                case GridStringId.MenuFooterMax:
                    return "Макс";
                case GridStringId.MenuFooterCount:
                    return "Число";
                case GridStringId.MenuFooterAverage:
                    return "Среднее";
                case GridStringId.MenuFooterNone:
                    return "Нет";
                case GridStringId.MenuFooterSumFormat:
                    // Custom pattern #.## rounds to at most two decimals and forces no zero
                    // digits. 1234.567 gives Сум=1234.57, 12.5 gives Сум=12.5, and 0 gives just
                    // Сум= because # prints nothing for a zero digit. The decimal mark comes from
                    // the formatting culture, so under ru-RU it is a comma, as in 1234,57.
                    return "Сум={0:#.##}";
                case GridStringId.MenuFooterMinFormat:
                    return "Мин={0}";
                case GridStringId.MenuFooterMaxFormat:
                    return "Макс={0}";
                case GridStringId.MenuFooterCountFormat:
                    // Returns only the bare value, while the group variant below adds the Число=
                    // prefix. For a count of 42 the two read 42 and Число=42.
                    return "{0}";
                case GridStringId.MenuFooterCountGroupFormat:
                    return "Число={0}";
                case GridStringId.MenuFooterAverageFormat:
                    // Uses the same #.## pattern as the sum: 3.14159 gives Сред=3.14, and an
                    // average of exactly 0 gives Сред= with nothing after it.
                    return "Сред={0:#.##}";
                case GridStringId.MenuFooterCustomFormat:
                    // No format pattern is given, so argument 0 appears in its default string form
                    // after the Произв= prefix.
                    return "Произв={0}";


                case GridStringId.MenuColumnSortAscending:
                    return "Сортировать по возрастанию";
                case GridStringId.MenuColumnSortDescending:
                    return "Сортировать по убыванию";
                case GridStringId.MenuColumnClearSorting:
                    return "Не сортировать";
                case GridStringId.MenuColumnGroup:
                    return "Сгруппировать по этой колонке";
                case GridStringId.MenuColumnUnGroup:
                    return "Разгруппировать";
                case GridStringId.MenuColumnColumnCustomization:
                    return "Выбор колонок";

                case GridStringId.MenuColumnBestFit:
                    // The single-column and all-columns fit commands share the verb Выровнять and
                    // differ only by the parenthesised suffix below.
                    return "Выровнять";
                case GridStringId.MenuColumnFilter:
                    return "Разрешить отбор";
                case GridStringId.MenuColumnFilterEditor:
                    return "Редактор отбора";
                case GridStringId.MenuColumnClearFilter:
                    return "Убрать отбор";
                case GridStringId.MenuColumnBestFitAllColumns:
                    return "Выровнять (все колонки)";

                case GridStringId.MenuGroupPanelFullExpand:
                    return "Полностью развернуть";
                case GridStringId.MenuGroupPanelFullCollapse:
                    return "Полностью свернуть";
                case GridStringId.MenuGroupPanelClearGrouping:
                    return "Убрать группировку";
                case GridStringId.PrintDesignerBandedView:
                    // The three print-designer view captions differ only in the English view name
                    // inside the parentheses; those names are plain parts of each literal.
                    return "Печать настроек (Banded View)";
                case GridStringId.PrintDesignerGridView:
                    return "Печать настроек (Grid View)";
                case GridStringId.PrintDesignerCardView:
                    return "Печать настроек (Card View)";
                case GridStringId.PrintDesignerDescription:
                    return "Настройки печати";
                case GridStringId.PrintDesignerBandHeader:
                    return "Заголовок";

                case GridStringId.MenuColumnGroupBox:
                    return "Сгруппировать по области";
                case GridStringId.CardViewNewCard:
                    return "Новая карточка";

                case GridStringId.CardViewQuickCustomizationButton:
                    return "Настройки";
                case GridStringId.CardViewQuickCustomizationButtonFilter:
                    return "Отбор";
                case GridStringId.CardViewQuickCustomizationButtonSort:
                    return "Сортировка:";

                case GridStringId.GridGroupPanelText:
                    // Text shown in the empty group panel; it is a single literal with no
                    // placeholder.
                    return "Поместите сюда заголовок колонки чтобы сгруппировать по ней";
                case GridStringId.GridNewRowText:
                    return "Нажмите чтобы добавить строку";
                case GridStringId.FilterBuilderApplyButton:
                    return "Применить";

                case GridStringId.FilterBuilderCancelButton:
                    return "Отменить";
                case GridStringId.FilterBuilderOkButton:
                    return "OK";

                case GridStringId.FilterBuilderCaption:
                    return "Редактор отбора";

                case GridStringId.GridOutlookIntervals:
                    // One ';'-separated list rather than a single caption. Counting from 1,
                    // entries 1 to 6 are named, 7 to 13 empty, 14 to 16 named, 17 to 23 empty and
                    // 24 to 29 named. The closing ';' leaves an empty piece after entry 29. The
                    // empty pieces hold their slots, so inserting or deleting even one ';' moves
                    // every later caption to a different position.
                    return "Раньше;До текущего месяца;Текущий месяц;Три недели назад;Две недели назад;На прошлой неделе;;;;;;;;Вчера;Сегодня;Завтра;;;;;;;;Следующая неделя;Две недели спустя;Три недели спустя;Позже чем текущий месяц;В следующем месяце;После следующего месяца;";

                case GridStringId.CustomizationFormColumnHint:
                    return
                        "Перетащите сюда заголовок столбца для настройки расположения столбцов.";
                case GridStringId.CustomizationFormBandHint:
                    return
                        "Перетащите сюда заголовок группы столбцов для настройки расположения столбцов.";
                case GridStringId.LayoutViewSingleRecordBtnHint:
                    // Tooltip texts for the layout view's mode buttons. Each id has its own
                    // literal, so rewording one hint leaves the others unchanged.
                    return
                        "Одна карточка";
                case GridStringId.LayoutViewRowBtnHint:
                    return
                        "Одна строка";
                case GridStringId.LayoutViewColumnBtnHint:
                    return
                        "Одна колонка";
                case GridStringId.LayoutViewMultiRowBtnHint:
                    return
                        "Множественные строки";
                case GridStringId.LayoutViewMultiColumnBtnHint:
                    return
                        "Множественные колонки";
                case GridStringId.LayoutViewCarouselBtnHint:
                    return
                        "Режим карусели";
                case GridStringId.LayoutViewPanBtnHint:
                    return
                        "Планирование";
                case GridStringId.LayoutViewCloseZoomBtnHintClose:
                    return
                        "Восстановить вид";
                case GridStringId.LayoutViewCloseZoomBtnHintZoom:
                    return
                        "Максимизировать детали";
                // & makes "П" the access key for this button. Other buttons on the same
                // card-layout form use "е", "о", "р", "З", "С" and "У". A new caption there should pick
                // a letter not already taken.
                case GridStringId.LayoutViewButtonApply:
                    return
                        "&Применить";


                case GridStringId.LayoutViewButtonPreview:
                    // The & sits before е inside the phrase rather than before the first letter.
                    // This keeps the preview button's access key apart from the П already used by
                    // Применить above.
                    return
                        "Показать &еще карточки";


                case GridStringId.LayoutViewButtonSaveLayout:
                    // The access key р is taken from the middle of the word, leaving С free for
                    // the reset caption below.
                    return
                        "Сох&ранить расположение...";
                case GridStringId.LayoutViewButtonLoadLayout:
                    return
                        "&Загружить расположение...";
                case GridStringId.LayoutViewPageTemplateCard:
                    return
                        "Шаблонная карточка";

                case GridStringId.LayoutViewPageViewLayout:
                    return
                        "Посмотреть асположение";
                case GridStringId.LayoutViewButtonCustomizeShow:
                    // Only the show caption carries an access key (о); the hide caption below has
                    // none.
                    return
                        "Показать &окно настройки";
                case GridStringId.LayoutViewButtonCustomizeHide:
                    return
                        "Закрыть окно настройки";
                case GridStringId.LayoutViewButtonReset:
                    return
                        "&Сбросить шаблонную карточку";
                case GridStringId.LayoutViewButtonShrinkToMinimum:
                    return
                        "&Уменьшить шаблонную карточку";
                case GridStringId.LayoutViewGroupCustomization:
                    return
                        "Настройки";
                case GridStringId.LayoutViewGroupCaptions:
                    return
                        "Заголовки";
                case GridStringId.LayoutViewGroupIndents:
                    return
                        "Отступы";
                case GridStringId.LayoutViewGroupHiddenItems:
                    return
                        "Скрытые элементы";
                case GridStringId.LayoutViewGroupTreeStructure:
                    return
                        "Layout Tree View";
                case GridStringId.LayoutViewGroupPropertyGrid:
                    return
                        "Редактор свойств";
                case GridStringId.LayoutViewLabelTextIndent:
                    return
                        "Отступы текста";
                case GridStringId.LayoutViewLabelPadding:
                    return
                        "Заполнение";
                case GridStringId.LayoutViewLabelSpacing:
                    return
                        "Расстояние";
                case GridStringId.LayoutViewLabelCaptionLocation:
                    return
                        "Расположение заголовка поля:";
                case GridStringId.LayoutViewLabelGroupCaptionLocation:
                    return
                        "Расположение заголовка группы:";
                case GridStringId.LayoutViewLabelTextAlignment:
                    return
                        "Расположение текста заголовка поля:";
                case GridStringId.LayoutViewGroupView:
                    return
                        "Представление";
                case GridStringId.LayoutViewGroupLayout:
                    return
                        "Расположение";
                case GridStringId.LayoutViewGroupCards:
                    return
                        "Карточки";
                case GridStringId.LayoutViewGroupFields:
                    return
                        "Поля";
                case GridStringId.LayoutViewLabelShowLines:
                    return
                        "Показать линии";
                case GridStringId.LayoutViewLabelShowHeaderPanel:
                    return
                        "Показать панель заголовка";
                case GridStringId.LayoutViewLabelShowFilterPanel:
                    return
                        "Показать панель фильтра:";
                case GridStringId.LayoutViewLabelScrollBarOrientation:
                    return
                        "Видимость полос прокруток:";
                case GridStringId.LayoutViewLabelViewMode:
                    return
                        "Режим просмотра:";
                case GridStringId.LayoutViewLabelCardArrangeRule:
                    return
                        "Arrange Rule:";
                case GridStringId.LayoutViewLabelCardEdgeAlignment:
                    return
                        "Card Edge Alignment:";
                case GridStringId.LayoutViewGroupIntervals:
                    return
                        "Интервалы";
                case GridStringId.LayoutViewLabelHorizontal:
                    return
                        "Горизонтальный интервал";
                case GridStringId.LayoutViewLabelVertical:
                    return
                        "Вертикальный интервал";

                case GridStringId.LayoutViewLabelShowCardCaption:
                    // Card-level display options: caption, expand button and border.
                    return
                        "Показать заголовок";
                case GridStringId.LayoutViewLabelShowCardExpandButton:
                    return
                        "Показать кнопку 'Раскрыть'";
                case GridStringId.LayoutViewLabelShowCardBorder:
                    // ShowCardBorder here and ShowFieldBorder below return the same text, Показать
                    // границы. Nothing in this method tells them apart, so any distinction on
                    // screen comes only from where each label appears.
                    return
                        "Показать границы";

                case GridStringId.LayoutViewLabelAllowFieldHotTracking:
                    return
                        "Разрешить перемещение";

                case GridStringId.LayoutViewLabelShowFieldBorder:
                    return
                        "Показать границы";
                case GridStringId.LayoutViewLabelShowFieldHint:
                    return
                        "Показать подсказку";

                case GridStringId.LayoutViewCustomizationFormCaption:
                    return
                        "Настройки расположения";

                case GridStringId.LayoutViewButtonOk:
                    // OK is returned unchanged in Latin letters, the same value as
                    // FilterBuilderOkButton above.
                    return
                        "OK";
                case GridStringId.LayoutViewButtonCancel:
                    return
                        "Отмена";

                case GridStringId.LayoutViewCustomizationFormDescription:
                    return
                        "Customize the card layout using drag-and-drop and customization menu, and preview data in the View Layout page.";

                case GridStringId.LayoutModified:
                    // \r\n splits the message into two lines: the statement on the first and the
                    // question on the second.
                    return
                        "The layout has been modified.\r\nDo you want to save the changes?";

                // Menu
                case GridStringId.MenuGroupPanelShow:
                    return "Показать панель группировки";
                // Show and hide captions come in pairs for each panel, and only the verb differs
                // within a pair. Rewording one half without the other leaves the two menu entries
                // mismatched.
                case GridStringId.MenuGroupPanelHide:
                    return "Скрыть панель группировки";

                case GridStringId.MenuColumnRemoveColumn:
                    return "Удалить этот столбец";
                case GridStringId.MenuColumnBandCustomization:
                    return "Открыть меню выбора столбцов";
                case GridStringId.MenuColumnFindFilterShow:
                    return "Показать панель поиска";
                case GridStringId.MenuColumnFindFilterHide:
                    return "Скрыть панель поиска";

                case GridStringId.MenuColumnAutoFilterRowHide:
                    return "Скрыть панель фильтрации";
                case GridStringId.MenuColumnAutoFilterRowShow:
                    return "Показать панель фильтрации";


                case GridStringId.MenuColumnSortGroupBySummaryMenu:
                    return "Сортировка сгруппированных значений";
                // The reset text repeats the phrase сгруппированных значений from the sort text
                // above, so the two menu items read as a pair.
                case GridStringId.MenuColumnResetGroupSummarySort:
                    return "Отменить сортировку сгруппированных значений";

                case GridStringId.MenuColumnGroupSummarySortFormat:
                    // Three placeholders are used out of order: argument 1 opens the text,
                    // argument 0 goes inside the quotes and argument 2 follows the dash. Arguments
                    // A, B and C give B по столбцу 'A' - C. If fewer than three arguments are
                    // supplied, formatting throws FormatException.
                    return "{1} по столбцу '{0}' - {2}";
                case GridStringId.MenuColumnAscendingSortOrderDescription:
                    return "Сортировать";
                default:
                    // Every GridStringId without a case above gets the base localizer's text
                    // unchanged, so only the ids listed here are translated.
                    return base.GetLocalizedString(id);
            }
        }
    }
}
