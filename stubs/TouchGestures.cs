// Stand-in for the touch gesture libraries: the raycaster and camera drag components only keep
// their state; a gesture carries the touched object and the touched point of the world (the
// stand-in has no screen). The host sends the gesture messages.
using UnityEngine;

public class ScreenRaycaster : MonoBehaviour
{
    public bool canCastSpells;
}

public class DragRecognizer : MonoBehaviour { }

public class TBPan : MonoBehaviour { }

namespace DigitalRuby.BasicTouchGesturePack
{
    public class SampleBase : MonoBehaviour { }

    public class TapGesture
    {
        public GameObject Selection;
        public Vector3 Position;
    }

    public class LongPressGesture
    {
        public GameObject Selection;
    }
}
