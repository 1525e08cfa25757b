// Stand-in for the Unity engine namespaces that the scripts name in using lines but take nothing from.
namespace UnityEngine.UI { }
namespace UnityEngine.EventSystems { }
