/*
 * Holds the look of one button, with colours, gradients, skin image names, offsets and state
 * flags, and turns the current state into what a painter needs. A caller sets Enabled, Clicked,
 * Pushed and Selected, then asks GetBackColor, GetForeColor, GetIcon, GetImage, GetButtonOffSet or
 * one of the brush factories. Each of these picks a value in the same order: disabled first, then
 * clicked or pushed, then selected, then normal. Images are loaded lazily by skin name and cached
 * in private fields. Missing state images are derived by recolouring the base image, and
 * ResetImage drops every cache. GetButtonStyle builds preset styles, and Merge overlays one style
 * onto another.
 */
using System;
using System.Xml.Serialization;

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using DrariRia.UIElements;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.UISetting;
using DrariRia.UIElements.Buttons;

namespace DrariRia.UIElements.Themes.Styles
{
    /// <summary>
    /// Style for a single button. Font, Size and ImageSize carry XmlIgnore, so XmlSerializer never
    /// writes them. The image properties are private, so only skin names describe images in
    /// serialized form.
    /// </summary>
    [Serializable]
    public class ButtonStyle : XMLConfigLibrary.ConfigItem, IStyle
    {
        public string Name { get; set; }

        public string DelegateOption { get; set; }

        /// <summary>
        /// Copies only the values set on the other style onto this one. Null strings and arrays,
        /// empty colours and sizes, a NULL ShowModle, a Radius of zero or less, and offsets of zero
        /// are skipped, so they can never clear a value here. Anything that is not a ButtonStyle
        /// is ignored.
        /// </summary>
        public void Merge(UIElements.Themes.Styles.IStyle style)
        {
            var buttonStyle = style as ButtonStyle;
            if (buttonStyle == null)
                return;

            if (buttonStyle.Name != null)
                this.Name = buttonStyle.Name;
            if (buttonStyle.DelegateOption != null)
                this.DelegateOption = buttonStyle.DelegateOption;

            if (buttonStyle.Text != null)
                this.Text = buttonStyle.Text;

            if (buttonStyle.Font != null)
                this.Font = buttonStyle.Font;
            if (!buttonStyle.Size.IsEmpty)
                this.Size = buttonStyle.Size;

            if (buttonStyle.tipText != null)
                this.tipText = buttonStyle.tipText;

            // The bools are always taken from the other style, because copying when they differ
            // gives the same result as copying them outright.
            if (buttonStyle.UseMnemonic != this.UseMnemonic)
                this.UseMnemonic = buttonStyle.UseMnemonic;


            if (!buttonStyle.BackColor.IsEmpty)
                this.BackColor = buttonStyle.BackColor;

            if (!buttonStyle.selectedBackColor.IsEmpty)
                this.selectedBackColor = buttonStyle.selectedBackColor;

            if (!buttonStyle.clickedBackColor.IsEmpty)
                this.clickedBackColor = buttonStyle.clickedBackColor;

            if (!buttonStyle.disabledBackColor.IsEmpty)
                this.disabledBackColor = buttonStyle.disabledBackColor;

            if (!buttonStyle.ForeColor.IsEmpty)
                this.ForeColor = buttonStyle.ForeColor;

            if (!buttonStyle.selectedForeColor.IsEmpty)
                this.selectedForeColor = buttonStyle.selectedForeColor;

            if (!buttonStyle.clickedForeColor.IsEmpty)
                this.clickedForeColor = buttonStyle.clickedForeColor;

            if (!buttonStyle.disabledForeColor.IsEmpty)
                this.disabledForeColor = buttonStyle.disabledForeColor;

            if (!buttonStyle.BorderColor.IsEmpty)
                this.BorderColor = buttonStyle.BorderColor;

            if (!buttonStyle.BorderColorDark.IsEmpty)
                this.BorderColorDark = buttonStyle.BorderColorDark;

            if (!buttonStyle.BorderColorLight.IsEmpty)
                this.BorderColorLight = buttonStyle.BorderColorLight;


            if (!buttonStyle.ImageSize.IsEmpty)
                this.ImageSize = buttonStyle.ImageSize;

            if (buttonStyle.IconSkinName != null)
                this.IconSkinName = buttonStyle.IconSkinName;
            if (buttonStyle.selectedIconSkinName != null)
                this.selectedIconSkinName = buttonStyle.selectedIconSkinName;
            if (buttonStyle.clickedIconSkinName != null)
                this.clickedIconSkinName = buttonStyle.clickedIconSkinName;
            if (buttonStyle.disabledIconSkinName != null)
                this.disabledIconSkinName = buttonStyle.disabledIconSkinName;
            if (buttonStyle.ImageSkinName != null)
                this.ImageSkinName = buttonStyle.ImageSkinName;
            if (buttonStyle.selectedImageSkinName != null)
                this.selectedImageSkinName = buttonStyle.selectedImageSkinName;
            if (buttonStyle.clickedImageSkinName != null)
                this.clickedImageSkinName = buttonStyle.clickedImageSkinName;
            if (buttonStyle.disabledImageSkinName != null)
                this.disabledImageSkinName = buttonStyle.disabledImageSkinName;

            if (!buttonStyle.MaskColor.IsEmpty)
                this.MaskColor = buttonStyle.MaskColor;

            if (buttonStyle.ShowModle != ShowModlue.NULL)
                this.ShowModle = buttonStyle.ShowModle;

            if (buttonStyle.Radius > 0)
                this.Radius = buttonStyle.Radius;

            if (buttonStyle.buttonSelectedOffSet != 0)
                this.buttonSelectedOffSet = buttonStyle.buttonSelectedOffSet;

            if (buttonStyle.buttonClickedOffSet != 0)
                this.buttonClickedOffSet = buttonStyle.buttonClickedOffSet;

            if (buttonStyle.linearGradientBackColor != null)
                this.linearGradientBackColor = buttonStyle.linearGradientBackColor;

            if (buttonStyle.linearGradientPosition != null)
                this.linearGradientPosition = buttonStyle.linearGradientPosition;

            if (buttonStyle.linearGradientSelectedBackColor != null)
                this.linearGradientSelectedBackColor = buttonStyle.linearGradientSelectedBackColor;

            if (buttonStyle.linearGradientSelectedPosition != null)
                this.linearGradientSelectedPosition = buttonStyle.linearGradientSelectedPosition;

            if (buttonStyle.linearGradientClickedBackColor != null)
                this.linearGradientClickedBackColor = buttonStyle.linearGradientClickedBackColor;

            if (buttonStyle.linearGradientClickedPosition != null)
                this.linearGradientClickedPosition = buttonStyle.linearGradientClickedPosition;

            if (buttonStyle.linearGradientDisabledBackColor != null)
                this.linearGradientDisabledBackColor = buttonStyle.linearGradientDisabledBackColor;

            if (buttonStyle.linearGradientDisabledPosition != null)
                this.linearGradientDisabledPosition = buttonStyle.linearGradientDisabledPosition;

            if (buttonStyle.pushedEnabled != this.pushedEnabled)
                this.pushedEnabled = buttonStyle.pushedEnabled;
        }

