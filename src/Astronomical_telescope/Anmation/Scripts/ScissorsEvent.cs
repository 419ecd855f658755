/*
 * Cuts a piece of gel tape with scissors in three stages. A click lifts the tape to the
 * tapeTransfomValues pose and raises gelTapePart. When the object named tapName enters this
 * trigger, the scissors animation and sound start. AnimateFilter then waits the animation length
 * read in Awake and reveals tapePart[index]. It also lowers the gel, returns the tape to its start
 * pose, disables both colliders and completes step 4. cutTape and isOpen gate these stages so one
 * cut runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using Template;

namespace Astronomical_telescope
{
    public class ScissorsEvent : MonoBehaviour
    {
        public string tapName;
        public Transform tapeTransfomValues;
        public GameObject gelTape;
        public GameObject[] tapePart;
        public FillingSolotion gelTapePart;
        public Animator scissors;
        public bool isOpen;
        AudioSource sound;
        Vector3 initgelTape;
        Quaternion initgelTapeRotation;
        /// <summary>
        /// Length of the current state on layer 0 of this object's Animator, read once in Awake and
        /// used as the cut delay.
        /// </summary>
        float time;
        /// <summary>
        /// Next tapePart to reveal; it goes up by one per finished cut and must stay below
        /// tapePart.Length when a cut ends.
        /// </summary>
        public int index;
        /// <summary>
        /// Cleared while a cut runs so another trigger entry can't start a second one; OnMouseUp
        /// and AnimateFilter set it back.
        /// </summary>
        public bool cutTape = true;
        public UnityEvent onComplete;
        void Awake()
        {
            initgelTape = gelTape.transform.position;
            initgelTapeRotation = gelTape.transform.rotation;
            time = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            sound = GetComponent<AudioSource>();
        }

        private void OnMouseDown()
        {

            if (cutTape && !isOpen)
            {
                gelTape.transform.DOMove(tapeTransfomValues.position, 0.1f);
                gelTape.transform.DORotate(tapeTransfomValues.rotation.eulerAngles, 0.1f);
                // Paired with Decrease(0) in AnimateFilter once the cut finishes.
                gelTapePart.Increase(100);
                isOpen = true;

            }


        }
        private void OnTriggerEnter(Collider other)
        {
            // Matching is by GameObject name, so the tape object must be named exactly tapName.
            if (other.gameObject.name == tapName && cutTape)
            {
                cutTape = false;
                InteractionTools.instance.ActiveAll();
                scissors.enabled = true;
                scissors.SetBool("isCutting", true);
                scissors.Play("Cutting");
                CutTape();
                sound.Play();
            }
        }
        public void CutTape()
        {
            StartCoroutine(AnimateFilter());


        }
        private void OnMouseUp()
        {
            cutTape = true;
        }

        IEnumerator AnimateFilter()
        {
            // Waiting the duration read in Awake makes the reveal land after the cutting
            // animation.
            yield return new WaitForSeconds(time);
            tapePart[index].SetActive(true);
            gelTapePart.Decrease(0);
            scissors.enabled = false;
            scissors.SetBool("isCutting", false);
            // Snaps the tape back to the position and rotation captured in Awake.
            gelTape.transform.SetPositionAndRotation(initgelTape, initgelTapeRotation);
            // With both colliders off, this tape and these scissors take no more clicks or trigger
            // cuts.
            gelTape.GetComponent<Collider>().enabled = false;
            GetComponent<Collider>().enabled = false;
            StepsOrderTemplate.instance.SetStepCompleted(4);
            cutTape = true;
            isOpen = false;
            index++;
            // onComplete fires only when the instruction list is at index 6.
            if (ListInstructionsManager.instance.currentIndex == 6)
            {

                onComplete.Invoke();
            }
        }
    }
}
