/*
 * Hosts MDI child forms behind a form bar that carries one button per child and pushes the button
 * of whichever child becomes active. AddChild parents, sizes and shows a child, creates its button
 * with the child stored in Tag, and records it in ChildFormCollenction. A button click brings its
 * child forward, and RemoveChild hides the child and drops its button and record. The bar layout
 * works as in the main form: CalculateBounds places formPanel on the chosen edge and derives the
 * child area, SetDockPadding reserves the bar, and an alignment change also passes the edge to
 * formPanel. The system menu event opens the form's context menu beside the bar.
 */
#region

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrariRia.UIElements.Buttons;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Frame;
using DrariRia.UIElements.Interface;
using DrariRia.UIElements.Panels;
using DrariRia.UIElements.Properties;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.Themes.Colors;
using DrariRia.UIElements.Themes.Styles;
using Button = DrariRia.UIElements.Buttons.Button;

#endregion

namespace DrariRia.UIElements.Forms
{
    /// <summary>
    /// 包含MDI的扩展窗口
    /// </summary>
    public class ExtendForm : BaseForm
    {
        #region 成员变量

        /// <summary>
        /// Area the bar covers and OnPaintBackground paints; it is empty while formPanel is null.
        /// </summary>
        private Rectangle _formBarRectangle;
        private int _formBarHeight;
        private AlignmentStyle _formBarAlignment;
        /// <summary>
        /// Set once in the constructor from the theme colour; no code here changes it afterwards.
        /// </summary>
        private Color _formBarBackColor;

        /// <summary>
        /// Space left after the bar and any docked menu strip; AddChild sizes each new child from
        /// it.
        /// </summary>
        private Rectangle _ChildRectangle;


        /// <summary>
        /// 文件选项卡
        /// </summary>
        private FrameTabControl mainFrameTabControl;


        /// <summary>
        /// Holds the child buttons; GetFormButton searches it, and its Alignment decides where the
        /// system menu opens.
        /// </summary>
        private FormPanel formPanel;

        /// <summary>
        /// 子窗体集合
        /// </summary>
        ArrayList ChildFormCollenction;


        /// <summary>
        /// Raised by FormBarAlignmentStyleChange before the menu strip and panel are moved.
        /// </summary>
        public event OnAlignmentStyleChangeEventHandler OnFormBarAlignmentStyleChange;
        #endregion

        #region 构造函数

        public ExtendForm()
        {
            // Set before SetDockPadding and CalculateBounds below, which read it.
            _formBarHeight = 50;
            _formBarAlignment = AlignmentStyle.Top;
            _formBarBackColor = UIformColors.TopMainColor;

            // Created before any AddChild or RemoveChild call, since both use it.
            ChildFormCollenction = new ArrayList();

            // The panel must exist before CalculateBounds runs; while it is null, the bar is empty
            // and the child area gets the whole main rectangle.
            formPanel = new FormPanel
            {
                Location = new Point(BorderLineHeight,TitleHeight),
                logoImage = SkinManager.GetSkinImage("Logo.png")
            };
            formPanel.OnSystemMenuClick += formPanel_OnSystemMenuClick;


            Controls.Add(formPanel);

            SetDockPadding();
            CalculateBounds();
            // Switching between MDI children pushes the matching bar button.
            MdiChildActivate += ExtendForm_MdiChildActivate;
        }

        /// <summary>
        /// Does nothing when there is no active child, when it is not an IchildForm, or when it has
        /// no button on the bar.
        /// </summary>
        void ExtendForm_MdiChildActivate(object sender, EventArgs e)
        {
            var child = ActiveMdiChild as IchildForm;
            if (child == null)
            {
                return;
            }

            var button = GetFormButton(child);
            if (button == null)
            {
                return;
            }
            formPanel.Activate(button);
        }

