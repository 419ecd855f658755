/*
 * Shows the reaction objects showAfter seconds after Play, then fires reactionEvent eventAfter
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class PlayReaction : MonoBehaviour
    {
        public GameObject[] reacton;
        public float showAfter;
        public float eventAfter;
        public UnityEvent reactionEvent;

        public void Play()
        {
            StartCoroutine(ShowAfter());
        }

        private IEnumerator ShowAfter()
        {
            yield return new WaitForSeconds(showAfter);

            foreach (var obj in reacton)
            {
                obj.SetActive(true);
            }
            // The delays add up: with showAfter 1 and eventAfter 2, the objects appear at 1 s and
            // the event fires at 3 s.
            yield return new WaitForSeconds(eventAfter);
            reactionEvent.Invoke();
        }
    }
}
