/*
 * Paints a circular button as layers of filled ellipses. DrawBackground runs the layers from the
 * outside in, and each stage shrinks a shared rectangle by ref so the next layer sits inside it:
 * an optional recess shaded from the parent's colour, a gradient edge ring, then the body and
 * optional bevels. Mouse-down, Space-down, mouse-up, Space-up and lost focus flip lightAngle
 * between Angle.Up and Angle.Down and repaint. That flip reverses the edge gradient to give a
 * pressed look. The outline path and the edge brush are kept in fields between paints, and each is
 * disposed when the next paint replaces it.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Buttons
{
    public class RoundButton : Button
    {
        /// <summary>
        /// Angle of the edge gradient. It is Angle.Up (50) at rest and Angle.Down (230) while
        /// pressed, and only buttonDown and buttonUp change it.
        /// </summary>
        private float lightAngle = Angle.Up;

        public RoundButton() { }
        public RoundButton(ButtonStyle style) : base(style) { }

        #region Private variables

        /// <summary>
        /// Created anew on every DrawEdges call and assigned to edgeBrush.
        /// </summary>
        private Blend edgeBlend;
        /// <summary>
        /// Set at the start of each DrawBackground from GetEdgeWidth. Both the inset before the
        /// body and the focus ellipse use it.
        /// </summary>
        private int edgeWidth;
        /// <summary>
        /// Lives until the next DrawEdges call, which disposes it once the new brush exists.
        /// </summary>
        private LinearGradientBrush edgeBrush;
        /// <summary>
        /// Outline of the body for the path gradient. BuildGraphicsPath rebuilds it on every
        /// DrawButton call and disposes the old one.
        /// </summary>
        private GraphicsPath bpath;
        private int recessDepth;
        private int bevelHeight;
        private int bevelDepth;
        private bool dome;

        #endregion

        #region Custom Properties

        /// <summary>
        /// Clamped to 0..15, so 20 is stored as 15 and -3 as 0. Each set repaints the control.
        /// </summary>
        [Bindable(true), Category("Button Appearance"), DefaultValue(2), Description("Specifies the depth of the button's recess.")]
        public int RecessDepth
        {
            get { return recessDepth; }
            set
            {
                if (value < 0)
                {
                    recessDepth = 0;
                }
                else if (value > 15)
                {
                    recessDepth = 15;
                }
                else
                {
                    recessDepth = value;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// Negative values become 0, and there is no upper bound. DrawButton shrinks the body by
        /// this amount after the first fill.
        /// </summary>
        [Bindable(true), Category("Button Appearance"), DefaultValue(0), Description("Specifies the height of the button's bevel.")]
        public int BevelHeight
        {
            get { return bevelHeight; }
            set
            {
                if (value < 0)
                {
                    bevelHeight = 0;
                }
                else
                {
                    bevelHeight = value;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// Negative values become 0, and there is no upper bound. A positive value draws an inner
        /// bevel ring this many pixels wide.
        /// </summary>
        [Bindable(true), Category("Button Appearance"), DefaultValue(0), Description("Specifies the depth of the button's bevel.")]
        public int BevelDepth
        {
            get { return bevelDepth; }
            set
            {
                if (value < 0)
                {
                    bevelDepth = 0;
                }
                else
                {
                    bevelDepth = value;
                }
                this.Invalidate();
            }
        }
        [Bindable(true), Category("Button Appearance"), DefaultValue(false), Description("Specifies whether the button has a domed top.")]
        public bool Dome
        {
            get { return dome; }
            set { dome = value; this.Invalidate(); }
        }

        #endregion

        #region Drawing methods

        /// <summary>
        /// Layer order traced for a 100x100 client with RecessDepth 2. edgeWidth is 2. After the
        /// recess the rect is (2,2,96,96). DrawEdges moves it in 1 to (3,3,94,94) and fills that.
        /// The edge inset leaves (5,5,90,90) for the body.
        /// </summary>
        protected override void DrawBackground(Graphics g)
        {
            Rectangle controlRect = this.ClientRectangle;

            edgeWidth = GetEdgeWidth(controlRect);
            FillBackground(g, controlRect);
            // With no recess, the edge ring starts at the client bounds.
            if (RecessDepth > 0)
            {
                DrawRecess(ref g, ref controlRect);
            }
            DrawEdges(g, ref controlRect);
            ShrinkShape(ref g, ref controlRect, edgeWidth);
            DrawButton(g, controlRect);
            // The focus ellipse uses Width and Height rather than the shrunk rect. For 100x100
            // with edgeWidth 2 it sits at (4,4), size 92x92.
            if (gotFocus)
            {
                using (Pen p = new Pen(BorderColor))
                {
                    p.DashStyle = DashStyle.Dot;
                    g.DrawEllipse(p, 2 + edgeWidth, 2 + edgeWidth, this.Width - 4 - edgeWidth * 2, this.Height - 4 - edgeWidth * 2);
                }
            }
        }
        /// <summary>
        /// Builds the gradient path from the rect before the offset, then fills at the offset rect.
        /// If bevelHeight is set, the first fill is followed by a shrink of bevelHeight. If
        /// bevelDepth is set, a bevel ring is drawn and the rect shrinks again. The last fill
        /// covers whatever area remains.
        /// </summary>
        protected virtual void DrawButton(Graphics g, Rectangle buttonRect)
        {
            BuildGraphicsPath(buttonRect);

            PathGradientBrush pgb = new PathGradientBrush(bpath);
            pgb.SurroundColors = new Color[] { this.BackColor };
            buttonRect.Offset(buttonOffSet, buttonOffSet);
            if ((bevelHeight > 0))
            {
                Rectangle r = buttonRect;
                r.Inflate(1, 1);
                // The centre point is placed 1/8 of the width and height in from the top-left.
                // buttonOffSet is added here on top of the rect's own offset.
                pgb.CenterPoint = new PointF(buttonRect.X + buttonRect.Width / 8 + buttonOffSet, buttonRect.Y + buttonRect.Height / 8 + buttonOffSet);
                pgb.CenterColor = this.BackColor;
                FillShape(g, pgb, buttonRect);
                ShrinkShape(ref g, ref buttonRect, bevelHeight);
            }
            if ((bevelDepth > 0))
            {
                DrawInnerBevel(g, buttonRect, bevelDepth, this.BackColor);
                ShrinkShape(ref g, ref buttonRect, bevelDepth);
            }
            pgb.CenterColor = this.BackColor;
            // Dome sets the same top-left-biased centre. Without it, the centre stays where the
            // bevel step put it, or at the brush's default.
            if (dome == true)
            {
                pgb.CenterColor = this.BackColor;
                pgb.CenterPoint = new PointF((buttonRect.X + buttonRect.Width / 8) + buttonOffSet, (buttonRect.Y + buttonRect.Height / 8) + buttonOffSet);
            }
            
            FillShape(g, pgb, buttonRect);
            pgb.Dispose();
        }
        /// <summary>
        /// The gradient runs from dark to very light at the aspect-corrected Up angle. It ignores
        /// the pressed state. It spans the rect grown by 1 pixel so the ellipse's outer pixels fall
        /// inside the gradient.
        /// </summary>
        protected virtual void DrawInnerBevel(Graphics g, Rectangle rect, int depth, Color buttonColor)
        {
            Color buttonLight = ControlPaint.LightLight(buttonColor);
            Color buttonDark = ControlPaint.Dark(buttonColor);

            Blend innerBevelBlend = new Blend();
            innerBevelBlend.Positions = new float[] { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };
            innerBevelBlend.Factors = new float[] { 0.2f, 0.4f, 0.6f, 0.6f, 1f, 1f };

            Rectangle r = rect;

            r.Inflate(1, 1);
            LinearGradientBrush lgb = new LinearGradientBrush(r, buttonDark, buttonLight, GetLightAngle(Angle.Up));
            lgb.Blend = innerBevelBlend;

            FillShape(g, lgb, rect);
            lgb.Dispose();
        }
        /// <summary>
        /// ar = 1 - Width/Height, giving angle - 15*ar. Examples: 100 wide and 50 high turns 50
        /// into 65; a square keeps 50; 50 wide and 100 high gives 42.5. The division is in float,
        /// so a zero Height gives an infinite or NaN angle instead of throwing.
        /// </summary>
        protected float GetLightAngle(float angle)
        {
            //Control aspectRatio affects the angle of the LinearGradientBrush used for color blends
            //Simulates light hitting button more from top/bottom that from left/right sides
            float ar = 1.0f - ((float)Width / (float)Height);
            return angle - (15f * ar);
        }
        /// <summary>
        /// Adds two concentric ellipses, the outer one 1 pixel larger on every side. The old path
        /// is disposed only after the new one is assigned.
        /// </summary>
        protected virtual void BuildGraphicsPath(Rectangle buttonRect)
        {
            GraphicsPath oldPath = bpath;
            bpath = new GraphicsPath();
            if (oldPath != null)
                oldPath.Dispose();
            Rectangle bRect1 = new Rectangle(buttonRect.X - 1, buttonRect.Y - 1, buttonRect.Width + 2, buttonRect.Height + 2);
            AddShape(bpath, bRect1);
            AddShape(bpath, buttonRect);
        }
        /// <summary>
        /// Overriding this changes only the gradient path's shape. FillShape still fills ellipses.
        /// </summary>
        protected virtual void AddShape(GraphicsPath gpath, Rectangle rect)
        {
            gpath.AddEllipse(rect);
        }
        /// <summary>
        /// The shrink by 1 reaches the caller's rect through ref. The brush spans the rect grown
        /// back by 1. It runs light to dark at lightAngle, so pressing turns the gradient 180
        /// degrees.
        /// </summary>
        protected virtual void DrawEdges(Graphics g, ref Rectangle edgeRect)
        {
            Color buttonLight = ControlPaint.Light(this.BackColor);
            Color buttonDark = ControlPaint.Dark(this.BackColor);
            
            ShrinkShape(ref g, ref edgeRect, 1);
            Rectangle e = edgeRect;
            e.Inflate(1, 1);
            LinearGradientBrush oldBrush = edgeBrush;
            edgeBrush = new LinearGradientBrush(e, buttonLight, buttonDark, GetLightAngle(lightAngle));
            if (oldBrush != null)
                oldBrush.Dispose();
            
            //Uses a bell shaped blend to produce button edge
            edgeBlend = new Blend();
            edgeBlend.Positions = new float[] { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };
            // Factors hold at the light colour for the first 20%, then rise to fully dark from 80%
            // on.
            edgeBlend.Factors = new float[] { 0.0f, 0.0f, 0.2f, 0.4f, 1f, 1f };
            edgeBrush.Blend = edgeBlend;
            
            FillShape(g, edgeBrush, edgeRect);
        }
        /// <summary>
        /// Reads Parent.BackColor, so the control must have a parent when it paints. The fill uses
        /// a copy shrunk by 1. After that, the caller's rect shrinks by recessDepth.
        /// </summary>
        protected virtual void DrawRecess(ref Graphics g, ref Rectangle recessRect)
        {
            //Create a linear gradient for the recess
            LinearGradientBrush recessBrush = new LinearGradientBrush(recessRect, ControlPaint.Dark(this.Parent.BackColor), ControlPaint.LightLight(this.Parent.BackColor), GetLightAngle(Angle.Up));
            
            //Create a blend for bell-shaped highlight
            Blend recessBlend = new Blend();
            recessBlend.Positions = new float[] { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };
            recessBlend.Factors = new float[] { 0.2f, 0.2f, 0.4f, 0.4f, 1f, 1f };
            recessBrush.Blend = recessBlend;
            Rectangle recessRect2 = recessRect;
            
            ShrinkShape(ref g, ref recessRect2, 1);
            FillShape(g, recessBrush, recessRect2);
            recessBrush.Dispose();
            ShrinkShape(ref g, ref recessRect, recessDepth);
        }
        /// <summary>
        /// Inflate with negative values removes the amount from every side, so width and height
        /// drop by 2*amount. A negative amount grows the rect instead.
        /// </summary>
        protected virtual void ShrinkShape(ref Graphics g, ref Rectangle rect, int amount)
        {
            rect.Inflate(-amount, -amount);
        }
        /// <summary>
        /// Chooses the cast by the brush's runtime type name. Any other brush type matches no case
        /// and draws nothing.
        /// </summary>
        protected virtual void FillShape(Graphics g, Object brush, Rectangle rect)
        {
            switch (brush.GetType().ToString())
            {
                case "System.Drawing.Drawing2D.LinearGradientBrush":
                    g.FillEllipse((LinearGradientBrush)brush, rect);
                    break;
                case "System.Drawing.Drawing2D.PathGradientBrush":
                    g.FillEllipse((PathGradientBrush)brush, rect);
                    break;
            }
        }
        /// <summary>
        /// Either side under 50 gives 1; otherwise 2. For example, 60x40 gives 1 and 50x50 gives 2.
        /// </summary>
        protected int GetEdgeWidth(Rectangle rect)
        {
            //This function determines the width of the edge based on the dimensions
            //of the button
            if ((rect.Width < 50) | (rect.Height < 50))
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        protected override void DrawBorder(Graphics g)
        {
            //Empty implementation. The building of the border is
            //handled by the DrawEdges(...) method of this class
        }
        protected override void DrawImage(Graphics g)
        {
            base.DrawImage(g);
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// The pressed angle is set and the repaint requested before the base handler runs. This
        /// happens for any mouse button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            buttonDown();
            base.OnMouseDown(e);
        }
        protected void buttonDown()
        {
            lightAngle = Angle.Down;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            buttonUp();
            base.OnMouseUp(e);
        }
        protected void buttonUp()
        {
            lightAngle = Angle.Up;
            this.Invalidate();
        }

        /// <summary>
        /// KeyCode carries no modifier bits, so Shift+Space also presses the button.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "Space")
            {
                buttonDown();
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "Space")
            {
                buttonUp();
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Restores the raised look when focus leaves while the button is held down.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            buttonUp();
            base.OnLostFocus(e);
        }

        #endregion
    }
    
    /// <summary>
    /// 将角度抽象一个结构
    /// </summary>
    struct Angle
    {
        /// <summary>
        /// Down is Up plus 180, so the pressed gradient points the opposite way.
        /// </summary>
        public const float Up = 50;
        public const float Down = Up + 180;
    }
}
