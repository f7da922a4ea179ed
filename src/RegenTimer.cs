using UnityEngine;

public class RegenTimer : MonoBehaviour
{
	public float timerFloat = 20f; // seconds of the boost; a repeat pickup sets them back
}
