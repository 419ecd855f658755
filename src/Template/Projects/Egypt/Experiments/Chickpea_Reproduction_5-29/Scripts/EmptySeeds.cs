/*
 * When RotateToEmpty raises startFill, moves seeds one by one: each step hides the next seed in
 * the petri dish and shows its match in the plastic. The swaps are spread evenly over the first
 * other object's timeToEmpty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace ChickpeaReproduction529
{
    public class EmptySeeds : MonoBehaviour
    {
        public GameObject[] seedsInPetri,seedsInPlastic;
        RotateToEmpty rotateToEmpty;
        int currentIndex;

        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        private void Start()
        {
            rotateToEmpty.startFill.AddListener(Empty);
        }
        void Empty()
        {
            StartCoroutine(StartEmpty());
        }
        IEnumerator StartEmpty()
        {
            // currentIndex never goes back to zero, so a later startFill after all seeds have
            // moved ends at once.
            if (currentIndex >= seedsInPetri.Length)
            {
                yield break;
            }
            seedsInPetri[currentIndex].SetActive(false);
            seedsInPlastic[currentIndex].SetActive(true);
            currentIndex++;
            // Delay per seed is timeToEmpty divided by the seed count; for example 3 s with 6
            // seeds gives 0.5 s per swap. seedsInPlastic must be at least as long as seedsInPetri.
            yield return new WaitForSeconds(rotateToEmpty.otherObjects[0].timeToEmpty / seedsInPetri.Length);
            StartCoroutine(StartEmpty());
        }
    }
}
