using UnityEngine;

/// <summary>
/// Holds what other scripts reach from anywhere in the level; the player's script is found when
/// the level loads.
/// </summary>
public class GlobalScripts : MonoBehaviour
{
	public static Player playerScript;

	private void Awake(){
		playerScript = GameObject.Find("Player").GetComponent<Player>();
	}
}
