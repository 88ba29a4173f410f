using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrariRia.UIElements.Forms
{
    /// <summary>
    /// Contract for a child window hosted as a page. A Form implementer already matches Name, Show,
    /// Hide and Activate. Dispose here returns bool while Component.Dispose returns void, so it
    /// needs an explicit implementation or a hiding member. The interface does not extend
    /// IDisposable, so a using statement cannot call it.
    /// </summary>
    public interface IchildForm
    {
        /// <summary>
        /// 子窗口的唯一码，用于Page的PageTag
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 子窗口的显示名称（如果引出了此功能的窗口,不需设置）
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// 控件的Icon
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// 控件的Image
        /// </summary>
        Image Image { get; }

        /// <summary>
        /// 控件的已选Image
        /// </summary>
        Image SelectedImage { get; }

        /// <summary>
        /// 获取Control
        /// </summary>
        /// <param name="args">传入参数类型和数目不定,使用时需自行转化</param>
        /// <returns>返还control</returns>
        Control GetControl(Object args);

        /// <summary>
        /// 显示窗口时调用
        /// </summary>
        void Show();

        /// <summary>
        /// 隐藏窗口时调用
        /// </summary>
        void Hide();

        /// <summary>
        /// 鼠标进入窗口时调用
        /// </summary>
        void Enter();

        /// <summary>
        /// 鼠标离开窗口范围时调用
        /// </summary>
        void Leave();

        /// <summary>
        /// 窗口激活
        /// </summary>
        void Activate();

        /// <summary>
        /// 窗口未激活
        /// </summary>
        void Deactivate();

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns>成功否</returns>
        bool Dispose();
    }
}
