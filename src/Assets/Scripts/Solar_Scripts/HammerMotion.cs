/*
 * Moves the object up and back down a set number of times after StartHammer, playing a sound and
 * firing a per-hit event at each top. A flag blocks overlapping passes until the final event
 * fires, and ResetPosition cancels the pass and restores the recorded start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class HammerMotion : MonoBehaviour
{
    [Header("Movement")]
    public float moveUpAmount = 0.1f;
    public float moveSpeed = 1f;
    public int repetitions = 5;

    [Header("Audio")]
    public AudioSource audioSource; 

    [Header("Events")]
    public UnityEvent[] hitEvents; 
    public UnityEvent onAllEventsCompleted;

    Vector3 startPosition;
    bool isRunning = false;
    void Start()
    {
        
    }
    public void StartHammer()
    {
        if (isRunning)
            return;

        StartCoroutine(MotionLoop());
    }

    IEnumerator MotionLoop()
    {
        isRunning = true;
        // The start is captured only after this one-second delay, so the motion is relative to
        // where the object sits at that moment.
        yield return new WaitForSeconds(1.0f);
        startPosition = transform.position;

        Vector3 topPosition =
            startPosition +
            Vector3.up * moveUpAmount;

        for (int i = 0; i < repetitions; i++)
        {
            // Move up
            float t = 0;

            while (t < 1f)
            {
                // Each leg takes 1/moveSpeed seconds; with moveSpeed 2 that is about 0.5 s.
                t += Time.deltaTime * moveSpeed;

                transform.position =
                    Vector3.Lerp(
                        startPosition,
                        topPosition,
                        t
                    );

                yield return null;
            }

            transform.position = topPosition;

            // Audio
            if (audioSource)
                audioSource.Play();

            // Event
            if (i < hitEvents.Length)
                hitEvents[i]?.Invoke();

            // Move down
            t = 0;

            while (t < 1f)
            {
                t += Time.deltaTime * moveSpeed;

                transform.position =
                    Vector3.Lerp(
                        topPosition,
                        startPosition,
                        t
                    );

                yield return null;
            }

            transform.position = startPosition;
        }

        onAllEventsCompleted?.Invoke();

        isRunning = false;
    }

    [ContextMenu("Reset Position")]
    public void ResetPosition()
    {
        StopAllCoroutines();
        // The stopped coroutine never clears the flag, so it is cleared here to let StartHammer
        // begin a new pass.
        isRunning = false;
        transform.position = startPosition;
    }
}
