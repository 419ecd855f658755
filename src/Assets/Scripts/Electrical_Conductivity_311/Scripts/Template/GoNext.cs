/*
 * GoNextStep waits two seconds in a coroutine, then calls ListInstructionsManager.SetComplete;
 * each call starts its own delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Electrical_conductivity_312
{
    public class GoNext : MonoBehaviour
    {
        public void GoNextStep()
        {
            StartCoroutine(WaitSeconds(2));
        }

        IEnumerator WaitSeconds(float time)
        {

            yield return new WaitForSeconds(time);
            Template.ListInstructionsManager.instance.SetComplete();
        }
    }
}
