/*
 * Re-enables the target collider one second after DisableCollider is called, via a coroutine on
 * this component.
 */
using System.Collections;
using UnityEngine;

namespace waterVaporExists
{
    public class EnableCollider : MonoBehaviour
    {
        public Collider targetCollider;

        public void DisableCollider()
        {
            StartCoroutine(EnableAfterDelay());
        }
        IEnumerator EnableAfterDelay()
        {
            yield return new WaitForSeconds(1f);
            targetCollider.enabled = true;
        }
    }
}
