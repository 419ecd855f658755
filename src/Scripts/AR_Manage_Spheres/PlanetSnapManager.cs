/*
 * Watches several FixObjectV1 components and raises onAnySnap the first time each one snaps, and
 * onAllSnapped once every one has. Awake adds a listener to every fixEvent of every tracked
 * object. Each listener holds the index of its owner, so a snap on any slot marks that owner in
 * the snapped array.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlanetSnapManager : MonoBehaviour
{
    [Header("Objects to Track")]
    public Template.FixObjectV1[] objectsToTrack;

    [Header("Events")]
    public UnityEvent onAnySnap;
    public UnityEvent onAllSnapped;

    private bool[] snapped;
    private bool completed = false;

    void Awake()
    {
        snapped =
            new bool[objectsToTrack.Length];

        for (int i = 0; i < objectsToTrack.Length; i++)
        {
            // A per-iteration copy is needed because all closures share a for loop's variable,
            // which would equal objectsToTrack.Length by the time they run.
            int index = i;

            for (int j = 0;
                 j < objectsToTrack[i].fixObjectData.Length;
                 j++)
            {
                objectsToTrack[i]
                    .fixObjectData[j]
                    .fixEvent
                    .AddListener(() =>
                    {
                        HandleSnap(index);
                    });
            }
        }
    }

    void HandleSnap(int index)
    {
        // Later snaps of the same object, including snaps of its other slots, are ignored.
        if (!snapped[index])
        {
            snapped[index] = true;

            onAnySnap?.Invoke();

            CheckAllSnapped();
        }
    }

    void CheckAllSnapped()
    {
        // completed keeps onAllSnapped to a single call.
        if (completed)
            return;

        for (int i = 0;
             i < snapped.Length;
             i++)
        {
            if (!snapped[i])
                return;
        }

        completed = true;

        onAllSnapped?.Invoke();
    }
}
