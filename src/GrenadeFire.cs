/*
 * Holds the grenade count and its cap in statics that other code reads and sets.
 */
using UnityEngine;

public class GrenadeFire : MonoBehaviour
{
	public static int grenades;
	public static int maxGrenades = 10;
}
