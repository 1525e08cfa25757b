// Stand-in for the Unity standard assets' camera image effects (a renderer's part): components
// that only keep their settings.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour
    {
        public float intensity;
    }

    public class ColorCorrectionCurves : MonoBehaviour { }

    public class Tonemapping : MonoBehaviour { }
}
