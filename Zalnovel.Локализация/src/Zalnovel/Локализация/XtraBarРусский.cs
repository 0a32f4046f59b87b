/*
 * Supplies Russian text for the DevExpress XtraBars library. The BarLocalizer subclass answers
 * each BarString id it lists with a fixed Russian string and passes every other id to the base
 * localizer, so unlisted ids keep the library's own text. It also returns the Russian
 * customization control whenever one is requested.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Customization;

namespace Zalnovel.Локализация
{
	public class XtraBarРусский : BarLocalizer
	{
		public override string Language { get { return "Русский"; } }
		/// <summary>
		/// Each call builds a new XtraBarНастройкиРусский, whose constructor has already set the
		/// Russian captions when the control is returned.
		/// </summary>
		protected override CustomizationControl CreateCustomizationControl() {
			return new XtraBarНастройкиРусский();
		}
		/// <summary>
		/// Holds no state, so the result depends only on id and the same id always gives the same
		/// string.
		/// </summary>
		public override string GetLocalizedString(BarString id) {
            switch (id)
            {
                case BarString.NFM: //пустая строка
                    return "";
                case BarString.MenuEditor_BarTitle:
                    return  "&Добавить или удалить кнопки";
                case BarString.ReplaceBarWarning:
                	// {0} is a composite-format placeholder, and the quotes around it are literal
                	// text; a translation must keep the placeholder or the caller's value has
                	// nowhere to go.
                	return "Вы уверены что не хотите сохранить изменения сделанные в '{0}' панели?";
                case BarString.CategoryCaption_Options:
                    return "Настройки";
                case BarString.MenuEditor_btnClearBar:
                    return "&Очистить панель";
                case BarString.MenuEditor_btnCustomize://Кнопка настроек
                    return "&Настроить ...";
                case BarString.MenuEditor_pmCommandMenu://Меню редактора команд
                    // Every menu entry is packed into one string with '$' between entries; a '!'
                    // prefix on some entries and '&' before access-key letters are part of that
                    // packed text, so changing a separator or prefix changes the menu that is
                    // built, not just its wording.
                    return "&Сброс$&Удаление$!&Имя$!Стиль по умолчанию$&Только текст (всегда)$Только текст (в меню)$Картинка и текст$!Начать группу$Видимо$Недавние пункты";
                case BarString.MenuEditor_FormTitle://Заголовок формы редактора команд
                    return "Редактор выпадающего меню";
                case BarString.NewBar_lbCaption://текст над полем тела для новых панелей
                    return "&Название панели:";
                case BarString.ToolBars_NewToolBar:
                    return "Новая панель";
                case BarString.ToolBars_UserToolBar:
                    // The {0} placeholder must survive rewording; for example, String.Format with
                    // 2 yields "Пользователя 2".
                    return "Пользователя {0}";
                case BarString.CategoryCaption_RenameDlg://Заголовок формы переименования
                    return "Переименовать";
                // Shares its text with CategoryCaption_Options; the two ids are matched
                // separately, so editing one leaves the other unchanged.
                case BarString.CategoryName_Options:
                    return "Настройки";
                case BarString.MenuAnimation_Default:
                    return "(По умолчанию)";
                case BarString.MenuAnimation_No:
                    return "Нет";
                case BarString.MenuAnimation_Slide:
                    return "Выезд";
                case BarString.MenuAnimation_Unfold:
                    return "Появление";
                case BarString.MenuAnimation_UnfoldFromCorner:
                    return "Из угла";
                case BarString.MenuAnimation_Random:
                    return "Случайно";
                case BarString.MoveLinksUp:
                    return "&Переместить панель быстрого запуска вверх";
                case BarString.MoveLinksDown:
                    return "&Переместить панель быстрого запуска вниз";
                case BarString.RemoveFromQuickAccess:
                    return "&Удалить из панели быстрого запуска";
                case BarString.AddToQuickAccess:
                    return "&Добавить в панель быстрого запуска";
                case BarString.HideMenuBar:
                    return "Прятать панель меню";
                case BarString.AllCategories:
                    return "Все группы";
                case BarString.UnassignedCommands:
                    return "Нет";
                case BarString.UnassignedComponentsItem://Текст когда есть не назначенные елементы
                    return "(Неназначенные пункты)";
                case BarString.AllCommandsItem://Текст когда есть все елементы
                    return "(Все пункты)";
                case BarString.UnassignedComponentsGroup://Текст когда есть не назначенные группы
                    return "(Неназначенные разделы)";
                case BarString.AllCommandsGroup://Текст когда есть все группы
                    return "(Все разделы)";
                // Any BarString id without a case above falls through to the base BarLocalizer,
                // which supplies the library's default text.
                default:
                    return base.GetLocalizedString(id);
            }
		}
	}
}
