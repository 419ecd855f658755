/*
 * Detaches this object to the scene root and later returns it to the parent recorded in Start.
 */
using UnityEngine;

public class UnchildObject : MonoBehaviour
{
    private Transform originalParent;

    private void Start()
    {
        originalParent = transform.parent;
    }

    public void Unchild()
    {
        transform.SetParent(null);
    }

    public void Rechild()
    {
        transform.SetParent(originalParent);
    }
}
