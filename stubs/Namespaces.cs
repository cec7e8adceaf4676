// Stand-in for the namespaces of outside libraries that the game's scripts name in a `using`
// directive but take no type from: the Spine runtime (Spine), two unknown store and common-game
// libraries (Stores, CommonGame) and the inner namespaces of DOTween. Written from the game's
// `using` lines only. An empty `namespace X {}` compiles away, so each one holds a placeholder type.

namespace Spine { internal static class NamespaceMarker { } }
namespace Stores { internal static class NamespaceMarker { } }
namespace CommonGame { internal static class NamespaceMarker { } }
namespace DG.Tweening.Core { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Options { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Core { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal static class NamespaceMarker { } }
namespace DG.Tweening.CustomPlugins { internal static class NamespaceMarker { } }
