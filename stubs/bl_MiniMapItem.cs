// A plain stand-in for the minimap asset's marker: it draws nothing.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>
    /// Removes the marker, this component, from its object.
    /// </summary>
    public void DestroyItem(bool destroyImmediate)
    {
        Destroy(this);
    }
}
