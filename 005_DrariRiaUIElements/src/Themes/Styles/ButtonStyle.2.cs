using System;
using System.Drawing;

namespace DrariRia.UIElements.Themes.Styles
{
    /// <summary>
    /// Same signature as System.EventHandler but a separate delegate type, so the two cannot be
    /// assigned to each other.
    /// </summary>
    public delegate void OnChanged(object sender, System.EventArgs e);

    /// <summary>
    /// 图片与文字的显示模式
    /// </summary>
    public enum ShowModlue
    {
        /// <summary>
        /// 图片显示
        /// </summary>
        Image,

        /// <summary>
        /// 文字显示
        /// </summary>
        Text,

        /// <summary>
        /// 文字图片同时显示
        /// </summary>
        ImageAndText,

        /// <summary>
        /// 默认begin-end:只显示图片和文字
        /// </summary>
        NULL
    }
}
