using UnityEngine;

/// <summary>
/// Builds the enemy's health bar at Start: a child object whose label is mText, which carries
/// cacheSliderValue and a child UISlider with setProgressBar. The bar is hidden until a hit.
/// </summary>
public class ColliderDisplayText : MonoBehaviour {

    public UILabel mText;
    public float vyska = 2f;//vyska nad nepritelem

    void Start () {
        GameObject popisek = new GameObject("healthBar");
        popisek.transform.parent = transform;
        popisek.transform.localPosition = new Vector3(0f, vyska, 0f);
        mText = popisek.AddComponent<UILabel>();
        mText.text = name;
        popisek.AddComponent<cacheSliderValue>();

        GameObject bar = new GameObject("slider");
        bar.transform.parent = popisek.transform;
        UISlider slider = bar.AddComponent<UISlider>();
        slider.alpha = 0f;
        bar.AddComponent<setProgressBar>();
    }
}
