// Stand-in for namespaces the game imports but takes nothing from (the libraries are not shipped): one placeholder each.
namespace BestHTTP { public static class Namespace { } }
namespace JsonFx.Json { public static class Namespace { } }
namespace MiniJSON { public static class Namespace { } }
namespace P31RestKit { public static class Namespace { } }
namespace P31.NetData { public static class Namespace { } }
namespace Toast { public static class Namespace { } }
namespace UnityEngine.UI { public static class Namespace { } }
