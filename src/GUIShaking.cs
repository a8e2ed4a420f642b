using UnityEngine;

/// While shake is on, the transform jitters around where it rests.
public class GUIShaking : MonoBehaviour
{
	public bool shake;
	public float amount = 2;

	Vector3 offset;

	void Update()
	{
		transform.localPosition -= offset;
		offset = shake ? new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0) : Vector3.zero;
		transform.localPosition += offset;
	}

	void OnDisable()
	{
		transform.localPosition -= offset;
		offset = Vector3.zero;
	}
}
