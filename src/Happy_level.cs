using UnityEngine;

/// <summary>
/// Marks the level that follows the last quest; quest_fisrt only looks it up.
/// </summary>
public class Happy_level : MonoBehaviour
{
}
