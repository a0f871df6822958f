using UnityEngine;

/// <summary>
/// A marker: callers add it to remember that something was done once for this object.
/// </summary>
public class MonoTag : MonoBehaviour
{
}
