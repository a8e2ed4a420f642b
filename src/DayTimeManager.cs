/*
 * Time of day is dayStart plus elapsed seconds over dayLength, wrapped into 0..1; Sleep moves
 * dayStart forward.
 */
using UnityEngine;

/// Time of day, 0..1.
public class DayTimeManager : MonoBehaviour
{
	public float dayStart;
	public float dayLength = 1200;

	public float time
	{
		get { return Mathf.Repeat(dayStart + Time.time / dayLength, 1); }
	}

	public void Sleep(float part)
	{
		dayStart = Mathf.Repeat(dayStart + part, 1);
	}
}