        /// <summary>
        /// A fresh style has every Color Empty, every array and string null, Radius and both
        /// offsets zero, and ShowModle NULL. These are the same values Merge treats as unset, so a
        /// new style merged onto another changes only what was assigned to it afterwards.
        /// </summary>
        public ButtonStyle()
        {
            this.Type = ButtonType.Default;
            ShowModle = ShowModlue.NULL;
        }

        /// <summary>
        /// 按钮类型
        /// </summary>
        public ButtonType Type { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        [XmlIgnore]
        public Font Font { get; set; }

        /// <summary>
        /// 按钮大小
        /// </summary>
        [XmlIgnore]
        public Size Size { get; set; }

        /// <summary>
        /// 工具提示信息
        /// </summary>
        public string tipText { get; set; }

        /// <summary>
        /// 按钮显示文本
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 自动助记符，即按钮正常外观上显示的文本中是否带一个下划线显示热键
        /// </summary>
        public bool UseMnemonic { get; set; }

        /// <summary>
        /// 按钮的选中，鼠标未点击
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 按钮的点击，鼠标未经过
        /// </summary>
        public bool Clicked { get; set; }

        /// <summary>
        /// 按钮可用状态
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 按钮按下状态
        /// </summary>
        public bool Pushed { get; set; }

        /// <summary>
        /// 当按钮按下状态是 是否启用，鼠标按下到状态切换是是否动，可以用来模拟开关按钮
        /// </summary>
        public bool pushedEnabled { get; set; }

        /// <summary>
        /// 按钮的背景颜色
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// 按钮的前景颜色
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// new Color() is Color.Empty. IsEmpty on this value marks the state colour as unset, and
        /// GetBackColor, GetForeColor and CreateImage all test for it.
        /// </summary>
        System.Drawing.Color selectedBackColor_ = new Color();
        /// <summary>
        /// 按钮的选中的背景颜色
        /// </summary>
        public Color selectedBackColor { get { return selectedBackColor_; } set { selectedBackColor_ = value; } }

        System.Drawing.Color clickedBackColor_ = new Color();
        /// <summary>
        /// 按钮的点击的背景颜色
        /// </summary>
        public Color clickedBackColor { get { return clickedBackColor_; } set { clickedBackColor_ = value; } }

        System.Drawing.Color disabledBackColor_ = new Color();
        /// <summary>
        /// 按钮的禁用状态的背景颜色
        /// </summary>
        public Color disabledBackColor { get { return disabledBackColor_; } set { disabledBackColor_ = value; } }

        System.Drawing.Color selectedForeColor_ = new Color();
        /// <summary>
        /// 按钮的选中时的前景颜色
        /// </summary>
        public Color selectedForeColor { get { return selectedForeColor_; } set { selectedForeColor_ = value; } }

        System.Drawing.Color clickedForeColor_ = new Color();
        /// <summary>
        /// 按钮的点击时的前景颜色
        /// </summary>
        public Color clickedForeColor { get { return clickedForeColor_; } set { clickedForeColor_ = value; } }

        System.Drawing.Color disabledForeColor_ = new Color();
        /// <summary>
        /// 按钮的禁用状态的前景颜色
        /// </summary>
        public Color disabledForeColor { get { return disabledForeColor_; } set { disabledForeColor_ = value; } }

        /// <summary>
        /// 按钮的边框颜色
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// 按钮的渐变边框颜色-长
        /// </summary>
        public Color BorderColorDark { get; set; }

        /// <summary>
        /// 按钮的渐变边框颜色-短
        /// </summary>
        public Color BorderColorLight { get; set; }

        /// <summary>
        /// 按钮的前景图片大小
        /// </summary>
        [XmlIgnore]
        public Size ImageSize { get; set; }

        /// <summary>
        /// Caches for the four background images. A null entry means either not yet loaded or not
        /// found, so the getters retry on every read until something non-null is stored.
        /// </summary>
        Image __image = null;
        Image __clickedImage = null;
        Image __disabledImage = null;
        Image __selectedImage = null;
        /// <summary>
        /// Clears all eight image and icon caches, so the next read loads again from the current
        /// skin names and derives again from the current colours. Merge, SetImage and SetIcon do
        /// not clear derived images that are already cached, so call this after changing skin
        /// names, MaskColor or state colours on a style that has already been drawn.
        /// </summary>
        public void ResetImage()
        {
            __image = null;
            __selectedImage = null;
            __clickedImage = null;
            __disabledImage = null;

            __icon = null;
            __clickedIcon = null;
            __selectedIcon = null;
            __disabledIcon = null;
        }

        Image __icon = null;
        [XmlIgnore]
        private Image Icon
        {
            get
            {
                if (__icon != null)
                    return __icon;

                // The lookup runs only when a name is set. If it yields null, nothing is cached
                // and the next read tries again.
                if (this.IconSkinName != null)
                    __icon = UIElements.Skin.SkinManager.GetSkinImage(IconSkinName);

                return __icon;

            }
            set { __icon = value; }
        }
        /// <summary>
        /// Cache for the selected icon. Once it is filled, later changes to Icon or
        /// selectedForeColor have no effect until ResetImage runs.
        /// </summary>
        Image __selectedIcon = null;

        [XmlIgnore]
        private Image selectedIcon
        {
            get
            {
                if (__selectedIcon != null)
                    return __selectedIcon;

                if (this.selectedIconSkinName != null)
                    __selectedIcon = UIElements.Skin.SkinManager.GetSkinImage(this.selectedIconSkinName);

                // With no skin for this state, the base Icon is recoloured so that MaskColor
                // pixels become selectedForeColor. If MaskColor or selectedForeColor is Empty,
                // CreateImage returns the base Icon itself, and that same object is cached here.
                if (__selectedIcon == null)
                    __selectedIcon = CreateImage(this.Icon, this.MaskColor, selectedForeColor);

                return __selectedIcon;

            }
            set { __selectedIcon = value; }
        }

        Image __clickedIcon = null;

        [XmlIgnore]
        private Image clickedIcon
        {
            get
            {
                if (__clickedIcon != null)
                    return __clickedIcon;

                if (this.clickedIconSkinName != null)
                    __clickedIcon = UIElements.Skin.SkinManager.GetSkinImage(this.clickedIconSkinName);

                // Falls back like selectedIcon, recolouring the base Icon with clickedForeColor
                // instead.
                if (__clickedIcon == null)
                    __clickedIcon = CreateImage(this.Icon, this.MaskColor, clickedForeColor);

                return __clickedIcon;

            }
            set { __clickedIcon = value; }
        }



        Image __disabledIcon = null;
        [XmlIgnore]
        private Image disabledIcon
        {
            get
            {
                if (__disabledIcon != null)
                    return __disabledIcon;

                if (this.disabledIconSkinName != null)
                    __disabledIcon = UIElements.Skin.SkinManager.GetSkinImage(this.disabledIconSkinName);

                // Falls back like selectedIcon, recolouring the base Icon with disabledForeColor
                // instead.
                if (__disabledIcon == null)
                    __disabledIcon = CreateImage(this.Icon, this.MaskColor, disabledForeColor);

                return __disabledIcon;

            }
            set { __disabledIcon = value; }
        }

        [XmlIgnore]
        private Image Image
        {
            get
            {
                if (__image != null)
                    return __image;

                // Same lazy pattern as Icon, for the background image named by ImageSkinName.
                if (this.ImageSkinName != null)
                    __image = UIElements.Skin.SkinManager.GetSkinImage(ImageSkinName);

                return __image;

            }
            set { __image = value; }
        }

        [XmlIgnore]
        private Image selectedImage
        {
            get
            {
                if (__selectedImage != null)
                    return __selectedImage;

                if (this.selectedImageSkinName != null)
                    __selectedImage = UIElements.Skin.SkinManager.GetSkinImage(this.selectedImageSkinName);

                // Derived images are recoloured with the back colours, unlike icons, which use the
                // fore colours. With MaskColor set and selectedBackColor Empty, the base image is
                // returned unchanged.
                if (__selectedImage == null)
                    __selectedImage = CreateImage(this.Image, this.MaskColor, selectedBackColor);

                return __selectedImage;

            }
            set { __selectedImage = value; }
        }

        [XmlIgnore]
        private Image clickedImage
        {
            get
            {
                if (__clickedImage != null)
                    return __clickedImage;

                if (this.clickedImageSkinName != null)
                    __clickedImage = UIElements.Skin.SkinManager.GetSkinImage(this.clickedImageSkinName);

                // Derived from the base Image with clickedBackColor, in the same way as
                // selectedImage.
                if (__clickedImage == null)
                    __clickedImage = CreateImage(this.Image, this.MaskColor, clickedBackColor);

                return __clickedImage;

            }
            set { __clickedImage = value; }
        }

        [XmlIgnore]
        private Image disabledImage
        {
            get
            {
                if (__disabledImage != null)
                    return __disabledImage;

                if (this.disabledImageSkinName != null)
                    __disabledImage = UIElements.Skin.SkinManager.GetSkinImage(this.disabledImageSkinName);

                // Derived from the base Image with disabledBackColor, in the same way as
                // selectedImage.
                if (__disabledImage == null)
                    __disabledImage = CreateImage(this.Image, this.MaskColor, disabledBackColor);

                return __disabledImage;

            }
            set { __disabledImage = value; }
        }

        /// <summary>
        /// Skin names resolved through SkinManager.GetSkinImage. A null name means no skin for that
        /// state, and the matching getter then derives an image from the base one.
        /// </summary>
        public string IconSkinName { get; set; }
        public string selectedIconSkinName { get; set; }
        public string clickedIconSkinName { get; set; }
        public string disabledIconSkinName { get; set; }


        public string ImageSkinName { get; set; }
        public string selectedImageSkinName { get; set; }
        public string clickedImageSkinName { get; set; }
        public string disabledImageSkinName { get; set; }

        /// <summary>
        /// The pixel colour replaced when state icons and images are derived. While it is Empty,
        /// derived images are the base image unchanged.
        /// </summary>
        public System.Drawing.Color MaskColor { get; set; }

        /// <summary>
        /// ShowModlue.NULL marks this as unset, which both the constructor and Merge rely on.
        /// </summary>
        public ShowModlue ShowModle { get; set; }

        /// <summary>
        /// Passed to CommonFunction.CreatePath by CreatePath.
        /// </summary>
        int radius_ = 0;
        /// <summary>
        /// imageMode 为FormButton的圆角
        /// </summary>
        public int Radius { get { return radius_; } set { radius_ = value; } }

        /// <summary>
        /// Returned by GetButtonOffSet while the button is selected and not clicked.
        /// </summary>
        int buttonSelectedOffSet_ = 0;
        /// <summary>
        /// 按钮选中时的偏移量，高度下降值
        /// </summary>
        public int buttonSelectedOffSet { get { return buttonSelectedOffSet_; } set { buttonSelectedOffSet_ = value; } }


        /// <summary>
        /// Returned by GetButtonOffSet while the button is clicked, even if it is also selected.
        /// </summary>
        int buttonClickedOffSet_ = 0;
        /// <summary>
        /// 按钮点击时的偏移量，高度下降值
        /// </summary>
        public int buttonClickedOffSet { get { return buttonClickedOffSet_; } set { buttonClickedOffSet_ = value; } }

        /// <summary>
        /// 渐变色的背景颜色
        /// </summary>
        public System.Drawing.Color[] linearGradientBackColor { get; set; }
        /// <summary>
        /// 渐变色的背景颜色的 位置
        /// </summary>
        public float[] linearGradientPosition { get; set; }

        /// <summary>
        /// 渐变色的背景颜色 选中
        /// </summary>
        public System.Drawing.Color[] linearGradientSelectedBackColor { get; set; }
        /// <summary>
        /// 渐变色的背景颜色的 选中的位置
        /// </summary>
        public float[] linearGradientSelectedPosition { get; set; }

        /// <summary>
        /// Used by CreateColorBlend only when the colour and position arrays are both non-null, the
        /// colours are not empty, and both have the same length. Otherwise the clicked state falls
        /// through to the selected and normal gradients.
        /// </summary>
        public System.Drawing.Color[] linearGradientClickedBackColor { get; set; }
        public float[] linearGradientClickedPosition { get; set; }

        /// <summary>
        /// Same pairing rule as the clicked arrays. When it fails, a disabled button falls through
        /// to the clicked, selected or normal gradient.
        /// </summary>
        public System.Drawing.Color[] linearGradientDisabledBackColor { get; set; }
        public float[] linearGradientDisabledPosition { get; set; }

        /// <summary>
        /// Direction written in terms of the Top alignment. GetLinearGradientMode rotates it for
        /// the other alignments.
        /// </summary>
        public System.Drawing.Drawing2D.LinearGradientMode LinearGradientMode { get; set; }

        /// <summary>
        /// Drives both the rotation of LinearGradientMode and the reversal of gradient colours and
        /// positions, so gradients keep their orientation relative to the side the button is
        /// aligned to.
        /// </summary>
        public AlignmentStyle Alignment { get; set; }

        /// <summary>
        /// Returns a new instance on each call, so callers may change the result freely. A type
        /// without its own case, including Default, gets the default style.
        /// </summary>
        public static ButtonStyle GetButtonStyle(ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Flat:
                    return CreateFlatButtonStyle();
                case ButtonType.System:
                    return CreateSystemButtonStyle();
                case ButtonType.FormButton:
                    return CreateFormButtonStyle();
                case ButtonType.ImageButton:
                    return CreateImageButtonStyle();
                default:
                    return CreateDefaultButtonStyle();
            }
        }

