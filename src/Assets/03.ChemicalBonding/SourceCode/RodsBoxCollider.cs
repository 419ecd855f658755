/*
 * Coordinates a pair of draggable rods that each carry this component, reading the partner through
 * otherRod. CheckRods and CheckBack each set this rod's flag and invoke AfterAttach only if the
 * partner's flag is already set. So the event fires from whichever rod finishes second.
 * CheckHolder and CheckBack lower and then restore the drag clamp's minimum Y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Template;

public class RodsBoxCollider : MonoBehaviour
{
    public string otherName;
    public GameObject otherRod;
    public float yChangeClamp;

    public UnityEvent AfterAttach;
    public bool isDone = false;
    public bool isDoneBack = false;

    private float yChangeClampOld;

    private ClampDragObjects clampDragObjects;
    void Awake()
    {
        clampDragObjects = GetComponent<ClampDragObjects>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.name.Equals(otherName))
        {
            // The matching object is parented here, so it moves with this rod while it is dragged.
            other.transform.SetParent(transform);
        }
    }
    public void CheckRods()
    {
        isDone = true;
        // The partner is checked after this rod's own flag is set, so the call that completes the
        // pair is the one that fires the event.
        if(otherRod.GetComponent<RodsBoxCollider>().isDone)
        {
            AfterAttach.Invoke();
        }
    }
    public void CheckHolder()
    {
        StartCoroutine(StartCheckHolder());
    }
     IEnumerator StartCheckHolder()
    {
        // CheckBack restores this saved value, so CheckHolder needs to run first or the clamp
        // falls back to 0.
        yChangeClampOld= clampDragObjects.clampValues.minY;
        clampDragObjects.clampValues.minY = yChangeClamp;
        yield return new WaitForSeconds(.1f);
        // Rotation is switched off only after the short wait, so the new clamp is in place first.
        GetComponent<RotateToEmpty>().isRotateNow = false;

    }
    public void CheckBack()
    {
        StartCoroutine(StartCheckBack());
    }
    IEnumerator StartCheckBack()
    {
        clampDragObjects.clampValues.minY = yChangeClampOld;
        yield return new WaitForSeconds(.1f);
        isDoneBack = true;
        if (otherRod.GetComponent<RodsBoxCollider>().isDoneBack)
        {
            AfterAttach.Invoke();
        }
    }
}
