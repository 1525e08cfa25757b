using UnityEngine;

public class setProgressBar : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Restores the bar from the cached value each time the bar becomes active again.
    /// </summary>
    private void OnEnable()
    {
        GetComponent<UISlider>().value = GetComponentInParent<cacheSliderValue>().sliderValue;
    }

}
