using UnityEngine;

/// Tilt settings: the neutral reading and the sensitivity.
[System.Serializable]
public class TouchTilt
{
	public Vector3 calibrate;
	public float sensitivity = 1;
}
