/*
 * Members are lowercase, so ToString gives large, normal, small or square.
 */
using UnityEngine;

public enum FB_ProfileImageSize {
	large,
	normal,
	small,
	square
}
