/*
 * Builds a themed, owner-drawn tool strip whose colours, fonts, icon size and corner shape come
 * from a ToolsBarStyle object, plus a right-click menu that lets the user switch font and icon
 * size at run time. Initialize must succeed before most members work, because Radius, BackColor,
 * BorderColor and the drawing methods all read Style. Painting runs in OnPaintBackground: fill
 * behind the control, clip the control to the style's path, fill the body, then stroke the border.
 * CheckContext walks items and their drop-downs, shows or hides each one against a filter word (or
 * hands the decision to OnSetToolStripItemStatus), and collapses runs of separators.
 */
namespace DrariRia.UIElements.ToolsBar
{
    using DrariRia.Common.Config.Menus;
    using DrariRia.UIElements.Common;
    using DrariRia.UIElements.Interfaces;
    using DrariRia.UIElements.Themes.Styles;
    using DrariRia.UIElements.UISetting;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class ToolsStrip : ToolStrip, IStripInterface
    {
        /// <summary>
        /// Created in Initialize and disposed in Dispose; it stays null when Initialize rejects the
        /// style.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //工具栏的ToolStrip一定要设置为【IsInToolStripContainer】= TRUE，才能够显示出透明底色。

        public static ToolsStrip CreateToolsStrip()
        {
            // The constructor runs before these setters, so they override what Initialize set:
            // Padding goes from 5 back to 0, ImageScalingSize replaces Style.NormalSize, and
            // ShowedContextMenu false detaches the context menu that Initialize attached.
            return new ToolsStrip
            {
                Dock = DockStyle.None,
                ForeColor = Color.White,
                ImageScalingSize = DefaultSetting.ToolBarIconSize.Size,
                IsInToolStripContainer = true,
                Location = new Point(0, 0),
                Padding = new Padding(0),
                ShowedContextMenu = false,
                Size = new Size(604, 25),
                Stretch = true,
                Text = "ToolsStrip",
                GripStyle = ToolStripGripStyle.Hidden
            };
        }

        //IsInToolStripContainer为TRUE时，ToolsStrip会采用透明底色
        public bool IsInToolStripContainer { get; set; }

        /// <summary>
        /// Null whenever Initialize returned early; Radius, BackColor and BorderColor then throw,
        /// and OnPaintBackground skips custom drawing.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ToolsBarStyle Style { get; set; }

        public ToolsStrip()
        {
            Initialize();
        }

        public ToolsStrip(IStyle style)
        {
            this.Initialize(style);
        }

        protected virtual void Initialize()
        {
            Initialize(ToolsBarStyle.GetToolsBarStyle());
        }

        /// <summary>
        /// Builds a new renderer and colour table around the current Style object, so call it again
        /// after Style is replaced.
        /// </summary>
        public void ReSetRenderer()
        {
            Renderer = new ToolStripProfessionalRender(new ToolStripProfessionalColorTable(Style));
        }

        protected virtual void Initialize(IStyle style)
        {
            // Compares the exact runtime type name, so a class derived from ToolsBarStyle is
            // rejected as well; a null style throws here. On rejection nothing below runs: no
            // renderer, no context menu, no control styles.
            if (style.GetType().ToString() != "DrariRia.UIElements.Themes.Styles.ToolsBarStyle")
                return;
            Style = style as ToolsBarStyle;
            if (Style == null)
                return;
            ReSetRenderer();

            // Its only job is to be disposed in Dispose.
            components = new System.ComponentModel.Container();

            // Lets the control accept a transparent BackColor and paint itself fully in WM_PAINT
            // with double buffering, which the custom background and border drawing rely on to
            // avoid flicker.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Written to base.BackColor because this class's own BackColor property reads and
            // writes Style.BackColor instead of the control's colour.
            base.BackColor = Style.BackColor;
            ForeColor = Style.ForeColor;

            Padding = new Padding(5);

            this.CalculateBounds();

            // The backing field starts false, so setting true here goes through the setter and
            // attaches the menu; if CreateContextMenu returned null, nothing is attached.
            contextMenuStrip = this.CreateContextMenu();
            ShowedContextMenu = true;

            if (Style.NormalFont != null)
                this.Font = Style.NormalFont;

            // An empty NormalSize keeps whatever scaling size the strip already had.
            if (!Style.NormalSize.IsEmpty)
            {
                ImageScalingSize = Style.NormalSize;
                // Pushes the new size down into every nested drop-down, since a drop-down keeps
                // its own ImageScalingSize.
                SetDropDownMenuImageScalingSize(Items);
            }          

            Invalidate();
        }

        /// <summary>
        /// Recurses depth-first: only items whose Tag is an IMenuItem are visited, and only
        /// drop-downs with at least one child are touched. Children are handled before their own
        /// drop-down gets NormalSize.
        /// </summary>
        private void SetDropDownMenuImageScalingSize(ToolStripItemCollection itemCollection)
        {
            foreach (ToolStripItem item in itemCollection)
            {
                var dropDownMenuItem = item.Tag as IMenuItem;
                if (dropDownMenuItem == null)
                    continue;
                // MenuItem entries have no drop-down to size. DropDown maps to ToolStripMenuItem,
                // Button to ToolStripDropDownButton and SplitButton to ToolStripSplitButton; a Tag
                // type that does not match the item's class is silently skipped.
                switch (dropDownMenuItem.Type)
                {
                    case MenuType.MenuItem:
                        break;
                    case MenuType.DropDown:
                        var stripMenu = item as ToolStripMenuItem;
                        if (stripMenu != null)
                        if (stripMenu.DropDownItems.Count > 0)
                        {
                            SetDropDownMenuImageScalingSize(stripMenu.DropDownItems);
                            // DropDown is a ToolStrip, so this call resolves to the single-strip
                            // overload below rather than recursing.
                            SetDropDownMenuImageScalingSize(stripMenu.DropDown);
                        }
                        break;
                    case MenuType.Button:
                        var btnDropDown = item as ToolStripDropDownButton;
                        if (btnDropDown != null)
                        if (btnDropDown.DropDownItems.Count>0)
                        {
                            SetDropDownMenuImageScalingSize(btnDropDown.DropDownItems);
                            SetDropDownMenuImageScalingSize(btnDropDown.DropDown);
                        }                        
                        break;
                    case MenuType.SplitButton:
                        var btnSplitDropDown = item as ToolStripSplitButton;
                        if (btnSplitDropDown != null)                        
                        if (btnSplitDropDown.DropDownItems.Count>0)
                        {
                            SetDropDownMenuImageScalingSize(btnSplitDropDown.DropDownItems);
                            SetDropDownMenuImageScalingSize(btnSplitDropDown.DropDown);
                        }                        
                        break;
                }
            }
        }

        private void SetDropDownMenuImageScalingSize(ToolStrip toolStrip)
        {
            if(toolStrip!=null)
            {
                // Reads Style.NormalSize directly, so this only works after Style has been set.
                toolStrip.ImageScalingSize = Style.NormalSize;  
            }
        } 

        private bool _showedContextMenu;

        /// <summary>
        /// Swaps the cached contextMenuStrip in and out of ContextMenuStrip; setting the current
        /// value again does nothing.
        /// </summary>
        public bool ShowedContextMenu
        {
            get { return _showedContextMenu; }
            set
            {
                if (_showedContextMenu == value)
                    return;
                _showedContextMenu = value;
                if (contextMenuStrip != null)
                    ContextMenuStrip = _showedContextMenu ? contextMenuStrip : null;
            }
        }

        private ContextMenuStrip CreateContextMenu()
        {
            // Returns null unless all three fonts exist, so a style with only some fonts gets no
            // context menu at all, not even the icon-size entries.
            if (Style.MinFont == null || Style.NormalFont == null || Style.MaxFont == null)
                return null;
            var contextMenu = new ContextMenuStrip();

            ToolStripMenuItem item;
            if (Style.MinFont != null || Style.NormalFont != null || Style.MaxFont != null)
            {
                item = new ToolStripMenuItem("Font Size");
                if (Style.MinFont != null)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.MinFont, "Min"));
                if (Style.NormalFont != null)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.NormalFont, "Normal"));
                if (Style.MaxFont != null)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.MaxFont, "Max"));
                contextMenu.Items.Add(item);
            }
            // Only non-empty sizes get an entry; if all three are empty, the menu holds just the
            // font submenu.
            if (!Style.MinSize.IsEmpty || !Style.NormalSize.IsEmpty || !Style.MaxSize.IsEmpty)
            {
                item = new ToolStripMenuItem("Icon Size");
                if (!Style.MinSize.IsEmpty)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.MinSize, "Min"));
                if (!Style.NormalSize.IsEmpty)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.NormalSize, "Normal"));
                if (!Style.MaxSize.IsEmpty)
                    item.DropDownItems.Add(CreateFontMenuItem(Style.MaxSize, "Max"));
                contextMenu.Items.Add(item);
            }
            return contextMenu;
        }

        /// <summary>
        /// Stores the font in both Tag and Font, so each entry is drawn in the size it offers, and
        /// FontChange_Click reads item.Font.
        /// </summary>
        private ToolStripMenuItem CreateFontMenuItem(Font font, string name)
        {
            var item = new ToolStripMenuItem(name);
            item.Tag = font;
            item.Font = font;
            item.Click += FontChange_Click;
            return item;
        }

        /// <summary>
        /// Stores the Size boxed in Tag; SizeChange_Click unboxes it.
        /// </summary>
        private ToolStripMenuItem CreateFontMenuItem(Size size, string name)
        {
            var item = new ToolStripMenuItem(name);
            item.Tag = size;
            item.Click += SizeChange_Click;
            return item;
        }


        /// <summary>
        /// Ticks the clicked entry and clears its siblings in the same submenu, found through
        /// OwnerItem, then applies the entry's font to the whole strip.
        /// </summary>
        private void FontChange_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;
            var dropDown = item.OwnerItem as ToolStripMenuItem;
            if (dropDown == null)
                return;
            foreach (var i in dropDown.DropDownItems)
            {
                var menuItem = (ToolStripItem) i as ToolStripMenuItem;
                if (menuItem != null) menuItem.Checked = menuItem == item;
            }
            this.Font = item.Font;
        }

        private void SizeChange_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;
            var dropDown = item.OwnerItem as ToolStripMenuItem;
            if (dropDown == null)
                return;
            foreach (var i in dropDown.DropDownItems)
            {
                var menuItem = (ToolStripItem) i as ToolStripMenuItem;
                if (menuItem != null) menuItem.Checked = menuItem == item;
            }
            var size = new Size();
            // An unboxing cast that expects a Size in Tag; CreateFontMenuItem(Size, string) puts
            // it there. Empty sizes are never added to the menu, so the check below normally
            // passes.
            size = (Size) item.Tag;
            if (!size.IsEmpty)
                this.ImageScalingSize = size;

            // Forces a new layout so the buttons take the new icon size.
            this.DoResize();
        }

        /// <summary>
        /// Handlers of Resize receive null event arguments from this call. Hiding and reshowing the
        /// strip makes the container lay it out again.
        /// </summary>
        public void DoResize()
        {
            OnResize(null);

            this.Visible = false;
            this.Visible = true;
        }

        protected virtual void CalculateBounds()
        {
        }

        public int Radius
        {
            // Reads and writes the shared Style object, so the new value is seen by anything else
            // holding that object; setting the same value skips the repaint.
            get => Style.Radius;
            set
            {
                if (Style.Radius == value)
                    return;
                Style.Radius = value;
                Invalidate();
            }
        }

        private Region CreateRegion(Rectangle rect)
        {
            // The path is disposed when the using block ends, after the Region has been built from
            // it.
            using (var path = CreatePath(rect))
                return new Region(path);
        }

        protected virtual GraphicsPath CreatePath(Rectangle rect)
        {
            if (Style != null)
                return Style.CreatePath(rect);
            // Falls back to the shared helper only when Style is null.
            return CommonFunction.CreatePath(rect);
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Color BackColor
        {
            get => Style.BackColor;
            set => Style.BackColor = value;
        }

        private ContextMenuStrip contextMenuStrip;

        [Category("外观")]
        public Color BorderColor
        {
            get => Style.BorderColor;
            set
            {
                if (Style.BorderColor == value)
                    return;
                Style.BorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Skipped when BorderColor is empty. The rectangle shrinks by one pixel on each side so
        /// the one-pixel pen stays inside the client area and the clipping region.
        /// </summary>
        protected virtual void DrawBorder(Graphics g)
        {
            var color = BorderColor;
            if (color.IsEmpty)
                return;
            var rect = ClientRectangle;
            rect.Inflate(-1, -1);
            using (var brush = Style.CreateBorderBrush(rect))
            using (var pen = new Pen(brush))
            using (var path = Style.CreatePath(rect))
                g.DrawPath(pen, path);
        }

        /// <summary>
        /// One pixel is taken off the height so the fill stops just above the bottom edge.
        /// </summary>
        protected virtual void DrawBackground(Graphics g)
        {
            var rect = ClientRectangle;
            rect.Height -= 1;

            //只有在工具栏容器里面，才会使用透明底色绘制背景
            if (IsInToolStripContainer == true)
            {
                // A fully transparent brush leaves what FillBackground painted underneath.
                using (var brush = new SolidBrush(Color.Transparent))
                using (var path = Style.CreatePath(rect))
                    g.FillPath(brush, path);
            }
            else
            {
                using (var brush = Style.CreateBackgroundBrush(rect))
                using (var path = Style.CreatePath(rect))
                    g.FillPath(brush, path);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // CalculateBounds is an empty hook here; derived classes can resize parts after each
            // layout pass, and the repaint follows.
            CalculateBounds();
            Invalidate();
        }

        /// <summary>
        /// Order matters: fill behind the control first, then clip the control to the style's
        /// shape, then paint the body and border on top.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Style == null)
                return;

            FillBackground(e.Graphics, this.ClientRectangle);

            // The old region is released once the new one is set.
            var region = this.Region;
            // The region is rebuilt on every paint so the clip shape follows the current size.
            this.Region = CreateRegion(ClientRectangle);
            if (region != null)
                region.Dispose();
            this.DrawBackground(e.Graphics);

            this.DrawBorder(e.Graphics);
        }

        //此方法是为了把ToolStrip的底色填充为与Side Panel一样的颜色        
        protected virtual void FillBackground(Graphics g, Rectangle rect)
        {
            var bgRect = rect;
            // Grown by one pixel on each side so no unpainted edge remains.
            bgRect.Inflate(1, 1);

            var parentBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
            // Outside a tool strip container the strip must have a Parent, because its BackColor
            // is read here.
            parentBrush.Color = IsInToolStripContainer == true ? Color.Transparent : Parent.BackColor;

            g.FillRectangle(parentBrush, bgRect);
            parentBrush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides doubled separators: a separator is shown only if a non-separator item with
        /// Available set has appeared since the previous shown separator. For example, items A,
        /// sep1, sep2, B show sep1 and hide sep2; a separator at the very start is still shown.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            var isSeparator = false;

            foreach (ToolStripItem item in Items)
            {
                // Matches the exact type name, so a class derived from ToolStripSeparator counts
                // as an ordinary item.
                var type = item.GetType().ToString();
                if (type == "System.Windows.Forms.ToolStripSeparator")
                {
                    if (isSeparator)
                        item.Visible = false;
                    else
                    {
                        item.Visible = true;
                        isSeparator = true;
                    }
                }
                // Available is what was set; Visible is false while the strip is not shown.
                else if (item.Available)
                    isSeparator = false;
            }
        }

        public void CheckContext(string filter)
        {
            this.CheckContext(this.Items, filter);
        }

        /// <summary>
        /// Layout is suspended while every item in this collection, and through recursion its
        /// drop-downs, is shown or hidden, and resumes once at the end.
        /// </summary>
        public void CheckContext(ToolStripItemCollection items, string filter)
        {
            this.SuspendLayout();
            var isSeparator = false;
            foreach (ToolStripItem item in items)
            {
                // Runs for separators too; their Tag normally holds no IMenuItem, so this returns
                // true and changes nothing before the separator check below.
                var visible = this.CheckContext(item, filter);
                var type = item.GetType().ToString();
                if (type == "System.Windows.Forms.ToolStripSeparator")
                {
                    if (isSeparator)
                        item.Visible = false;
                    else
                    {
                        item.Visible = true;
                        isSeparator = true;
                    }
                }
                else if (visible)
                    isSeparator = false;
            }
            this.ResumeLayout();
        }



        /// <summary>
        /// When anything subscribes, it replaces the default action of setting Visible and decides
        /// alone how to show or hide items.
        /// </summary>
        public event EventHanderSetToolStripItemStatus OnSetToolStripItemStatus;

        /// <summary>
        /// Items whose Tag is not an IMenuItem are left untouched and counted as visible. An item
        /// marked not Visibled is hidden and its children are not visited.
        /// </summary>
        public bool CheckContext(ToolStripItem item, string filter)
        {
            bool visible = true;
            var menuItem = item.Tag as IMenuItem;
            if (menuItem == null)
                return visible;

            //如果通过静态XML加载的时候，menu设置为隐藏是需要跳出循环
            if (!menuItem.Visibled)
            {
                // A hidden item's drop-down children are not checked at all.
                NotifySetToolStripItemStatus(item, false);
                return false;
            }

            //检查Content是否通过Filter设置为可见
            //-1：不匹配，0：没有过滤，1：匹配
            switch (CheckContext(menuItem, filter))
            {
                case -1:
                    NotifySetToolStripItemStatus(item, false);
                    break; //不在这个区域的话
                case 0:
                case 1:
                    NotifySetToolStripItemStatus(item, true);
                    break;
            }
            // Read back after notifying, because a subscribed handler may not change Visible.
            // Available is what was set; Visible is false for an item of a closed drop-down.
            visible = item.Available;
            // Recurses into the child collection, which also collapses separators among the
            // children.
            switch (menuItem.Type)
            {
                case MenuType.MenuItem:
                    {
                        var dropDown = item as ToolStripMenuItem;
                        if (dropDown != null)
                            CheckContext(dropDown.DropDownItems, filter);
                    }
                    break;
                case MenuType.DropDownButton:
                    {
                        var dropDown = item as ToolStripDropDownButton;
                        if (dropDown != null)
                            CheckContext(dropDown.DropDownItems, filter);
                    }
                    break;
                case MenuType.SplitButton:
                    {
                        var dropDown = item as ToolStripSplitButton;
                        if (dropDown != null)
                            CheckContext(dropDown.DropDownItems, filter);
                    }
                    break;
            }
            return visible;
        }

        /// <summary>
        /// Returns 0 when either the item's filter or the requested filter is empty, 1 when any
        /// delimited part matches case-insensitively, and -1 otherwise. For example, an item filter
        /// holding the parts Edit and View gives 1 for the filter view and -1 for Draw.
        /// </summary>
        private static int CheckContext(IMenuItem item, string filter)
        {
            if (string.IsNullOrEmpty(item.Filter))
                return 0; //没有过滤功能
            if (string.IsNullOrEmpty(filter))
                return 0;
            var filters = item.Filter.Split(DefaultDelimiter.Delimiter);
            foreach (var s in filters)
            {
                if (s.ToUpper() == filter.ToUpper())
                    return 1;
            }
            return -1;
        }

        /// <summary>
        /// The flag is passed on as visibility: with no subscriber, it becomes the item's Visible
        /// value.
        /// </summary>
        private void NotifySetToolStripItemStatus(ToolStripItem item, bool enabled)
        {
            if (OnSetToolStripItemStatus != null)
                OnSetToolStripItemStatus(item, enabled);
            else
                ToolsStrip.SetToolStripItemVisible(item, enabled);
        }

        private static void SetToolStripItemVisible(ToolStripItem item, bool visibled)
        {
            item.Visible = visibled;
        }

        private void SetToolStripItemEnabled(ToolStripItem item, bool enabled)
        {
            item.Enabled = enabled;
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            // Takes focus on every mouse move over the strip, before the base class handles the
            // move.
            this.Focus();
            base.OnMouseMove(mea);
        }



    }
}
