/*
 * Permission status with implicit values: Granted is 0 and Declined is 1.
 */
using UnityEngine;

public enum FB_PermissionStatus {
	Granted,
	Declined
}
