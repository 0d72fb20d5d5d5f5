// Stand-ins for two libraries that the scripts name only in `using` lines: a namespace each, with
// one empty type so that the namespace exists.
namespace DG.Tweening { public static class DOTween { } }
namespace SimpleJSON { public static class JSON { } }
