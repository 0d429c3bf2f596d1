/*
 * Destroys this object, or its root if destroyRoot is set, deadTime seconds after Awake.
 */
using UnityEngine;

public class DeadTime : MonoBehaviour
{
    public bool destroyRoot;
    public float deadTime = 1.5f;

    void Awake()
    {
        Destroy(destroyRoot ? transform.root.gameObject : gameObject, deadTime);
    }
}
