/*
 * Paints menu strips with the colors, blends and alignment taken from a
 * MenuStripProfessionalColorTable. Each paint step branches on whether the strip has a parent
 * control: strips with no parent use the item colors, and strips hosted in a parent use the main
 * colors. The constructor builds the solid brushes and pens once. Rounded paths and gradient
 * brushes are built on first use and cached against the item rectangle, so they are rebuilt only
 * when an item with different bounds is painted. Dispose releases every GDI object the renderer
 * holds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Menus.PopupMenu;

namespace DrariRia.UIElements.Menus
{
    /// <summary>
    ///     菜单条专业样式绘制
    /// </summary>
    public class MenuStripProfessionalRender : ToolStripProfessionalRenderer, IDisposable
    {
        #region Fields

        /// <summary>
        /// Supplies every color, blend and the Style.Alignment the renderer uses. Solid brush and
        /// pen colors are read once in the constructor, so later changes to those table colors do
        /// not reach them. Alignment is read each time a cached path or brush is rebuilt.
        /// </summary>
        private readonly MenuStripProfessionalColorTable Table;

        //背影 
        private readonly SolidBrush _renderToolStripBackgroundItemSolidBrush;

        /// <summary>
        /// Fills the background of strips hosted in a parent control. The brush above fills strips
        /// that have no parent.
        /// </summary>
        private readonly SolidBrush _renderToolStripBackgroundParentSolidBrush;

        //选中子项
        private GraphicsPath                  _renderMenuItemBackgroundItemSelectedPath;
        /// <summary>
        /// Each of these rectangles records the bounds its matching path or brush was last built
        /// for. Each cache check also requires that path or brush to be non-null, so the first call
        /// always builds it even when the rectangle equals the default empty rectangle.
        /// </summary>
        private Rectangle                     _renderMenuItemBackgroundParentLinearGradientBruchRectangle;
        private Rectangle                     _renderMenuItemBackgroundParentSelectedPathRectangle;
        private Rectangle                     _renderMenuItemBackgroundParentPressPathRectangle;
        private Rectangle                     _renderMenuItemBackgroundItemSelectedLinearGradtentBrushRectangle;
        private Rectangle                     _renderMenuItemBackgroundItemSelectedPathRectangle;
        /// <summary>
        /// Gradient stops for the selected-item fill on strips with no parent. When the table
        /// returns null, the renderer falls back to the solid ItemSelectedBackColor brush.
        /// </summary>
        private readonly ColorBlend           _renderMenuItemBackgroundItemSelectedColorBrend;
        private LinearGradientBrush           _renderMenuItemBackgroundItemSelectedLinearGradtentBrush;
        private readonly SolidBrush           _renderMenuItemBackgroundItemSelectedBackColorBrush;
        private readonly Pen                  _renderMenuItemBackgroundItemBorderPen;
        private readonly Pen                  _renderMenuItemBackgroundItemBorderDisVisabledPen;
        /// <summary>
        /// Paths for hosted strips, created lazily. The pressed path is shaped with the table's
        /// alignment, and the selected path is not.
        /// </summary>
        private GraphicsPath                  _renderMenuItemBackgroundParentPressPath;
        private GraphicsPath                  _renderMenuItemBackgroundParentSelectedPath;
        private readonly ColorBlend           _renderMenuItemBackgroundParentColorBlend;
        private LinearGradientBrush           _renderMenuItemBackgroundParentLinearGradientBruch;
        private readonly Pen                  _renderMenuItemBackgroundParentPressPen;

        #endregion

        public MenuStripProfessionalRender(MenuStripProfessionalColorTable table)
            : base(table)
        {
            // Must be assigned before the helper calls below, because every helper reads
            // this.Table to pick its colors.
            this.Table = table;

            //背影 
            _renderToolStripBackgroundItemSolidBrush = GetRenderToolStripBackgroundItemSolidBrush();
            _renderToolStripBackgroundParentSolidBrush = GetRenderToolStripBackgroundParentSolidBrush();

            //选中子项 
            _renderMenuItemBackgroundItemSelectedColorBrend = this.Table.CreateItemBackgroundColorBlend();
            _renderMenuItemBackgroundItemSelectedBackColorBrush = CreateRenderMenuItemBackgroundItemSelectedBackColorBrush();
            _renderMenuItemBackgroundItemBorderPen = new Pen(this.Table.Style.ItemSelectedBorderColor);
            // Used for borders instead of the themed pens whenever an item's ForeColor is exactly
            // Color.Gray.
            _renderMenuItemBackgroundItemBorderDisVisabledPen = new Pen(Color.Gray);

            //选中跟选项
            _renderMenuItemBackgroundParentPressPath = null;
            _renderMenuItemBackgroundParentSelectedPath = null;
            _renderMenuItemBackgroundParentColorBlend = this.Table.CreateMainBackgroundColorBlend();
            _renderMenuItemBackgroundParentPressPen = new Pen(this.Table.MenuBorder);

        }

        #region 重写样式绘制
        /// <summary>
        /// 绘制菜单项的选中标记。
        /// </summary>
        /// <param name="e">
        /// System.Windows.Forms.ToolStripRenderer.RenderItemCheck 事件处理程序的事件数据。
        /// </param>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            //绘制多选菜单项
            var newRectangle = new Rectangle { Location = new Point(e.ImageRectangle.Location.X < 0 ? 0 : e.ImageRectangle.Location.X, e.ImageRectangle.Y < 0 ? 0 : e.ImageRectangle.Y) };
            // Scales the image box so its height matches the item height, keeping the aspect
            // ratio; the line above clamps a negative location to 0. Example: a 16x16 box in a
            // 22-pixel item gives a factor of 1.375 and a size of 22x22.
            var newSize = new Size((int)(e.ImageRectangle.Width * ((double)e.Item.Height / e.ImageRectangle.Height)),
                (int)(e.ImageRectangle.Height * ((double)e.Item.Height / e.ImageRectangle.Height)));
            // Takes the smaller of the original and scaled sizes, so the box can shrink but never
            // grow. Example: the 22x22 above becomes 16x16, while an item 12 pixels high turns a
            // 16x16 box into 12x12.
            newRectangle.Size = new Size(e.ImageRectangle.Size.Width >= newSize.Width ? newSize.Width : e.ImageRectangle.Size.Width,
                e.ImageRectangle.Size.Height >= newSize.Height ? newSize.Height : e.ImageRectangle.Size.Height);
            newRectangle.Inflate(-1, -1); 
            // The point overload draws the image at its own size; the rectangle only fixes the
            // left edge and the vertical centering. Example: a 16x16 box at y 0 shrinks to 14x14
            // at y 1, so a 16-pixel image is drawn at 1 + (14 - 16) / 2 = 0.
            e.Graphics.DrawImage(e.Image, new Point(newRectangle.Left, newRectangle.Top + ((newRectangle.Height - e.Image.Height) / 2)));
        }

        /// <summary>
        /// Leaves a Gray text color untouched, so gray text keeps its color. On strips with no
        /// parent, text takes ItemSelectedForeColor while pressed or selected and ItemForeColor
        /// otherwise. On hosted strips it takes MainForeColor in every state. An empty table color
        /// keeps the incoming color, and the base renderer then draws the text.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.TextColor != Color.Gray)
            {
                if (e.ToolStrip.Parent == null)
                {
                    if (e.Item.Pressed || e.Item.Selected)
                    {
                        if (this.Table.ItemSelectedForeColor.IsEmpty == false)
                        {
                            e.TextColor = this.Table.ItemSelectedForeColor;
                        }
                    }
                    else
                    {
                        if (this.Table.ItemForeColor.IsEmpty == false)
                        {
                            e.TextColor = this.Table.ItemForeColor;
                        }
                    }
                }
                else
                {
                    if (this.Table.MainForeColor.IsEmpty == false)
                    {
                        e.TextColor = this.Table.MainForeColor;
                    }
                }
            }
            base.OnRenderItemText(e);
        }

        /// <summary>
        /// Fills the affected bounds with the matching solid brush and does not call the base
        /// method, so the professional renderer's own background is never painted here.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip.Parent == null)
            {
                if (_renderToolStripBackgroundItemSolidBrush != null)
                {
                    e.Graphics.FillRectangle(_renderToolStripBackgroundItemSolidBrush, e.AffectedBounds);
                }
            }
            else
            {
                if (_renderToolStripBackgroundParentSolidBrush != null)
                {
                    e.Graphics.FillRectangle(_renderToolStripBackgroundParentSolidBrush, e.AffectedBounds);
                }
            }
        }
        private SolidBrush GetRenderToolStripBackgroundParentSolidBrush()
        {
            return new SolidBrush(this.Table.MainBackColor);
        }

        private SolidBrush GetRenderToolStripBackgroundItemSolidBrush()
        {
            return new SolidBrush(this.Table.ItemBackColor);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {

            // Uses item-local coordinates shrunk by one pixel so that an outline drawn on the path
            // stays inside the item. Example: a 100x22 item gives (0, 0, 99, 21).
            var rectangle = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);

            // Disabled items get no background at all, not even the base renderer's.
            if (e.Item.Enabled == false)
            {
                return;
            }

            if (e.ToolStrip.Parent == null)
            {
                if (e.Item.Pressed == true || e.Item.Selected)
                {
                    // Builds or reuses the rounded path from this rectangle narrowed by 2 pixels
                    // on each side. The fill and border below both draw on that path.
                    CreateRenderMenuItemBackgroundItemSelectedPath(rectangle);

                    // A gradient fill is used when the table supplies a blend. Otherwise a solid
                    // fill is used, and only when ItemSelectedBackColor is not empty.
                    if (_renderMenuItemBackgroundItemSelectedColorBrend != null)
                    {
                        CreateRenderMenuItemBackgroundItemSelectedLinearGradtentBrush(rectangle);

                        if (_renderMenuItemBackgroundItemSelectedPath != null && _renderMenuItemBackgroundItemSelectedLinearGradtentBrush != null)
                        {
                            e.Graphics.FillPath(_renderMenuItemBackgroundItemSelectedLinearGradtentBrush, _renderMenuItemBackgroundItemSelectedPath);
                        }
                    }
                    else
                    {
                        if (this.Table.Style.ItemSelectedBackColor.IsEmpty == false
                            && _renderMenuItemBackgroundItemSelectedBackColorBrush != null
                            && _renderMenuItemBackgroundItemSelectedPath != null)
                        {
                            e.Graphics.FillPath(_renderMenuItemBackgroundItemSelectedBackColorBrush, _renderMenuItemBackgroundItemSelectedPath);
                        }
                    }

                    // Gray foreground items get the gray border pen. All other items get the
                    // ItemSelectedBorderColor pen, and only when that color is not empty.
                    if (e.Item.ForeColor != Color.Gray)
                    {
                        if (this.Table.Style.ItemSelectedBorderColor.IsEmpty == false
                            && _renderMenuItemBackgroundItemBorderPen != null
                            && _renderMenuItemBackgroundItemSelectedPath != null)
                        {
                            e.Graphics.DrawPath(_renderMenuItemBackgroundItemBorderPen, _renderMenuItemBackgroundItemSelectedPath);
                        }
                    }
                    else
                    {
                        if (_renderMenuItemBackgroundItemBorderDisVisabledPen != null
                           && _renderMenuItemBackgroundItemSelectedPath != null)
                        {
                            e.Graphics.DrawPath(_renderMenuItemBackgroundItemBorderDisVisabledPen, _renderMenuItemBackgroundItemSelectedPath);
                        }
                    }
                }
                else
                {
                    // Items that are neither pressed nor selected are painted by the professional
                    // renderer.
                    base.OnRenderMenuItemBackground(e);
                }
            }
            else
            {
                // Pressed takes precedence over selected. A pressed item uses the alignment-shaped
                // path and a merely selected item uses the plain rounded path, for both the fill
                // and the border.
                if (e.Item.Pressed || e.Item.Selected)
                {
                    if (e.Item.Pressed == true)
                    {
                        CreateRenderMenuItemBackgroundParentPressPath(rectangle);
                    }
                    else
                    {
                        CreateRenderMenuItemBackgroundParentSelectedPath(rectangle);
                    }

                    if (_renderMenuItemBackgroundParentColorBlend != null)
                    {
                        // The gradient spans the full item rectangle without the 2-pixel inset,
                        // and its direction follows the table's alignment.
                        CreateRenderMenuItemBackgroundParentLinearGradientBruch(rectangle);

                        if (e.Item.Pressed == true)
                        {
                            if (_renderMenuItemBackgroundParentPressPath != null && _renderMenuItemBackgroundParentLinearGradientBruch != null)
                            {
                                e.Graphics.FillPath(_renderMenuItemBackgroundParentLinearGradientBruch, _renderMenuItemBackgroundParentPressPath);
                            }
                        }
                        else
                        {
                            if (e.Item.Selected && _renderMenuItemBackgroundParentSelectedPath != null && _renderMenuItemBackgroundParentLinearGradientBruch != null)
                            {
                                e.Graphics.FillPath(_renderMenuItemBackgroundParentLinearGradientBruch, _renderMenuItemBackgroundParentSelectedPath);
                            }
                        }
                    }

                    // The border uses the MenuBorder pen, or the gray pen when ForeColor is
                    // exactly Gray, drawn on the same path that was filled above.
                    if (e.Item.Pressed == true)
                    {
                        if (e.Item.ForeColor != Color.Gray)
                        {
                            if (_renderMenuItemBackgroundParentPressPath != null && _renderMenuItemBackgroundParentPressPen != null)
                            {
                                e.Graphics.DrawPath(_renderMenuItemBackgroundParentPressPen, _renderMenuItemBackgroundParentPressPath);
                            }
                        }
                        else
                        {
                            if (_renderMenuItemBackgroundParentPressPath != null && _renderMenuItemBackgroundItemBorderDisVisabledPen != null)
                            {
                                e.Graphics.DrawPath(_renderMenuItemBackgroundItemBorderDisVisabledPen, _renderMenuItemBackgroundParentPressPath);
                            }
                        }
                    }
                    else
                    {
                        if (e.Item.Selected)
                        {
                            if (e.Item.ForeColor != Color.Gray)
                            {
                                if (_renderMenuItemBackgroundParentSelectedPath != null && _renderMenuItemBackgroundParentPressPen != null)
                                {
                                    e.Graphics.DrawPath(_renderMenuItemBackgroundParentPressPen, _renderMenuItemBackgroundParentSelectedPath);
                                }
                            }
                            else
                            {
                                if (_renderMenuItemBackgroundParentSelectedPath != null && _renderMenuItemBackgroundItemBorderDisVisabledPen != null)
                                {
                                    e.Graphics.DrawPath(_renderMenuItemBackgroundItemBorderDisVisabledPen, _renderMenuItemBackgroundParentSelectedPath);
                                }
                            }
                        }
                    }
                }
                else
                {
                    base.OnRenderMenuItemBackground(e);
                }
            }
        }

        /// <summary>
        /// Reuses the cached brush when the rectangle is unchanged, so an alignment change takes
        /// effect only once an item of different size is painted. Left and Right alignment give a
        /// horizontal gradient; all other values give a vertical one. The black-to-white colors are
        /// placeholders replaced by InterpolationColors. The old brush is disposed only after the
        /// field holds the new one.
        /// </summary>
        private void CreateRenderMenuItemBackgroundParentLinearGradientBruch(Rectangle rect)
        {
            if (_renderMenuItemBackgroundParentLinearGradientBruchRectangle == rect && _renderMenuItemBackgroundParentLinearGradientBruch != null)
            {
                return;
            }

            _renderMenuItemBackgroundParentLinearGradientBruchRectangle = rect;

            var mode = LinearGradientMode.Vertical;
            switch (this.Table.Style.Alignment)
            {
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    mode = LinearGradientMode.Horizontal;
                    break;
                default:
                    mode = LinearGradientMode.Vertical;
                    break;
            }

            var oldBrush = _renderMenuItemBackgroundParentLinearGradientBruch;
            _renderMenuItemBackgroundParentLinearGradientBruch = new LinearGradientBrush(rect, Color.Black, Color.White, mode);
            if (oldBrush != null) oldBrush.Dispose();
            if (_renderMenuItemBackgroundParentColorBlend != null)
            {
                _renderMenuItemBackgroundParentLinearGradientBruch.InterpolationColors = _renderMenuItemBackgroundParentColorBlend;
            }
        }

        /// <summary>
        /// Rebuilds the plain rounded path only when the rectangle changes, disposing the previous
        /// path after replacing it.
        /// </summary>
        private void CreateRenderMenuItemBackgroundParentSelectedPath(Rectangle rect)
        {
            if (_renderMenuItemBackgroundParentSelectedPathRectangle == rect && _renderMenuItemBackgroundParentSelectedPath != null)
            {
                return;
            }

            _renderMenuItemBackgroundParentSelectedPathRectangle = rect;
            var oldPath = _renderMenuItemBackgroundParentSelectedPath;
            _renderMenuItemBackgroundParentSelectedPath = CommonFunction.CreatePath(rect, 2);
            if (oldPath != null) oldPath.Dispose();
        }

        /// <summary>
        /// Same caching as the selected path, but passes the table's alignment when building the
        /// path. A cached path therefore keeps its shape until the rectangle changes.
        /// </summary>
        private void CreateRenderMenuItemBackgroundParentPressPath(Rectangle rect)
        {
            if (_renderMenuItemBackgroundParentPressPathRectangle == rect && _renderMenuItemBackgroundParentPressPath != null)
            {
                return;
            }

            _renderMenuItemBackgroundParentPressPathRectangle = rect;
            var oldPath = _renderMenuItemBackgroundParentPressPath;
            _renderMenuItemBackgroundParentPressPath = CommonFunction.CreatePath(rect, 2, this.Table.Style.Alignment);
            if (oldPath != null) oldPath.Dispose();
        }

        private SolidBrush CreateRenderMenuItemBackgroundItemSelectedBackColorBrush()
        {
            return new SolidBrush(this.Table.Style.ItemSelectedBackColor);
        }

        /// <summary>
        /// Stores the un-narrowed rectangle as the cache key, then builds the brush over the
        /// rectangle narrowed by 2 pixels so it lines up with the selected path. Example: (0, 0,
        /// 99, 21) gives a brush over x 2 to 97, with width 95.
        /// </summary>
        private void CreateRenderMenuItemBackgroundItemSelectedLinearGradtentBrush(Rectangle rect)
        {
            if (_renderMenuItemBackgroundItemSelectedLinearGradtentBrushRectangle == rect && _renderMenuItemBackgroundItemSelectedLinearGradtentBrush != null)
            {
                return;
            }

            _renderMenuItemBackgroundItemSelectedLinearGradtentBrushRectangle = rect;
            
            rect.Inflate(-2, 0);
            var oldBrush = _renderMenuItemBackgroundItemSelectedLinearGradtentBrush;
            _renderMenuItemBackgroundItemSelectedLinearGradtentBrush = new LinearGradientBrush(rect, Color.Black, Color.White, LinearGradientMode.Vertical)
            {
                InterpolationColors = _renderMenuItemBackgroundItemSelectedColorBrend
            };
            if (oldBrush != null) oldBrush.Dispose();
        }

        /// <summary>
        /// Keyed and narrowed exactly like the gradient brush above, so path and brush cover the
        /// same area for a given item size.
        /// </summary>
        private void CreateRenderMenuItemBackgroundItemSelectedPath(Rectangle rect)
        {
            if (_renderMenuItemBackgroundItemSelectedPathRectangle == rect && _renderMenuItemBackgroundItemSelectedPath != null)
            {
                return;
            }
            _renderMenuItemBackgroundItemSelectedPathRectangle = rect;

            rect.Inflate(-2, 0);
            var oldPath = _renderMenuItemBackgroundItemSelectedPath;
            _renderMenuItemBackgroundItemSelectedPath = CommonFunction.CreatePath(rect, 3);
            if (oldPath != null) oldPath.Dispose();
        }

        #endregion

        #region 重写释放资源
        /// <summary>
        /// Releases the brushes, pens, paths and cached gradient brushes created by this renderer.
        /// The color table is not disposed here. Painting after this call would use disposed GDI
        /// objects.
        /// </summary>
        public void Dispose()
        {
            //背影 
            if (_renderToolStripBackgroundItemSolidBrush != null) _renderToolStripBackgroundItemSolidBrush.Dispose();
            if (_renderToolStripBackgroundParentSolidBrush != null) _renderToolStripBackgroundParentSolidBrush.Dispose();

            //选中子项
            if (_renderMenuItemBackgroundItemSelectedPath != null) _renderMenuItemBackgroundItemSelectedPath.Dispose();
            if (_renderMenuItemBackgroundItemSelectedLinearGradtentBrush != null) _renderMenuItemBackgroundItemSelectedLinearGradtentBrush.Dispose();
            if (_renderMenuItemBackgroundItemSelectedBackColorBrush != null) _renderMenuItemBackgroundItemSelectedBackColorBrush.Dispose();
            if (_renderMenuItemBackgroundItemBorderPen != null) _renderMenuItemBackgroundItemBorderPen.Dispose();
            if (_renderMenuItemBackgroundItemBorderDisVisabledPen != null) _renderMenuItemBackgroundItemBorderDisVisabledPen.Dispose();

            //选中跟选项
            if (_renderMenuItemBackgroundParentPressPath != null) _renderMenuItemBackgroundParentPressPath.Dispose();
            if (_renderMenuItemBackgroundParentSelectedPath != null) _renderMenuItemBackgroundParentSelectedPath.Dispose();
            if (_renderMenuItemBackgroundParentLinearGradientBruch != null) _renderMenuItemBackgroundParentLinearGradientBruch.Dispose();
            if (_renderMenuItemBackgroundParentPressPen != null) _renderMenuItemBackgroundParentPressPen.Dispose();

        }
        #endregion

    }
}
