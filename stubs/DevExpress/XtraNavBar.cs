// Заменитель (stand-in) коммерческого набора DevExpress WinForms: только то, что вызывает код проекта.
// Навигационная панель: видимые группы с заголовками, под ними ссылки элементов.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : FlowLayoutPanel, ISupportInitialize
    {
        private readonly ToolTip подсказки = new ToolTip();

        public NavBarControl()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Перестроить();
        }

        /// <summary>Заново выкладывает видимые группы и ссылки их раскрытых групп.</summary>
        internal void Перестроить()
        {
            SuspendLayout();
            Controls.Clear();
            int ширина = ClientSize.Width - 8;
            foreach (NavBarGroup группа in Groups)
            {
                группа.Владелец = this;
                if (!группа.Visible) continue;
                Label заголовок = new Label();
                заголовок.Text = группа.Caption;
                заголовок.Font = new Font(Font, FontStyle.Bold);
                заголовок.BackColor = SystemColors.ControlDark;
                заголовок.ForeColor = SystemColors.ControlLightLight;
                заголовок.TextAlign = ContentAlignment.MiddleLeft;
                заголовок.Size = new Size(ширина, 22);
                Controls.Add(заголовок);
                // Headers are plain labels, so users cannot collapse or expand groups as in
                // XtraNavBar, and SmallImage, ActiveGroup and ExpandedWidth are never used.
                if (!группа.Expanded) continue;
                foreach (NavBarItemLink связь in группа.ItemLinks)
                {
                    NavBarItem элемент = связь.Item;
                    LinkLabel ссылка = new LinkLabel();
                    ссылка.Text = элемент.Caption;
                    ссылка.TextAlign = ContentAlignment.MiddleLeft;
                    ссылка.Margin = new Padding(12, 0, 0, 0);
                    ссылка.Size = new Size(ширина - 12, 22);
                    ссылка.LinkClicked += (s, e) => элемент.Нажать();
                    if (элемент.Hint != null) подсказки.SetToolTip(ссылка, элемент.Hint);
                    Controls.Add(ссылка);
                }
            }
            ResumeLayout();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarGroup
    {
        private bool видима = true;
        internal NavBarControl Владелец;

        public string Caption { get; set; }
        public bool Expanded { get; set; }
        public string Name { get; set; }
        public Image SmallImage { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();

        public bool Visible
        {
            get { return видима; }
            set
            {
                видима = value;
                // Only a Visible change redraws the bar; changing Expanded or the link lists after
                // the handle exists shows nothing until a later rebuild.
                if (Владелец != null && Владелец.IsHandleCreated) Владелец.Перестроить();
            }
        }
    }

    public class NavBarItem
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public Image SmallImage { get; set; }
        public event NavBarLinkEventHandler LinkClicked;

        internal void Нажать()
        {
            // The event arguments are empty here, while XtraNavBar passes the clicked link.
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs());
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem элемент) { Item = элемент; }

        internal NavBarItem Item { get; }
    }

    public class NavBarLinkEventArgs : EventArgs { }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
}
