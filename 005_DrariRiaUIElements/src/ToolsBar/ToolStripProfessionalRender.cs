/*
 * Paints Windows Forms tool strips, menus and their buttons in the colours of a
 * ToolStripProfessionalColorTable by overriding the professional renderer's text, arrow, image and
 * background hooks. Each background hook builds its rounded paths and gradient brushes through a
 * CreateRender helper. Each helper records the last rectangle it was given in a field and keeps
 * its cached object while later calls pass an equal rectangle and the object exists. Colours left
 * empty in the table produce no brush or pen, and the hooks then skip that fill or outline instead
 * of painting a default. The Initialize methods run once from the constructor, and Dispose passes
 * the cached pens, brushes and paths back group by group through the matching Dispose helpers.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.ToolsBar
{
    /// <summary>
    /// Implements IDisposable beside the renderer because it holds GDI+ pens, brushes and paths in
    /// fields across paint calls. Most fields below come in pairs: a cached path or brush, and the
    /// rectangle it was last built for.
    /// </summary>
    public class ToolStripProfessionalRender : ToolStripProfessionalRenderer, IDisposable
    {
        /// <summary>
        /// Colour table given to the constructor. The same table is passed to the base renderer, so
        /// drawing left to the base class uses it too.
        /// </summary>
        private readonly ToolStripProfessionalColorTable Table;
        /// <summary>
        /// Background fill for a strip with no parent control whose runtime type is the overflow
        /// strip. It is null when MainBackColor is empty.
        /// </summary>
        private SolidBrush _renderToolStripBackgroundItemToolStripOverflowSolidBrush;
        /// <summary>
        /// Background fill for other strips with no parent control, such as drop-down menus. It is
        /// null when ItemBackColor is empty.
        /// </summary>
        private SolidBrush _renderToolStripBackgroundItemToolStripItemSolidBrush;
        /// <summary>
        /// Background fill for strips hosted in a parent control. It is built from MainBackColor
        /// like the overflow brush, but held as a separate object.
        /// </summary>
        private SolidBrush _renderToolStripBackgroundParentSolidBrush;
        /// <summary>
        /// Rounded outline of a highlighted drop-down menu item, inset 2 pixels on the left and on
        /// the right.
        /// </summary>
        private GraphicsPath _renderMenuItemBackgroundItemPath;
        /// <summary>
        /// Last rectangle seen by the menu item helpers. The drop-down item path, both parented
        /// item paths and the parented gradient brush all read and write this one field.
        /// </summary>
        private Rectangle _renderMenuItemBackgroundRectange;
        /// <summary>
        /// Colour stops for the drop-down item highlight, read from the table once. When null, the
        /// solid selected colour is used instead of a gradient.
        /// </summary>
        private ColorBlend _renderMenuItemBackgroundItemColorBlend;
        /// <summary>
        /// Vertical gradient for the drop-down item highlight. Its own rectangle field holds the
        /// caller's rectangle before the 2-pixel inset.
        /// </summary>
        private LinearGradientBrush _renderMenuItemBackgroundItemLinearGradientBrush;
        private Rectangle _renderMenuItemBackgroundItemLinearGradientBrushRectangle;
        /// <summary>
        /// Solid highlight for drop-down items, used only when no item blend exists.
        /// </summary>
        private SolidBrush _renderMenuItemBackgroundItemSelectedBackColorSolid;
        /// <summary>
        /// Outline around highlighted drop-down items. It is null when the style has no selected
        /// border colour.
        /// </summary>
        private Pen _renderMenuItemBackgroundItemSelectedBorderPen;
        /// <summary>
        /// Outline of a pressed item on a parented strip. It is built from the style alignment as
        /// well as the radius.
        /// </summary>
        private GraphicsPath _renderMenuItemBackgroundParentPressedPath;
        /// <summary>
        /// Outline of a selected, unpressed item on a parented strip. It is built from the radius
        /// only.
        /// </summary>
        private GraphicsPath _renderMenuItemBackgroundParentSelectedPath;
        /// <summary>
        /// Gradient that fills both pressed and selected items on a parented strip. It runs along
        /// the direction chosen from the alignment.
        /// </summary>
        private LinearGradientBrush _renderMenuItemBackgroundParentLinearGradientBrush;
        /// <summary>
        /// One rectangle shared by the button's pressed and selected path caches.
        /// </summary>
        private Rectangle _renderButtonBackgroundRectange;
        private GraphicsPath _renderButtonBackgroundPressedPath;
        /// <summary>
        /// Colour stops for every pressed-state gradient: bar items, buttons, drop-down buttons and
        /// both split-button halves. When null, those pressed states are outlined but not filled.
        /// </summary>
        private readonly ColorBlend _mainBackgroundColorBlend;
        private LinearGradientBrush _renderButtonBackgroundPressedLinearGradientBrush;
        private Rectangle _renderButtonBackgroundPressedLinearGradientBrushRectangle;
        /// <summary>
        /// Outline pen for highlighted items outside drop-down menus. An empty MenuBorder leaves it
        /// null, and then those outlines are not drawn.
        /// </summary>
        private readonly Pen _renderMenuBorderPen;
        /// <summary>
        /// Outline of a hovered button, one pixel inside the pressed outline.
        /// </summary>
        private GraphicsPath _renderButtonBackgroundSelectedPath;
        private GraphicsPath _renderDropDownButtonBackgroundPressedPath;
        /// <summary>
        /// Rectangle shared by the drop-down button's pressed and selected path caches.
        /// </summary>
        private Rectangle _renderDropDownButtonBackgroundRectange;
        private LinearGradientBrush _renderDropDownButtonBackgroundPressedLinearGradientBrush;
        private Rectangle _renderDropDownButtonBackgroundPressedLinearGradientBrushRectangle;
        private GraphicsPath _renderDropDownButtonBackgroundSelectedPath;
        private GraphicsPath _renderSplitButtonBackgroundSplitButtonPressedPath;
        /// <summary>
        /// Rectangle shared by the split button's drop-down-half pressed and selected paths.
        /// </summary>
        private Rectangle _renderSplitButtonBackgroundDropDownButtonRectangle;
        /// <summary>
        /// Rectangle shared by the split button's button-half pressed and selected paths.
        /// </summary>
        private Rectangle _renderSplitButtonBackgroundSplitButtonRectangle;
        private LinearGradientBrush _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush;
        private Rectangle _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrushRectangle;
        private GraphicsPath _renderSplitButtonBackgroundSplitButtonSelectedPath;
        private GraphicsPath _renderSplitButtonBackgroundSplitDropDownButtonPressedPath;
        private LinearGradientBrush _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush;
        private Rectangle _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrushRectangle;
        private GraphicsPath _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath;

        /// <summary>
        /// A table of another kind holds none of the colours this renderer draws with, so the
        /// table of the default tool bar style takes its place.
        /// </summary>
        public ToolStripProfessionalRender(ProfessionalColorTable table)
            : this(table as ToolStripProfessionalColorTable ?? new ToolStripProfessionalColorTable(ToolsBarStyle.GetToolsBarStyle()))
        {
        }

        /// <summary>
        /// Colours are read from the table here, and a Color is a value, so pens and brushes made
        /// now keep those colours even if the table later returns others. Radius and alignment, by
        /// contrast, are read from Table.Style on each path build. The per-hook caches start empty
        /// and fill on first paint.
        /// </summary>
        public ToolStripProfessionalRender(ToolStripProfessionalColorTable table)
            : base(table)
        {
            Table = table;
            // Every outline call later checks this pen for null before drawing.
            if (!Table.MenuBorder.IsEmpty)
            {
                _renderMenuBorderPen = new Pen(Table.MenuBorder);
            }
            // Read once and shared by all pressed-state gradient helpers, which assign it to their
            // brushes' InterpolationColors.
            _mainBackgroundColorBlend = Table.CreateMainBackgroundColorBlend();
            // Must follow the Table assignment, since it reads colours from it. The later
            // Initialize calls only reset their own fields.
            InitializeRenderToolStripBackground();
            InitalizeRenderButtonBackground();
            InitializeRenderDropDownButtonBackground();
            InitializeRenderSplitButtonBackground();
           
        }
        /// <summary>
        /// Every arrow this renderer draws comes out white, whatever colour the caller put in the
        /// arguments, including the split button code below.
        /// </summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = Color.White;
            base.OnRenderArrow(e);
        }
        /// <summary>
        /// Picks the text colour by where the strip sits. A strip without a parent control, such as
        /// a drop-down, uses the item colours according to highlight state; a strip inside a
        /// control uses MainForeColor. An empty table colour leaves the colour already in the
        /// arguments, and the base renderer then draws the text.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.ToolStrip.Parent == null)
            {
                if (e.Item.Pressed || e.Item.Selected)
                {
                    if (!Table.ItemSelectedForeColor.IsEmpty)
                    {
                        e.TextColor = Table.ItemSelectedForeColor;
                    }
                }
                else
                {
                    if (!Table.ItemForeColor.IsEmpty)
                    {
                        e.TextColor = Table.ItemForeColor;
                    }
                }
            }
            else
            {
                if (!Table.MainForeColor.IsEmpty)
                {
                    e.TextColor = Table.MainForeColor;
                }
            }
            base.OnRenderItemText(e);
            
        }

        #region 关于菜单背景的绘制

        /// <summary>
        /// Solid fills are created only for non-empty colours. A null brush later means that area
        /// is left unpainted rather than drawn in a default colour.
        /// </summary>
        private void InitializeRenderToolStripBackground()
        {
            if (!Table.MainBackColor.IsEmpty)
            {
                _renderToolStripBackgroundItemToolStripOverflowSolidBrush = new SolidBrush(Table.MainBackColor);
            }
            if (!Table.ItemBackColor.IsEmpty)
            {
                _renderToolStripBackgroundItemToolStripItemSolidBrush = new SolidBrush(Table.ItemBackColor);
            }
            if (!Table.MainBackColor.IsEmpty)
            {
                _renderToolStripBackgroundParentSolidBrush = new SolidBrush(Table.MainBackColor);
            }

            // Path and parented caches start null, so the first paint of each state builds them.
            _renderMenuItemBackgroundItemPath = null;
            _renderMenuItemBackgroundRectange = new Rectangle();
            // A null result here makes OnRenderMenuItemBackground fall back to the solid selected
            // colour for drop-down items.
            _renderMenuItemBackgroundItemColorBlend = Table.CreateItemBackgroundColorBlend();
            if (Table != null && Table.Style != null)
            {
                if (!Table.Style.ItemSelectedBackColor.IsEmpty)
                {
                    _renderMenuItemBackgroundItemSelectedBackColorSolid = new SolidBrush(Table.Style.ItemSelectedBackColor);
                }
            }
            if (!Table.Style.ItemSelectedBorderColor.IsEmpty)
            {
                _renderMenuItemBackgroundItemSelectedBorderPen = new Pen(Table.Style.ItemSelectedBorderColor);
            }
            _renderMenuItemBackgroundParentPressedPath = null;
            _renderMenuItemBackgroundParentSelectedPath = null;
            _renderMenuItemBackgroundParentLinearGradientBrush = null;
        }

        /// <summary>
        /// Each object is disposed only when its field is non-null. The fields keep their
        /// references afterwards.
        /// </summary>
        private void DisposeRenderToolStripBackground()
        {
            if (_renderToolStripBackgroundItemToolStripOverflowSolidBrush != null)
            {
                _renderToolStripBackgroundItemToolStripOverflowSolidBrush.Dispose();
            }
            if (_renderToolStripBackgroundItemToolStripItemSolidBrush != null)
            {
                _renderToolStripBackgroundItemToolStripItemSolidBrush.Dispose();
            }
            if (_renderToolStripBackgroundParentSolidBrush != null)
            {
                _renderToolStripBackgroundParentSolidBrush.Dispose();
            }
            if (_renderMenuItemBackgroundItemPath != null)
            {
                _renderMenuItemBackgroundItemPath.Dispose();
            }
            if (_renderMenuItemBackgroundItemSelectedBackColorSolid != null)
            {
                _renderMenuItemBackgroundItemSelectedBackColorSolid.Dispose();
            }
            if (_renderMenuItemBackgroundItemSelectedBorderPen != null)
            {
                _renderMenuItemBackgroundItemSelectedBorderPen.Dispose();
            }
            if (_renderMenuItemBackgroundParentPressedPath != null)
            {
                _renderMenuItemBackgroundParentPressedPath.Dispose();
            }
            if (_renderMenuItemBackgroundParentSelectedPath != null)
            {
                _renderMenuItemBackgroundParentSelectedPath.Dispose();
            }
            if (_renderMenuItemBackgroundParentLinearGradientBrush != null)
            {
                _renderMenuItemBackgroundParentLinearGradientBrush.Dispose();
            }
        }

        /// <summary>
        /// Chooses the background fill by strip kind. A brush that is null leaves the background
        /// unpainted, and the base renderer is not called in any branch.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip.Parent == null)
            {
                // The full runtime type name is compared as a string. Only a strip whose exact
                // type is the framework overflow strip matches, so a type derived from it would
                // take the item background instead.
                if (e.ToolStrip.GetType().ToString() == "System.Windows.Forms.ToolStripOverflow")
                {
                    if (_renderToolStripBackgroundItemToolStripOverflowSolidBrush != null)
                    {
                        e.Graphics.FillRectangle(_renderToolStripBackgroundItemToolStripOverflowSolidBrush, e.AffectedBounds);
                    }
                }
                else
                {
                    if (_renderToolStripBackgroundItemToolStripItemSolidBrush != null)
                    {
                        e.Graphics.FillRectangle(_renderToolStripBackgroundItemToolStripItemSolidBrush, e.AffectedBounds);
                    }
                }
            }
            else
            {
                // Strips inside a control are filled with the main background colour.
                if (_renderToolStripBackgroundParentSolidBrush != null)
                {
                    e.Graphics.FillRectangle(_renderToolStripBackgroundParentSolidBrush, e.AffectedBounds);
                }
            }
        }
        #endregion

        #region 关于菜单图标的绘制
        /// <summary>
        /// Fits an image into a square as tall as the item's content area when the image rectangle
        /// is shorter than that area. The square sits at the image rectangle's left edge and the
        /// content top. The image height is capped at the square, the width follows the image's
        /// aspect ratio with integer division, and the result is centred in the square.
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            // With no image nothing is drawn at all, not even by the base renderer.
            if (e.Image != null)
            {
                if (e.ImageRectangle.Height < e.Item.ContentRectangle.Height)
                {
                    Rectangle scrapBounds = new Rectangle(e.ImageRectangle.Left, e.Item.ContentRectangle.Top, e.Item.ContentRectangle.Height, e.Item.ContentRectangle.Height);
                    Rectangle imageRectangle = new Rectangle();
                    // Example: content height 24 and a 16×16 image give height min(16, 24) = 16. A
                    // 48×48 image would be capped to 24.
                    imageRectangle.Height = Math.Min(e.Image.Size.Height, scrapBounds.Height);
                    // Width keeps the aspect ratio. A 32×20 image at height 20 gives 32·20/20 =
                    // 32, and a 30×16 image gives 480/16 = 30.
                    imageRectangle.Width = (e.Image.Size.Width * imageRectangle.Height) / e.Image.Size.Height;
                    // Centres in the square. The 16×16 case gets offsets (24−16)/2 = 4 on both
                    // axes. The 32-wide case gets an x offset of (24−32)/2 = −4, so a wide image
                    // extends left of the square.
                    imageRectangle = new Rectangle(scrapBounds.Left + (scrapBounds.Width - imageRectangle.Width) / 2, scrapBounds.Top + (scrapBounds.Height - imageRectangle.Height) / 2, imageRectangle.Width, imageRectangle.Height);
                    e.Graphics.DrawImage(e.Image, imageRectangle);
                }
                else
                {
                    // Image rectangles already as tall as the content area are drawn by the base
                    // renderer unchanged.
                    base.OnRenderItemImage(e);
                }
            }
        }
        #endregion

        #region 关于菜单项背景的绘制
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // One pixel narrower and shorter than the item, so a one-pixel outline drawn on the
            // path edge stays inside the item's bounds.
            Rectangle rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
            // A strip with no parent control holds drop-down menu items. A highlighted item gets
            // the inset path filled by the item gradient, or by the solid selected colour when
            // there is no item blend, and then the selected border.
            if (e.ToolStrip.Parent == null)
            {
                if (e.Item.Pressed || e.Item.Selected)
                {
                    // The path is built first because both the fill and the outline below need it.
                    CreateRenderMenuItemBackgroundItemPath(rect);
                    if (_renderMenuItemBackgroundItemColorBlend != null)
                    {
                        CreateRenderMenuItemBackgroundItemLinearGradientBrush(rect);
                        if (_renderMenuItemBackgroundItemLinearGradientBrush != null && _renderMenuItemBackgroundItemPath != null)
                        {
                            e.Graphics.FillPath(_renderMenuItemBackgroundItemLinearGradientBrush, _renderMenuItemBackgroundItemPath);
                        }
                    }
                    else
                    {
                        if (_renderMenuItemBackgroundItemSelectedBackColorSolid != null && _renderMenuItemBackgroundItemPath != null)
                        {
                            e.Graphics.FillPath(_renderMenuItemBackgroundItemSelectedBackColorSolid, _renderMenuItemBackgroundItemPath);
                        }
                    }
                    if (_renderMenuItemBackgroundItemPath != null && _renderMenuItemBackgroundItemSelectedBorderPen != null)
                    {
                        e.Graphics.DrawPath(_renderMenuItemBackgroundItemSelectedBorderPen, _renderMenuItemBackgroundItemPath);
                    }
                }
                else
                {
                    // Unhighlighted drop-down items are left to the base renderer.
                    base.OnRenderMenuItemBackground(e);
                }
            }
            else
            {

                // Items on a strip inside a control, such as a menu bar. Pressed takes precedence
                // over selected, and only the path for the current state is built.
                if (e.Item.Pressed || e.Item.Selected)
                {
                    if (e.Item.Pressed)
                    {
                        CreateRenderMenuItemBackgroundParentPressedPath(rect);
                    }
                    else if (e.Item.Selected)
                    {
                        CreateRenderMenuItemBackgroundParentSelectedPath(rect);
                    }
                    // With no main blend, the item gets only its outline.
                    if (_mainBackgroundColorBlend != null)
                    {
                        CreateRenderMenuItemBackgroundParentLinearGradientBrush(rect);
                        if (e.Item.Pressed)
                        {
                            if (_renderMenuItemBackgroundParentPressedPath != null && _renderMenuItemBackgroundParentLinearGradientBrush != null)
                            {
                                e.Graphics.FillPath(_renderMenuItemBackgroundParentLinearGradientBrush, _renderMenuItemBackgroundParentPressedPath);
                            }
                        }
                        else if (e.Item.Selected)
                        {
                            if (_renderMenuItemBackgroundParentSelectedPath != null && _renderMenuItemBackgroundParentLinearGradientBrush != null)
                            {
                                e.Graphics.FillPath(_renderMenuItemBackgroundParentLinearGradientBrush, _renderMenuItemBackgroundParentSelectedPath);

                            }

                        }
                    }
                    // The same precedence picks the outline: the pressed path when pressed,
                    // otherwise the selected path.
                    GraphicsPath outlinePath = e.Item.Pressed ? _renderMenuItemBackgroundParentPressedPath : _renderMenuItemBackgroundParentSelectedPath;
                    if (outlinePath != null && _renderMenuBorderPen != null)
                    {
                        e.Graphics.DrawPath(_renderMenuBorderPen, outlinePath);
                    }
                }
                else
                {
                    // Unhighlighted bar items are left to the base renderer.
                    base.OnRenderMenuItemBackground(e);
                }
            }

            



        }


        #region 创建菜单主菜单下的Item背景线性画刷
        /// <summary>
        /// Direction follows Style.Alignment. Top, Topedge and Middle run vertically; Left and
        /// Right run horizontally; any other value keeps the vertical default. The black and white
        /// end colours are overridden by InterpolationColors, so the main blend alone sets the
        /// colours.
        /// </summary>
        private void CreateRenderMenuItemBackgroundParentLinearGradientBrush(Rectangle rect)
        {
            if (_renderMenuItemBackgroundRectange == rect && _renderMenuItemBackgroundParentLinearGradientBrush != null && _mainBackgroundColorBlend == null)
                return;

            _renderMenuItemBackgroundRectange = rect;
            LinearGradientMode linearGradientMode = LinearGradientMode.Vertical;
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Top:
                case AlignmentStyle.Topedge:
                case AlignmentStyle.Middle:
                    linearGradientMode = LinearGradientMode.Vertical;
                    break;
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    linearGradientMode = LinearGradientMode.Horizontal;
                    break;
            }
            _renderMenuItemBackgroundParentLinearGradientBrush = new LinearGradientBrush(rect, Color.Black, Color.White, linearGradientMode)
            {
                InterpolationColors = _mainBackgroundColorBlend
            };
        }
        #endregion

        #region 创建菜单主菜单下的Item被选中的路径
        private void CreateRenderMenuItemBackgroundParentSelectedPath(Rectangle rect)
        {
            // The path is reused while the rectangle equals the last one recorded and a path
            // exists; otherwise a new path replaces the field. The recorded rectangle is shared
            // with the other menu item paths and the bar gradient brush, so a call from any of
            // them updates it.
            if (_renderMenuItemBackgroundRectange == rect && _renderMenuItemBackgroundParentSelectedPath != null)
                return;
            _renderMenuItemBackgroundRectange = rect;
            // Only the radius is passed to CreatePath here, so a selected bar item can be shaped
            // differently from a pressed one.
            _renderMenuItemBackgroundParentSelectedPath = CommonFunction.CreatePath(rect, Table.Style.Radius);
        }

        #endregion

        #region 创建菜单主菜单下的Item按下的路径
        /// <summary>
        /// Caches like the selected path, against the same shared rectangle. CreatePath also
        /// receives the style alignment here.
        /// </summary>
        private void CreateRenderMenuItemBackgroundParentPressedPath(Rectangle rect)
        {
            if (_renderMenuItemBackgroundRectange == rect && _renderMenuItemBackgroundParentPressedPath != null)
                return;
            _renderMenuItemBackgroundRectange = rect;
            _renderMenuItemBackgroundParentPressedPath = CommonFunction.CreatePath(rect, Table.Style.Radius, Table.Style.Alignment);
        }
        #endregion

        #region 创建菜单主菜单下的Item背景线性画刷
        /// <summary>
        /// Uses its own rectangle field, recorded before the inset so the comparison sees the
        /// caller's rectangle. The gradient is vertical whatever the alignment.
        /// </summary>
        private void CreateRenderMenuItemBackgroundItemLinearGradientBrush(Rectangle rect)
        {
            if (_renderMenuItemBackgroundItemLinearGradientBrushRectangle == rect && _renderMenuItemBackgroundItemLinearGradientBrush != null)
                return;
            _renderMenuItemBackgroundItemLinearGradientBrushRectangle = rect;
            // Moves the left edge right by 2 and narrows the rectangle by 4. An item of 100×22
            // gives 0,0,99,21 and then 2,0,95,21, the same area as the item path, so the gradient
            // spans what it fills.
            rect.Inflate(-2, 0);
            _renderMenuItemBackgroundItemLinearGradientBrush = new LinearGradientBrush(rect, Color.Black, Color.White, LinearGradientMode.Vertical)
            {
                InterpolationColors = _renderMenuItemBackgroundItemColorBlend
            };
        }
        #endregion

        #region 创建菜单主菜单下的Item背景路径
        /// <summary>
        /// Records the caller's rectangle before the inset, so repeat calls for items of the same
        /// size keep the path. Because the rectangle field is shared, painting a bar item of
        /// another size in between forces a rebuild on the next drop-down item.
        /// </summary>
        private void CreateRenderMenuItemBackgroundItemPath(Rectangle rect)
        {
            if (_renderMenuItemBackgroundRectange == rect && _renderMenuItemBackgroundItemPath != null)
                return;
            _renderMenuItemBackgroundRectange = rect;
            rect.Inflate(-2, 0);
            _renderMenuItemBackgroundItemPath = CommonFunction.CreatePath(rect, Table.Style.Radius);
        }
        #endregion

        #endregion

        #region 关于工具栏中Button的绘制
        #region 初始化
        /// <summary>
        /// Clears the button caches so the first pressed or selected paint builds them.
        /// </summary>
        private void InitalizeRenderButtonBackground()
        {
            _renderButtonBackgroundPressedPath = null;
            _renderButtonBackgroundRectange = new Rectangle();
            _renderButtonBackgroundSelectedPath = null;
        }
        #endregion
        #region 释放资源
        private void DisposeRenderButtonBackground()
        {
            if (_renderButtonBackgroundPressedPath != null)
            {
                _renderButtonBackgroundPressedPath.Dispose();
            }
            if (_renderButtonBackgroundSelectedPath != null)
            {
                _renderButtonBackgroundSelectedPath.Dispose();
            }
        }
        #endregion
        #region 重写ToolStriptProfessionalRenderer中的OnRenderButtonBackground方法
        /// <summary>
        /// Pressed takes precedence over selected. A pressed button is filled with the main
        /// gradient when a blend exists and then outlined. A selected button is only outlined, on a
        /// path inset by one pixel.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);

            if (e.Item.Pressed)
            {
                CreateRenderButtonBackgroundPressedPath(rect);
                if (_mainBackgroundColorBlend != null)
                {
                    CreateRenderButtonBackgroundPressedLinearGradientBrush(rect);
                    if (_renderButtonBackgroundPressedLinearGradientBrush != null && _renderButtonBackgroundPressedPath != null)
                    {
                        e.Graphics.FillPath(_renderButtonBackgroundPressedLinearGradientBrush, _renderButtonBackgroundPressedPath);
                    }
                }
                if (_renderMenuBorderPen != null && _renderButtonBackgroundPressedPath != null)
                {
                    e.Graphics.DrawPath(_renderMenuBorderPen, _renderButtonBackgroundPressedPath);
                }
            }
            else if (e.Item.Selected)
            {
                CreateRenderButtonBackgroundSelectedPath(rect);
                if (_renderMenuBorderPen != null && _renderButtonBackgroundSelectedPath != null)
                {
                    e.Graphics.DrawPath(_renderMenuBorderPen, _renderButtonBackgroundSelectedPath);
                }
            }
            else
            {
                // Sets the item's own BackColor property, not just this paint, before the base
                // renderer draws the unhighlighted state.
                e.Item.BackColor = Color.Transparent;
                base.OnRenderButtonBackground(e);
            }
        }
        #region 创建OnRenderButtonBackground被选中的图形路径
        /// <summary>
        /// Records the rectangle, shared with the pressed path, before the inset. Inflate(-1, -1)
        /// on 0,0,39,21 gives 1,1,37,19, so the selected outline sits one pixel inside the pressed
        /// one.
        /// </summary>
        private void CreateRenderButtonBackgroundSelectedPath(Rectangle rect)
        {
            if (_renderButtonBackgroundRectange == rect && _renderButtonBackgroundSelectedPath != null)
                return;
            _renderButtonBackgroundRectange = rect;
            rect.Inflate(-1, -1);
            _renderButtonBackgroundSelectedPath = CommonFunction.CreatePath(rect, Table.Style.Radius);

        }
        #endregion
        #region 创建OnRenderButtonBackground按下图形线性画刷
        /// <summary>
        /// Uses the same alignment-driven direction as the bar item gradient, keyed on its own
        /// rectangle field.
        /// </summary>
        private void CreateRenderButtonBackgroundPressedLinearGradientBrush(Rectangle rect)
        {
            if (_renderButtonBackgroundPressedLinearGradientBrushRectangle == rect && _renderButtonBackgroundPressedLinearGradientBrush != null)
                return;
            _renderButtonBackgroundPressedLinearGradientBrushRectangle = rect;
            LinearGradientMode linearLadientMode = LinearGradientMode.Vertical;
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Top:
                case AlignmentStyle.Topedge:
                case AlignmentStyle.Middle:
                    linearLadientMode = LinearGradientMode.Vertical;
                    break;
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    linearLadientMode = LinearGradientMode.Horizontal;
                    break;
            }
            _renderButtonBackgroundPressedLinearGradientBrush = new LinearGradientBrush(rect, Color.Black, Color.White, linearLadientMode);
            _renderButtonBackgroundPressedLinearGradientBrush.InterpolationColors = _mainBackgroundColorBlend;
        }
        #endregion
        #region 创建OnRenderButtonBackground按下的图形路径
        /// <summary>
        /// Unlike the bar item and drop-down button pressed paths, this one passes only the radius
        /// to CreatePath, with no alignment.
        /// </summary>
        private void CreateRenderButtonBackgroundPressedPath(Rectangle rect)
        {
            if (_renderButtonBackgroundRectange == rect && _renderButtonBackgroundPressedPath != null)
                return;
            _renderButtonBackgroundRectange = rect;
            _renderButtonBackgroundPressedPath = CommonFunction.CreatePath(rect, Table.Style.Radius);
        }
        #endregion
        #endregion
        #endregion

        #region 关于工具栏中DropDownButton的绘制
        /// <summary>
        /// Clears the drop-down button caches so the first paint builds them.
        /// </summary>
        private void InitializeRenderDropDownButtonBackground()
        {
            _renderDropDownButtonBackgroundPressedPath = null;
            _renderDropDownButtonBackgroundRectange = new Rectangle();
            _renderDropDownButtonBackgroundPressedLinearGradientBrush = null;
            _renderDropDownButtonBackgroundSelectedPath = null;
        }
        private void DisposeRenderDropDownButtonBackground()
        {
            if (_renderDropDownButtonBackgroundPressedPath != null)
            {
                _renderDropDownButtonBackgroundPressedPath.Dispose();
            }
            if (_renderDropDownButtonBackgroundPressedLinearGradientBrush != null)
            {
                _renderDropDownButtonBackgroundPressedLinearGradientBrush.Dispose();
            }
            if (_renderDropDownButtonBackgroundSelectedPath != null)
            {
                _renderDropDownButtonBackgroundSelectedPath.Dispose();
            }
        }
        /// <summary>
        /// Items that are not ToolStripDropDownButton go straight to the base renderer. Otherwise
        /// the painting follows the same pattern as plain buttons.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripDropDownButton item = e.Item as ToolStripDropDownButton;
            if (item == null)
            {
                base.OnRenderDropDownButtonBackground(e);
                return;
            }
            Rectangle rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
            // The pressed look applies only while the button has at least one drop-down item. A
            // pressed button with an empty list falls to the selected outline when selected, or to
            // the transparent base paint when not.
            if (e.Item.Pressed && item.DropDownItems.Count > 0)
            {
                CreateRenderDropDownButtonBackgroundPressedPath(rect);
                if (_mainBackgroundColorBlend != null)
                {
                    CreateRenderDropDownButtonBackgroundPressedLinearGradientBrush(rect);
                    if (_renderDropDownButtonBackgroundPressedLinearGradientBrush != null && _renderDropDownButtonBackgroundPressedPath != null)
                    {
                        e.Graphics.FillPath(_renderDropDownButtonBackgroundPressedLinearGradientBrush, _renderDropDownButtonBackgroundPressedPath);
                    }
                }
                if (_renderMenuBorderPen != null && _renderDropDownButtonBackgroundPressedPath != null)
                {
                    e.Graphics.DrawPath(_renderMenuBorderPen, _renderDropDownButtonBackgroundPressedPath);
                }
            }
            else if (e.Item.Selected)
            {
                CreateRenderDropDownButtonBackgroundSelectedPath(rect);
                if (_renderMenuBorderPen != null && _renderDropDownButtonBackgroundSelectedPath != null)
                {
                    e.Graphics.DrawPath(_renderMenuBorderPen, _renderDropDownButtonBackgroundSelectedPath);
                }
            }
            else
            {
                // As for plain buttons, this changes the item's BackColor property before the base
                // paint.
                e.Item.BackColor = System.Drawing.Color.Transparent;
                base.OnRenderDropDownButtonBackground(e);
            }
        }
        #region 创建OnRenderDropDownButtonBackground被选中的图形路径
        /// <summary>
        /// Records the rectangle before the inset, then insets one pixel on every side, as for
        /// plain buttons.
        /// </summary>
        private void CreateRenderDropDownButtonBackgroundSelectedPath(Rectangle rect)
        {
            if (_renderDropDownButtonBackgroundRectange == rect && _renderDropDownButtonBackgroundSelectedPath != null)
                return;
            _renderDropDownButtonBackgroundRectange = rect;
            rect.Inflate(-1,-1);
            _renderDropDownButtonBackgroundSelectedPath = CommonFunction.CreatePath(rect, Table.Style.Radius);
        }
        #endregion
        #region 创建OnRenderDropDownButtonBackground按下图形线性画刷
        /// <summary>
        /// Uses the same alignment-driven direction as the other pressed gradients, with its own
        /// cache rectangle.
        /// </summary>
        private void CreateRenderDropDownButtonBackgroundPressedLinearGradientBrush(Rectangle rect)
        {
            if (_renderDropDownButtonBackgroundPressedLinearGradientBrushRectangle == rect && _renderDropDownButtonBackgroundPressedLinearGradientBrush != null)
                return;
            _renderDropDownButtonBackgroundPressedLinearGradientBrushRectangle = rect;
            LinearGradientMode linearLadientMode = LinearGradientMode.Vertical;
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Top:
                case AlignmentStyle.Topedge:
                case AlignmentStyle.Middle:
                    linearLadientMode = LinearGradientMode.Vertical;
                    break;
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    linearLadientMode = LinearGradientMode.Horizontal;
                    break;
            }
            _renderDropDownButtonBackgroundPressedLinearGradientBrush = new LinearGradientBrush(rect, Color.Black, Color.White, linearLadientMode)
            {
                InterpolationColors = _mainBackgroundColorBlend
            };
        }
        #endregion
        #region 创建OnRenderDropDownButtonBackground按下的图形路径
        /// <summary>
        /// Passes the alignment as well as the radius to CreatePath, as the bar item pressed path
        /// does.
        /// </summary>
        private void CreateRenderDropDownButtonBackgroundPressedPath(Rectangle rect)
        {
            if (_renderDropDownButtonBackgroundRectange == rect && _renderDropDownButtonBackgroundPressedPath != null)
                return;
            _renderDropDownButtonBackgroundRectange = rect;
            _renderDropDownButtonBackgroundPressedPath = CommonFunction.CreatePath(rect, Table.Style.Radius, Table.Style.Alignment);
        }
        #endregion
        #endregion
        #region 关于工具栏中SplitButton的绘制
        /// <summary>
        /// Clears both split-button halves' caches so the first paint builds them.
        /// </summary>
        private void InitializeRenderSplitButtonBackground()
        {
            _renderSplitButtonBackgroundSplitButtonPressedPath = null;
            _renderSplitButtonBackgroundSplitButtonRectangle = new Rectangle();
            _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush = null;
            _renderSplitButtonBackgroundSplitButtonSelectedPath = null;
            _renderSplitButtonBackgroundSplitDropDownButtonPressedPath = null;
            _renderSplitButtonBackgroundDropDownButtonRectangle = new Rectangle();
            _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush = null;
            _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath = null;
        }
        private void DisposeRenderSplitButtonBackground()
        {
            if (_renderSplitButtonBackgroundSplitButtonPressedPath != null)
            {
                _renderSplitButtonBackgroundSplitButtonPressedPath.Dispose();
            }
            if (_renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush != null)
            {
                _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush.Dispose();
            }
            if (_renderSplitButtonBackgroundSplitButtonSelectedPath != null)
            {
                _renderSplitButtonBackgroundSplitButtonSelectedPath.Dispose();
            }
            if (_renderSplitButtonBackgroundSplitDropDownButtonPressedPath != null)
            {
                _renderSplitButtonBackgroundSplitDropDownButtonPressedPath.Dispose();
            }
            if (_renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush != null)
            {
                _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush.Dispose();
            }
            if (_renderSplitButtonBackgroundSplitDropDownButtonSelectedPath != null)
            {
                _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath.Dispose();
            }
        }
        /// <summary>
        /// Paints the two halves of a split button independently. The button half follows
        /// ButtonPressed or ButtonSelected, and the drop-down half follows DropDownButtonPressed or
        /// DropDownButtonSelected, each with pressed taking precedence. Anything that is not a
        /// ToolStripSplitButton gets no background at all, since the method returns before the base
        /// renderer.
        /// </summary>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripSplitButton item = e.Item as ToolStripSplitButton;
            if (item == null)
            {
                return;
            }
            // Both rectangles lose one pixel of height so bottom outlines stay inside the item.
            Rectangle rectBtn = item.ButtonBounds;
            rectBtn.Height -= 1;
            Rectangle rectDDBtn = item.DropDownButtonBounds;
            rectDDBtn.Height -= 1;
            // Except for Left and Right alignment, the drop-down half moves 2 pixels left and
            // widens by 1. Bounds X=40, Width=11 become X=38, Width=12, so the left edge reaches
            // into the button half and the right edge moves from 51 to 50.
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    break;
                default:
                    rectDDBtn.X -= 2;
                    rectDDBtn.Width += 1;
                    break;
            }

            // The halves are handled only while the whole item is selected or pressed. Either half
            // may be drawn alone, or both in the same call.
            if (item.Selected || item.Pressed)
            {
                if (item.ButtonPressed)
                {
                    CreateRenderSplitButtonBackgroundSplitButtonPressedPath(rectBtn);
                    if (_mainBackgroundColorBlend != null)
                    {
                        CreateRenderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush(rectBtn);
                        if (_renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush != null && _renderSplitButtonBackgroundSplitButtonPressedPath != null)
                        {
                            e.Graphics.FillPath(_renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush, _renderSplitButtonBackgroundSplitButtonPressedPath);
                        }
                    }
                    if (_renderMenuBorderPen != null && _renderSplitButtonBackgroundSplitButtonPressedPath != null)
                    {
                        e.Graphics.DrawPath(_renderMenuBorderPen, _renderSplitButtonBackgroundSplitButtonPressedPath);
                    }
                }
                else if (item.ButtonSelected)
                {
                    CreateRenderSplitButtonBackgroundSplitButtonSelectedPath(rectBtn);
                    if (_renderMenuBorderPen != null && _renderSplitButtonBackgroundSplitButtonSelectedPath != null)
                    {
                        e.Graphics.DrawPath(_renderMenuBorderPen, _renderSplitButtonBackgroundSplitButtonSelectedPath);
                    }
                }
                if (item.DropDownButtonPressed)
                {
                    CreateRenderSplitButtonBackgroundSplitDropDownButtonPressedPath(rectDDBtn);
                    if (_mainBackgroundColorBlend != null)
                    {
                        CreateRenderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush(rectBtn);

                        if (_renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush != null && _renderSplitButtonBackgroundSplitDropDownButtonPressedPath != null)
                        {
                            e.Graphics.FillPath(_renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush, _renderSplitButtonBackgroundSplitDropDownButtonPressedPath);
                        }
                    }
                    if (_renderMenuBorderPen != null && _renderSplitButtonBackgroundSplitDropDownButtonPressedPath != null)
                    {
                        e.Graphics.DrawPath(_renderMenuBorderPen, _renderSplitButtonBackgroundSplitDropDownButtonPressedPath);
                    }
                }
                else if (item.DropDownButtonSelected)
                {
                    CreateRenderSplitButtonBackgroundSplitDropDownButtonSelectedPath(rectDDBtn);
                    if (_renderMenuBorderPen != null && _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath != null)
                    {
                        e.Graphics.DrawPath(_renderMenuBorderPen, _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath);
                    }
                }
                // Drawn after both halves, using the drop-down bounds as the item reports them
                // rather than the adjusted rectangle. OnRenderArrow replaces the red given here
                // with white.
                ToolStripArrowRenderEventArgs a = new ToolStripArrowRenderEventArgs(e.Graphics, item, item.DropDownButtonBounds, Color.Red, ArrowDirection.Down);
                OnRenderArrow(a);
            }
            else
            {
                // Unhighlighted split buttons get a transparent BackColor on the item, then the
                // base renderer.
                e.Item.BackColor = System.Drawing.Color.Transparent;
                base.OnRenderSplitButtonBackground(e);
            }
        }
        #region 创建OnRenderSplitButtonBackground_SplitDropDownButton被选中的图形路径
        /// <summary>
        /// Shares its rectangle field with the drop-down-half pressed path and records it before
        /// the inset. The inset is vertical only, one pixel at top and bottom.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitDropDownButtonSelectedPath(Rectangle rectDDBtn)
        {
            if (_renderSplitButtonBackgroundDropDownButtonRectangle == rectDDBtn && _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath != null)
                return;
            _renderSplitButtonBackgroundDropDownButtonRectangle = rectDDBtn;
            rectDDBtn.Inflate(0, -1);
            _renderSplitButtonBackgroundSplitDropDownButtonSelectedPath = CommonFunction.CreatePath(rectDDBtn, Table.Style.Radius);
        }
        #endregion
        #region 创建OnRenderSplitButtonBackground_SplitDropDownButton按下图形线性画刷
        /// <summary>
        /// Uses the same alignment-driven direction as the other pressed gradients, keyed on its
        /// own rectangle field.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush(Rectangle rectBtn)
        {
            if (_renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrushRectangle == rectBtn && _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush != null)
                return;
            _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrushRectangle = rectBtn;
            LinearGradientMode linearLadientMode = LinearGradientMode.Vertical;
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Top:
                case AlignmentStyle.Topedge:
                case AlignmentStyle.Middle:
                    linearLadientMode = LinearGradientMode.Vertical;
                    break;
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    linearLadientMode = LinearGradientMode.Horizontal;
                    break;
            }
            _renderSplitButtonBackgroundSplitDropDownButtonPressedLinearGradientBrush = new LinearGradientBrush(rectBtn, Color.Black, Color.White, linearLadientMode)
            {
                InterpolationColors = _mainBackgroundColorBlend
            };
        }
        #endregion
        #region 创建OnRenderSplitButtonBackground_SplitDropDownButton按下的图形路径
        /// <summary>
        /// Passes the alignment as well as the radius to CreatePath, like the other pressed paths
        /// shaped by alignment.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitDropDownButtonPressedPath(Rectangle rectDDBtn)
        {
            if (_renderSplitButtonBackgroundDropDownButtonRectangle == rectDDBtn && _renderSplitButtonBackgroundSplitDropDownButtonPressedPath != null)
                return;
            _renderSplitButtonBackgroundDropDownButtonRectangle = rectDDBtn;
            _renderSplitButtonBackgroundSplitDropDownButtonPressedPath = CommonFunction.CreatePath(rectDDBtn, Table.Style.Radius, Table.Style.Alignment);
        }
        #endregion
        #region 创建OnRenderSplitButtonBackground_SplitButton被选中的图形路径
        /// <summary>
        /// Shares its rectangle with the button-half pressed path. It is recorded before the
        /// one-pixel inset on every side.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitButtonSelectedPath(Rectangle rectBtn)
        {
            if (_renderSplitButtonBackgroundSplitButtonRectangle == rectBtn && _renderSplitButtonBackgroundSplitButtonSelectedPath != null)
                return;
            _renderSplitButtonBackgroundSplitButtonRectangle = rectBtn;
            rectBtn.Inflate(-1, -1);
            _renderSplitButtonBackgroundSplitButtonSelectedPath = CommonFunction.CreatePath(rectBtn, Table.Style.Radius);
        }
        #endregion
        #region 创建OnRenderSplitButtonBackground_SplitButton按下图形线性画刷
        /// <summary>
        /// Uses the same alignment-driven direction as the other pressed gradients, with its own
        /// cache rectangle.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush(Rectangle rectBtn)
        {
            if (_renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrushRectangle == rectBtn && _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush != null)
                return;
            _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrushRectangle = rectBtn;
            LinearGradientMode linearLadientMode = LinearGradientMode.Vertical;
            switch (Table.Style.Alignment)
            {
                case AlignmentStyle.Top:
                case AlignmentStyle.Topedge:
                case AlignmentStyle.Middle:
                    linearLadientMode = LinearGradientMode.Vertical;
                    break;
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    linearLadientMode = LinearGradientMode.Horizontal;
                    break;
            }
            _renderSplitButtonBackgroundSplitButtonPressedLinearGragiendBrush = new LinearGradientBrush(rectBtn, Color.Black, Color.White, linearLadientMode)
            {
                InterpolationColors = _mainBackgroundColorBlend
            };
        }
        #endregion
        #region 创建OnRenderSplitButtonBackground_SplitButton按下的图形路径
        /// <summary>
        /// Passes the alignment as well as the radius to CreatePath.
        /// </summary>
        private void CreateRenderSplitButtonBackgroundSplitButtonPressedPath(Rectangle rectBtn)
        {
            if (_renderSplitButtonBackgroundSplitButtonRectangle == rectBtn && _renderSplitButtonBackgroundSplitButtonPressedPath != null)
                return;
            _renderSplitButtonBackgroundSplitButtonRectangle = rectBtn;
            _renderSplitButtonBackgroundSplitButtonPressedPath = CommonFunction.CreatePath(rectBtn, Table.Style.Radius, Table.Style.Alignment);
        }
        #endregion
        #endregion

        #region 释放资源
        /// <summary>
        /// Releases the border pen and then each group's cached objects. Every step checks for
        /// null, so a renderer that never painted disposes only what the constructor created.
        /// </summary>
        public void Dispose()
        {
            if (_renderMenuBorderPen != null)
            {
                _renderMenuBorderPen.Dispose();
            }
            DisposeRenderToolStripBackground();
            DisposeRenderButtonBackground();
            DisposeRenderDropDownButtonBackground();
            DisposeRenderSplitButtonBackground();
        }
        #endregion

    }
}
