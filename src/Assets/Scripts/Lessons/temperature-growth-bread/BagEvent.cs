/*
 * Opens a door once. OpenDoor starts the rotation, waits until it stops and then invokes
 * onComplete. CloseDoor snaps the door back to the rotation saved in Start but leaves isOpen set,
 * so OpenDoor does nothing until IsOpen is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace temperature_growth_bread
{
public class BagEvent : MonoBehaviour
{
    public RotateObject doorRotate;
    public GameObject door;
    Quaternion initRotate;
    public UnityEngine.Events.UnityEvent onComplete;
    bool isOpen;
    public bool IsOpen { get => isOpen; set => isOpen = value; }
    private void Start()
    {
        initRotate = door.transform.rotation;
    }
    public void OpenDoor()
    {
        if (!isOpen)
        {
            doorRotate.StartAfter();
            StartCoroutine(Wait());
            isOpen = true;
        }
        
    }
    public void CloseDoor()
    {
        door.transform.rotation = initRotate;
    }
    IEnumerator Wait()
    {
        yield return new WaitUntil(() => doorRotate.shouldRotate == false);
        onComplete.Invoke();
    }
}
}