        /// <summary>
        /// The form behind childForm comes from GetControl(null) and must be a Form.
        /// </summary>
        public void AddChild(IchildForm childForm)
        {
            bool childHad = false;
            var child = (Form)childForm.GetControl(null);
            // A form already among MdiChildren is not reparented, resized or shown again; the
            // button and collection steps below still run.
            foreach (Form formCh in MdiChildren)
            {
                if (child == formCh)
                {
                    childHad = true;
                }
            }
            if (!childHad)
            {
                child.MdiParent = this;
                // The child is placed at the top-left of the MDI area, one pixel smaller than the
                // child area each way: an 800 by 550 area gives 799 by 549.
                child.SetBounds(0, 0, _ChildRectangle.Width - 1, _ChildRectangle.Height - 1);
                child.Show();
            }
            var button = CreateFormButton(childForm);
            // Read before the new child is added to the collection, so only the first child's
            // button starts pushed; activating a later child pushes its button instead.
            if (ChildCount == 0)
            {
                button.Pushed = true;
            }
            formPanel.SuspendLayout();
            formPanel.Add(button);
            formPanel.ResumeLayout();

            // Kept in adding order, which is the order RemoveChild(int) indexes.
            ChildFormCollenction.Add(childForm);

            // The new child is activated last, after its button is on the bar, so an activation
            // handler can find that button.
            childForm.Activate();
            Invalidate();
        }

        /// <summary>
        /// 返回子窗口按钮
        /// </summary>
        Button GetFormButton(IchildForm childForm)
        {
            // Matching is by reference on the Tag set in CreateFormButton; the first match wins,
            // and null means no button.
            foreach (Button button in formPanel)
            {
                if (button.Tag as IchildForm == childForm)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// The button text is the child's Name, read once here, and the child in Tag ties the
        /// button to it.
        /// </summary>
        Button CreateFormButton(IchildForm childForm)
        {
            var style = ButtonStyle.GetButtonStyle(ButtonType.FormButton);
            style.Text = childForm.Name;
            var button = ButtonFactory.CreateButton(ButtonType.FormButton, style);
            button.Tag = childForm;
            button.Click += formButton_Click;
            return button;
        }


        /// <summary>
        /// Clicks from senders that are not bar buttons, or whose Tag holds no IchildForm, are
        /// ignored.
        /// </summary>
        void formButton_Click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }
            var childForm = button.Tag as IchildForm;
            if (childForm == null)
            {
                return;
            }
            childForm.Show();
            childForm.Activate();
            // The MDI host is told as well as the child, through the form that GetControl(null)
            // returns.
            ActivateMdiChild((Form)childForm.GetControl(null));
        }


        /// <summary>
        /// 移除子窗口
        /// </summary>
        public void RemoveChild(IchildForm childForm)
        {
            // A null child or one never added is ignored.
            if (childForm == null)
            {
                return;
            }

            if (ChildFormCollenction.Contains(childForm))
            {
                ChildFormCollenction.Remove(childForm);
                // The window is hidden too; it stays an MDI child, and the caller still owns it.
                // The host may not report the child it activates next, so its button is pushed here.
                childForm.Hide();
                ExtendForm_MdiChildActivate(this, EventArgs.Empty);

                // The button lookup runs after the hide and repaint; if the child has no button,
                // its collection entry is already gone.
                Invalidate();

                var button = GetFormButton(childForm);
                if (button == null)
                {
                    return;
                }
                formPanel.Remove(button);
            }
        }

        /// <summary>
        /// 移除子窗口
        /// </summary>
        public void RemoveChild(int index)
        {
            // Indexes follow adding order, and a value outside 0 to ChildCount - 1 is ignored, so
            // with three children index 3 does nothing.
            if (index >= 0 && index < ChildCount)
            {
                var childForm = (IchildForm)ChildFormCollenction[index];
                if (childForm != null)
                {
                    RemoveChild(childForm);
                }
            }
        }

        /// <summary>
        /// Counts children recorded by AddChild, not the MDI children of the form.
        /// </summary>
        public int ChildCount
        {
            get
            {
                return ChildFormCollenction.Count;
            }
        }

