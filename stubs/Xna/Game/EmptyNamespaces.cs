// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): the Audio and Graphics.PackedVector namespaces, which
// the editor imports without using any of their types. Each holds an internal placeholder so it exists.
namespace Microsoft.Xna.Framework.Audio
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Microsoft.Xna.Framework.Graphics.PackedVector
{
    internal static class NamespacePlaceholder
    {
    }
}
