/*
 * Draws an image-only toolbar button. The style it receives gets the toolbar back and border
 * colours and image mode, and both the image and the text rectangle cover the whole client area.
 */
using DrariRia.UIElements.Themes.Styles;
using System.Drawing;
using DrariRia.UIElements.Themes.Colors;

namespace DrariRia.UIElements.Buttons {
    public class ToolBarButton : Button {

        /// <summary>
        /// 工具栏按钮
        /// </summary>
        public ToolBarButton() { }

        /// <summary>
        /// 工具栏按钮
        /// </summary>
        public ToolBarButton(ButtonStyle style) : base(style) { }

        /// <summary>
        /// Uses the ImageButton style as its starting point.
        /// </summary>
        protected override void Initialize() {
            Initialize(ButtonStyle.GetButtonStyle(ButtonType.ImageButton));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="style">样式</param>
        protected override void Initialize(ButtonStyle style) {
            // The toolbar palette and Image mode are written into the passed style before it is
            // stored.
            style.BackColor = UIToolsBarColors.BackColor;
            style.BorderColor = UIToolsBarColors.BorderColor;
            style.ShowModle = ShowModlue.Image;
            SetStyle(style);
            base.Initialize(GetStyle());
        }

        /// <summary>
        /// The base layout is not called; both rectangles simply equal the client area.
        /// </summary>
        protected override void CalculateRectangle() {
            imageRectangle = ClientRectangle;
            textRectangle = ClientRectangle;
        }

    }
}
