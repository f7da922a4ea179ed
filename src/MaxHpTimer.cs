using UnityEngine;

public class MaxHpTimer : MonoBehaviour
{
	public float timerFloat = 10f; // seconds of the boost; a repeat pickup sets them back
}
