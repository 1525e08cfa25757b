/*
 * Request state with implicit values: Pending is 0 and Deleted is 1.
 */
using UnityEngine;

public enum FB_AppRequestState {
	Pending,
	Deleted
}