        /// <summary>
        /// Leaves Font null and MaskColor Empty. With MaskColor Empty, every derived state image
        /// and icon is the base image.
        /// </summary>
        private static ButtonStyle CreateDefaultButtonStyle()
        {
            return new ButtonStyle
            {
                Type = ButtonType.Default,
                Text = "Button",
                Size = new Size(80, 40),
                ImageSize = new System.Drawing.Size(48, 48),

                BackColor = Colors.UIDefaultButtonColors.BackColor,
                selectedBackColor = Colors.UIDefaultButtonColors.SelectedBackColor,
                clickedBackColor = Colors.UIDefaultButtonColors.ClickedBackColor,
                disabledBackColor = Colors.UIDefaultButtonColors.DisabledBackColor,
                ForeColor = Colors.UIDefaultButtonColors.ForeColor,
                selectedForeColor = Colors.UIDefaultButtonColors.SelectedForeColor,
                clickedForeColor = Colors.UIDefaultButtonColors.ClickedForeColor,
                disabledForeColor = Colors.UIDefaultButtonColors.DisabledForeColor,
                BorderColor = Colors.UIDefaultButtonColors.BorderColor,
                BorderColorLight = Colors.UIDefaultButtonColors.BorderColorLight,
                BorderColorDark = Colors.UIDefaultButtonColors.BorderColorDark,

                Image = null,
                Icon = null,
                selectedImage = null,
                clickedImage = null,
                disabledImage = null,
                ShowModle = ShowModlue.ImageAndText,
                buttonClickedOffSet = 1,
                buttonSelectedOffSet = 0,

                Enabled = true,
                UseMnemonic = true,

                pushedEnabled = false,
                Alignment = AlignmentStyle.Top,
            };
        }

