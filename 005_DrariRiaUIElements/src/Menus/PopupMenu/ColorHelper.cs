/*
 * Derives popup menu colours from a base colour: a lighter tab background, and an opaque blend of
 * two colours weighted by alpha.
 */
using System.Drawing;

namespace DrariRia.UIElements.Menus.PopupMenu
{
    public class ColorHelper
    {
        public static System.Drawing.Color TabBackgroundFromBaseColor(System.Drawing.Color backColor)
        {
            System.Drawing.Color tabBackColor;
            // Two fixed base colours map to fixed tab colours. Any other colour is moved halfway
            // toward white.
            if (backColor.R ==212 && backColor.G ==208 &&backColor.B ==200 )
            {
                tabBackColor = Color.FromArgb(247, 243, 233);
            }
            else if (backColor.R == 236 && backColor.G == 233 && backColor.B == 216)
            {
                tabBackColor = Color.FromArgb(255, 251, 233);
            }
            else
            {
                // Integer division halves the distance to 255. For example, R 100 gives 255 -
                // 155/2 = 255 - 77 = 178.
                int red = 255 - ((255 - backColor.R) / 2);
                int green = 255 - ((255 - backColor.G) / 2);
                int blue = 255 - ((255 - backColor.B) / 2);
                tabBackColor = Color.FromArgb(red, green, blue);
            }
            return tabBackColor;
        }


        public static Color CalculateColor(Color front, Color back, int alpha)
        {
            // Both inputs are forced opaque, so their own alpha is ignored.
            Color frontColor = Color.FromArgb(255, front);
            Color backColor = Color.FromArgb(255, back);
            float frontRed = frontColor.R;
            float frontGreen = frontColor.G;
            float frontBlue = frontColor.B;
            float backRed = backColor.R;
            float backGreen = backColor.G;
            float backBlue = backColor.B;

            // Front is weighted by alpha/255 and back by the rest. Alpha 255 yields the front
            // colour, 0 the back, and 64 with front 255 and back 0 gives 64.
            float fRed = frontRed * alpha / 255 + backRed * ((255 - alpha) / 255f);
            float fGreen = frontGreen * alpha / 255 + backGreen * ((255 - alpha) / 255f);
            float fBlue = frontBlue * alpha / 255 + backBlue * ((255 - alpha) / 255f);
            // The cast truncates, so 63.9 becomes 63.
            byte newRed = (byte)fRed;
            byte newGreen = (byte)fGreen;
            byte newBlue = (byte)fBlue;
            return Color.FromArgb(255, newRed, newGreen, newBlue);
        }

    }
}
