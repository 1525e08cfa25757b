// Stand-in for the DOTween tweening library: the scripts name its namespace and use nothing from it.
namespace DG.Tweening { }
