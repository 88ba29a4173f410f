using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrariRia.UIElements.Menus.PopupMenu
{
    /// <summary>
    /// A pop-up list of MenuCommands. Choosing a plain command toggles its check and leaves the
    /// menu open, so several can be ticked in one go; choosing a radio command checks it alone and
    /// closes the menu. A click elsewhere or Dismiss closes it.
    /// </summary>
    public class PopupMenu
    {
        private readonly List<MenuCommand> menuCommands = new List<MenuCommand>();
        private readonly int width;
        private CommandWindow window;

        /// <summary>
        /// The menu is at least this wide, and wider when a text needs it.
        /// </summary>
        public PopupMenu(int width)
        {
            this.width = width;
        }

        public List<MenuCommand> MenuCommands
        {
            get { return menuCommands; }
        }

        /// <summary>
        /// Raised after a command was chosen and its check and Click handled.
        /// </summary>
        public event CommandHandler Selected;

        /// <summary>
        /// Raised after Selected, each time a command is chosen.
        /// </summary>
        public event EventHandler OnSelectedChange;

        /// <summary>
        /// Opens the menu with its top-left corner at the screen point; the drop-down moves it
        /// back onto the screen where it would not fit.
        /// </summary>
        public void TrackPopup(Point screenPos)
        {
            if (window == null)
            {
                window = new CommandWindow(this);
            }
            window.Measure(width);
            window.Show(screenPos);
        }

        public void Dismiss()
        {
            if (window != null && window.Visible)
            {
                window.Close();
            }
        }

        private void Choose(MenuCommand command)
        {
            if (command.RadioCheck)
            {
                foreach (MenuCommand other in menuCommands)
                {
                    if (other.RadioCheck)
                    {
                        other.Checked = false;
                    }
                }
                command.Checked = true;
            }
            else
            {
                command.Checked = !command.Checked;
            }

            command.OnClick(EventArgs.Empty);
            if (Selected != null)
            {
                Selected(command);
            }
            if (OnSelectedChange != null)
            {
                OnSelectedChange(this, EventArgs.Empty);
            }

            if (command.RadioCheck)
            {
                Dismiss();
            }
            // Handlers may have changed any check, so the whole list is drawn again.
            window.Invalidate();
        }

        /// <summary>
        /// The drop-down that draws the commands itself, one under another: a check column on the
        /// left, the texts, and a light highlight under the mouse. It holds no ToolStrip items.
        /// </summary>
        private class CommandWindow : ToolStripDropDown
        {
            private const int Border = 2;
            private const int CheckColumn = 22;
            private const int SeparatorHeight = 7;

            private readonly PopupMenu owner;
            private readonly List<Rectangle> bounds = new List<Rectangle>();
            private int hotIndex = -1;

            public CommandWindow(PopupMenu owner)
            {
                this.owner = owner;
                AutoSize = false;
                Padding = Padding.Empty;
                DropShadowEnabled = false;
                DoubleBuffered = true;
                BackColor = ColorHelper.TabBackgroundFromBaseColor(SystemColors.Control);
            }

            /// <summary>
            /// A drop-down without items cancels its opening by default; this one has its
            /// commands instead.
            /// </summary>
            protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
            {
                e.Cancel = false;
                base.OnOpening(e);
            }

            /// <summary>
            /// Lays the commands out one under another and sizes the list to hold them.
            /// </summary>
            public void Measure(int minimumWidth)
            {
                bounds.Clear();
                hotIndex = -1;
                int itemHeight = Font.Height + 8;
                int textWidth = 0;
                int top = Border;
                foreach (MenuCommand command in owner.menuCommands)
                {
                    int height = command.IsSeparator ? SeparatorHeight : itemHeight;
                    bounds.Add(new Rectangle(Border, top, 0, height));
                    top += height;
                    if (!command.IsSeparator)
                    {
                        textWidth = Math.Max(textWidth, TextRenderer.MeasureText(command.Text ?? "", Font).Width);
                    }
                }
                int listWidth = Math.Max(minimumWidth, CheckColumn + textWidth + 16 + 2 * Border);
                for (int i = 0; i < bounds.Count; i++)
                {
                    bounds[i] = new Rectangle(Border, bounds[i].Top, listWidth - 2 * Border, bounds[i].Height);
                }
                Size = new Size(listWidth, top + Border);
            }

            private int IndexAt(Point point)
            {
                for (int i = 0; i < bounds.Count && i < owner.menuCommands.Count; i++)
                {
                    if (bounds[i].Contains(point) && !owner.menuCommands[i].IsSeparator)
                    {
                        return i;
                    }
                }
                return -1;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int index = IndexAt(e.Location);
                if (index != hotIndex)
                {
                    hotIndex = index;
                    Invalidate();
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                hotIndex = -1;
                Invalidate();
            }

            /// <summary>
            /// The base handling closes a drop-down pressed where it has no ToolStrip item, which
            /// is everywhere here, so it is left out; the choice is made on mouse up.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = IndexAt(e.Location);
                if (e.Button == MouseButtons.Left && index >= 0)
                {
                    owner.Choose(owner.menuCommands[index]);
                }
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
                using (var back = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(back, ClientRectangle);
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                using (var margin = new SolidBrush(SystemColors.Control))
                {
                    g.FillRectangle(margin, Border, Border, CheckColumn, Height - 2 * Border);
                }
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);

                for (int i = 0; i < bounds.Count && i < owner.menuCommands.Count; i++)
                {
                    MenuCommand command = owner.menuCommands[i];
                    Rectangle rect = bounds[i];
                    if (command.IsSeparator)
                    {
                        int y = rect.Top + rect.Height / 2;
                        using (var pen = new Pen(SystemColors.ControlDark))
                        {
                            g.DrawLine(pen, rect.Left + CheckColumn + 2, y, rect.Right - 2, y);
                        }
                        continue;
                    }

                    if (i == hotIndex)
                    {
                        Rectangle hot = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 3, rect.Height - 3);
                        using (var fill = new SolidBrush(ColorHelper.CalculateColor(SystemColors.Highlight, BackColor, 60)))
                        using (var pen = new Pen(SystemColors.Highlight))
                        {
                            g.FillRectangle(fill, hot);
                            g.DrawRectangle(pen, hot);
                        }
                    }
                    if (command.Checked)
                    {
                        DrawCheck(g, new Rectangle(rect.Left, rect.Top, CheckColumn, rect.Height), command.RadioCheck);
                    }
                    Rectangle textRect = new Rectangle(rect.Left + CheckColumn + 6, rect.Top, rect.Width - CheckColumn - 6, rect.Height);
                    TextRenderer.DrawText(g, command.Text, Font, textRect, SystemColors.MenuText,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }

            /// <summary>
            /// A tick for a check command, a dot for a radio command, centred in the cell.
            /// </summary>
            private static void DrawCheck(Graphics g, Rectangle cell, bool radio)
            {
                int cx = cell.Left + cell.Width / 2;
                int cy = cell.Top + cell.Height / 2;
                var oldMode = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (radio)
                {
                    using (var brush = new SolidBrush(SystemColors.MenuText))
                    {
                        g.FillEllipse(brush, cx - 3, cy - 3, 7, 7);
                    }
                }
                else
                {
                    using (var pen = new Pen(SystemColors.MenuText, 2))
                    {
                        g.DrawLines(pen, new[] { new Point(cx - 4, cy), new Point(cx - 1, cy + 3), new Point(cx + 4, cy - 3) });
                    }
                }
                g.SmoothingMode = oldMode;
            }
        }
    }
}
