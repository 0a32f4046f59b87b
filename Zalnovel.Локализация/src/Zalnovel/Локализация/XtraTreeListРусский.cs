/*
 * Supplies Russian text for the DevExpress TreeList control by subclassing its localizer. The
 * Language property names the language. GetLocalizedString maps a fixed set of string identifiers
 * to Russian: footer menus, column menus, customization, the print designer and error messages.
 * Every other identifier is left to the base localizer.
 */
using DevExpress.XtraTreeList.Localization;

namespace Zalnovel.Локализация
{
	/// <summary>
	/// Локализация строковых данных для элемента управления XtraTreeList
	/// </summary>
	public class XtraTreeListРусский : TreeListLocalizer
	{
		/// <summary>
		/// Язык строковых данных
		/// </summary>
		public override string Language
		{
			get
			{
				return "Русский";
			}
		}

		/// <summary>
		/// Получить локализованные строковые данные
		/// </summary>
		/// <param name="id">Идентификатор данных для локализации</param>
		/// <returns>Возвращает локализованную строку, соответствующую идентификатору данных</returns>
		public override string GetLocalizedString(TreeListStringId id)
		{
			// Each case returns a literal, so translating another identifier needs only one more
			// case here.
			switch (id)
			{
				case TreeListStringId.MenuFooterSum:
					return "Сумма";
				case TreeListStringId.MenuFooterMin:
					return "Мин";
				case TreeListStringId.MenuFooterMax:
					return "Макс";
				case TreeListStringId.MenuFooterCount:
					return "Число";
				case TreeListStringId.MenuFooterAverage:
					return "Среднее";
				case TreeListStringId.MenuFooterNone:
					return "Нет";
				case TreeListStringId.MenuFooterAllNodes:
					return "Все узлы";
				case TreeListStringId.MenuFooterSumFormat:
					// The custom format #.## rounds to at most two decimals and drops trailing
					// zeros, so a sum of 3.456 shows as Сум=3.46, 2.5 shows as Сум=2.5, and zero
					// shows as just Сум=.
					return "Сум={0:#.##}";
				case TreeListStringId.MenuFooterMinFormat:
					return "Мин={0}";
				case TreeListStringId.MenuFooterMaxFormat:
					return "Макс={0}";
				case TreeListStringId.MenuFooterCountFormat:
					// The count footer shows only the bare number, with no label before it.
					return "{0}";
				case TreeListStringId.MenuFooterAverageFormat:
					return "Сред={0:#.##}";

				case TreeListStringId.MenuColumnSortAscending:
					return "Сортировать по возрастанию";
				case TreeListStringId.MenuColumnSortDescending:
					return "Сортировать по убыванию";
				case TreeListStringId.MenuColumnColumnCustomization:
					return "Выбор колонок";
				case TreeListStringId.MenuColumnBestFit:
					return "Подобрать ширину";
				case TreeListStringId.MenuColumnBestFitAllColumns:
					return "Подобрать ширину (все колонки)";
				case TreeListStringId.ColumnCustomizationText:
					return "Настройки";
				case TreeListStringId.ColumnNamePrefix:
					return "стол";
				case TreeListStringId.PrintDesignerHeader:
					return "Настройки печати";
				case TreeListStringId.PrintDesignerDescription:
					return "Настройка параметров печати для текущего дерева.";

				case TreeListStringId.InvalidNodeExceptionText:
					return "Хотите корректировать значение ?";
				case TreeListStringId.MultiSelectMethodNotSupported:
					return "Указанный метод не будет работать в случае, если OptionsBehavior.MultiSelect неактивно.";
				// Identifiers not listed above fall through to the base localizer, which supplies
				// their text.
				default:
					return base.GetLocalizedString(id);
			}
		}
	}
}
