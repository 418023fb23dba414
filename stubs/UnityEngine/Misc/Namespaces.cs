// Stand-in for the namespaces UnityEngine.Rendering and UnityEngine.SocialPlatforms: the game's code
// only names them in `using` directives, and C# needs a type in a namespace for it to exist, so each
// holds one internal placeholder type and nothing else.
namespace UnityEngine.Rendering
{
    internal static class RenderingNamespacePlaceholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class SocialPlatformsNamespacePlaceholder
    {
    }
}
