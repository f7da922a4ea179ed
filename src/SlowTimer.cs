using UnityEngine;

public class SlowTimer : MonoBehaviour
{
	public float timerFloat = 15f; // seconds of the boost; a repeat pickup sets them back
}
