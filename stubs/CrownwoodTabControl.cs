// Stand-in for Crownwood.Magic.Controls, the outside tab control library that the page frame
// (005 Frame/FrameTabControl.cs) is built on. Only the TabControl and TabPage members the frame
// uses are here: pages held in TabPages, the selected page's Control shown filling the control,
// and no header row (the frame hides it).
using System;
using System.Collections;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
    /// <summary>
    /// A tab control that shows one page at a time.
    /// </summary>
    public class TabControl : Control
    {
        /// <summary>
        /// The look of the control; only the document look the frame asks for is here.
        /// </summary>
        public enum VisualAppearance
        {
            MultiDocument
        }

        /// <summary>
        /// When the header row of titles is shown; the frame always hides it, and this stand-in
        /// draws no headers.
        /// </summary>
        public enum HideTabsModes
        {
            HideAlways
        }

        private readonly TabPageCollection _tabPages;
        private TabPage _selectedPage;

        public TabControl()
        {
            _tabPages = new TabPageCollection(this);
        }

        public VisualAppearance Appearance { get; set; }

        public HideTabsModes HideTabsMode { get; set; }

        public TabPageCollection TabPages
        {
            get { return _tabPages; }
        }

        /// <summary>
        /// Shows the given page alone; null hides every page.
        /// </summary>
        internal void SelectPage(TabPage page)
        {
            _selectedPage = page;
            foreach (TabPage tp in _tabPages)
            {
                tp.Visible = tp == page;
            }
            if (page != null)
            {
                page.BringToFront();
            }
        }

        internal bool IsSelected(TabPage page)
        {
            return page != null && page == _selectedPage;
        }

        internal void PageAdded(TabPage page)
        {
            page.Owner = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            Controls.Add(page);
            // The first page is shown as soon as it arrives.
            if (_selectedPage == null)
            {
                SelectPage(page);
            }
        }

        /// <summary>
        /// A removed selected page hands the selection to the page that took its place, or to the
        /// new last page.
        /// </summary>
        internal void PageRemoved(TabPage page, int index)
        {
            page.Owner = null;
            Controls.Remove(page);
            if (page == _selectedPage)
            {
                if (_tabPages.Count == 0)
                {
                    SelectPage(null);
                }
                else
                {
                    SelectPage(_tabPages[Math.Min(index, _tabPages.Count - 1)]);
                }
            }
        }

        /// <summary>
        /// The pages of a TabControl; adding and removing here shows and hides them.
        /// </summary>
        public class TabPageCollection : CollectionBase
        {
            private readonly TabControl _owner;

            internal TabPageCollection(TabControl owner)
            {
                _owner = owner;
            }

            public TabPage this[int index]
            {
                get { return (TabPage)List[index]; }
            }

            public TabPage Add(TabPage page)
            {
                List.Add(page);
                return page;
            }

            public void Remove(TabPage page)
            {
                List.Remove(page);
            }

            protected override void OnInsertComplete(int index, object value)
            {
                base.OnInsertComplete(index, value);
                _owner.PageAdded((TabPage)value);
            }

            protected override void OnRemoveComplete(int index, object value)
            {
                base.OnRemoveComplete(index, value);
                _owner.PageRemoved((TabPage)value, index);
            }

            /// <summary>
            /// Clear does not go through OnRemove, so the pages are taken out of the control here.
            /// </summary>
            protected override void OnClear()
            {
                base.OnClear();
                foreach (TabPage page in InnerList)
                {
                    page.Owner = null;
                    _owner.Controls.Remove(page);
                }
                _owner.SelectPage(null);
            }
        }
    }

    /// <summary>
    /// One page of a TabControl, holding one control that fills it.
    /// </summary>
    public class TabPage : Panel
    {
        private Control _control;

        internal TabControl Owner { get; set; }

        /// <summary>
        /// The page's content, docked to fill the page. A form is placed inside the page as a
        /// child window and shown.
        /// </summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                if (_control != null)
                {
                    Controls.Remove(_control);
                }
                _control = value;
                if (_control == null)
                {
                    return;
                }
                var form = _control as Form;
                if (form != null)
                {
                    form.TopLevel = false;
                }
                _control.Dock = DockStyle.Fill;
                Controls.Add(_control);
                _control.Visible = true;
            }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// True when this page is the one shown. Setting true shows it alone; setting false on the
        /// shown page leaves no page shown.
        /// </summary>
        public bool Selected
        {
            get { return Owner != null && Owner.IsSelected(this); }
            set
            {
                if (Owner == null)
                {
                    return;
                }
                if (value)
                {
                    Owner.SelectPage(this);
                }
                else if (Selected)
                {
                    Owner.SelectPage(null);
                }
            }
        }
    }
}