        /// <summary>
        /// Opens the form's ContextMenuStrip next to the clicked rectangle, or does nothing if
        /// there is none. The anchor corner and opening direction depend on the bar edge so the
        /// menu opens toward the client area. On a top bar it opens below the rectangle's
        /// bottom-right corner, extending left; on a bottom bar it opens above the top-right
        /// corner.
        /// </summary>
        void formPanel_OnSystemMenuClick(object sender, Rectangle rectangle)
        {
            if (ContextMenuStrip == null)
            {
                return;
            }

            Point point = Point.Empty;
            ToolStripDropDownDirection direction = ToolStripDropDownDirection.BelowLeft;
            switch (formPanel.Alignment)
            {
                case AlignmentStyle.Top:
                // Non-edge alignments use the top-bar placement.
                default:
                    point = new Point(rectangle.Right, rectangle.Bottom);
                    direction = ToolStripDropDownDirection.BelowLeft;
                    break;
                case AlignmentStyle.Bottom:
                    point = new Point(rectangle.Right, rectangle.Top);
                    direction = ToolStripDropDownDirection.AboveLeft;
                    break;
                case AlignmentStyle.Left:
                    point = new Point(rectangle.Right, rectangle.Bottom);
                    direction = ToolStripDropDownDirection.AboveRight;
                    break;
                case AlignmentStyle.Right:
                    point = new Point(rectangle.Left, rectangle.Bottom);
                    direction = ToolStripDropDownDirection.AboveLeft;
                    break;
            }
            ContextMenuStrip.Show(point, direction);
        }


        #endregion

        #region 函数
        /// <summary>
        /// Bar thickness in pixels; the setter only stores it, so a new value shows after the next
        /// SetDockPadding and CalculateBounds run.
        /// </summary>
        protected int FormBarHeight
        {
            get
            {
                return _formBarHeight;
            }
            set
            {
                _formBarHeight = value;
            }
        }

        protected AlignmentStyle FormBarAlignment
        {
            get
            {
                return _formBarAlignment;
            }
            set
            {
                // An unchanged value returns early with no repaint or event.
                if (_formBarAlignment == value)
                {
                    return;
                }
                _formBarAlignment = value;

                SetDockPadding();
                CalculateBounds();
                Invalidate();
                // Runs last because it redocks the menu strip and panel and recomputes bounds for
                // them.
                FormBarAlignmentStyleChange(_formBarAlignment);
            }
        }

        /// <summary>
        /// Only forwards the change to subscribers of the inherited title event.
        /// </summary>
        protected override void TitleAlignmentStyleChange(AlignmentStyle alignmentStyle)
        {
            if (OnTitleAlignmentStyleChange != null)
            {
                OnTitleAlignmentStyleChange(this, alignmentStyle);
            }
        }

        /// <summary>
        /// After notifying subscribers, docks the menu strip to the same edge with its text turned
        /// to run along it. It then passes the edge to formPanel so its buttons and the system menu
        /// follow.
        /// </summary>
        protected virtual void FormBarAlignmentStyleChange(AlignmentStyle alignmentStyle)
        {
            if (OnFormBarAlignmentStyleChange != null)
            {
                OnFormBarAlignmentStyleChange(this, alignmentStyle);
            }

            if (MainMenuStrip != null)
            {
                switch (alignmentStyle)
                {
                    case AlignmentStyle.Top:
                    default:
                        MainMenuStrip.Dock = DockStyle.Top;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Horizontal;
                        break;
                    case AlignmentStyle.Bottom:
                        MainMenuStrip.Dock = DockStyle.Bottom;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Horizontal;
                        break;
                    case AlignmentStyle.Left:
                        MainMenuStrip.Dock = DockStyle.Left;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Vertical270;
                        break;
                    case AlignmentStyle.Right:
                        MainMenuStrip.Dock = DockStyle.Right;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Vertical90;
                        break;
                }
            }

            if (formPanel != null)
            {
                formPanel.Alignment = alignmentStyle;
            }

            // Recomputed after the strip moves, since the child area subtracts the strip on its
            // docked side; Initialize comes from the base form.
            CalculateBounds();
            Initialize();
        }

