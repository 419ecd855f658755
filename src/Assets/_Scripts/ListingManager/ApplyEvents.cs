/*
 * Invokes one UnityEvent from a serialized array, chosen by a given index, by this component's own
 * currentIndex, or by the shared instruction index.
 */
using UnityEngine;
using UnityEngine.Events;
namespace Template
{
    public class ApplyEvents : MonoBehaviour
    {
        public UnityEvent[] unityEvent;
        public int currentIndex;
        public void ApplyCurrentIndex()
        {
            // Reads ListInstructionsManager's current index, not this component's currentIndex,
            // and leaves currentIndex unchanged.
            unityEvent[ListInstructionsManager.instance.currentIndex].Invoke();
        }
        public void Apply(int index)
        {
            currentIndex = index;
            unityEvent[index].Invoke();
        }

        public void Apply()
        {
            unityEvent[currentIndex].Invoke();
        }

        public void NextApply()
        {
            // Invokes first and advances after, so the first call plays the event at the starting
            // index.
            unityEvent[currentIndex].Invoke();
            currentIndex++;
        }
    }
}
