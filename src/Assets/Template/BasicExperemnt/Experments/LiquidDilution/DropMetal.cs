/*
 * Holds a metal transform that can be set moving and shrinking through its RandomMovAndShrink
 * component, and lowers it while drop is set.
 */
using UnityEngine;
using Template;

namespace SodiumReaction
{
    public class DropMetal : MonoBehaviour
    {
        [SerializeField] string reffTag;
        [SerializeField] float dropSpeed;
        [SerializeField] Transform stopHere;
        [SerializeField] EventStepType stepType;
        public Transform metal;
        bool drop;

        public void StartMove()
        {
            metal.GetComponent<RandomMovAndShrink>().isMoving = true;
            metal.GetComponent<RandomMovAndShrink>().isShrinking = true;
        }
        void Update()
        {
            if (!drop) return;

            // Lowers local y by dropSpeed units per second; once it passes stopHere's local y it
            // is snapped there and dropping stops.
            metal.localPosition = new Vector3(metal.localPosition.x, metal.localPosition.y - (dropSpeed * Time.deltaTime), metal.localPosition.x);
            if (metal.localPosition.y < stopHere.localPosition.y)
            {
                metal.localPosition = new Vector3(metal.localPosition.x, stopHere.localPosition.y, metal.localPosition.x);
                drop = false;
            }
        }
    }
}
