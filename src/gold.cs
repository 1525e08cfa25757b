/*
 * Holds a coin amount; chestSkript sets it to 10 on gold it spawns.
 */
using UnityEngine;

public class gold : MonoBehaviour {
	public int money;
}
