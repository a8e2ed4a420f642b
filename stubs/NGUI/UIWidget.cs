// Stand-in for NGUI's UIWidget: a coloured element of the user interface (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public Vector2 pivotOffset;
	public Vector2 relativeSize = new Vector2(1, 1);

	public Transform cachedTransform
	{
		get { return transform; }
	}
}
