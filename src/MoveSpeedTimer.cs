using UnityEngine;

public class MoveSpeedTimer : MonoBehaviour
{
	public float timerFloat = 30f; // seconds of the boost; a repeat pickup sets them back
}
