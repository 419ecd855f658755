/*
 * Reveals corn groups in index order. Each ShowCorn call activates the first entry whose index
 * equals counter, raises counter and fires that entry's endShake.
 */
using UnityEngine;

using Template;
using UnityEngine.Events;

namespace PopcornPressure_DORDEREN_12
{
    [System.Serializable]
    public class Corns
    {
        public int index;
        public GameObject corns;
        public UnityEvent endShake;
    }
    public class EmptyCorns : MonoBehaviour
    {
        public Corns[] corns;
        public int counter;

        public void ShowCorn()
        {
            for (int i = 0; i < corns.Length; i++)
            {
                // For example, with counter 0 the entry indexed 0 is shown and counter becomes 1.
                // If no entry matches, nothing happens and counter stays the same.
                if (corns[i].index == counter)
                {
                    corns[i].corns.SetActive(true);
                    counter++;
                    corns[i].endShake.Invoke();
                    return;
                }
            }
        }
    }
}
