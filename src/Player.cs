using UnityEngine;

/// <summary>
/// The player's health and armour; a level starts with full hp and no armour.
/// </summary>
public class Player : MonoBehaviour
{
	public int hp = 100;
	public int maxHp = 100;
	public int armor;
}
