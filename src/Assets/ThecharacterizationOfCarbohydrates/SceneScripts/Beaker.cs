/*
 * Tips a draggable beaker when it touches the matching pipe that already holds a par, then
 * restores it after a delay. On entry it applies the configured rotation, blocks dragging and
 * disables repositioning. A coroutine then waits timeToReset seconds, puts back the rotation
 * captured in Start and re-enables both.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace Replacment
{
    public class Beaker : MonoBehaviour
    {
        [SerializeField] float timeToReset = 1f;
        [SerializeField] string nameToCompare;
        [SerializeField] Quaternion rotation;
        bool correctPipe = false;
        Quaternion defultRoation;
        DragGameObject dragGame;
        RepostionObject repostionObject;

        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            // Captured once in Start, so the reset always returns to the starting rotation rather
            // than to wherever the beaker was when it tipped.
            defultRoation = transform.rotation;
        }
        private void OnTriggerEnter(Collider other)
        {
            Pipe pipe = other.GetComponent<Pipe>();

            if (pipe == null)
            {
                return;
            }

            // Pipe sets havePar when a sanded par enters it, so an empty pipe never tips the
            // beaker.
            if (pipe.havePar == false)
            {
                return;
            }

            if (other.name.Equals(nameToCompare))
            {
                transform.rotation = rotation;
                dragGame.blockDrag = true;
                repostionObject.enabled = false;
                correctPipe = true;

                StartCoroutine(ResetScripts());
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.name.Equals(nameToCompare))
            {
                correctPipe = false;
            }
        }
        IEnumerator ResetScripts()
        {
            yield return new WaitForSeconds(timeToReset);
            transform.rotation = defultRoation;
            dragGame.blockDrag = false;
            repostionObject.enabled = true;
        }
    }
}
