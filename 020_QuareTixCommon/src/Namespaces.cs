// QuareTix.Common.Math.Algebra and QuareTix.Common.Validation are imported by 012's validators;
// nothing of them is called there. Each needs one type to exist as a namespace.
namespace QuareTix.Common.Math.Algebra
{
    internal static class NamespaceMarker
    {
    }
}

namespace QuareTix.Common.Validation
{
    internal static class NamespaceMarker
    {
    }
}
