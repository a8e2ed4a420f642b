using UnityEngine;

/// The loading progress bar's parts.
public class LoadWithProgress : MonoBehaviour
{
	public UISlider slider;
	public UILabel lable;
}
