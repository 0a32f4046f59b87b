// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Раскладка: элементы остаются там, где их поставил конструктор форм; надпись видимого элемента — слева от него.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        void ISupportInitialize.BeginInit() { }

        /// <summary>Надписи ставятся до масштабирования формы, чтобы масштабироваться вместе с полями.</summary>
        void ISupportInitialize.EndInit()
        {
            if (Root == null) return;
            // Only the Root group's direct items get captions, always on the left; nested groups,
            // TextLocation, TextSize, TextToControlDistance and Spacing are ignored, and controls
            // are never moved or sized as XtraLayout would.
            foreach (BaseLayoutItem элемент in Root.Items)
            {
                LayoutControlItem сЭлементом = элемент as LayoutControlItem;
                if (сЭлементом == null || сЭлементом.Control == null || !сЭлементом.TextVisible) continue;
                Control поле = сЭлементом.Control;
                Label надпись = new Label();
                надпись.Text = сЭлементом.Text;
                надпись.AutoSize = true;
                надпись.Location = new Point(сЭлементом.Location.X + 5, поле.Top + (поле.Height - надпись.PreferredHeight) / 2);
                Controls.Add(надпись);
            }
        }
    }

    public abstract class BaseLayoutItem : ISupportInitialize
    {
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int слева, int сверху, int справа, int снизу)
        {
            Left = слева;
            Top = сверху;
            Right = справа;
            Bottom = снизу;
        }

        public readonly int Left, Top, Right, Bottom;
    }
}
