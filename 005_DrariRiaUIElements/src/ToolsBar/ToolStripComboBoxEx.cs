/*
 * Tool strip combo box that widens its drop-down list to fit the longest item text whenever its
 * font changes. Each item is measured with a Graphics from the hosted control and padded by 20%. A
 * scroll bar width is added when items exceed MaxDropDownItems, and the list is never narrower
 * than the box itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrariRia.UIElements.ToolsBar
{
    public class ToolStripComboBoxEx : ToolStripComboBox
    {
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustDropDownListWidth();
        }

        public void AdjustDropDownListWidth()
        {
            Graphics g = null;
            try
            {
                // The current box width is the minimum, so short items never shrink the list below
                // the box.
                int maxWidth = this.Width;
                g = this.Control.CreateGraphics();
                g.PageUnit = GraphicsUnit.Pixel;
                Font font = this.Font;
                int vertScrollBarWidth =
                (this.Items.Count > MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

                int newWidth;
                foreach (object o in Items)
                {
                    if (o != null)
                    {
                        // Example: text measuring 100.6 px truncates to 100, times 1.2 gives 120,
                        // plus 17 for a scroll bar when needed gives 137. Adding items does not
                        // trigger this method.
                        newWidth = (int)((int)g.MeasureString(o.ToString(), font).Width * 1.2) + vertScrollBarWidth;//Using 1.2 to have a little bit space...
                        if (maxWidth < newWidth)
                        {
                            maxWidth = newWidth;
                        }
                    }
                }
                this.DropDownWidth = maxWidth;
            }
            catch (Exception)
            {
            }
            finally
            {
                // The Graphics from CreateGraphics is released here even when measuring throws.
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }
    }
}
