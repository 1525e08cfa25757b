// Stand-in for the NGUI interface library: widgets that keep the state the scripts set.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    float sliderValue = 1f;
    public float alpha = 1f;
    /// <summary>Called when the value changes, as NGUI's On Value Change list set in the scene.</summary>
    public Action onChange;

    public float value
    {
        get => sliderValue;
        set
        {
            bool changed = value != sliderValue;
            sliderValue = value;
            if (changed)
                onChange?.Invoke();
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public bool startsActive;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}
