/*
 * Supplies Russian text for the DevExpress editors library. GetLocalizedString maps each StringId
 * it lists to a fixed string: check states, navigator hints, picture-edit menus and file dialogs,
 * message box buttons, calculator keys, and the filter editor's clauses, menus, tooltips and
 * criteria operators. Any id without a case goes to the base Localizer, so it keeps the library's
 * default text. Several strings carry embedded syntax, such as '&' access keys, '|' separators and
 * {0}/{1} placeholders, which must be kept when a translation changes.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Localization;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraEditors.ViewInfo;

namespace Zalnovel.Локализация
{
	public class XtraEditorsРусский : Localizer
	{
		/// <summary>
		/// Returns the same fixed value as XtraBarРусский.Language, so both localizers report one
		/// language name.
		/// </summary>
		public override string Language { get { return "Русский"; } }

		/// <summary>
		/// A stateless switch: the answer depends only on id, and each case returns a literal, so
		/// repeated calls give identical text.
		/// </summary>
		public override string GetLocalizedString(StringId id) {
			switch(id) {
                // None is answered with the empty string here instead of falling through to the
                // base class.
                case StringId.None:
                    return "";
				case StringId.CaptionError://"Ошибка"
					return "Ошибка";
				case StringId.InvalidValueText://"Неверное значение"
					return "Неверное значение";
				case StringId.CheckChecked://"Отмечено"
					return "Отмечено";
				case StringId.CheckUnchecked://"Не отмечено"
					return "Не отмечено";
				case StringId.CheckIndeterminate://"Не определено"
					return "Не определено";
				case StringId.DateEditToday:
					return "Сегодня";
				case StringId.DateEditClear:
					return "Очистить";
				case StringId.OK:
					// In WinForms text, '&' marks the next letter as the access key, so "&OK" is
					// activated with Alt+O; doubling the ampersand would display it instead.
					return "&OK";
				case StringId.Cancel:
					return "&Отмена";
				// Tooltip texts for the data navigator buttons, one case per button.
				case StringId.NavigatorFirstButtonHint://"В начало"
					return "В начало";
				case StringId.NavigatorPreviousButtonHint://"Предыдущий"
					return "Предыдущий";
				case StringId.NavigatorPreviousPageButtonHint://"Предыдущая страница"
					return "Предыдущая страница";
				case StringId.NavigatorNextButtonHint://"Следующий"
					return "Следующий";
				case StringId.NavigatorNextPageButtonHint://"Следущая страница"
					return "Следущая страница";
				case StringId.NavigatorLastButtonHint://"В конец"
					return "В конец";
				case StringId.NavigatorAppendButtonHint://"Добавить"
					return "Добавить";
				case StringId.NavigatorRemoveButtonHint://"Удалить"
					return "Удалить";
				case StringId.NavigatorEditButtonHint://"Изменить"
					return "Изменить";
				case StringId.NavigatorEndEditButtonHint://"Закончить редактирование",
					return "Закончить редактирование";
				case StringId.NavigatorCancelEditButtonHint://"Отменить изменения"
					return "Отменить изменения";
				case StringId.NavigatorTextStringFormat://"Запись {0} из {1}"
					// Both placeholders must stay; with arguments 3 and 10, String.Format produces
					// "Запись 3 из 10".
					return "Запись {0} из {1}";
				case StringId.PictureEditMenuCut:
					return "Вырезать";
				case StringId.PictureEditMenuCopy:
					return "Копировать";
				case StringId.PictureEditMenuPaste:
					return "Вставить";
				case StringId.PictureEditMenuDelete:
					return "Удалить";
				case StringId.PictureEditMenuLoad:
					return "Загрузить";
				case StringId.PictureEditMenuSave:
					return "Сохранить";
				case StringId.PictureEditOpenFileFilter://file filters for pictureEdit
					// Standard file dialog filter syntax: description|pattern pairs joined by '|',
					// with ';' between the patterns of one pair. The six pairs here need exactly
					// eleven pipes, and a stray or missing '|' makes the filter string invalid.
					return "Файлы (*.bmp)|*.bmp|Файлы (*.gif)|*.gif|Файлы (*.jpg;*.jpeg)|*.jpg;*.jpeg|Иконки (*.ico)|*.ico|Все графические файлы |*.bmp;*.gif;*.jpg;*.jpeg;*.ico;*.png;*.tif|Все файлы |*.*";
				case StringId.PictureEditSaveFileFilter://file filters for pictureEdit
					// Uses the same pair syntax with three pairs (bmp, gif, jpg), giving five
					// pipes.
					return "Файлы (*.bmp)|*.bmp|Файлы (*.gif)|*.gif|Файлы (*.jpg)|*.jpg";
				case StringId.MaskBoxValidateError:
					return "The entered value is incomplete.  Do you want to correct it?\r\n\r\nДа - вернуться и изменить значение.\r\nНет - Оставить значение как есть.\r\nОтмена - Вернуть предыдущее значение.\r\n";
				case StringId.PictureEditOpenFileTitle://"Открыть";
					return "Открыть";
				case StringId.PictureEditSaveFileTitle:
					return "Сохранить как";
				case StringId.PictureEditOpenFileError:
					return "Неверный формах картинки";
				case StringId.PictureEditOpenFileErrorCaption:
					return "Отказ открытия";
				// The square brackets are part of the displayed text.
				case StringId.LookUpEditValueIsNull:
					return "[Значение пусто]";
				case StringId.LookUpInvalidEditValueType:
					return "Неверный тип значения";
				case StringId.LookUpColumnDefaultName://"Имя"
					return "Имя";
				case StringId.UnknownPictureFormat://image dialog message errors
					return "Неизвестный формат картинки";
				case StringId.DataEmpty://image dialog message errors
					return "Нет картинки";
				case StringId.NotValidArrayLength:
					return "Недопустимая длина массива.";
				case StringId.ImagePopupEmpty:
					return "(Пусто)";
				case StringId.ImagePopupPicture:
					return "(Картинка)";

				case StringId.ColorTabCustom:
					return "Произвольно";
				case StringId.ColorTabWeb:
					return "Web";
				case StringId.ColorTabSystem:
					return "Система";

				// Of the calculator keys, only Sqrt and Back get Russian words; MC, MR, MS, M+, CE
				// and C return their Latin labels unchanged.
				case StringId.CalcButtonMC:
					return "MC";
				case StringId.CalcButtonMR:
					return "MR";
				case StringId.CalcButtonMS:
					return "MS";
				case StringId.CalcButtonMx:
					return "M+";
				case StringId.CalcButtonSqrt:
					return "Корень";
				case StringId.CalcButtonBack:
					return "Назад";
				case StringId.CalcButtonCE:
					return "CE";
				case StringId.CalcButtonC:
					return "C";
				case StringId.CalcError:
					return "Ошибка вычисления";
				case StringId.TabHeaderButtonPrev:
					return "Сдвиг влево";
				case StringId.TabHeaderButtonNext:
					return "Сдвиг вправо";
				case StringId.TabHeaderButtonClose://"Закрыть"
					return "Закрыть";

				// Message box button texts repeat the '&' access-key convention described for OK
				// above.
				case StringId.XtraMessageBoxOkButtonText:
					return "&OK";
				case StringId.XtraMessageBoxCancelButtonText:
					return "&Отмена";
				case StringId.XtraMessageBoxYesButtonText://"&Да";
					return "&Да";
				case StringId.XtraMessageBoxNoButtonText:
					return "&Нет";
				case StringId.XtraMessageBoxAbortButtonText:
					return "&Прервать";
				case StringId.XtraMessageBoxRetryButtonText:
					return "&Повторить";
				case StringId.XtraMessageBoxIgnoreButtonText:
					return "&Игнорировать";
				// Text edit context menu; every entry except SelectAll carries an access key.
				case StringId.TextEditMenuUndo:
					return "&Отменить";
				case StringId.TextEditMenuCut:
					return "&Вырезать";
				case StringId.TextEditMenuCopy:
					return "&Копировать";
				case StringId.TextEditMenuPaste:
					return "&Вставить";
				case StringId.TextEditMenuDelete:
					return "&Удалить";
				case StringId.TextEditMenuSelectAll:
					return "Выделить все";


				// Group operator names for the filter editor; the Not forms are the negated And
				// and Or.
				case StringId.FilterGroupAnd:
					return "И";
				case StringId.FilterGroupNotAnd:
					return "Не И";
				case StringId.FilterGroupNotOr:
					return "Не Или";
				case StringId.FilterGroupOr:
					return "Или";
				case StringId.FilterClauseAnyOf:
					return "Любой из";
				case StringId.FilterClauseBeginsWith:
					return "Начинается с";
				case StringId.FilterClauseBetween:
					return "Между";
				// Returns the same word as FilterGroupAnd and
				// FilterCriteriaToStringGroupOperatorAnd; the three ids are independent cases, so
				// changing one does not change the others.
				case StringId.FilterClauseBetweenAnd:
					return "И";
				case StringId.FilterClauseContains:
					return "Содержит";
				case StringId.FilterClauseEndsWith:
					return "Заканчивается";
				case StringId.FilterClauseEquals:
					return "Равен";
				case StringId.FilterClauseGreater:
					return "Больше";
				case StringId.FilterClauseGreaterOrEqual:
					return "Больше либо равно";
				case StringId.FilterClauseIsNotNull:
					return "Не пусто";
				case StringId.FilterClauseIsNull:
					return "Пусто";
				case StringId.FilterClauseLess:
					return "Менее";
				case StringId.FilterClauseLessOrEqual:
					return "Меньше либо равно";
				case StringId.FilterClauseLike:
					return "Похоже на";
				case StringId.FilterClauseNoneOf:
					return "Кроме";
				case StringId.FilterClauseNotBetween:
					return "За пределами";
				case StringId.FilterClauseDoesNotContain:
					return "Не содержит";
				case StringId.FilterClauseDoesNotEqual:
					return "Не равно";
				case StringId.FilterClauseNotLike:
					return "Не похоже на";

				// The angle brackets are literal characters in the displayed text.
				case StringId.FilterEmptyEnter:
					return "<введите значение>";
				case StringId.FilterEmptyValue:
					return "<пусто>";
				case StringId.FilterMenuConditionAdd:
					return "Добавить условие";
				case StringId.FilterMenuGroupAdd:
					return "Добавить группу";
				case StringId.FilterMenuClearAll:
					return "Очистить все";
				case StringId.FilterMenuRowRemove:
					return "Удалить группу";
				// Tooltips for the filter editor's nodes and value controls; each one is a
				// complete sentence or a bracketed key hint.
				case StringId.FilterToolTipNodeAdd:
					return "Добавить новое условие для группы.";
				case StringId.FilterToolTipNodeRemove:
					return "Удалить это условие.";
				case StringId.FilterToolTipNodeAction:
					return "Действия.";
				case StringId.FilterToolTipValueType:
					return "Сравнить значение с другим значением поля.";
				case StringId.FilterToolTipElementAdd:
					return "Добавить новый пункт в список.";
				case StringId.FilterToolTipKeysAdd:
					return "(Нажмите Добавить или Вставить)";
				case StringId.FilterToolTipKeysRemove:
					return "(Нажмите Удалить или Вырезать)";
				case StringId.ContainerAccessibleEditName:
					return "Управление редактированием";

				case StringId.FilterOutlookDateText:
					// One string holds sixteen entries separated by '|'. The entries are told
					// apart only by those separators, so their count and order must be kept when
					// any wording changes.
					return "Показать все|Показать пустые|Сортировать по дате:|Со следующего года|Позднее в этом году|Позднее в этом месяце|Следующая неделя|Позднее на этой неделе|Завтра|Сегодня|Вчера|Ранее на этой неделе|На прошлой неделе|Ранее в этом месяце|Ранее в этом году|До этого года";
				case StringId.FilterCriteriaToStringGroupOperatorAnd:
					return "И";
				case StringId.FilterCriteriaToStringGroupOperatorOr:
					return "Или";
				// Symbol operators return their symbol unchanged; for example, BitwiseNot gives
				// '~', NotEqual gives '<>' and Modulo gives '%'. Word operators such as Not, Like,
				// Between and In return Russian words.
				case StringId.FilterCriteriaToStringUnaryOperatorBitwiseNot:
					return "~";
				case StringId.FilterCriteriaToStringUnaryOperatorIsNull:
					return "Пусто";
				case StringId.FilterCriteriaToStringUnaryOperatorMinus:
					return "-";
				case StringId.FilterCriteriaToStringUnaryOperatorNot:
					return "Не";
				case StringId.FilterCriteriaToStringUnaryOperatorPlus:
					return "+";
				case StringId.FilterCriteriaToStringBinaryOperatorBitwiseAnd:
					return "&";
				case StringId.FilterCriteriaToStringBinaryOperatorBitwiseOr:
					return "|";
				case StringId.FilterCriteriaToStringBinaryOperatorBitwiseXor:
					return "^";
				case StringId.FilterCriteriaToStringBinaryOperatorDivide:
					return "/";
				case StringId.FilterCriteriaToStringBinaryOperatorEqual:
					return "=";
				case StringId.FilterCriteriaToStringBinaryOperatorGreater:
					return ">";
				case StringId.FilterCriteriaToStringBinaryOperatorGreaterOrEqual:
					return ">=";
				case StringId.FilterCriteriaToStringBinaryOperatorLess:
					return "<";
				case StringId.FilterCriteriaToStringBinaryOperatorLessOrEqual:
					return "<=";
				case StringId.FilterCriteriaToStringBinaryOperatorLike:
					return "Похоже";
				case StringId.FilterCriteriaToStringBinaryOperatorMinus:
					return "-";
				case StringId.FilterCriteriaToStringBinaryOperatorModulo:
					return "%";
				case StringId.FilterCriteriaToStringBinaryOperatorMultiply:
					return "*";
				case StringId.FilterCriteriaToStringBinaryOperatorNotEqual:
					return "<>";
				case StringId.FilterCriteriaToStringBinaryOperatorPlus:
					return "+";
				case StringId.FilterCriteriaToStringBetween:
					return "Между";
				case StringId.FilterCriteriaToStringIn:
					return "В";
				case StringId.FilterCriteriaToStringIsNotNull:
					return "Is Not Null";
				case StringId.FilterCriteriaToStringNotLike:
					return "Not Like";
				// Function names from Iif to Custom are returned in Latin script as written.
				case StringId.FilterCriteriaToStringFunctionIif:
					return "Iif";
				case StringId.FilterCriteriaToStringFunctionIsNull:
					return "IsNull";
				case StringId.FilterCriteriaToStringFunctionLen:
					return "Len";
				case StringId.FilterCriteriaToStringFunctionLower:
					return "Lower";
				case StringId.FilterCriteriaToStringFunctionNone:
					return "None";
				case StringId.FilterCriteriaToStringFunctionSubstring:
					return "Substring";
				case StringId.FilterCriteriaToStringFunctionTrim:
					return "Trim";
				case StringId.FilterCriteriaToStringFunctionUpper:
					return "Upper";
				case StringId.FilterCriteriaToStringFunctionCustom:
					return "Custom";
				// Caption for the apply button of the custom text dialog.
				case StringId.CustomTextDlgApplyButtonText://"Применить"
					return "Применить";
				case StringId.PictureEditPreviewLabelText:
					return "Просмотр:";
				case StringId.TransparentBackColorNotSupported:
					return "Данный элемент управления не поддерживает прозрачные фоновые цвета";
				// Returns the same text as FilterClauseIsNull and FilterClauseIsNotNull; each id
				// is matched on its own, so editing one of a pair leaves its partner as it is.
				case StringId.FilterClauseIsNullOrEmpty:
					return "Пусто";
				case StringId.FilterClauseIsNotNullOrEmpty:
					return "Не пусто";
				// Every StringId not listed above is handed to the base Localizer, which supplies
				// the library's default text for it.
				default:
					return base.GetLocalizedString(id);
			}
		}
	}
}
