using UnityEngine;

/// <summary>
/// Holds the chosen character, which every [gameplay.count] in the scripts indexes.
/// </summary>
public class gameplay : MonoBehaviour
{
    public static int count;
}
