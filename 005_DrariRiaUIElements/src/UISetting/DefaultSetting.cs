/*
 * Holds process-wide UI defaults as public static fields that any code may read or overwrite. They
 * cover the title, fonts, icon sizes, toolbar layout, culture, edit switches and the modality
 * list. ModalityString is read through WorkStationType, so changing WorkStationType changes what
 * it returns.
 */
using System.Drawing;

using DrariRia.UIElements.Common;
using DrariRia.UIElements.License;

namespace DrariRia.UIElements.UISetting
{
    public class DefaultSetting
    {
        public static string MainProcessTitle = "e-PACS 2000 DS Medical Diagnostic Workstation V4.X";

        public static Font DefaultFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        /// <summary>
        /// This is built from DefaultFont when the type initialises, so replacing DefaultFont later
        /// does not update it.
        /// </summary>
        public static Font DefaultBoldFont = new Font(DefaultFont.FontFamily, DefaultFont.Size, DefaultFont.Style | FontStyle.Bold);
        public static IconSize MenuIconSize = new IconSize(24);
        public static IconSize ToolBarIconSize = new IconSize(48);
        public static AlignmentStyle ToolBarAlignment = AlignmentStyle.Top;
        public static bool ShowMenuContextMenu = true;

        public static string CurrentCulture = "en-US";

        private static string _currentModalityString = "DX;CR;RF;XA;MG;CT;MR;US;PT;NM;OT";

        public static bool EnabledEditMenu = false;

        public static bool EnabledEditToolBar = true;

        public static bool EnabledEditMenuImageFile = false;

        public static bool InTestModule = false;

        public static bool AutoFontModule = true;
        public static string ModalityString 
        { 
            get 
            {
                // For DRCR, a fixed shorter list is returned, and the stored value is ignored even
                // if it was set through the setter.
                if (WorkStationType == WorkStationType.DRCR)
                    return "DX;CR;RF;US";
                return _currentModalityString; 
            } 
            set { _currentModalityString = value; } 
        }

        public static WorkStationType WorkStationType = WorkStationType.Generic;

        public static WorkStationVersion WorkStationVersion { get; set; }    
    }
}
