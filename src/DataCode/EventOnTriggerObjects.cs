/*
 * Raises the enter, exit and stay events of every OthersData entry whose name list contains the
 * other collider's GameObject name, so one contact can fire several entries.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(BoxCollider))]
    public class EventOnTriggerObjects : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs a set of exact names with its own three events.
        /// </summary>
        public OthersData[] othersData;
        public void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < othersData.Length; i++)
            {
                if (FindStringHelper.InArray(other.name, othersData[i].othersName))
                {
                    othersData[i].OnEnter.Invoke();
                }
            }

        }
        public void OnTriggerExit(Collider other)
        {
            for (int i = 0; i < othersData.Length; i++)
            {
                if (FindStringHelper.InArray(other.name, othersData[i].othersName))
                {
                    othersData[i].OnExit.Invoke();
                }
            }
        }
        /// <summary>
        /// Fires on every physics step while the colliders overlap.
        /// </summary>
        public void OnTriggerStay(Collider other)
        {
            for (int i = 0; i < othersData.Length; i++)
            {
                if (FindStringHelper.InArray(other.name, othersData[i].othersName))
                {
                    othersData[i].OnStay.Invoke();
                }
            }
        }

    }
    /// <summary>
    /// Name list and events for one group of colliders; entries are matched independently.
    /// </summary>
    [System.Serializable]
    public class OthersData
    {
        public string[] othersName;
        public UnityEngine.Events.UnityEvent OnEnter;
        public UnityEngine.Events.UnityEvent OnExit;
        public UnityEngine.Events.UnityEvent OnStay;
    }
}
