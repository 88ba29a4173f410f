using System;
using System.Runtime.InteropServices;

namespace DrariRia.UIElements.Win32
{
    /// <summary>
    /// Sequential layout of three 32-bit fields gives a 12-byte marshalled size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
    public struct LOGBRUSH
    {
        /// <summary>
        /// UINT->unsigned int
        /// </summary>
        public System.UInt32 lbStyle;

        /// <summary>
        /// COLORREF->DWORD->unsigned int
        /// </summary>
        public System.UInt32 lbColor;

        /// <summary>
        /// ULONG_PTR->unsigned int
        /// </summary>
        public System.UInt32 lbHatch;
    }

}
