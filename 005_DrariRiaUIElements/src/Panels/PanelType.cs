/*
 * Panel variants as integer codes 0 through 3.
 */
namespace DrariRia.UIElements.Panels
{
    //panel枚举
    public enum PanelType
    { 
        Default =0,
        linearPanel=1,
        FormPanel=2,
        ToolsPanel=3
    }
}