        /// <summary>
        /// Sets only a selected gradient, so CreateColorBlend yields a blend only while the button
        /// is selected. In every other state the background is solid BackColor, because no state
        /// back colours are set.
        /// </summary>
        private static ButtonStyle CreateFlatButtonStyle()
        {
            var style = new ButtonStyle();

            style.Radius = 3;
            style.Type = ButtonType.Flat;
            // Builds a new Font from the parts of DefaultSetting.DefaultFont, so this style never
            // holds the shared font object itself.
            style.Font = new Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size, DefaultSetting.DefaultFont.Style);

            style.Text = "Flat";
            style.Size = new System.Drawing.Size(60, 60);
            style.ImageSize = new System.Drawing.Size(48, 48);
            style.Image = null;
            style.Icon = null;
            style.selectedImage = null;
            style.clickedImage = null;
            style.disabledImage = null;
            style.ShowModle = ShowModlue.Image;
            style.buttonClickedOffSet = 1;
            style.buttonSelectedOffSet = 0;
            style.Enabled = true;
            style.UseMnemonic = true;

            style.pushedEnabled = false;


            style.Alignment = AlignmentStyle.Top;


            // Fixed RGB values rather than a palette entry.
            style.BackColor = System.Drawing.Color.FromArgb(63, 94, 125);
            style.BorderColor = System.Drawing.Color.FromArgb(103, 151, 200);



