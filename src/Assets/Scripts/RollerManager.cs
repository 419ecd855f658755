/*
 * Runs two mixing actions when this dragged tool touches named colliders. Touching seive locks
 * dragging, repositioning and the height helper, plays the local mix animation, swaps the particle
 * effects, fills paperfill, and shrinks shrinkObject two seconds later. Touching plate applies the
 * same lock, plays the spat animation and swaps paper[0] for paper[1]. EndMix is passed as the
 * animation callback; it unlocks the tool and completes the step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace paper_recycle
{
    public class RollerManager : MonoBehaviour
    {
        private DragGameObject dragGameObject;
        private RepostionObject repostionObject;
        private ObjectHight objectHight;
        private SpatulaMixAnmation spatulaMix;

        public SpatulaMixAnmation spat;

        public string seive;
        public string plate;
        public ParticleSystem[] part;

        public GameObject[] paper;
        public FillingSolotion paperfill;
        public ShrinkObject shrinkObject;

        // Start is called before the first frame update
        void Start()
        {
            // All four components come from this same object, and OnTriggerEnter and EndMix need
            // them.
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }


        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(seive))
            {
                dragGameObject.blockDrag = true;
                repostionObject.activeRepostion = false;
                objectHight.enabled = false;
                spatulaMix.PlayMixAnimation(EndMix);
                // part needs at least two entries: the first is stopped and the second started.
                part[0].Stop();
                part[1].Play();
                paperfill.Increase(50);


                // The coroutine is started by its name string, so the method must keep the name
                // PlayAfter.
                StartCoroutine("PlayAfter");
            }

            if (other.name.Equals(plate))
            {
                dragGameObject.blockDrag = true;
                repostionObject.activeRepostion = false;
                objectHight.enabled = false;
                spat.PlayMixAnimation(EndMix);
                paper[0].SetActive(false);
                paper[1].SetActive(true);
            }
        }


        /// <summary>
        /// Undoes the lock from either branch before completing the step, so dragging comes back
        /// only after the animation ends.
        /// </summary>
        public void EndMix()
        {
            dragGameObject.blockDrag = false;
            repostionObject.activeRepostion = true;
            objectHight.enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted();
        }

        IEnumerator PlayAfter()
        {
            yield return new WaitForSeconds(2f);
            shrinkObject.Play();
        }
    }
}
