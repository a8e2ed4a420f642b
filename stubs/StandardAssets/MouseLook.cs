// Stand-in for Standard Assets' MouseLook: only whether it is enabled is read.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
}
