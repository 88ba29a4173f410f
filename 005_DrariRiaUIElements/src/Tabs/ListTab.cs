/*
 * Draws a tab header as a Label that fills the tab, over a Decorator that paints the tab with a
 * vertical linear gradient and a border open at the bottom. HighLight holds the selected state;
 * changing it reloads the theme back and fore colours. While the pointer is over the label, the
 * tab shows a hand cursor and the mouse-over text colour. RefreshForeColor uses that cursor to
 * tell hovering from not hovering. Text, Font, images and the tooltip are all stored on the label.
 * With Left or Right alignment, the label's Paint handler redraws the text turned sideways.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Colors;

namespace DrariRia.UIElements.Tabs
{
    public class ListTab : ColorTab
    {
        /// <summary>
        /// Starts true so that the base constructor's HighLight = false is a change and refreshes
        /// the colours; HighLight only refreshes them when the value actually changes.
        /// </summary>
        private bool _selected = true;
        private Decorator _dec;
        private Label _labelMain;
        #region Border控制姣

        private DrariRia.UIElements.Common.AlignmentStyle _alignment = UIElements.Common.AlignmentStyle.Top;

        /// <summary>
        /// f莱姣
        /// </summary>
        public DrariRia.UIElements.Common.AlignmentStyle Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
            }
        }

        #endregion

        public ListTab()
        {
            this.Alignment = DrariRia.UIElements.Common.AlignmentStyle.Top;
        }

        /// <summary>
        /// Text writes straight to _labelMain, so this works only because the label already exists
        /// when this constructor body runs.
        /// </summary>
        public ListTab(String text)
        {
            this.Text = text;
        }
 
        private ToolTip toolTip;

        /// <summary>
        /// Clicks land on the label, which covers the tab. Raising the tab's own Click makes a
        /// click on the text count as a click on the tab.
        /// </summary>
        private void _labelMain_Click(object sender, EventArgs e)
        {
            base.OnClick(e);
        }

        private void _labelMain_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            _labelMain.ForeColor = UITabListColors.MouseOverColor;
        }

        private void _labelMain_MouseLeave(object sender, EventArgs e)
        {
            // The cursor must be reset before RefreshForeColor runs. That method treats a hand
            // cursor as hovering and would otherwise keep the mouse-over colour.
            this.Cursor = Cursors.Default;
            RefreshForeColor();
        }

        protected override void InitailizeMainControl()
        {
            this.SuspendLayout();

            _labelMain = new Label();
            _labelMain.Click += new EventHandler(_labelMain_Click);
            _labelMain.MouseEnter += new EventHandler(_labelMain_MouseEnter);
            _labelMain.MouseLeave += new EventHandler(_labelMain_MouseLeave);

            _labelMain.ForeColor = Color.White;
            _labelMain.Dock = DockStyle.Fill;
            _labelMain.Font = this.Font;
            _labelMain.Paint += new PaintEventHandler(_labelMain_Paint);
            _labelMain.Padding = new System.Windows.Forms.Padding(10, 3, 3, 1);

            this.Controls.Add(_labelMain);

            // The decorator paints the tab itself, not the label. BottomTop with the Linear style
            // puts BeginColor at the bottom. _withoutBottom leaves the bottom border edge open.
            _dec = new Decorator();
            _dec._withoutBottom = true;
            _dec.BorderColor = Color.FromArgb(201, 201, 201);
            _dec.Align = ColorAlignment.BottomTop;
            _dec.Style = ColorStyle.Linear;
            _dec.DrawBorder = true;
            _dec.SetControl(this);
         
            toolTip = new ToolTip();
            this.ResumeLayout();
        }

        /// <summary>
        /// With Top or Bottom alignment the label draws its text normally, and this handler only
        /// adds a dark line on the left and a light line on the right. With Left or Right alignment
        /// it paints over the label with its back colour, draws lines at top and bottom, then moves
        /// the origin to the centre and rotates by 270 or 90 degrees. For an 80×24 label the origin
        /// moves to (40, 12). The text is then drawn centred on that point.
        /// </summary>
        private void _labelMain_Paint(object sender, PaintEventArgs e)
        {
            Label Text = sender as Label;
            if (Text != null)
            {
                switch (this.Alignment)
                {
                    case DrariRia.UIElements.Common.AlignmentStyle.Top:
                    case DrariRia.UIElements.Common.AlignmentStyle.Bottom:
                        e.Graphics.DrawLine(new Pen(UISplitterLineColors.SplitterLineDrakColor), new Point(Text.Left, Text.Top), new Point(Text.Left, Text.Bottom));
                        e.Graphics.DrawLine(new Pen(UISplitterLineColors.SplitterLineLightColor), new Point(Text.Right - 1, Text.Top), new Point(Text.Right - 1, Text.Bottom));
                        break;
                    case DrariRia.UIElements.Common.AlignmentStyle.Left:
                    case DrariRia.UIElements.Common.AlignmentStyle.Right:
                        e.Graphics.FillRectangle(new SolidBrush(Text.BackColor), Text.Left, Text.Top, Text.Width, Text.Height);
                        e.Graphics.DrawLine(new Pen(UISplitterLineColors.SplitterLineDrakColor), new Point(Text.Left, Text.Top), new Point(Text.Right, Text.Top));
                        e.Graphics.DrawLine(new Pen(UISplitterLineColors.SplitterLineLightColor), new Point(Text.Left, Text.Bottom - 1), new Point(Text.Right, Text.Bottom - 1));

                        Font font = Text.Font;
                        Size size = Text.Size;
                        e.Graphics.TranslateTransform(size.Width / 2, size.Height / 2);
                        if (this.Alignment == UIElements.Common.AlignmentStyle.Left)
                        {
                            e.Graphics.RotateTransform(270);
                        }
                        else
                        {
                            e.Graphics.RotateTransform(90);
                        }
                        // NoClip stops the rotated text from being clipped to a layout box.
                        // Drawing from a point has no box of its own.
                        StringFormat format = new StringFormat(StringFormatFlags.NoClip);
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(Text.Text, font, new SolidBrush(Text.ForeColor), 0, 0, format);
                        break;
                }
            }
        }

        protected override void InitializeBGColor()
        {
            RefreshBackColor();
        }

        /// <summary>
        /// Both gradient ends get the same colour, so the fill is in effect solid. The label fore
        /// colour set here comes from the tab colour factory, so a later RefreshForeColor can
        /// replace it.
        /// </summary>
        private void RefreshBackColor()
        {
            if (_selected)
            {
                _dec.BeginColor = UIColors.UITabControlColorsFactory.Instance.TabPageSelectedBackColor;
                _dec.EndColor = UIColors.UITabControlColorsFactory.Instance.TabPageSelectedBackColor;
                _labelMain.ForeColor = UIColors.UITabControlColorsFactory.Instance.TabPageSelectedForeColor;
            }
            else
            {
                _dec.BeginColor = UIColors.UITabControlColorsFactory.Instance.TabPageBackColor;
                _dec.EndColor = UIColors.UITabControlColorsFactory.Instance.TabPageBackColor;
                _labelMain.ForeColor = UIColors.UITabControlColorsFactory.Instance.TabPageForeColor;
            }
        }

        /// <summary>
        /// Fore colours come from UITabListColors here, not from the factory RefreshBackColor uses.
        /// Hovering takes priority over the selected state.
        /// </summary>
        private void RefreshForeColor()
        {
            if (this.Cursor == Cursors.Hand)
            {
                _labelMain.ForeColor = UITabListColors.MouseOverColor;
            }
            else if (_selected)
            {
                _labelMain.ForeColor = UITabListColors.ActiveTextColor;
            }
            else
            {
                _labelMain.ForeColor = UITabListColors.InactiveTextColor;
            }
        }

        /// <summary>
        /// Nothing happens unless the value changes. The back colours are refreshed before the fore
        /// colour, so RefreshForeColor has the last word on the label's text colour.
        /// </summary>
        internal override bool HighLight
        {
            get { return _selected; }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    this.RefreshBackColor();
                    this.RefreshForeColor();
                }
            }
        }

        /// <summary>
        /// The label's font is set before the base font, so the label follows every font change on
        /// the tab.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                _labelMain.Font = value;
                base.Font = value;
            }
        }

        /// <summary>
        /// The text is kept only on the label. base.Text is never written, so the control's own
        /// Text stays unchanged.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return _labelMain.Text;
            }
            set
            {

                _labelMain.Text = value;
            }
        }

        /// <summary>
        /// The tooltip is attached to the label because the label covers the whole tab and receives
        /// the mouse hover.
        /// </summary>
        [Browsable(true)]
        public string TipText
        {
            get
            {
                return toolTip.GetToolTip(_labelMain);
            }
            set
            {
                toolTip.SetToolTip(_labelMain, value);
            }
        }

        public override ImageList ImageList
        {
            get { return _labelMain.ImageList; }
            set { _labelMain.ImageList = value; }
        }

        public override int ImageIndex
        {
            get { return _labelMain.ImageIndex; }
            set { _labelMain.ImageIndex = value; }
        }

        public System.Drawing.Image Image
        {
            get { return _labelMain.Image; }
            set { _labelMain.Image = value; }
        }
    }
}
