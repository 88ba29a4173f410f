/*
 * Contract for a holder exposing its latest status message, readable and writable.
 */
using System.Windows.Forms;
using DrariRia.UIElements.StatusBars;

namespace DrariRia.UIElements.StatusBars
{
    public interface IStatusBarContainer
    {
        StatusMessage LastStatusMessage { get; set; }
    }
}
