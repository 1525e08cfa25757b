/*
 * In-app item kinds: Consumable 0, NonConsumable 1, Subscription 2.
 */
using UnityEngine;

public enum AN_InAppType {
	Consumable			 = 0,
	NonConsumable		 = 1,
	Subscription		 = 2
}
