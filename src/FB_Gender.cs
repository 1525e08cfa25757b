/*
 * Male is 1 and Female is 2, so a default value of 0 matches neither.
 */
using UnityEngine;

public enum FB_Gender {
	Male = 1,
	Female = 2
}
