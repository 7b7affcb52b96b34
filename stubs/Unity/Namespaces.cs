// Stand-in for the namespaces of two plug-ins, DG.Tweening (DOTween) and AlmostEngine.Screenshot: the
// scripts name them and call nothing in them. A namespace exists in an assembly only through a type,
// so each holds one empty internal class. Not those plug-ins' code.
namespace DG.Tweening { internal static class Empty { } }
namespace AlmostEngine.Screenshot { internal static class Empty { } }
