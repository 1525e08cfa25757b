/*
 * Request action kinds numbered 0 to 3, from Send to Undefined.
 */
using UnityEngine;

public enum FB_RequestActionType {
	Send,
	AskFor,
	Turn,
	Undefined
}
