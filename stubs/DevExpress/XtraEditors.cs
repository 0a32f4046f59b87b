// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Формы, кнопки и редакторы работают поверх своих прообразов из System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        /// <summary>
        /// Only holds the chosen look here. DevExpress's XtraForm paints its frame and content
        /// using the selected skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string текст, string заголовок, MessageBoxButtons кнопки, MessageBoxIcon значок)
        {
            // Shows the standard WinForms message box. DevExpress's XtraMessageBox shows its own
            // skinned dialog.
            return MessageBox.Show(текст, заголовок, кнопки, значок);
        }
    }

    /// <summary>
    /// Derives from the WinForms Button. DevExpress's SimpleButton is built on its own base button
    /// control, not on Button.
    /// </summary>
    public class SimpleButton : Button
    {
        /// <summary>Источник оформления (LayoutControl); только хранится.</summary>
        public object StyleController { get; set; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = AppearanceObject.Для(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance = AppearanceObject.Для(this);
        }

        public AppearanceObject Appearance { get; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SplitterControl : Splitter { }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        /// <summary>true — панели рядом (слева и справа), false — одна над другой.</summary>
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance = AppearanceObject.Для(this);
        }

        public AppearanceObject Appearance { get; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Derives from the WinForms TextBox, so TextBox members such as Multiline work on it directly.
    /// DevExpress's TextEdit is built on its own editor base and keeps its value in EditValue.
    /// </summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }
        public object StyleController { get; set; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>Поле ввода с кнопками справа.</summary>
    public class ButtonEdit : UserControl
    {
        private readonly TextBox поле = new TextBox();

        public ButtonEdit()
        {
            поле.Dock = DockStyle.Fill;
            поле.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(поле);
        }

        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();
        public event ButtonPressedEventHandler ButtonClick;

        public override string Text { get { return поле.Text; } set { поле.Text = value; } }

        /// <summary>Кнопки из Properties.Buttons встают у правого края поля.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (EditorButton описание in Properties.Buttons)
            {
                Button кнопка = new Button();
                кнопка.Text = описание.Kind == ButtonPredefines.Down ? "▼" : "…";
                кнопка.Padding = Padding.Empty;
                кнопка.Font = new Font(Font.FontFamily, 7f);
                кнопка.Dock = DockStyle.Right;
                кнопка.Width = 24;
                кнопка.Click += (s, e) => { if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs()); };
                Controls.Add(кнопка);
            }
            поле.BringToFront();
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            TextChanged += (s, e) => { if (EditValueChanged != null) EditValueChanged(this, e); };
            // Mono не сообщает о смене текста списка без ввода: выбор элемента - смена текста.
            SelectedIndexChanged += (s, e) => { if (DropDownStyle == ComboBoxStyle.DropDownList) OnTextChanged(e); };
            // Маска: значение, не подходящее под неё, не отпускает фокус.
            Validating += (s, e) => e.Cancel = !Properties.Mask.Допускает(Text);
        }

        public RepositoryItemComboBox Properties { get; }
        public event EventHandler EditValueChanged;
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
        public object StyleController { get; set; }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public RepositoryItem Properties { get; } = new RepositoryItem();

        /// <summary>Значение редактора — показываемое изображение.</summary>
        public object EditValue { get { return Image; } set { Image = value as Image; } }
    }

    /// <summary>Навигатор сетки: только имя.</summary>
    public class ControlNavigator
    {
        /// <summary>
        /// A plain class here that holds only a name and is not a control. DevExpress's
        /// ControlNavigator is a control with record navigation buttons.
        /// </summary>
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Свойства редактора; BeginInit/EndInit конструктора форм.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox поле;

        internal RepositoryItemTextEdit(TextBox поле) { this.поле = поле; }

        public char PasswordChar { get { return поле.PasswordChar; } set { поле.PasswordChar = value; } }
        public bool ReadOnly { get { return поле.ReadOnly; } set { поле.ReadOnly = value; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox список;

        internal RepositoryItemComboBox(ComboBox список)
        {
            this.список = список;
            Items = new ComboBoxItemCollection(список);
        }

        public ComboBoxItemCollection Items { get; }
        public MaskProperties Mask { get; } = new MaskProperties();

        /// <summary>DisableTextEditor: текст не набирается, значение выбирается только из списка.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return список.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { список.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public void BeginUpdate() { список.BeginUpdate(); }
        public void EndUpdate() { список.EndUpdate(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox флажок;

        internal RepositoryItemCheckEdit(CheckBox флажок) { this.флажок = флажок; }

        /// <summary>Надпись флажка — его текст.</summary>
        public string Caption { get { return флажок.Text; } set { флажок.Text = value; } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }

        /// <summary>Пустое значение допустимо; иначе для RegEx оно должно целиком подходить под EditMask.</summary>
        internal bool Допускает(string значение)
        {
            if (MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask) || string.IsNullOrEmpty(значение)) return true;
            return Regex.IsMatch(значение, "^(?:" + EditMask + ")$");
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Down }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines вид) { Kind = вид; }

        internal ButtonPredefines Kind { get; }
    }

    public class ButtonPressedEventArgs : EventArgs { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Элементы выпадающего списка — элементы самого ComboBox.</summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBox список;

        internal ComboBoxItemCollection(ComboBox список) { this.список = список; }

        public int Count { get { return список.Items.Count; } }
        public object this[int индекс] { get { return список.Items[индекс]; } }

        public void AddRange(ICollection элементы)
        {
            foreach (object элемент in элементы) список.Items.Add(элемент);
        }
    }
}