            style.ForeColor = Colors.UIFlatButtonColors.ForeColor;
            style.selectedForeColor = Colors.UIFlatButtonColors.SelectedForeColor;
            style.clickedForeColor = Colors.UIFlatButtonColors.ClickedForeColor;
            style.disabledForeColor = Colors.UIFlatButtonColors.DisabledForeColor;

            style.linearGradientSelectedBackColor = Colors.UIFlatButtonColors.LinearGradientSelectedBackColor;
            style.linearGradientSelectedPosition = new float[] { 0f, 0.5f, 1f };
            style.LinearGradientMode = LinearGradientMode.Vertical;

            return style;
        }

        /// <summary>
        /// Normal, selected and clicked gradients are all set with three stops each. The disabled
        /// state has no gradient and relies on disabledBackColor through the solid-brush fallback,
        /// unless Clicked, Pushed or Selected also holds, since CreateColorBlend then falls through
        /// to those gradients. MaskColor is set, so state icons are recoloured.
        /// </summary>
        private static ButtonStyle CreateSystemButtonStyle()
        {
            var style = new ButtonStyle();
            style.Type = ButtonType.System;
            style.Text = "System";
            style.Size = new System.Drawing.Size(100, 30);
            style.Radius = 2;
            style.BackColor = Colors.UISystemButtonColors.BackColor;

            style.linearGradientBackColor = Colors.UISystemButtonColors.LinearGradientBackColor;
            style.linearGradientPosition = new float[] { 0f, 0.5f, 1f };
            style.linearGradientSelectedBackColor = Colors.UISystemButtonColors.LinearGradientSelectedBackColor;
            style.linearGradientSelectedPosition = new float[] { 0f, 0.5f, 1f };
            style.linearGradientClickedBackColor = Colors.UISystemButtonColors.LinearGradientClickedBackColor;
            style.linearGradientClickedPosition = new float[] { 0f, 0.5f, 1f };

            style.LinearGradientMode = LinearGradientMode.Vertical;

            style.disabledBackColor = Colors.UISystemButtonColors.DisabledBackColor;

            style.ForeColor = Colors.UISystemButtonColors.ForeColor;
            style.selectedForeColor = Colors.UISystemButtonColors.SelectedForeColor;
            style.clickedForeColor = Colors.UISystemButtonColors.ClickedForeColor;
            style.disabledForeColor = Colors.UISystemButtonColors.DisabledForeColor;
            style.BorderColor = Colors.UISystemButtonColors.BorderColor;
            style.BorderColorLight = Colors.UISystemButtonColors.BorderColorLight;
            style.BorderColorDark = Colors.UISystemButtonColors.BorderColorDark;

            style.Image = null;
            style.Icon = null;
            style.selectedImage = null;
            style.clickedImage = null;
            style.disabledImage = null;
            style.MaskColor = Colors.UISystemButtonColors.MaskColor;
            style.ShowModle = ShowModlue.Text;
            style.buttonClickedOffSet = 1;
            style.buttonSelectedOffSet = 0;

            style.Enabled = true;
            style.UseMnemonic = true;

            style.pushedEnabled = false;


            style.Alignment = AlignmentStyle.Top;
            return style;
        }

