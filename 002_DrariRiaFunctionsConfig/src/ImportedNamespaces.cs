// Namespaces that the UI library imports but whose types the build does not need; each holds one
// empty marker so the imports resolve.
namespace DrariRia.Common.Config.UI
{
    internal static class NamespaceMarker
    {
    }
}

namespace DrariRia.Common.Config.ThreeDView
{
    internal static class NamespaceMarker
    {
    }
}
