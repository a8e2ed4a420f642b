/*
 * A component with no members and no behaviour of its own.
 */
using UnityEngine;

public class StatsCollector : MonoBehaviour
{
}