        /// <summary>
        /// A bold font two points larger than the default. It lowers by one pixel on hover rather
        /// than on click, and pushedEnabled is true.
        /// </summary>
        private static ButtonStyle CreateFormButtonStyle()
        {

            var style = new ButtonStyle();
            style.Type = ButtonType.FormButton;
            style.Text = "Form Button";
            style.Size = new System.Drawing.Size(100, 50);
            style.Font = new System.Drawing.Font(DefaultSetting.DefaultFont.FontFamily, DefaultSetting.DefaultFont.Size + 2, DefaultSetting.DefaultFont.Style | FontStyle.Bold);
            style.Radius = 4;
            #region
            style.BackColor = Colors.UIFormButtonColors.BackColor;

            style.linearGradientBackColor = Colors.UIFormButtonColors.LinearGradientBackColor;
            style.linearGradientPosition = new float[] { 0f, 1f };

            style.linearGradientSelectedBackColor = Colors.UIFormButtonColors.LinearGradientSelectedBackColor;
            // Stops at 0.5 and 0.51 put two colours almost on top of each other, so the blend
            // changes abruptly at the middle of the button instead of fading.
            style.linearGradientSelectedPosition = new float[] { 0f, 0.5f, 0.51f, 1f };
            style.linearGradientClickedBackColor = Colors.UIFormButtonColors.LinearGradientClickedBackColor;
            style.linearGradientClickedPosition = new float[] { 0f, 0.5f, 0.51f, 1f };

            style.LinearGradientMode = LinearGradientMode.Vertical;

            style.disabledBackColor = Colors.UIFormButtonColors.DisabledBackColor;

            style.ForeColor = Colors.UIFormButtonColors.ForeColor;
            style.selectedForeColor = Colors.UIFormButtonColors.SelectedForeColor;
            style.clickedForeColor = Colors.UIFormButtonColors.ClickedForeColor;
            style.disabledForeColor = Colors.UIFormButtonColors.DisabledForeColor;
            style.BorderColor = Colors.UIFormButtonColors.BorderColor;

            style.Image = null;
            style.Icon = null;
            style.selectedImage = null;
            style.clickedImage = null;
            style.disabledImage = null;
            style.MaskColor = Colors.UIFormButtonColors.MaskColor;
            style.ShowModle = ShowModlue.Text;

            style.buttonClickedOffSet = 0;
            style.buttonSelectedOffSet = 1;

            style.Enabled = true;
            style.UseMnemonic = true;

            style.pushedEnabled = true;


            style.Alignment = AlignmentStyle.Top;
            #endregion
            return style;
        }

        /// <summary>
        /// Radius 0 and no state back colours, so the background stays solid BackColor unless Merge
        /// adds gradients. Both offsets are 0, so GetButtonOffSet always returns 0.
        /// </summary>
        private static ButtonStyle CreateImageButtonStyle()
        {
            return new ButtonStyle
            {
                Type = ButtonType.ImageButton,
                Text = "Image Button",
                Size = new Size(64, 64),
                ImageSize = new System.Drawing.Size(64, 64),
                Radius = 0,

                BackColor = Colors.UIImageButtonColors.BackColor,
                ForeColor = Colors.UIImageButtonColors.ForeColor,
                selectedForeColor = Colors.UIImageButtonColors.SelectedForeColor,
                clickedForeColor = Colors.UIImageButtonColors.ClickedForeColor,
                disabledForeColor = Colors.UIImageButtonColors.DisabledForeColor,

                Image = null,
                selectedImage = null,
                clickedImage = null,
                disabledImage = null,

                Icon = null,
                selectedIcon = null,
                clickedIcon = null,
                disabledIcon = null,

                ShowModle = ShowModlue.ImageAndText,
                buttonClickedOffSet = 0,
                buttonSelectedOffSet = 0,

                Enabled = true,
                UseMnemonic = true,

                pushedEnabled = true,
                Alignment = AlignmentStyle.Top,
            };
        }

        /// <summary>
        /// Replaces only the base image cache. State images already derived from the old image stay
        /// cached until ResetImage runs.
        /// </summary>
        public void SetImage(System.Drawing.Image image)
        {
            Image = image;
        }

        /// <summary>
        /// Replaces only the base icon cache. State icons already derived from the old icon stay
        /// cached until ResetImage runs.
        /// </summary>
        public void SetIcon(System.Drawing.Image icon)
        {
            Icon = icon;
        }

        /// <summary>
        /// A disabled button never moves, and clicked takes priority over selected. Pushed is not
        /// consulted here. Example for the default style: Clicked and Selected both true gives
        /// buttonClickedOffSet, which is 1.
        /// </summary>
        public int GetButtonOffSet()
        {
            if (!Enabled)
                return 0;

            if (Clicked)
                return buttonClickedOffSet;

            if (Selected)
                return buttonSelectedOffSet;

            return 0;
        }

