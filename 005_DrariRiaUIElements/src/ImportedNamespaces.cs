// Namespaces that files of this library import but whose types the build does not need; each
// holds one empty marker so the imports resolve.
namespace DrariRia.UIElements.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.UIElements.Configs
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.UIElements.Extentions
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.UIElements.Interface
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.UIElements.Properties
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.UIElements.Themes.VisualTree
{
    internal static class NamespaceMarker
    {
    }
}
