/*
 * Holds a static difficulty value that all instances and scenes share.
 */
using UnityEngine;

public class StateNameController : MonoBehaviour
{
    public static float difficulty;
}
