using UnityEngine;

public class GodTimer : MonoBehaviour
{
	public float timerFloat = 5f; // seconds of the boost; a repeat pickup sets them back
}