        /// <summary>
        /// Pushed shares the clicked icon, so a latched toggle stays drawn as clicked. The state
        /// getters fall back to the base icon through CreateImage, so the result is null only when
        /// no base icon is available.
        /// </summary>
        public Image GetIcon()
        {
            if (!Enabled)
                return disabledIcon;

            if (Clicked || Pushed)
                return clickedIcon;

            if (Selected)
                return selectedIcon;

            return Icon;
        }

        /// <summary>
        /// Same precedence as GetIcon, for the background image.
        /// </summary>
        public Image GetImage()
        {
            if (!Enabled)
                return disabledImage;

            if (Clicked || Pushed)
                return clickedImage;

            if (Selected)
                return selectedImage;

            return Image;
        }

        /// <summary>
        /// Returns a new Bitmap and leaves the source untouched, unless it returns early. A null
        /// image gives null, and an Empty mask or replacement colour gives the source image itself.
        /// </summary>
        private static Image CreateImage(Image image, Color maskColor, Color newColor)
        {
            if (image == null)
                return null;

            if (maskColor.IsEmpty || newColor.IsEmpty)
                return image;

            Bitmap backImage = new Bitmap(image);

            // Visits every pixel with GetPixel and SetPixel, so the cost grows with width times
            // height. This is why the results are cached by the state getters.
            for (int i = 0; i < image.Width; i++)
            {
                for (int j = 0; j < image.Height; j++)
                {
                    Color color = backImage.GetPixel(i, j);
                    // A pixel is replaced only when it equals maskColor under Color == and its
                    // blue channel is above zero. A mask whose blue component is 0 therefore never
                    // matches. Example: with mask (255, 0, 255), only pixels of exactly that
                    // colour become newColor.
                    if (Color.Empty != color && color.B > 0 && color == maskColor)
                        backImage.SetPixel(i, j, newColor);
                }
            }

            return backImage;
        }

        /// <summary>
        /// Each state colour is used only when it is set. A disabled button with an Empty
        /// disabledBackColor falls through to the clicked or pushed test, then the selected test,
        /// and finally BackColor.
        /// </summary>
        public Color GetBackColor()
        {
            if (!Enabled)
            {
                if (!disabledBackColor.IsEmpty)
                    return disabledBackColor;
            }

            if (Clicked || Pushed)
            {
                if (!clickedBackColor.IsEmpty)
                    return clickedBackColor;
            }

            if (Selected)
            {
                if (!selectedBackColor.IsEmpty)
                    return selectedBackColor;
            }

            return BackColor;
        }

        /// <summary>
        /// Same fall-through as GetBackColor, using the fore colours.
        /// </summary>
        public Color GetForeColor()
        {
            if (!Enabled)
            {
                if (!disabledForeColor.IsEmpty)
                    return disabledForeColor;
            }

            if (Clicked || Pushed)
            {
                if (!clickedForeColor.IsEmpty)
                    return clickedForeColor;
            }

            if (Selected)
            {
                if (!selectedForeColor.IsEmpty)
                    return selectedForeColor;
            }

            return ForeColor;
        }

        /// <summary>
        /// A solid brush in the current state's back colour. It also serves as the fallback for
        /// both gradient brush methods.
        /// </summary>
        public System.Drawing.Brush CreateBackgroundBrush()
        {
            return new SolidBrush(GetBackColor());
        }

        /// <summary>
        /// Always BorderColor, whatever the state.
        /// </summary>
        public System.Drawing.Brush CreateBorderBrush()
        {
            return new SolidBrush(BorderColor);
        }

        /// <summary>
        /// A diagonal gradient is built only when both BorderColorLight and BorderColorDark are
        /// set. Clicked or pushed runs dark to light, and selected runs light to dark. When one
        /// colour is missing, a clicked button falls on to the selected test and then to solid
        /// BorderColor.
        /// </summary>
        public System.Drawing.Brush CreateBorderBrush(Rectangle rectange)
        {
            try
            {
                if (!Enabled)
                    return new SolidBrush(BorderColor);

                if (Clicked || Pushed)
                {

                    if (!BorderColorLight.IsEmpty)
                    {
                        if (!BorderColorDark.IsEmpty)
                            return new LinearGradientBrush(rectange, this.BorderColorDark,
                                this.BorderColorLight, LinearGradientMode.ForwardDiagonal);


                    }
                }

                if (Selected)
                {
                    if (!BorderColorLight.IsEmpty)
                    {
                        if (!BorderColorDark.IsEmpty)
                            return new LinearGradientBrush(rectange, this.BorderColorLight,
                                this.BorderColorDark, LinearGradientMode.ForwardDiagonal);
                    }
                }
                return new SolidBrush(BorderColor);
            }
            catch
            {
                // LinearGradientBrush throws for a rectangle with zero width or height, for
                // example. The catch then hands back a solid background brush rather than a border
                // brush.
                return CreateBackgroundBrush();
            }
        }

        /// <summary>
        /// Bottom swaps the two diagonals. Left and Right swap Horizontal and Vertical. Top, and
        /// any other alignment, keeps the mode as set.
        /// </summary>
        public LinearGradientMode GetLinearGradientMode()
        {
            switch (Alignment)
            {
                case AlignmentStyle.Bottom:
                    switch (LinearGradientMode)
                    {
                        case LinearGradientMode.ForwardDiagonal:
                            return LinearGradientMode.BackwardDiagonal;
                        case LinearGradientMode.BackwardDiagonal:
                            return LinearGradientMode.ForwardDiagonal;
                        default:
                            return LinearGradientMode;
                    }
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    switch (LinearGradientMode)
                    {
                        case LinearGradientMode.Horizontal:
                            return LinearGradientMode.Vertical;
                        case LinearGradientMode.Vertical:
                            return LinearGradientMode.Horizontal;
                        default:
                            return LinearGradientMode;
                    }
                default:
                    return LinearGradientMode;
            }
        }

