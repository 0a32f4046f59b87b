/*
 * Checks the Russian localizers for DevExpress components and the lookup of descriptions for
 * database server errors. One test installs each localizer as the library's Active instance and
 * checks sample strings, an empty string for BarString.NFM, and that an identifier outside the
 * enum, cast from -1, yields the same text as a stock localizer. Another test builds the bar
 * customization dialog through an XtraBarРусский subclass and collects captions breadth-first. The
 * last two tests map server messages and numbers to descriptions through
 * ЛокализацияИсключенийСервераБД.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraPivotGrid.Localization;
using DevExpress.XtraTreeList.Localization;
using Xunit;
using Zalnovel.Локализация;

namespace Tests
{
    /// <summary>
    /// Русские тексты элементов DevExpress и описания ошибок сервера БД
    /// </summary>
    public class ЛокализацияTests
    {
        /// <summary>Как менеджер панелей: берёт диалог настройки у локализатора панелей</summary>
        class МенеджерПанелей : XtraBarРусский
        {
            /// <summary>
            /// CreateCustomizationControl is protected in the bar localizer, so this subclass
            /// exposes it to the test.
            /// </summary>
            public CustomizationControl ДиалогНастройки() { return CreateCustomizationControl(); }
        }

        [Fact]
        public void АктивныеЛокализаторыДаютРусскийТекстАНеперечисленныйИдентификаторБазовый()
        {
            // Active is static, process-wide state of each DevExpress localizer, so these
            // assignments stay in effect for later tests in the same run.
            GridLocalizer.Active = new XtraGridРусский();
            Localizer.Active = new XtraEditorsРусский();
            LayoutLocalizer.Active = new XtraLayoutРусский();
            PivotGridLocalizer.Active = new XtraPivotGridРусский();
            TreeListLocalizer.Active = new XtraTreeListРусский();
            BarLocalizer.Active = new XtraBarРусский();

            Assert.Equal("(Все)", GridLocalizer.Active.GetLocalizedString(GridStringId.PopupFilterAll));
            Assert.Equal("Ошибка", Localizer.Active.GetLocalizedString(StringId.CaptionError));
            Assert.Equal("Настройка панели", LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.CustomizationFormTitle));
            Assert.Equal("Общий итог", PivotGridLocalizer.Active.GetLocalizedString(PivotGridStringId.GrandTotal));
            Assert.Equal("Сортировать по возрастанию", TreeListLocalizer.Active.GetLocalizedString(TreeListStringId.MenuColumnSortAscending));
            Assert.Equal("Новая панель", BarLocalizer.Active.GetLocalizedString(BarString.ToolBars_NewToolBar));
            // NFM maps to an empty string rather than falling back to base text.
            Assert.Equal("", BarLocalizer.Active.GetLocalizedString(BarString.NFM));

            // Идентификатор, которого нет в перечне локализатора, получает текст базового локализатора
            Assert.Equal(new GridLocalizer().GetLocalizedString((GridStringId)(-1)), GridLocalizer.Active.GetLocalizedString((GridStringId)(-1)));
            Assert.Equal(new Localizer().GetLocalizedString((StringId)(-1)), Localizer.Active.GetLocalizedString((StringId)(-1)));
            Assert.Equal(new LayoutLocalizer().GetLocalizedString((LayoutStringId)(-1)), LayoutLocalizer.Active.GetLocalizedString((LayoutStringId)(-1)));
            Assert.Equal(new PivotGridLocalizer().GetLocalizedString((PivotGridStringId)(-1)), PivotGridLocalizer.Active.GetLocalizedString((PivotGridStringId)(-1)));
            Assert.Equal(new TreeListLocalizer().GetLocalizedString((TreeListStringId)(-1)), TreeListLocalizer.Active.GetLocalizedString((TreeListStringId)(-1)));
            Assert.Equal(new BarLocalizer().GetLocalizedString((BarString)(-1)), BarLocalizer.Active.GetLocalizedString((BarString)(-1)));
        }

        [Fact]
        public void ДиалогНастройкиПанелейСРусскимиНадписями()
        {
            using (CustomizationControl диалог = new МенеджерПанелей().ДиалогНастройки())
            {
                var надписи = new List<string>();
                // Breadth-first walk from the dialog itself, recording every control's Text, so a
                // caption counts however deeply it is nested.
                var очередь = new Queue<Control>(new[] { диалог });
                while (очередь.Count > 0)
                {
                    Control элемент = очередь.Dequeue();
                    надписи.Add(элемент.Text);
                    foreach (Control вложенный in элемент.Controls) очередь.Enqueue(вложенный);
                }

                // The bar localizer supplies its own Russian customization control type.
                Assert.IsType<XtraBarНастройкиРусский>(диалог);
                // Captions with "&" keep the mnemonic marker, since that is how it appears in
                // Text.
                foreach (string надпись in new[] { "Закрыть", "Панели", "Команды", "Опции", "&Новый", "Переименовать", "Удалить", "Очистить",
                    "Группы:", "Описание", "Всегда показывать полные меню", "&Сброс настроек", "&Большие иконки", "&Анимация меню:" })
                    Assert.Contains(надпись, надписи);
            }
        }

        /// <summary>
        /// A known code matches whatever the case of its prefix. An unknown code, a non-numeric
        /// code or a bare code with no text after it come back unchanged, even for the known 942;
        /// so do a message without a code and null.
        /// </summary>
        [Theory]
        [InlineData("ORA-00942: table or view does not exist", "Запрошенная таблица или представление не существует.")]
        [InlineData("ora-12899: value too large for column", "Попытка записать значение в поле, длина которого превышает допустимую.")]
        [InlineData("ORA-04031: unable to allocate shared memory", "ORA-04031: unable to allocate shared memory")]
        [InlineData("ORA-XYZ: сообщение без номера", "ORA-XYZ: сообщение без номера")]
        [InlineData("ORA-00942", "ORA-00942")]
        [InlineData("Сеть недоступна", "Сеть недоступна")]
        [InlineData(null, null)]
        public void ОписаниеСообщенияСервераБД(string сообщение, string описание)
        {
            Assert.Equal(описание, ЛокализацияИсключенийСервераБД.ПолучитьОписание(сообщение));
        }

        [Fact]
        public void ОписаниеПоНомеру_НеизвестныйНомерДаётПустуюСтроку()
        {
            // The numeric overload returns an empty string for an unknown number, where the string
            // overload returns the original message.
            Assert.Equal("Запрошенная таблица или представление не существует.", ЛокализацияИсключенийСервераБД.ПолучитьОписание(942));
            Assert.Equal("", ЛокализацияИсключенийСервераБД.ПолучитьОписание(4031));
        }
    }
}
