/*
 * Hosts child forms as pages of an embedded Magic TabControl whose tab strip is always hidden, so
 * pages change only through SelectPage. Each page keeps its child form in Tag, and both FindPage
 * overloads look pages up through that Tag, by reference or by Name. A second collection, Tabs,
 * mirrors the inner control's pages and is kept in step by InsertPage, RemovePage and ClearPage;
 * SelectedTab reads from that mirror.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using TabControl = Crownwood.Magic.Controls.TabControl;
using TabPage = Crownwood.Magic.Controls.TabPage;
using DrariRia.UIElements.Forms;

namespace DrariRia.UIElements.Frame
{
    public class FrameTabControl : Control
    {
        private IContainer components;
        private readonly TabControl _tabControl = new TabControl();
        /// <summary>
        /// Holds the same pages as _tabControl.TabPages only while pages are added and removed
        /// through this class's methods, since SelectedTab scans this list rather than the inner
        /// control.
        /// </summary>
        protected readonly TabPageCollection _tabList = new TabPageCollection();
        protected TabPage _selectedTab;

        public FrameTabControl()
        {
            InitializeComponent();
            InitailizeTabControl();
        }

        protected void InitailizeTabControl()
        {
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Appearance = TabControl.VisualAppearance.MultiDocument;
            _tabControl.HideTabsMode = TabControl.HideTabsModes.HideAlways;
            Controls.Add(_tabControl);
        }

        public bool SelectPage(IchildForm childform)
        {
            return SelectPage(FindPage(childform));
        }

        public bool SelectPage(string name)
        {
            return SelectPage(FindPage(name));
        }

        /// <summary>
        /// Gives false when the lookup found no page, so callers can tell a missing form from a
        /// successful switch.
        /// </summary>
        private static bool SelectPage(TabPage page)
        {
            if (page != null)
            {
                page.Selected = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserting the same child form twice adds two pages; lookups then return the first one in
        /// the inner control's order.
        /// </summary>
        public bool InsertPage(IchildForm childform)
        {
            if (childform == null)
            {
                return false;
            }
            // The page shows the control the child form returns from GetControl(null), and Tag
            // keeps the form itself so FindPage can match it later.
            var itp = new TabPage
            {
                Control = childform.GetControl(null),
                Title = childform.DisplayName,
                Tag = childform
            };
            _tabControl.TabPages.Add(itp);
            Tabs.Add(itp);
            return true;
        }

        public bool RemovePage(IchildForm childform)
        {
            TabPage itp = FindPage(childform);
            if (itp != null)
            {
                Tabs.Remove(itp);
                _tabControl.TabPages.Remove(itp);
                return true;
            }
            return false;
        }

        public void ClearPage()
        {
            _tabControl.TabPages.Clear();
            Tabs.Clear();
        }

        /// <summary>
        /// The == test on the interface type compares references, so only the very instance passed
        /// to InsertPage matches.
        /// </summary>
        private TabPage FindPage(IchildForm childform)
        {
            if (childform == null)
            {
                return null;
            }
            foreach (TabPage tp in _tabControl.TabPages)
            {
                if (tp.Tag as IchildForm == childform)
                {
                    return tp;
                }
            }
            return null;
        }

        private TabPage FindPage(string name)
        {
            // Only the empty string stops early; any other name returns the first page whose child
            // form has an equal Name.
            if (name == "")
            {
                return null;
            }
            foreach (TabPage tp in _tabControl.TabPages)
            {
                var childform = tp.Tag as IchildForm;
                if (childform != null && childform.Name == name)
                {
                    return tp;
                }
            }
            return null;
        }
        public TabPageCollection Tabs
        {
            get { return _tabList; }
        }

        public TabPage SelectedTab
        {
            get
            {
                // Scans on every read, so the answer follows SelectPage, RemovePage and ClearPage
                // (null when no page is selected). If several pages report Selected, the last one
                // in Tabs wins.
                _selectedTab = null;
                foreach (TabPage tp in _tabList)
                {
                    if (tp.Selected)
                    {
                        _selectedTab = tp;
                    }
                }
                return _selectedTab;
            }
        }

        /// <summary>
        /// The base Dispose also disposes child controls, which covers the inner tab control added
        /// in InitailizeTabControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
