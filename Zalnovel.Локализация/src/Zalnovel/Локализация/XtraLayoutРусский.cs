/*
 * Supplies Russian texts for the DevExpress layout control and its customization form by
 * overriding Language and GetLocalizedString of LayoutLocalizer. Each LayoutStringId listed in the
 * switch maps to one fixed literal. All other ids go to the base localizer and come back as it
 * provides them. The class has no fields, so calls share no state and may come in any order. The
 * returned text never depends on the current culture or on the Language name.
 */
#region Using directives

using DevExpress.XtraLayout.Localization;

#endregion Using directives

namespace Zalnovel.Локализация
{
    /// <summary>
    /// Локализция для DevExpress.XtraLayout
    /// </summary>
    public class XtraLayoutРусский : LayoutLocalizer
    {
        /// <summary>
        /// <para> Название локализации. </para>
        /// </summary>
        public override string Language
        {
            // A fixed label only; the lookup below never reads it.
            get { return "Русский"; }
        }

        /// <summary>
        /// <para> Местный эквивалент строки, полученной по указанному идентификатору. </para>
        /// </summary>
        /// <returns> Возвращает запись из перечня локализации вида: Comparison_GreaterOrEqual = "Больше или равно". </returns>
        /// <param name="id"> <para> Идентификатор. </para> </param>
        public override string GetLocalizedString(LayoutStringId id)
        {
            // A given LayoutStringId can appear in only one case, because a second label with the
            // same constant does not compile. The cases may be listed in any order.
            switch(id)
            {
                case LayoutStringId.CustomizationParentName:
                    return "Настройки";
                case LayoutStringId.DefaultItemText:
                    return "Пункт";
                case LayoutStringId.DefaultActionText:
                    return "По умолчанию";
                case LayoutStringId.DefaultEmptyText:
                    return "Нет";

                case LayoutStringId.LayoutItemDescription:
                    return "Элемент управления";
                case LayoutStringId.LayoutGroupDescription:
                    return "Группа элементов";
                case LayoutStringId.TabbedGroupDescription:
                    return "Группа элементов на закладке";
                case LayoutStringId.LayoutControlDescription:
                    return "Панель";
                case LayoutStringId.CustomizationFormTitle:
                    return "Настройка панели";


                case LayoutStringId.TreeViewPageTitle:
                    return "Дерево элементов панели";
                case LayoutStringId.HiddenItemsPageTitle:
                    return "Скрытые элементы";

                case LayoutStringId.RenameSelected:
                    // RenameSelected and RenameMenuText further down both return Переименовать, so
                    // a change to one of them leaves the other as it is.
                    return "Переименовать";

                case LayoutStringId.HideItemMenutext:
                    return "Скрыть элемент";
                case LayoutStringId.LockItemSizeMenuText:
                    return "Заблокировать размер элемента";
                case LayoutStringId.UnLockItemSizeMenuText:
                    return "Разблокировать размер элемента";

                case LayoutStringId.GroupItemsMenuText:
                    // Group and tab commands for the context menu; each pair of opposite actions
                    // has its own id and literal.
                    return "Сгруппировать";
                case LayoutStringId.UnGroupItemsMenuText:
                    return "Разгруппировать";
                case LayoutStringId.CreateTabbedGroupMenuText:
                    return "Создать закладки";
                case LayoutStringId.AddTabMenuText:
                    return "Добавить закладку";
                case LayoutStringId.UnGroupTabbedGroupMenuText:
                    return "Удалить закладку";
                case LayoutStringId.TreeViewRootNodeName:
                    return "Корневой элемент";
                case LayoutStringId.ShowCustomizationFormMenuText:
                    return "Открыть окно настройки";
                case LayoutStringId.HideCustomizationFormMenuText:
                    return "Закрыть окно настройки";
                case LayoutStringId.EmptySpaceItemDefaultText:
                    return "Пустой элемент";

                case LayoutStringId.ControlGroupDefaultText:
                    // The trailing space is part of the returned value and is not trimmed here.
                    // Any text placed directly after it therefore stays separated by one space.
                    return "Группа ";

                case LayoutStringId.EmptyRootGroupText:
                    return "Здесь можно разместить элементы";
                case LayoutStringId.EmptyTabbedGroupText:
                    return "Перетащите группы в область заголовка";
                case LayoutStringId.ResetLayoutMenuText:
                    return "Сосстановить умолчание";
                case LayoutStringId.RenameMenuText:
                    return "Переименовать";

                case LayoutStringId.TextPositionMenuText:
                    // The heading Позиция текста and the four side names below are independent
                    // literals, so each can be reworded without affecting the rest.
                    return "Позиция текста";
                case LayoutStringId.TextPositionLeftMenuText:
                    return "Слева";
                case LayoutStringId.TextPositionRightMenuText:
                    return "Справа";
                case LayoutStringId.TextPositionTopMenuText:
                    return "Сверху";
                case LayoutStringId.TextPositionBottomMenuText:
                    return "Внизу";
                case LayoutStringId.ShowTextMenuItem:
                    return "Показать текст";
                case LayoutStringId.HideTextMenuItem:
                    return "Спрятать текст";
                case LayoutStringId.LockSizeMenuItem:
                    // Three lock options and the free-sizing option, each returned as a separate
                    // plain text.
                    return "Заблокировать размеры";
                case LayoutStringId.LockWidthMenuItem:
                    return "Заблокировать ширину";
                case LayoutStringId.LockHeightMenuItem:
                    return "Заблокировать высоту";
                case LayoutStringId.FreeSizingMenuItem:
                    return "Свободный размер";
                case LayoutStringId.CreateEmptySpaceItem:
                    return "Создать пустой элемент";
                case LayoutStringId.SizeConstraintsMenuItem:
                    return "Ограничения размеров";
                case LayoutStringId.ResetConstraintsToDefaultsMenuItem:
                    return "Вернуть в исходное состояние";
                case LayoutStringId.SplitterItemDefaultText:
                    return "Разветвитель";
                case LayoutStringId.SimpleLabelItemDefaultText:
                    return "Надпись";
                case LayoutStringId.SimpleSeparatorItemDefaultText:
                    return "Разделитель";
                case LayoutStringId.UndoButtonHintText:
                    return "Отменить последнее действие";
                case LayoutStringId.RedoButtonHintText:
                    return "Повторить последнее действие";
                case LayoutStringId.SaveButtonHintText:
                    // XML-файл in these hints is only wording; this method neither saves nor loads
                    // anything.
                    return "Сохранить расположение в XML-файл";
                case LayoutStringId.LoadButtonHintText:
                    return "Загрузить расположение из XML-файла";

                case LayoutStringId.UndoHintCaption:
                    // The shortcut in parentheses is just part of the caption string, so editing
                    // it here changes only the text that is shown.
                    return "Отменить (Ctrl+Z)";
                case LayoutStringId.RedoHintCaption:
                    return "Повторить (Ctrl+Y)";
                case LayoutStringId.LoadHintCaption:
                    return "Загрузить расположение (Ctrl+O)";
                case LayoutStringId.SaveHintCaption:
                    return "Сохранить расположение (Ctrl+S)";

                default:
                    // Any LayoutStringId without a case above returns the base localizer's text
                    // unchanged.
                    return base.GetLocalizedString(id);
            }
        }
    }
}