        /// <summary>
        /// Example: a main rectangle of (0, 30, 800, 600) with a left bar of 50 gives a bar of (0,
        /// 30, 50, 600) and a child area of (50, 30, 750, 600). A left-docked strip 30 wide then
        /// moves the child area to (80, 30, 720, 600).
        /// </summary>
        protected override void CalculateBounds()
        {
            base.CalculateBounds();

            if (formPanel != null)
            {
                switch (FormBarAlignment)
                {
                    case AlignmentStyle.Top:
                    default:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                            MainRectangle.Width, FormBarHeight);
                        break;
                    case AlignmentStyle.Bottom:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Bottom - FormBarHeight,
                            MainRectangle.Width, FormBarHeight);
                        break;
                    case AlignmentStyle.Left:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                            FormBarHeight, MainRectangle.Height);
                        break;
                    case AlignmentStyle.Right:
                        _formBarRectangle = new Rectangle(MainRectangle.Right - FormBarHeight, MainRectangle.Top,
                            FormBarHeight, MainRectangle.Height);
                        break;
                }
                // Layout is suspended so the panel's buttons are laid out once, after both the
                // move and the resize.
                formPanel.SuspendLayout();
                formPanel.Location = _formBarRectangle.Location;
                formPanel.Size = _formBarRectangle.Size;
                formPanel.ResumeLayout();
            }
            else
            {
                _formBarRectangle = new Rectangle(0, 0, 0, 0);
            }

            switch (FormBarAlignment)
            {
                case AlignmentStyle.Top:
                default:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top + _formBarRectangle.Height,
                        MainRectangle.Width, MainRectangle.Height - _formBarRectangle.Height);
                    break;
                case AlignmentStyle.Bottom:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top, MainRectangle.Width,
                        MainRectangle.Height - _formBarRectangle.Height);
                    break;
                case AlignmentStyle.Left:
                    _ChildRectangle = new Rectangle(MainRectangle.Left + _formBarRectangle.Width, MainRectangle.Top,
                        MainRectangle.Width - _formBarRectangle.Width, MainRectangle.Height);
                    break;
                case AlignmentStyle.Right:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                        MainRectangle.Width - _formBarRectangle.Width, MainRectangle.Height);
                    break;
            }

            // Strips docked None or Fill take no space from the child area.
            if (MainMenuStrip != null)
            {
                switch (MainMenuStrip.Dock)
                {
                    case DockStyle.None:
                    case DockStyle.Fill:
                        break;
                    case DockStyle.Top:
                        _ChildRectangle.Y += MainMenuStrip.Height;
                        _ChildRectangle.Height -= MainMenuStrip.Height;
                        break;
                    case DockStyle.Bottom:
                        _ChildRectangle.Height -= MainMenuStrip.Height;
                        break;
                    case DockStyle.Left:
                        _ChildRectangle.X += MainMenuStrip.Width;
                        _ChildRectangle.Width -= MainMenuStrip.Width;
                        break;
                    case DockStyle.Right:
                        _ChildRectangle.Width -= MainMenuStrip.Width;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the bar thickness to the padding on the bar's edge, on top of the base padding;
        /// corner values add nothing.
        /// </summary>
        protected override void SetDockPadding()
        {
            base.SetDockPadding();
            switch (FormBarAlignment)
            {
                case AlignmentStyle.Top:
                    DockPadding.Top += FormBarHeight;
                    break;
                case AlignmentStyle.Right:
                    DockPadding.Right += FormBarHeight;
                    break;
                case AlignmentStyle.Bottom:
                    DockPadding.Bottom += FormBarHeight;
                    break;
                case AlignmentStyle.Left:
                    DockPadding.Left += FormBarHeight;
                    break;
            }
        }

        /// <summary>
        /// The bar is drawn after the base background, and so over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            DrawBackground(e.Graphics, _formBarRectangle, _formBarBackColor);
        }
        #endregion

        /// <summary>
        /// Creates the file tab control docked to fill the form and sets a 1024 by 768 client size;
        /// layout resumes without an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            mainFrameTabControl = new FrameTabControl();
            SuspendLayout();
            // 
            // mainFrameTabControl
            // 
            mainFrameTabControl.Dock = DockStyle.Fill;
            mainFrameTabControl.Location = new Point(2, 22);
            mainFrameTabControl.Name = "mainFrameTabControl";
            mainFrameTabControl.Size = new Size(1020, 744);
            mainFrameTabControl.TabIndex = 0;
            //
            // ExtendForm
            // 
            ClientSize = new Size(1024, 768);
            Controls.Add(mainFrameTabControl);
            Location = new Point(0, 0);
            Name = "ExtendForm";
            ResumeLayout(false);

        }
    }
}
