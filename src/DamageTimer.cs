using UnityEngine;

public class DamageTimer : MonoBehaviour
{
	public float timerFloat = 30f; // seconds of the boost; a repeat pickup sets them back
}
