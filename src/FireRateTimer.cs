using UnityEngine;

public class FireRateTimer : MonoBehaviour
{
	public float timerFloat = 30f; // seconds of the boost; a repeat pickup sets them back
}
