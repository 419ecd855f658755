/*
 * Invokes eventAfterCollide when a collider whose GameObject name exactly equals nameCollider
 * enters this trigger. The match is by name, not tag, and is case-sensitive.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ActivityChain_PAL_03
{
    public class EventTrigger : MonoBehaviour
    {
        public string nameCollider;
        public UnityEvent eventAfterCollide;

        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == nameCollider)
            {
                eventAfterCollide.Invoke();
            }
        }
    }
}
