/*
 * Gesture phases with implicit values: None 0, Started 1, Updated 2, Ended 3.
 */
using UnityEngine;




	public enum ContinuousGesturePhase {
		None,
		Started,
		Updated,
		Ended,
	}
