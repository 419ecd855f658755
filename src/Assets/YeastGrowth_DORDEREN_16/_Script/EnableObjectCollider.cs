/*
 * EnableCollider waits timeWait seconds, then turns this object's collider on and marks the
 * cylinder fillable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace YeastGrowth_DORDEREN_16{
    public class EnableObjectCollider : MonoBehaviour
    {
        private Collider collider;

        public Template.RotateToEmpty cylinder;
        public float timeWait;
        private void Awake()
        {
            // The collider is fetched once, so this object needs one at Awake.
            collider = GetComponent<Collider>();
        }
        public void EnableCollider()
        {
            StartCoroutine(TimeToWait());
        }

        private IEnumerator TimeToWait()
        {
            // Each call starts its own coroutine, so repeated calls repeat the change after their
            // own delays.
            yield return new WaitForSeconds(timeWait);
            collider.enabled = true;
            cylinder.isFill = true;
        }
    }
}
