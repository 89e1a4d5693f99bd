// Stand-in for the DevExpress WinForms suite: the tab control of DevExpress.XtraTab, built over
// the WinForms TabControl and TabPage.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    [Flags]
    public enum TabButtons
    {
        None = 0,
        Prev = 1,
        Next = 2,
        Close = 4,
        Default = 8
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private Size headerSize;

        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public TabButtons HeaderButtons { get; set; } = TabButtons.Default;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        /// <summary>
        /// False hides the page headers by shrinking them to nothing.
        /// </summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                if (value == DefaultBoolean.False && showTabHeader != DefaultBoolean.False)
                {
                    headerSize = ItemSize;
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else if (value != DefaultBoolean.False && showTabHeader == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = headerSize;
                }
                showTabHeader = value;
            }
        }

        /// <summary>
        /// Mono's TabControl is entered when the page it loses held the focus, before its selected
        /// index follows; the selected page is then out of range and not entered.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (SelectedIndex < TabCount)
                base.OnEnter(e);
        }

        /// <summary>
        /// Mono keeps the selected index when the selected page is removed, so the page that takes
        /// its place is selected unseen, and the focus stays with the removed page. The page now
        /// selected is shown, the focus comes to the tab control, and the change is raised.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control.Visible && SelectedIndex < TabCount)
            {
                SelectedTab.Show();
                if (e.Control.ContainsFocus)
                    Focus();
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public void BeginUpdate() => SuspendLayout();

        public void EndUpdate() => ResumeLayout();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private XtraTabControl hiddenFrom;
        private int hiddenIndex;

        /// <summary>
        /// A hidden page leaves its tab control and comes back at its old place.
        /// </summary>
        public bool PageVisible
        {
            get => hiddenFrom == null;
            set
            {
                if (!value && hiddenFrom == null && Parent is XtraTabControl tabs)
                {
                    hiddenFrom = tabs;
                    hiddenIndex = tabs.TabPages.IndexOf(this);
                    tabs.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
