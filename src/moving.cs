using UnityEngine;

/// <summary>
/// The character's own animations.
/// </summary>
public class moving : MonoBehaviour
{
    /// <summary>
    /// Plays the celebration once a quest's goal is reached.
    /// </summary>
    public void Cele()
    {
        GetComponent<Animation>().Play("celebration");
    }
}
