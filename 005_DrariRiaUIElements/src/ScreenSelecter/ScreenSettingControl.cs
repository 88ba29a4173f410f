/*
 * Draws a scaled map of the monitor layout. The constructor reads Screen.AllScreens once and
 * computes the rectangle enclosing all of them. It fits that rectangle's aspect ratio into
 * panelScreens and places one ScreenItemPanel per screen at proportional coordinates. OnLayout
 * repeats the fit and placement from the same snapshot whenever the control lays out. A click
 * marks the clicked panel selected and the others unselected, then raises OnScreenClicked. A
 * double click raises OnScreenDoubleClicked; both events pass the panel's screen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrariRia.UIElements.ScreenSelecter
{
    /// <summary>
    /// 屏幕位置设置控件
    /// </summary>
    public partial class ScreenSettingControl : UserControl
    {
        /// <summary>
        /// 当前屏幕排列
        /// </summary>
        private Screen[] allScreens;

        /// <summary>
        /// 所有屏幕并起来的长方形
        /// </summary>
        private Rectangle _fullScreensRectangle;

        /// <summary>
        /// 当屏幕选中
        /// </summary>
        public event ScreenClickedHander OnScreenClicked;
        /// <summary>
        /// Shared by both events; the argument is the screen that the clicked panel represents.
        /// </summary>
        public delegate void ScreenClickedHander(Screen screen);

        /// <summary>
        /// 当屏幕双击
        /// </summary>
        public event ScreenClickedHander OnScreenDoubleClicked;

        /// <summary>
        /// 屏幕设定
        /// </summary>
        public ScreenSettingControl()
        {
            // Must run first, because CreateScreenPanel reads panelScreens.Bounds and adds
            // children to it.
            InitializeComponent();

            // Both the initial placement and OnLayout work from this one snapshot.
            allScreens = Screen.AllScreens;

            // Must precede CreateScreenPanel, which scales every screen against
            // _fullScreensRectangle.
            GetScreenRectangle();

            CreateScreenPanel();
        }

        /// <summary>
        /// 求得整个屏幕并起来的长方形
        /// </summary>
        private void GetScreenRectangle()
        {
            _fullScreensRectangle = new Rectangle();
            // The extremes start at 0 rather than at the first screen's edges, so the result
            // always contains the origin: a single screen at (1920,0,1920,1080) yields
            // (0,0,3840,1080).
            int minTop = 0;
            int minLeft = 0;
            int bottom = 0;
            int right = 0;
            for (int i = 0; i < allScreens.Length; i++)
            {
                Screen item = allScreens[i];
                if (minTop > item.Bounds.Top) { minTop = item.Bounds.Top; }
                if (minLeft > item.Bounds.Left) { minLeft = item.Bounds.Left; }
                if (bottom < item.Bounds.Bottom) { bottom = item.Bounds.Bottom; }
                if (right < item.Bounds.Right) { right = item.Bounds.Right; }
            }
            // Screens (0,0,1920,1080) and (-1280,0,1280,1024) give (-1280,0,3200,1080); an empty
            // screen array gives an all-zero rectangle.
            _fullScreensRectangle = new Rectangle(minLeft, minTop, right - minLeft, bottom - minTop);
        }

        /// <summary>
        /// 生成屏幕容器
        /// </summary>
        private void CreateScreenPanel()
        {
            Rectangle fitContentsRectangle = GetFitContentsRectangle(panelScreens.Bounds, _fullScreensRectangle);

            for (int i = 0; i < allScreens.Length; i++)
            {
                Screen item = allScreens[i];
                // Panels are numbered from 1 in the order of the screen array.
                ScreenItemPanel panel = new ScreenItemPanel(i + 1, item);

                Rectangle tmp = GetScreenBounds(fitContentsRectangle, _fullScreensRectangle, item.Bounds);

                panel.Bounds = tmp;
                panel.Click += new EventHandler(screenItemPanel_Click);
                panel.DoubleClick += new EventHandler(screenItemPanel_DoubleClick);

                this.panelScreens.Controls.Add(panel);
            }
        }

        /// <summary>
        /// 双击屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void screenItemPanel_DoubleClick(object sender, EventArgs e)
        {
            if (sender is ScreenItemPanel)
            {
                if (OnScreenDoubleClicked != null)
                {
                    Screen screen = ((ScreenItemPanel)sender).CurrentScreen;
                    OnScreenDoubleClicked(screen);
                }
            }
        }

        /// <summary>
        /// 单击屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void screenItemPanel_Click(object sender, EventArgs e)
        {
            if (sender is ScreenItemPanel)
            {
                ScreenItemPanel panel = (ScreenItemPanel)sender;
                // Clicking an already selected panel skips the reselection loop but still raises
                // OnScreenClicked below.
                if (!panel.IsSelected)
                {
                    foreach (Control item in panelScreens.Controls)
                    {
                        if (item is ScreenItemPanel)
                        {
                            ScreenItemPanel temp = (ScreenItemPanel)item;
                            if (temp == panel)
                            {
                                temp.IsSelected = true;
                            }
                            else
                            {
                                temp.IsSelected = false;
                            }
                        }
                    }
                }
                if (OnScreenClicked != null)
                {
                    Screen screen = panel.CurrentScreen;

                    OnScreenClicked(screen);
                }
            }
        }

        /// <summary>
        /// 获得屏幕边界
        /// </summary>
        /// <param name="fitContentsRectangle">适合的容器</param>
        /// <param name="fullScreensRectangle">屏幕并起来的长方形</param>
        /// <param name="currentScreenRectangle">当前屏幕边界</param>
        /// <returns></returns>
        private Rectangle GetScreenBounds(Rectangle fitContentsRectangle, Rectangle fullScreensRectangle, Rectangle currentScreenRectangle)
        {
           Rectangle tmp = new Rectangle();

            // With a zero-sized union there is no scale factor, so an empty rectangle is returned.
            if (fullScreensRectangle.Width == 0 || fullScreensRectangle.Height == 0)
            {
                return tmp;
            }
            // The screen's offset from the union origin is scaled by fit width over union width,
            // then shifted by the fit origin. With union X -1280, width 3200 and fit width 303, a
            // screen at X 0 maps to (int)(1280*0.0947)=121 plus fit X.
            tmp.X = (int)((currentScreenRectangle.X - fullScreensRectangle.X) * ((double)fitContentsRectangle.Width / fullScreensRectangle.Width)) + fitContentsRectangle.X;
            tmp.Y = (int)((currentScreenRectangle.Y - fullScreensRectangle.Y) * ((double)fitContentsRectangle.Height / fullScreensRectangle.Height)) + fitContentsRectangle.Y;
            // Each axis is scaled by its own factor and truncated, so adjacent screens can end up
            // with a one-pixel gap.
            tmp.Width = (int)(currentScreenRectangle.Width * ((double)fitContentsRectangle.Width / fullScreensRectangle.Width));
            tmp.Height = (int)(currentScreenRectangle.Height * ((double)fitContentsRectangle.Height / fullScreensRectangle.Height));

            return tmp;
        }

        /// <summary>
        /// Panels are repositioned on every layout pass, so they follow size changes of
        /// panelScreens, which fills the control.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            Rectangle fitContentsRectangle = GetFitContentsRectangle(panelScreens.Bounds, _fullScreensRectangle);

            foreach (Control item in this.panelScreens.Controls)
            {
                if (item is ScreenItemPanel)
                {
                    ScreenItemPanel panel = (ScreenItemPanel)item;
                    Rectangle tmp = GetScreenBounds(fitContentsRectangle, _fullScreensRectangle, panel.CurrentScreen.Bounds);

                    item.Bounds = tmp;
                }
            }
        }

        /// <summary>
        /// 计算适当大小矩形框
        /// </summary>
        /// <param name="containerRectangle"></param>
        /// <param name="objectRectangle"></param>
        /// <returns></returns>
        private Rectangle GetFitContentsRectangle(Rectangle containerRectangle, Rectangle objectRectangle)
        {
            Rectangle result = new Rectangle();

            if (containerRectangle.Height == 0 || containerRectangle.Width == 0 || objectRectangle.Width == 0 || objectRectangle.Height == 0)
            {
                // With any zero dimension there is no aspect ratio to keep, so the container is
                // used as is.
                return containerRectangle;
            }

            // If the container is relatively wider than the union, height is the limit and the
            // result is centred horizontally; otherwise width is the limit and it is centred
            // vertically. The returned X and Y ignore the container's own position, so they are in
            // panelScreens' client coordinates, the same space its child panels use.
            if ((decimal)containerRectangle.Width / containerRectangle.Height > (decimal)objectRectangle.Width / objectRectangle.Height)
            {
                result.Height = containerRectangle.Height;
                result.Width = (int)((decimal)objectRectangle.Width * (result.Height / (decimal)objectRectangle.Height));
                result.X = (containerRectangle.Width - result.Width) / 2;
                result.Y = 0;
            }
            else
            {
                // Only this branch subtracts 2. With a 305x213 container and a 3200x1080 union,
                // width is 303, height (int)(1080*303/3200)=102 and Y (213-102)/2=55.
                result.Width = containerRectangle.Width - 2;
                result.Height = (int)((decimal)objectRectangle.Height * (result.Width / (decimal)objectRectangle.Width));
                result.X = 0;
                result.Y = (containerRectangle.Height - result.Height) / 2;
            }
            return result;
        }
    }
}
