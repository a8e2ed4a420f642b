/*
 * Declares an empty component that holds no fields or behaviour.
 */
using UnityEngine;

public class BlockLoot : MonoBehaviour
{
}
