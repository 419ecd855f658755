/*
 * Marks the current step completed half a second after the first GoNext call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace StomataLeaf {
    public class SliceEventGoNext : MonoBehaviour {
        bool notMove;
        public void GoNext()
        {
            StartCoroutine(Wait());
        }

        IEnumerator Wait()
        {
            if (!notMove)
            {
                // The flag is set before the wait, so coroutines started by later calls end at
                // once.
                notMove = true;
                yield return new WaitForSeconds(.5f);

                StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }
}
