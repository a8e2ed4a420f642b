using UnityEngine;

/// Drag-to-look; only switched on and off here.
public class TouchLook : MonoBehaviour
{
}
