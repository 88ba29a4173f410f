/*
 * Styles a WinForms menu strip from a MenuStripStyle and shows or hides its items by context.
 * Initialize takes the style, installs a renderer built on MenuStripProfessionalColorTable, and
 * applies the colours, font and icon size. It also builds a right-click menu whose entries switch
 * the strip between the style's min, normal and max font and icon sizes. CheckContext walks the
 * item tree and decides from each item's IMenuItem tag whether it matches a filter. It hands each
 * decision to OnSetToolStripItemStatus subscribers or, when there are none, sets the item's
 * visibility. Refresh and CheckContext also hide a separator that directly repeats another.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Interfaces;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.UISetting;

namespace DrariRia.UIElements.Menus
{
    using System;

    /// <summary>
    /// Both constructors end in Initialize(IStyle), so the strip keeps the plain WinForms look when
    /// the style given is not exactly a MenuStripStyle.
    /// </summary>
    public class MenuStrip : System.Windows.Forms.MenuStrip, IStripInterface
    {
        /// <summary>
        /// Backing flag for ShowedContextMenu. It starts false, so the first assignment of true in
        /// Initialize attaches the menu.
        /// </summary>
        private bool _showedContextMenu;

        /// <summary>
        /// Right-click menu built once by Initialize and kept here even while detached, so
        /// ShowedContextMenu can attach it again. It stays null when the style lacks any of the
        /// three fonts.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;

        public MenuStrip()
        {
            // Goes through the virtual overload, so a subclass override decides the default style.
            Initialize();
        }

        public MenuStrip(IStyle style)
        {
            Initialize(style);
        }

        /// <summary>Style.</summary>
        protected MenuStripStyle Style { get; set; }

        /// <summary>
        /// Gets or sets showed context menu.
        /// </summary>
        public bool ShowedContextMenu
        {
            get { return _showedContextMenu; }
            set
            {
                // Equal values are ignored, so repeated assignments do not reassign
                // ContextMenuStrip.
                if (_showedContextMenu == value) return;
                _showedContextMenu = value;
                // Without a built menu only the flag changes. Setting false detaches the menu by
                // setting the base ContextMenuStrip to null.
                if (contextMenuStrip != null)
                    ContextMenuStrip = _showedContextMenu ? contextMenuStrip : null;
            }
        }

        /// <summary>
        /// Create MenuStrip.
        /// </summary>
        /// <returns>MenuStrip.</returns>
        public static MenuStrip CreateMenuStrip()
        {
            // Starts from the parameterless constructor, so the default style is applied first and
            // the fixed size, padding and icon size here then override it. AllowItemReorder lets
            // the user drag items with Alt held.
            return new MenuStrip
            {
                ImageScalingSize = DefaultSetting.MenuIconSize.Size,
                Location = new Point(2, 2),
                Padding = new Padding(5),
                Size = new Size(1185, 24),
                Text = "menuStrip",
                AllowItemReorder = true
            };
        }

        /// <summary>Initialization.</summary>
        protected virtual void Initialize()
        {
            Initialize(MenuStripStyle.GetDefaultStyle());
        }

        public void ReSetRenderer()
        {
            // Call this after changing Style so the renderer reads the new colours. The colour
            // table keeps the Style reference it is given here.
            Renderer = new MenuStripProfessionalRender(new MenuStripProfessionalColorTable(Style));
        }

        /// <summary>
        /// Initialization.
        /// </summary>
        /// <param name="style"></param>
        protected virtual void Initialize(IStyle style)
        {
            // The style must not be null, since GetType is called on it. Its runtime type must be
            // exactly MenuStripStyle, so a derived style type fails this string comparison and
            // nothing below runs.
            if (style.GetType().ToString() != "DrariRia.UIElements.Themes.Styles.MenuStripStyle")
                return;

            Style = style as MenuStripStyle;

            if (Style == null)
                return;

            ReSetRenderer();

            // User painting with double buffering lets the renderer draw the whole strip without
            // flicker. SupportsTransparentBackColor lets BackColor carry alpha.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            BackColor = Style.BackColor;
            ForeColor = style.ForeColor;

            Padding = new Padding(5);

            // Built only after Style is set, because CreateContextMenu reads the fonts and sizes
            // from it.
            contextMenuStrip = CreateContextMenu();

            // Attaches the new menu. If CreateContextMenu returned null, ContextMenuStrip stays
            // unset while the flag still reads true.
            ShowedContextMenu = true;

            if (Style.NormalFont != null)
                Font = Style.NormalFont;

            // An empty NormalSize keeps the current ImageScalingSize.
            if (!Style.NormalSize.IsEmpty)
                ImageScalingSize = Style.NormalSize;

            Invalidate();
        }

        /// <summary>
        /// Create Context Menu.
        /// </summary>
        /// <returns>ContextMenuStrip.</returns>
        private ContextMenuStrip CreateContextMenu()
        {
            // No menu is built unless all three fonts are set. With them, the Font Size submenu
            // holds Min, Normal and Max, while the Icon Size submenu lists only the non-empty
            // sizes and is left out when all three are empty.
            if (Style == null)
                return null;

            if (Style.MinFont == null || Style.NormalFont == null || Style.MaxFont == null)
                return null;

            var contextMenuStrip = new ContextMenuStrip();

            if (Style.MinFont != null || Style.NormalFont != null || Style.MaxFont != null)
            {
                var fontItem = new ToolStripMenuItem("Font Size");
                if (Style.MinFont != null)
                    fontItem.DropDownItems.Add(CreateFontMenuItem(Style.MinFont, "Min"));
                if (Style.NormalFont != null)
                    fontItem.DropDownItems.Add(CreateFontMenuItem(Style.NormalFont, "Normal"));
                if (Style.MaxFont != null)
                    fontItem.DropDownItems.Add(CreateFontMenuItem(Style.MaxFont, "Max"));
                contextMenuStrip.Items.Add(fontItem);
            }

            if (!Style.MinSize.IsEmpty || !Style.NormalSize.IsEmpty || !Style.MaxSize.IsEmpty)
            {
                var sizeItem = new ToolStripMenuItem("Icon Size");
                if (!Style.MinSize.IsEmpty)
                    sizeItem.DropDownItems.Add(CreateFontMenuItem(Style.MinSize, "Min"));
                if (!Style.NormalSize.IsEmpty)
                    sizeItem.DropDownItems.Add(CreateFontMenuItem(Style.NormalSize, "Normal"));
                if (!Style.MaxSize.IsEmpty)
                    sizeItem.DropDownItems.Add(CreateFontMenuItem(Style.MaxSize, "Max"));
                contextMenuStrip.Items.Add(sizeItem);
            }

            return contextMenuStrip;
        }

        private ToolStripMenuItem CreateFontMenuItem(Font font, string name)
        {
            // The font is kept in Tag as well, but the click handler applies it through the item's
            // Font.
            var item = new ToolStripMenuItem(name) { Tag = font, Font = font };
            item.Click += FontChange_Click;
            return item;
        }

        private ToolStripMenuItem CreateFontMenuItem(Size size, string name)
        {
            // The Size is boxed into Tag and unboxed by SizeChange_Click, so Tag must stay a Size.
            var item = new ToolStripMenuItem(name) { Tag = size };
            item.Click += SizeChange_Click;
            return item;
        }

        private void FontChange_Click(object sender, EventArgs e)
        {
            // Ticks the clicked entry and unticks its siblings in the same submenu, so only one
            // font is ticked, then applies that font to the whole strip.
            var item = sender as ToolStripMenuItem;
            if (item == null) return;

            var itemParent = item.OwnerItem as ToolStripMenuItem;
            if (itemParent == null) return;

            foreach (var tsmi in from object subItem in itemParent.DropDownItems select subItem as ToolStripMenuItem)
            {
                if (tsmi == null) continue;
                tsmi.Checked = (tsmi == item);
            }

            Font = item.Font;
            Invalidate();
        }

        private void SizeChange_Click(object sender, EventArgs e)
        {
            // Same one-tick behaviour as FontChange_Click, applied within the Icon Size submenu.
            var item = sender as ToolStripMenuItem;
            if (item == null) return;

            var itemParent = item.OwnerItem as ToolStripMenuItem;
            if (itemParent == null) return;

            foreach (var tsmi in from object subItem in itemParent.DropDownItems select subItem as ToolStripMenuItem)
            {
                if (tsmi == null) continue;
                tsmi.Checked = (tsmi == item);
            }

            var size = new Size();
            // Unboxes the Size stored by the Size overload of CreateFontMenuItem. An empty Size
            // leaves the icon size unchanged.
            size = (Size)item.Tag;

            if (!size.IsEmpty)
                ImageScalingSize = size;

            Invalidate();
        }

        /// <summary>
        /// This event occurs when this control is docking on change.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            if (Style != null)
            {
                // Writes into the Style object itself, so any other holder of that same instance
                // sees the change. Fill and None fall to the default case and become Top.
                switch (Dock)
                {
                    default: Style.Alignment = AlignmentStyle.Top; break;
                    case DockStyle.Bottom: Style.Alignment = AlignmentStyle.Bottom; break;
                    case DockStyle.Left: Style.Alignment = AlignmentStyle.Left; break;
                    case DockStyle.Right: Style.Alignment = AlignmentStyle.Right; break;
                }
            }
        }

        /// <summary>Forces the control to paint immediately.</summary>
        public override void Refresh()
        {
            // After the base repaint, hides each separator that follows another separator with no
            // available item between them. Example: A, Sep, Sep, B leaves the first separator
            // visible and hides the second. A leading separator stays visible because the flag
            // starts false.
            base.Refresh();
            var hasSeperator = false;
            foreach (ToolStripItem item in Items)
            {
                if (item.GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
                {
                    if (hasSeperator)
                    {
                        item.Visible = false;
                        continue;
                    }
                    item.Visible = true;
                    hasSeperator = true;
                    continue;
                }
                // Available is what was set; Visible is false while the strip is not shown.
                if (item.Available) hasSeperator = false;
            }
        }

        /// <summary>
        /// Check Context.<para></para>
        /// </summary>
        /// <param name="filter">IMenuItem.Filter</param>
        public void CheckContext(string filter)
        {
            // Starts at the top-level items; nested drop-downs are reached through the item
            // overload.
            CheckContext(Items, filter);
        }

        /// <summary>
        /// Check Context.<para></para>
        /// </summary>
        /// <param name="items"></param>
        /// <param name="filter">IMenuItem.Filter</param>
        public void CheckContext(ToolStripItemCollection items, string filter)
        {
            // Layout is suspended for the whole pass. The recursive calls for drop-downs nest
            // further Suspend/Resume pairs on this same strip.
            SuspendLayout();
            var hasSeperator = false;
            foreach (ToolStripItem item in items)
            {
                // Each item, separators included, is evaluated first, and its result then decides
                // whether a later separator counts as a repeat. A hidden item does not reset the
                // flag, so a separator that ends up directly after another once hidden items drop
                // out is hidden too.
                var result = CheckContext(item, filter);
                if (item.GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
                {
                    if (hasSeperator)
                    {
                        item.Visible = false;
                        continue;
                    }
                    item.Visible = true;
                    hasSeperator = true;
                    continue;
                }
                if (result) hasSeperator = false;
            }
            ResumeLayout();
        }

        public event EventHanderSetToolStripItemStatus OnSetToolStripItemStatus;

        /// <summary>Check Item.</summary>
        public bool CheckContext(ToolStripItem item, string filter)
        {
            // Items whose Tag is not an IMenuItem are left untouched and count as shown.
            var isShow = true;
            var menuItem = item.Tag as IMenuItem;
            if (menuItem != null)
            {
                // An item marked as not Visibled is reported as off, and its drop-down is not
                // visited.
                if (!menuItem.Visibled)
                {
                    NotifySetToolStripItemStatus(item, false);
                    isShow = false;
                }
                else
                {
                    // Result 0 (no filter on either side) or 1 (a match) shows the item; -1 hides
                    // it.
                    switch (CheckContext(menuItem, filter))
                    {
                        default:
                            NotifySetToolStripItemStatus(item, false);
                            isShow = false;
                            break;
                        case 0:
                        case 1:
                            NotifySetToolStripItemStatus(item, true);
                            isShow = true;
                            break;
                    }

                    // Children are checked whether the parent was just switched on or off. The
                    // item's runtime type must match its MenuType, otherwise no child is visited.
                    switch (menuItem.Type)
                    {
                        case MenuType.MenuGroup:
                            {
                                var toolStripDropDownButton = item as ToolStripDropDownButton;
                                if (toolStripDropDownButton != null && toolStripDropDownButton.DropDownItems.Count > 0)
                                    CheckContext(toolStripDropDownButton.DropDownItems, filter);
                            }
                            break;
                        case MenuType.MenuList:
                            {
                                var toolStripMenuItem = item as ToolStripMenuItem;
                                if (toolStripMenuItem != null && toolStripMenuItem.DropDownItems.Count > 0)
                                    CheckContext(toolStripMenuItem.DropDownItems, filter);
                            }
                            break;
                        case MenuType.MenuSplit:
                            {
                                var toolStripSplitButton = item as ToolStripSplitButton;
                                if (toolStripSplitButton != null && toolStripSplitButton.DropDownItems.Count > 0)
                                    CheckContext(toolStripSplitButton.DropDownItems, filter);
                            }
                            break;
                    }
                }
            }
            return isShow;
        }

        private static int CheckContext(IMenuItem item, string filter)
        {
            // Returns 0 when the item has no filter or the filter passed in is empty, 1 when one
            // delimited part of item.Filter equals the filter exactly, and -1 otherwise. Example:
            // an item Filter holding Edit and View joined by DefaultDelimiter.Delimiter gives 1
            // for View and -1 for Print. Matching is case-sensitive, and a null filter never
            // matches a non-empty item Filter.
            if (string.IsNullOrEmpty(item.Filter))
                return 0;
            if (filter == "") return 0;
            foreach (var s in item.Filter.Split(DefaultDelimiter.Delimiter))
            {
                if (s == filter)
                    return 1;
            }
            return -1;
        }

        private void NotifySetToolStripItemStatus(ToolStripItem item, bool enabled)
        {
            // A subscriber fully replaces the default: with one attached, visibility is not
            // touched here, and the subscriber decides what the bool means.
            if (OnSetToolStripItemStatus != null)
                OnSetToolStripItemStatus.Invoke(item, enabled);
            else
                SetToolStripItemVisible(item, enabled);
        }

        private static void SetToolStripItemVisible(ToolStripItem item, bool visibled)
        {
            item.Visible = visibled;
        }

        private void SetToolStripItemEnabled(ToolStripItem item, bool enabled)
        {
            item.Enabled = enabled;
        }

        /// <summary>Do Resize.</summary>
        public void DoResize()
        {
            // OnResize gets null for its event arguments. Toggling Visible off and on then makes
            // the strip be shown again, laid out and repainted.
            OnResize(null);
            Visible = false;
            Visible = true;
        }
    }
}
