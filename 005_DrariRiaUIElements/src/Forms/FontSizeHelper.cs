/*
 * Maps a height to UI sizing: a font built from DefaultSetting.DefaultFont and enlarged in steps,
 * plus square image sizes for toolbars and menus, each picked by height thresholds. It also finds
 * the monitor that contains a point or a rectangle's center, falling back to the first screen. All
 * methods are static and share no state.
 */
using DrariRia.UIElements.UISetting;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrariRia.UIElements.Forms
{
    public class FontSizeHelper
    {
        /// <summary>
        /// 获取窗口字体
        /// </summary>
        /// <param name="size">窗口大小</param>
        /// <returns></returns>
        public static Font GetFormFont(Size size)
        {
            Font font;
            // Only Height is read and each bound is exclusive, so 1023 keeps the default size,
            // 1024 adds 1 point and 1600 adds 4.
            if (size.Height < 1024)
                font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size);
            else if (size.Height < 1280)
                font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size + 1);
            else if (size.Height < 1536)
                font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size + 2);
            else if (size.Height < 2048)
                font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size + 4);
            else
                font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size + 6);
            return font;
        }

        /// <summary>
        /// 获取工具条缩小比例
        /// </summary>
        /// <param name="screenSize">缩放比例尺寸（高度）</param>
        /// <returns></returns>
        public static Size GetToolBarImageScalingSize(Size screenSize)
        {
            Size size;
            // For example, a height of 1080 passes the first bound and gets 48x48, as does
            // anything up to 1535.
            if (screenSize.Height < 1024)
                size = new Size(32, 32);
            else if (screenSize.Height < 1536)
                size = new Size(48, 48);
            else if (screenSize.Height < 2048)
                size = new Size(64, 64);
            else
                size = new Size(80, 80);
            return size;
        }

        /// <summary>
        /// 获取菜单缩放比例
        /// </summary>
        /// <param name="size">缩放高度</param>
        /// <returns></returns>
        public static Size GetMenuImageScalingSize(Size size)
        {
            // Size is a struct, so reusing the parameter for the result leaves the caller's value
            // unchanged.
            if (size.Height < 1024)
                size = new Size(16, 16);
            else if (size.Height < 1536)
                size = new Size(24, 24);
            else if (size.Height < 2048)
                size = new Size(32, 32);
            else//窗口高度超出
                size = new Size(48, 48);
            return size;
        }

        /// <summary>
        /// 查询坐标点所在屏幕
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <returns></returns>
        public static Screen GetScreenFromPoint(int x, int y)
        {
            Screen[] screenList = Screen.AllScreens;
            // Bounds.Contains includes the left and top edges but not the right and bottom, so a
            // point on a shared border belongs to the screen to its right or below. The first
            // match in AllScreens order wins.
            foreach (Screen screen in screenList)
            {
                //当前坐标位于屏幕范围内
                if (screen.Bounds.Contains(new System.Drawing.Point(x, y)))
                {
                    return screen;
                }
            }
            // A point outside every screen falls back to the first entry of AllScreens.
            return screenList[0];
        }

        /// <summary>
        /// 查询矩形中心点所在屏幕
        /// </summary>
        /// <param name="rectangle">矩形范围坐标</param>
        /// <returns></returns>
        public static Screen GetScreenFromRectangle(System.Drawing.Rectangle rectangle)
        {
            // Integer division truncates, so Left 0 and Width 5 give a center x of 2.
            int x = rectangle.Left + rectangle.Width / 2;
            int y = rectangle.Top + rectangle.Height / 2;
            return GetScreenFromPoint(x, y);
        }
    }
}
