/*
 * Enables the Inspector-assigned collider when ActiveC is called.
 */
using UnityEngine;


public class ActiveColider : MonoBehaviour
{
    [SerializeField]
    Collider c;

    public void ActiveC()
    {
        c.enabled = true;
    }
}
