/*
 * Invokes onTriggeredAfterDelay delay seconds after TriggerDelay is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DelayedEventTrigger : MonoBehaviour
{
    /// <summary>
    /// Serializable pairing of an event with its own delay, editable in the Inspector.
    /// </summary>
    [System.Serializable]
    public class DelayedEvent
    {
        public UnityEvent onDelayedEvent;
        public float delay = 1f;
    }

    [Header("Single Delay Trigger")]
    public float delay = 1f;
    public UnityEvent onTriggeredAfterDelay;

    private Coroutine running;

    public void TriggerDelay()
    {
        // Stopping the pending wait means rapid calls fire only once, timed from the last call.
        if (running != null)
            StopCoroutine(running);

        running = StartCoroutine(DelayRoutine());
    }

    private IEnumerator DelayRoutine()
    {
        yield return new WaitForSeconds(delay);
        onTriggeredAfterDelay?.Invoke();
    }
}
