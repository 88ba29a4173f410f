/*
 * Gives a StatusStrip colours taken from a StatusBarStripStyle. The strip builds a
 * StatusBarStripProfessionalColorTable from the style and installs a renderer over it. The
 * renderer colours text and background one way for strips with no parent control. For strips
 * hosted in a control, it fills a rounded path with a vertical gradient or a solid colour. Docking
 * the strip writes the matching alignment back into the style, and StatusMessage carries a window
 * id, a signal and three strings.
 */
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Themes.VisualTree;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Signals;

namespace DrariRia.UIElements.StatusBars
{
    #region StatusBarStrip
    /// <summary>
    /// 状态栏渲染
    /// </summary>
    public  class StatusBarStripProfessionalRender : ToolStripProfessionalRenderer
    {
        StatusBarStripProfessionalColorTable Table;
        #region Constructor
        /// <summary>
        /// 构造渲染
        /// </summary>
        public StatusBarStripProfessionalRender(StatusBarStripProfessionalColorTable table):base(table)
        {
            // The derived table type is kept so the overrides can read its extra colours and
            // blend, which the base renderer does not expose.
            Table = table;
        }
        #endregion
        #region methods
        /// <summary>
        /// 渲染文本
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // An empty table colour leaves the text colour chosen by the base renderer unchanged.
            if (e.ToolStrip.Parent == null)
            {
                if (!Table.ItemForeColor.IsEmpty)
                    e.TextColor = Table.ItemForeColor;
            }
            else
            {
                if (!Table.MainForeColor.IsEmpty)
                    e.TextColor = Table.MainForeColor;
            }
            base.OnRenderItemText(e);

        }
        /// <summary>
        /// 渲染背景
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip.Parent == null)
            {
                using (SolidBrush brush = new SolidBrush(Table.ItemBackColor))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
            else
            {

                // The rectangle is one pixel smaller than the affected bounds, and the path used
                // for both fills is built from it.
                Rectangle rect = new Rectangle(0, 0, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
                GraphicsPath roundPath = null;
                roundPath = CommonFunction.CreatePath(rect, 2);
                ColorBlend blend = Table.CreateBackgroundColorBlend();
                if (blend != null)
                {
                    LinearGradientMode headerMode = LinearGradientMode.Vertical;
                    // The black and white end colours only satisfy the constructor; setting
                    // InterpolationColors replaces them with the table's blend.
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Black, Color.White, headerMode))
                    {
                        brush.InterpolationColors = blend;
                        e.Graphics.FillPath(brush, roundPath);
                    }
                }
                else
                {
                    // With no blend and an empty MainBackColor, nothing is painted here.
                    if (!Table.MainBackColor.IsEmpty)
                        using (SolidBrush brush = new SolidBrush(Table.MainBackColor))
                            e.Graphics.FillPath(brush, roundPath);
                }
                roundPath.Dispose();
            }
        }
        #endregion
    }
    /// <summary>
    /// 状态栏窗体
    /// </summary>
    public class StatusBarStrip:StatusStrip
    {
        StatusBarStripProfessionalRender render;
        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatusBarStrip()
            : base()
        {
            Initialize();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatusBarStrip(IStyle style):base()
        {
            Initialize(style);
        }
        #endregion

        #region Properties
        /// <summary>
        /// 获取或设置显示参数
        /// </summary>
        protected StatusBarStripStyle Style { get; set; }
        #endregion

        #region Initialize
        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void Initialize()
        {
            Initialize(StatusBarStripStyle.GetDefaultStyle());
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void Initialize(IStyle style)
        {
            // The exact runtime type name is compared, so a subclass of StatusBarStripStyle or any
            // other IStyle is ignored. In that case Style stays unset and the strip keeps its
            // existing renderer.
            if (style.GetType().ToString() != "DrariRia.UIElements.Themes.Styles.StatusBarStripStyle")
                return;
            Style = style as StatusBarStripStyle;

            StatusBarStripProfessionalColorTable table = new StatusBarStripProfessionalColorTable(Style);
            render = new StatusBarStripProfessionalRender(table);
            // Setting Renderer switches the strip from its built-in rendering to this custom
            // renderer.
            this.Renderer = render;

            this.Invalidate();
        }
        #endregion

        /// <summary>
        /// 当容器改变时
        /// </summary>
        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            // Style is null when Initialize rejected the style. Otherwise the dock is mirrored
            // into Style.Alignment, with Fill and None mapped to Top.
            if (Style != null)
            {
                switch (this.Dock)
                {
                    case DockStyle.Bottom:
                        Style.Alignment = AlignmentStyle.Bottom;
                        break;
                    case DockStyle.Left:
                        Style.Alignment = AlignmentStyle.Left;
                        break;
                    case DockStyle.Right:
                        Style.Alignment = AlignmentStyle.Right;
                        break;
                    case DockStyle.Top:
                    default:
                        Style.Alignment = AlignmentStyle.Top;
                        break;
                }

            }
        }
    }

    /// <summary>
    /// 系统提示消息
    /// </summary>
    public class StatusMessage
    {
        public StatusMessage()
        {
            // Defaults are id 0, Signal.Green and empty strings, so a fresh message's ToString
            // prints empty fields rather than nulls.
            WindowsID = 0;
            Signal = Signal.Green;
            MesssageString = "";
            ActiveString = "";
            DescriptionString = "";
        }
        public int WindowsID { get; set; }
        public Signal Signal { get; set; }
        public string ActiveString { get; set; }
        public string DescriptionString { get; set; }
        public string MesssageString { get; set; }

        public override string ToString()
        {
            return string.Format("StatusMessage: WindowsID:{0},Signal:{1},ActiveString:{2},Description:{3},Message:{4}",
                WindowsID,Signal,ActiveString,DescriptionString,MesssageString);
        }
    }
    #endregion
}
