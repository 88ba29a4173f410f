// Stand-in for Crownwood.Magic.Controls, the outside tab control library that the page frame
// (005 Frame/FrameTabControl.cs) is built on. Only the TabControl and TabPage members the frame
// uses are here: pages held in TabPages, the selected page's Control shown filling the control,
// and a plain header row of titles unless the headers are hidden.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
    /// <summary>
    /// A tab control that shows one page at a time.
    /// </summary>
    public class TabControl : Control
    {
        /// <summary>
        /// The look of the control; only the document look the frame asks for is drawn.
        /// </summary>
        public enum VisualAppearance
        {
            MultiDocument
        }

        /// <summary>
        /// When the header row of titles is shown.
        /// </summary>
        public enum HideTabsModes
        {
            ShowAlways,
            HideAlways
        }

        private const int HeaderPadding = 8;

        private readonly TabPageCollection _tabPages;
        private HideTabsModes _hideTabsMode;
        private TabPage _selectedPage;

        public TabControl()
        {
            _tabPages = new TabPageCollection(this);
            Appearance = VisualAppearance.MultiDocument;
            _hideTabsMode = HideTabsModes.ShowAlways;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateHeaderPadding();
        }

        public VisualAppearance Appearance { get; set; }

        /// <summary>
        /// HideAlways gives the whole control to the selected page.
        /// </summary>
        public HideTabsModes HideTabsMode
        {
            get { return _hideTabsMode; }
            set
            {
                _hideTabsMode = value;
                UpdateHeaderPadding();
                Invalidate();
            }
        }

        public TabPageCollection TabPages
        {
            get { return _tabPages; }
        }

        private bool HeadersShown
        {
            get { return _hideTabsMode != HideTabsModes.HideAlways; }
        }

        private int HeaderHeight
        {
            get { return Font.Height + HeaderPadding; }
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
            Invalidate();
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
            Invalidate();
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
            Invalidate();
        }

        private void UpdateHeaderPadding()
        {
            Padding = new Padding(0, HeadersShown ? HeaderHeight : 0, 0, 0);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateHeaderPadding();
        }

        /// <summary>
        /// The header rectangle of each page, left to right, each as wide as its title.
        /// </summary>
        private Rectangle[] GetHeaderRectangles(Graphics g)
        {
            var rects = new Rectangle[_tabPages.Count];
            int x = 0;
            for (int i = 0; i < _tabPages.Count; i++)
            {
                string title = _tabPages[i].Title ?? "";
                int width = (int)Math.Ceiling(g.MeasureString(title, Font).Width) + HeaderPadding * 2;
                rects[i] = new Rectangle(x, 0, width, HeaderHeight);
                x += width;
            }
            return rects;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!HeadersShown)
            {
                return;
            }
            Rectangle[] rects = GetHeaderRectangles(e.Graphics);
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var textBrush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < rects.Length; i++)
                {
                    TabPage page = _tabPages[i];
                    if (page == _selectedPage)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Window, rects[i]);
                    }
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rects[i].X, rects[i].Y, rects[i].Width - 1, rects[i].Height - 1);
                    e.Graphics.DrawString(page.Title ?? "", Font, textBrush, rects[i], format);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!HeadersShown)
            {
                return;
            }
            using (Graphics g = CreateGraphics())
            {
                Rectangle[] rects = GetHeaderRectangles(g);
                for (int i = 0; i < rects.Length; i++)
                {
                    if (rects[i].Contains(e.Location))
                    {
                        SelectPage(_tabPages[i]);
                        return;
                    }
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

            protected override void OnValidate(object value)
            {
                base.OnValidate(value);
                if (!(value is TabPage))
                {
                    throw new ArgumentException("Only a TabPage can be held.", "value");
                }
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
            set
            {
                Text = value;
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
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
