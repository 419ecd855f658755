/*
 * Invokes onTriggered from TriggerEvent only while this object is active in the hierarchy.
 */
using UnityEngine;
using UnityEngine.Events;

public class ActiveStateEvent : MonoBehaviour
{
    public UnityEvent onTriggered;

    public void TriggerEvent()
    {
        if (!gameObject.activeInHierarchy)
            return;

        onTriggered.Invoke();
    }
}
