/*
 * Shows each tab's content control inside an inner panel, _main, that fills panelMain. Inserting a
 * page adds its control and selects it. Selecting a page brings its control to the front and docks
 * it to fill. Removing a page drops its control and clears the selection if that page was
 * selected. The BackColor setter passes one colour to every panel, and the tab height follows the
 * font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DrariRia.UIElements.Themes.Colors;
using DrariRia.UIElements.Panels;

namespace DrariRia.UIElements.Tabs
{
    public class ListTabControl : ColorTabControl
    {
        /// <summary>
        /// Every page control is stacked in this panel. The one at the front of the z-order is the
        /// page shown.
        /// </summary>
        private readonly DrariRia.UIElements.Panels.Panel _main = new DrariRia.UIElements.Panels.Panel();

        public ListTabControl()
            : base()
        {
            // A fixed tab size of 24 by 80 with no offsets. Any font change later recalculates the
            // height.
            this._bottomOffset = 0;
            this._leftOffset = 0;
            this._tabHeight = 24;
            this._tabWidth = 80;

            this.panelTabMain.BringToFront();
            this.panelTabRight.SendToBack();
            this.FontChanged += new EventHandler(ListTabControl_FontChanged);
            this.Load += new EventHandler(ListTabControl_Load);
        }

        void ListTabControl_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // The theme colour is applied only at run time. Through the BackColor setter it
                // also overwrites _main.BackColor, including a colour given to the two-argument
                // constructor.
                this.BackColor = UITabControlColors.TabControlBackColor;
            }
        }

        void ListTabControl_FontChanged(object sender, EventArgs e)
        {
            // The font's line height plus 10, truncated: a height of 15.6 gives 25.
            this._tabHeight = (int)(this.Font.GetHeight() + 10);
        }

        /// <summary>
        /// this() runs first. The body then zeroes the margins and padding of every panel,
        /// collapses the bottom strip to height 0 and applies the given padding and colour to
        /// _main.
        /// </summary>
        public ListTabControl(Padding padding, Color color)
            : this()
        {
            this.panelMain.Margin = this.panelMain.Padding = this.panelTab.Margin = this.panelTab.Padding = this.panelTabBottom.Margin = this.panelTabBottom.Padding = this.panelTabLeft.Margin = this.panelTabLeft.Padding = this.panelTabMain.Margin = this.panelTabMain.Padding = this.panelTabRight.Margin = this.panelTabRight.Padding = new Padding(0);
            this.panelTabBottom.Height = 0;
            this.mainPanelBackColor = color;
            this.mainPanelPadding = padding;
            this._main.BackColor = this.mainPanelBackColor;
            this._main.Padding = this.mainPanelPadding;
        }
        #region 属性控制

        private Padding mainPanelPadding = new Padding(0);

        private Color mainPanelBackColor = Color.Transparent;

        private Color _backColor = UITabControlColors.TabControlBackColor;

        /// <summary>
        /// The base BackColor is never set. The getter returns the field, and the setter copies the
        /// value to each inner panel.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
                this.panelTabRight.BackColor = this._main.BackColor = this.panelTabMain.BackColor = this.panelTabLeft.BackColor = this.panelTabBottom.BackColor = this.panelTab.BackColor = this.panelMain.BackColor = _backColor;
            }
        }

        #endregion
        #region 方法

        #region 完成TabBar切換

        private delegate void SetCallback();

        private delegate void SetSelectControlCallBak(Control ctl);

        /// <summary>
        /// When called off ctl's thread, it re-runs on that thread unless the control is disposing.
        /// Any exception from Invoke is caught and ignored, so the page is then left unselected.
        /// </summary>
        private void SelectControl(Control ctl)
        {
            if (ctl.InvokeRequired && !ctl.Disposing)
            {
                try
                {
                    SetSelectControlCallBak cb = new SetSelectControlCallBak(SelectControl);
                    ctl.Invoke(cb, new object[] { ctl });
                }
                catch
                {

                }
            }
            else
            {
                ctl.BringToFront();
                ctl.Dock = DockStyle.Fill;
            }
        }

        #endregion
        #region 完成父类抽象Tab支持
        protected override void InitailizeTabControl()
        {
            this._main.Dock = DockStyle.Fill;

            this.panelMain.Controls.Add(this._main);
        }

        /// <summary>
        /// Acts only when ct's control is a child of _main. A tab whose control was never inserted
        /// is ignored.
        /// </summary>
        protected override void SelectPage(ColorTab ct)
        {
            if (ct == null)
            {
                return;
            }

            foreach (Control _temp in this._main.Controls)
            {
                if (ct.Control == _temp)
                {
                    SelectControl(_temp);
                    break;
                }
            }
        }

        /// <summary>
        /// A tab with no control is skipped. Otherwise the control is added and selected at once,
        /// so the newest page is shown on top.
        /// </summary>
        protected override void InsertPage(ColorTab ct)
        {
            if (ct == null)
            {
                return;
            }
            Control ctl = ct.Control;

            if (ctl == null)
            {
                return;
            }

            this._main.Controls.Add(ctl);

            SelectControl(ctl); 
        }

        /// <summary>
        /// The control is removed only if _main contains it. The selection is checked whether or
        /// not it was found.
        /// </summary>
        protected override void RemovePage(ColorTab ct)
        {
            if (ct == null)
            {
                return;
            }

            Control _ctrl = null;
            foreach (Control _temp in this._main.Controls)
            {
                if (ct.Control == _temp)
                {
                    _ctrl = _temp;
                    break;
                }
            }
            if (_ctrl != null)
            {
                this._main.Controls.Remove(_ctrl);
            }

            // The selected tab is cleared when it is the tab removed.
            if (this._selectedTab == ct)
            {
                this._selectedTab = null;
            }
        }
        #endregion

        /// <summary>
        /// All page controls are removed, but _selectedTab is left unchanged.
        /// </summary>
        protected override void ClearPage()
        {
            this._main.Controls.Clear();
        }

        #endregion
    }
}
