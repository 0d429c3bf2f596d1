// Stand-in for the minimap plug-in's map item: DestroyItem takes the item off the map (the component goes).
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool inmediate)
    {
        Destroy(this);
    }
}