        /// <summary>
        /// Uses a gradient only when CreateColorBlend finds a valid pair of arrays for the current
        /// state. Otherwise it returns the solid brush from GetBackColor.
        /// </summary>
        public System.Drawing.Brush CreateBackgroundBrush(Rectangle rectange)
        {
            try
            {
                var colorBlend = CreateColorBlend();
                if (colorBlend == null)
                    return CreateBackgroundBrush();
                // Black and White only satisfy the constructor. Setting InterpolationColors
                // replaces them with the blend's colours.
                LinearGradientBrush brush = new LinearGradientBrush(rectange, System.Drawing.Color.Black,
                    System.Drawing.Color.White, GetLinearGradientMode())
                {
                    InterpolationColors = colorBlend
                };

                return brush;

            }
            catch
            {
                return CreateBackgroundBrush();
            }
        }

        /// <summary>
        /// Returns the array as given for Top and Left alignment, and a reversed copy for Bottom
        /// and Right. The reversal matches GetlinearGradientPosition, so each colour stays paired
        /// with its mirrored stop.
        /// </summary>
        private Color[] GetlinearGradientBackColor(Color[] colors)
        {
            switch (Alignment)
            {
                case AlignmentStyle.Bottom:
                case AlignmentStyle.Right:
                    var backColor = new Color[colors.Length];
                    for (int i = 0; i < colors.Length; i++)
                        backColor.SetValue(colors[i], colors.Length - i - 1);
                    return backColor;
                default:
                    return colors;
            }
        }

        /// <summary>
        /// For Bottom and Right, each stop p moves to the mirrored index and becomes 1 - p, which
        /// keeps the stops ascending. Example: {0, 0.5, 0.51, 1} becomes {0, 0.49, 0.5, 1}. Other
        /// alignments return the array itself.
        /// </summary>
        private float[] GetlinearGradientPosition(float[] positions)
        {
            switch (Alignment)
            {
                case AlignmentStyle.Bottom:
                case AlignmentStyle.Right:
                    var setPosition = new float[positions.Length];
                    for (int i = 0; i < positions.Length; i++)
                        setPosition.SetValue(1 - positions[i], positions.Length - i - 1);
                    return setPosition;
                default:
                    return positions;
            }
        }

        /// <summary>
        /// Picks one gradient by state, in order: disabled, then clicked or pushed, then selected,
        /// then normal. A state is used only when its arrays pass the pairing check, and otherwise
        /// the next state is tried. The returned ColorBlend holds the alignment-adjusted arrays.
        /// </summary>
        private ColorBlend CreateColorBlend()
        {
            if (!Enabled)
            {
                if (linearGradientDisabledBackColor != null && linearGradientDisabledPosition != null &&
                    linearGradientDisabledBackColor.Length > 0 && linearGradientDisabledBackColor.Length == linearGradientDisabledPosition.Length)
                {
                    return new ColorBlend(linearGradientDisabledBackColor.Length)
                    {
                        Colors = GetlinearGradientBackColor(linearGradientDisabledBackColor),
                        Positions = GetlinearGradientPosition(linearGradientDisabledPosition)
                    };
                }
            }
            if (Clicked || Pushed)
            {
                if (linearGradientClickedBackColor != null && linearGradientClickedPosition != null &&
                    linearGradientClickedBackColor.Length > 0 && linearGradientClickedBackColor.Length == linearGradientClickedPosition.Length)
                {
                    return new ColorBlend(linearGradientClickedBackColor.Length)
                    {
                        Colors = GetlinearGradientBackColor(linearGradientClickedBackColor),
                        Positions = GetlinearGradientPosition(linearGradientClickedPosition)
                    };
                }
            }
            if (Selected)
            {
                if (linearGradientSelectedBackColor != null && linearGradientSelectedPosition != null &&
                    linearGradientSelectedBackColor.Length > 0 && linearGradientSelectedBackColor.Length == linearGradientSelectedPosition.Length)
                {
                    return new ColorBlend(linearGradientSelectedBackColor.Length)
                    {
                        Colors = GetlinearGradientBackColor(linearGradientSelectedBackColor),
                        Positions = GetlinearGradientPosition(linearGradientSelectedPosition)
                    };
                }
            }
            if (linearGradientBackColor != null && linearGradientPosition != null &&
                linearGradientBackColor.Length > 0 && linearGradientBackColor.Length == linearGradientPosition.Length)
            {
                return new ColorBlend(linearGradientBackColor.Length)
                {
                    Colors = GetlinearGradientBackColor(linearGradientBackColor),
                    Positions = GetlinearGradientPosition(linearGradientPosition)
                };
            }
            // No state had a valid colour and position pair. Null tells CreateBackgroundBrush to
            // use a solid brush instead.
            return null;
        }

        /// <summary>
        /// The outline depends only on the rectangle and Radius, and every other style value is
        /// ignored here.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath CreatePath(Rectangle rectangle)
        {
            return CommonFunction.CreatePath(rectangle, Radius);
        }
    }


}
