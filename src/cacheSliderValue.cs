using UnityEngine;

/// <summary>
/// Keeps the value of the options slider.
/// </summary>
public class cacheSliderValue : MonoBehaviour {

    public float sliderValue = 1;//uklada hodnotu z optionsu -> 1 = normal

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
