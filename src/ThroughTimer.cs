using UnityEngine;

public class ThroughTimer : MonoBehaviour
{
	public float timerFloat = 15f; // seconds of the boost; a repeat pickup sets them back
}
