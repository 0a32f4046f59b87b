// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Общее: оформление (только хранит значения), внешний вид элементов, перечисления данных.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Оформление: отрисовкой не занимается, только хранит выбор.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseWindowsXPTheme { get; set; }
    }

    /// <summary>Оформление по умолчанию для всех форм: только хранит значения.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer контейнер)
        {
            контейнер.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Дополнительные скины — это отрисовка, которой здесь нет.</summary>
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.Utils
{
    public enum Locations { Left }

    /// <summary>Внешний вид: при каждом изменении передаёт себя владельцу, тот применяет включённые значения.</summary>
    public class AppearanceObject
    {
        private readonly Action<AppearanceObject> применить;
        private Color цветФона;
        private Font шрифт;

        public AppearanceObject(Action<AppearanceObject> применить)
        {
            this.применить = применить;
            Options = new AppearanceOptions(Применить);
        }

        public Color BackColor { get { return цветФона; } set { цветФона = value; Применить(); } }
        public Font Font { get { return шрифт; } set { шрифт = value; Применить(); } }
        public AppearanceOptions Options { get; }

        private void Применить()
        {
            if (применить != null) применить(this);
        }

        /// <summary>Внешний вид обычного элемента: фон и шрифт, если они включены.</summary>
        internal static AppearanceObject Для(System.Windows.Forms.Control элемент)
        {
            return new AppearanceObject(в =>
            {
                if (в.Options.UseBackColor) элемент.BackColor = в.BackColor;
                if (в.Options.UseFont && в.Font != null) элемент.Font = в.Font;
            });
        }
    }

    public class AppearanceOptions
    {
        private readonly Action изменено;
        private bool фон, рамка, шрифт;

        internal AppearanceOptions(Action изменено) { this.изменено = изменено; }

        public bool UseBackColor { get { return фон; } set { фон = value; изменено(); } }
        public bool UseBorderColor { get { return рамка; } set { рамка = value; изменено(); } }
        public bool UseFont { get { return шрифт; } set { шрифт = value; изменено(); } }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { None, Count }

    public enum UnboundColumnType { Bound, String }
}

// Пространства имён, которые код проекта подключает директивой using, ничего из них не вызывая.
namespace DevExpress.Data.Filtering { internal static class ПространствоИмён { } }
namespace DevExpress.Data.Helpers { internal static class ПространствоИмён { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class ПространствоИмён { } }
namespace DevExpress.XtraTreeList.Columns { internal static class ПространствоИмён { } }
