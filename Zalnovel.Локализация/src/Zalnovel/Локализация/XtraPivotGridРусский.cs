/*
 * Supplies Russian texts for the DevExpress pivot grid by overriding Language and
 * GetLocalizedString of PivotGridLocalizer. One switch over PivotGridStringId picks a fixed
 * literal for each listed id. The ids cover headers, areas, the filter popup, totals, the print
 * designer, the popup menu, trend and status captions, and accessibility names. Any id without a
 * case returns the base localizer's text. The class keeps no state, so each call is independent of
 * earlier ones and of the current culture.
 */
#region Using directives

using DevExpress.XtraPivotGrid.Localization;

#endregion Using directives

namespace Zalnovel.Локализация
{
    /// <summary>
    /// Локализция для DevExpress.XtraPivotGrid
    /// </summary>
    public class XtraPivotGridРусский : PivotGridLocalizer
    {
        /// <summary>
        /// <para> Название локализации. </para>
        /// </summary>
        public override string Language
        {
            // A fixed label only; GetLocalizedString does not read it.
            get { return "Русский"; }
        }

        /// <summary>
        /// <para> Местный эквивалент строки, полученной по указанному идентификатору. </para>
        /// </summary>
        /// <returns> Возвращает запись из перечня локализации вида: Comparison_GreaterOrEqual = "Больше или равно". </returns>
        /// <param name="id"> <para> Идентификатор. </para> </param>
        public override string GetLocalizedString(PivotGridStringId id)
        {
            // Each PivotGridStringId may have only one case, because a repeated constant label
            // does not compile. To change a text, edit its existing case.
            switch(id)
            {
                case PivotGridStringId.RowHeadersCustomization:
                    // The four *HeadersCustomization texts name the field lists, while the *Area
                    // texts below name the matching areas of the table.
                    return "Поля строк";

                case PivotGridStringId.ColumnHeadersCustomization:
                    return "Поля столбцов";

                case PivotGridStringId.FilterHeadersCustomization:
                    return "Поля фильтрации";

                case PivotGridStringId.DataHeadersCustomization:
                    return "Поля с данными";

                case PivotGridStringId.RowArea:
                    return "Область строк";
                case PivotGridStringId.ColumnArea:
                    return "Область столбцов";
                case PivotGridStringId.FilterArea:
                    return "Область фильтра";
                case PivotGridStringId.DataArea:
                    return "Область данных";


                case PivotGridStringId.FilterShowAll:
                    // The parentheses are part of the literal, as in the grid's filter popup
                    // texts.
                    return "(Показать все)";

                case PivotGridStringId.FilterOk:
                    return "OK";

                case PivotGridStringId.FilterCancel:
                    return "Отмена";

                case PivotGridStringId.FilterShowBlanks:
                    return "(Показать пустые)";

                case PivotGridStringId.CustomizationFormCaption:
                    return "Список полей таблицы";
                case PivotGridStringId.CustomizationFormText:
                    return "Перетащите элементы в таблицу";
                case PivotGridStringId.CustomizationFormAddTo:
                    return "Добавить";

                case PivotGridStringId.Total:
                    // Total and GrandTotal are plain words, while the TotalFormat entries below
                    // each need an argument.
                    return "Итог";
                case PivotGridStringId.GrandTotal:
                    return "Общий итог";
                case PivotGridStringId.TotalFormat:
                    // {0} comes first and the summary word follows it. An argument Север gives
                    // Север Итого, and the same argument with TotalFormatSum gives Север Сумма.
                    // Each TotalFormat text must keep its {0}, or the argument is left out of the
                    // caption.
                    return "{0} Итого";
                case PivotGridStringId.TotalFormatCount:
                    return "{0} Кол-во";
                case PivotGridStringId.TotalFormatSum:
                    return "{0} Сумма";
                case PivotGridStringId.TotalFormatMin:
                    return "{0} Мин";
                case PivotGridStringId.TotalFormatMax:
                    return "{0} Макс";
                case PivotGridStringId.TotalFormatAverage:
                    return "{0} Среднее";
                case PivotGridStringId.TotalFormatStdDev:
                    // The statistical summaries keep short Latin names after the placeholder, so
                    // Север becomes Север StdDev. Only the part after {0} changes if they are
                    // reworded.
                    return "{0} StdDev";
                case PivotGridStringId.TotalFormatStdDevp:
                    return "{0} StdDevp";
                case PivotGridStringId.TotalFormatVar:
                    return "{0} Var";
                case PivotGridStringId.TotalFormatVarp:
                    return "{0} Varp";

                case PivotGridStringId.TotalFormatCustom:
                    // Custom totals follow the same pattern: argument 0, then Произвольно.
                    return "{0} Произвольно";

                case PivotGridStringId.PrintDesigner:
                    // Captions for the print designer: page groups first, then categories, then
                    // the individual options.
                    return "Настройки печати";
                case PivotGridStringId.PrintDesignerPageOptions:
                    return "Параметры";
                case PivotGridStringId.PrintDesignerPageBehavior:
                    return "Поведение";
                case PivotGridStringId.PrintDesignerCategoryDefault:
                    return "По умолчанию";
                case PivotGridStringId.PrintDesignerCategoryLines:
                    return "Линии";
                case PivotGridStringId.PrintDesignerCategoryHeaders:
                    return "Заголовки";
                case PivotGridStringId.PrintDesignerCategoryFieldValues:
                    return "Field Values";
                case PivotGridStringId.PrintDesignerHorizontalLines:
                    return "Горизонтальные линии";
                case PivotGridStringId.PrintDesignerVerticalLines:
                    return "Вертикальные линии";
                case PivotGridStringId.PrintDesignerFilterHeaders:
                    return "Заголовки фильтров";
                case PivotGridStringId.PrintDesignerDataHeaders:
                    return "Заголовки данных";
                case PivotGridStringId.PrintDesignerColumnHeaders:
                    return "Заголовки столбцов";
                case PivotGridStringId.PrintDesignerRowHeaders:
                    return "Заголовки строк";
                case PivotGridStringId.PrintDesignerHeadersOnEveryPage:
                    return "Сквозные заголовки";

                case PivotGridStringId.PrintDesignerUnusedFilterFields:
                    return "Неиспользуемые поля фильтрации";
                case PivotGridStringId.PrintDesignerMergeColumnFieldValues:
                    return "Значения объединенных столбцов";
                case PivotGridStringId.PrintDesignerMergeRowFieldValues:
                    return "Значения объединенных строк";
                case PivotGridStringId.PrintDesignerUsePrintAppearance:
                    return "Использовать параметры";

                case PivotGridStringId.PopupMenuRefreshData:
                    // Field-order commands: Порядок heads the group, and the four Передвинуть
                    // texts differ only in direction.
                    return "Обновить";
                case PivotGridStringId.PopupMenuHideField:
                    return "Скрыть поле";
                case PivotGridStringId.PopupMenuShowFieldList:
                    return "Показать список полей";
                case PivotGridStringId.PopupMenuHideFieldList:
                    return "Скрыть список полей";
                case PivotGridStringId.PopupMenuFieldOrder:
                    return "Порядок";
                case PivotGridStringId.PopupMenuMovetoBeginning:
                    return "Передвинуть в начало";
                case PivotGridStringId.PopupMenuMovetoLeft:
                    return "Передвинуть влево";
                case PivotGridStringId.PopupMenuMovetoRight:
                    return "Передвинуть вправо";
                case PivotGridStringId.PopupMenuMovetoEnd:
                    return "Передвинуть в конец";
                case PivotGridStringId.PopupMenuExpand:
                    return "Раскрыть";
                case PivotGridStringId.PopupMenuCollapse:
                    return "Свернуть";
                case PivotGridStringId.PopupMenuExpandAll:
                    return "Раскрыть все";
                case PivotGridStringId.PopupMenuCollapseAll:
                    return "Свернуть все";

                case PivotGridStringId.DataFieldCaption:
                    return "Данные";

                case PivotGridStringId.TopValueOthersRow:
                    return "Прочее";

                case PivotGridStringId.CellError:
                    return "Ошибка";

                case PivotGridStringId.PopupMenuHidePrefilter:
                    // The show-prefilter command and the prefilter form caption below both return
                    // Редактор отбора, while the hide command adds Скрыть. Only the hide text
                    // names its action.
                    return
                        "Скрыть редактор отбора";
                case PivotGridStringId.PopupMenuShowPrefilter:
                    return
                        "Редактор отбора";
                case PivotGridStringId.PrefilterFormCaption:
                    return
                        "Редактор отбора";
                case PivotGridStringId.EditPrefilter:
                    return
                        "Изменить условие отбора";

                case PivotGridStringId.OLAPMeasuresCaption:
                    return
                        "Измерение OLAP";
                case PivotGridStringId.OLAPDrillDownFilterException:
                    // Returned as one literal with no placeholders, so it reads the same whatever
                    // filter values led to it.
                    return
                        "Команда 'Показать детали' не может быть выполнена, т.к. поле фильтра заполнено списком значений. Для успешного исполнения, заполните поля фильтра простыми значениями.";

                case PivotGridStringId.TrendGoingDown:
                    // Trend and status words are plain literals; each id maps to exactly one word
                    // or short phrase.
                    return
                        "Вниз";
                case PivotGridStringId.TrendGoingUp:
                    return
                        "Вверх";
                case PivotGridStringId.TrendNoChange:
                    return
                        "Без изменений";
                case PivotGridStringId.StatusBad:
                    return
                        "Плохо";
                case PivotGridStringId.StatusGood:
                    return
                        "Хорошо";
                case PivotGridStringId.StatusNeutral:
                    return
                        "Нормально";

                case PivotGridStringId.Alt_Expand:
                    // The brackets, and the parentheses for the sort states, are part of each
                    // literal; nothing in this method adds them.
                    return
                        "[Раскрыть]";
                case PivotGridStringId.Alt_Collapse:
                    return
                        "[Свернуть]";
                case PivotGridStringId.Alt_SortedAscending:
                    return
                        "(По возврастанию)";
                case PivotGridStringId.Alt_SortedDescending:
                    return
                        "(По убыванию)";

                case PivotGridStringId.PopupMenuSortFieldByColumn:
                    // The escaped \" puts literal double quotes around {0}, so an argument Регион
                    // gives Сортировать "Регион" по этому столбцу. Keep the escapes, since an
                    // unescaped quote would end the C# string.
                    return
                        "Сортировать \"{0}\" по этому столбцу";

                case PivotGridStringId.PopupMenuSortFieldByRow:
                    return
                        "Сортировать \"{0}\" по этой строке";

                case PivotGridStringId.PopupMenuRemoveAllSortByColumn:
                    // Plain text with no placeholder, unlike the two sort commands above.
                    return
                        "Убрать сортировку";

                case PivotGridStringId.Alt_FilterWindowSizeGrip:
                    // Bracketed accessibility names for filter-window parts; the active-filter
                    // button gets its own text, distinct from the plain filter button.
                    return
                        "[Размер]";
                case PivotGridStringId.Alt_FilterButton:
                    return
                        "[Фильтр]";
                case PivotGridStringId.Alt_FilterButtonActive:
                    return
                        "[Фильтрация]";
                case PivotGridStringId.Alt_DragHideField:
                    return
                        "Скрыть";
                default:
                    // Any PivotGridStringId without a case above gets the base localizer's text
                    // unchanged.
                    return base.GetLocalizedString(id);
            }
        }
    }
}
