using UnityEngine;

/// Shows the bow's arrow model of that name; "Disable" hides all.
public class AssignArrow : MonoBehaviour
{
	public void SetArrow(string arrowName)
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActiveRecursively(child.name == arrowName);
		}
	}
}
