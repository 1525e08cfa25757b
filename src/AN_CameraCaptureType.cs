/*
 * Camera capture choice: Thumbnail is 0 and FullSizePhoto is 1.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
	Thumbnail = 0,
	FullSizePhoto = 1
}
