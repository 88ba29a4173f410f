using System;

namespace DrariRia.UIElements.Menus.PopupMenu
{
    /// <summary>
    /// One entry of a PopupMenu. The text "-" makes a separator, which cannot be clicked.
    /// </summary>
    public class MenuCommand
    {
        public MenuCommand(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        /// <summary>
        /// Drawn as a tick, or as a dot when RadioCheck is set.
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// A radio command is one of a group: choosing it clears the other radio commands of the
        /// menu and closes the menu.
        /// </summary>
        public bool RadioCheck { get; set; }

        public event EventHandler Click;

        internal bool IsSeparator
        {
            get { return Text == "-"; }
        }

        internal void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }
    }
}
