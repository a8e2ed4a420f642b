/*
 * Shakes the camera with a random local offset and tilt each frame. The shake comes from an
 * earthquake that runs for a set time and from a short hit. Update first removes the previous
 * frame's offset, so shakes never accumulate and the camera returns to its rest pose when they
 * end.
 */
using UnityEngine;

/// Camera shakes: earthquakes and hits. Each frame last frame's offset is undone first.
public class CameraEffect : MonoBehaviour
{
	public bool isEarthQuakeActive;
	public float m_EarthQuakeTime;

	float quakeMove;
	float quakeTurn;
	float hitTime;
	float hitAmount;
	Vector3 lastMove;
	Quaternion lastTurn = Quaternion.identity;

	public void DoEarthQuake(float move, float turn, float seconds)
	{
		quakeMove = move;
		quakeTurn = turn;
		m_EarthQuakeTime = seconds;
		isEarthQuakeActive = true;
	}

	public void GetHit(float amount)
	{
		hitAmount = Mathf.Abs(amount);
		hitTime = 0.3f;
	}

	void Update()
	{
		transform.localPosition -= lastMove;
		transform.localRotation = transform.localRotation * Quaternion.Inverse(lastTurn);
		lastMove = Vector3.zero;
		lastTurn = Quaternion.identity;

		float move = 0;
		float turn = 0;
		if (isEarthQuakeActive)
		{
			// The quake counts down and resets its remaining time to zero once it ends.
			m_EarthQuakeTime -= Time.deltaTime;
			isEarthQuakeActive = m_EarthQuakeTime > 0;
			if (isEarthQuakeActive)
			{
				move = quakeMove;
				turn = quakeTurn;
			}
			else
			{
				m_EarthQuakeTime = 0;
			}
		}
		if (hitTime > 0)
		{
			hitTime -= Time.deltaTime;
			// A hit adds its size, sign dropped, to both ranges for 0.3 s. A quake move of 0.1
			// plus GetHit(-0.2) allows offsets up to ±0.3 per axis.
			move += hitAmount;
			turn += hitAmount;
		}
		if (move > 0 || turn > 0)
		{
			lastMove = new Vector3(Random.Range(-move, move), Random.Range(-move, move), Random.Range(-move, move));
			lastTurn = Quaternion.Euler(Random.Range(-turn, turn), Random.Range(-turn, turn), Random.Range(-turn, turn));
			transform.localPosition += lastMove;
			transform.localRotation = transform.localRotation * lastTurn;
		}
	}
}
