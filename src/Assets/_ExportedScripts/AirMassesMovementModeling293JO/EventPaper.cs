/*
 * Runs the paper's ignition, burn and drop as timed tweens and coroutines. The first trigger from
 * the object named lighterName lights the fire, grows it to fireScale, then shows the burnt paper;
 * it also sets the lighter's drag rotation and completes stepIndexFire. StartBurn drops the paper,
 * shrinks it along X while tinting its material, completes stepIndexMove, and swaps the burnt
 * paper's texture after a delay. EndBurn shows steam, shrinks the fire to zero and then shows the
 * rising steam.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;

namespace AirMassesMovementModeling293JO
{
    public class EventPaper : MonoBehaviour
    {
        public string lighterName;
        public GameObject fire;
        public GameObject tip;
        public Quaternion newLighterRotation;
        public int stepIndexFire;
        public Vector3 fireScale;
        public float durationFire;

        public GameObject paper;
        public GameObject burnPaper;
        public int stepIndexMove;
        public Texture imageStagesBurnPaper;
        public float waitTimeBettwenChanges;

        public Color burnPaperColorEnd;


        public float burnPaperScaleXEnd;
        public float waitTimeColorChanges;

        public GameObject steam;
        public GameObject steamUp;
        public float waitTimeSteamEnd;

        /// <summary>
        /// fireDone limits ignition to the first matching trigger; EndBurn runs only while fireOff
        /// is false.
        /// </summary>
        bool fireDone;
        bool fireOff;

        public Vector3 dropRotation;
        public float dropPositionY;
        public float durationDrop;

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(lighterName) && !fireDone)
            {
                fireDone = true;
                fire.SetActive(true);
                fire.transform.DOScale(fireScale, durationFire).OnComplete(() =>
                {
                    burnPaper.SetActive(true);
                });

                // Assumes the lighter object carries a RotateWhenDrag, whose rotationValues are
                // replaced by newLighterRotation.
                other.GetComponent<RotateWhenDrag>().rotationValues = newLighterRotation;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndexFire);
            }
        }

        public void StartBurn()
        {
            DropPaper();
            // The tip is moved to the paper's parent while the paper scales on X, so the tip keeps
            // its own scale. It is parented back to the paper when the scale tween ends.
            tip.transform.SetParent(transform.parent);
            transform.DOScaleX(burnPaperScaleXEnd, waitTimeColorChanges).OnComplete(() =>
                {
                    tip.transform.SetParent(transform);
                });
            paper.GetComponent<MeshRenderer>().material.DOColor(burnPaperColorEnd, waitTimeColorChanges);
            StepsOrderTemplate.instance.SetStepCompleted(stepIndexMove);
            StartCoroutine(ChangeBurnPaperAlbedo());
        }

        IEnumerator ChangeBurnPaperAlbedo()
        {
            yield return new WaitForSeconds(waitTimeBettwenChanges);
            // _MainTex is the main texture slot of Unity's standard shaders. The swap happens
            // waitTimeBettwenChanges seconds after StartBurn.
            burnPaper.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", imageStagesBurnPaper);
        }


        public void EndBurn()
        {
            if (!fireOff)
            {
                steam.SetActive(true);
                StartCoroutine(EndSteam());
            }
        }

        IEnumerator EndSteam()
        {
            // The wait is split in two halves. For example, with waitTimeSteamEnd 4 the fire
            // starts shrinking at 2 s and steamUp appears at 4 s.
            yield return new WaitForSeconds(waitTimeSteamEnd / 2);
            fire.transform.DOScale(Vector3.zero, durationFire);
            yield return new WaitForSeconds(waitTimeSteamEnd / 2);
            steamUp.SetActive(true);
        }

        public void DropPaper()
        {
            // Tilts to dropRotation in 0.2 s, then falls to dropPositionY over durationDrop while
            // rotating back to zero. With durationDrop 3, the rotate-back starts 1 s into the fall
            // and lasts 1.5 s.
            transform.DORotate(dropRotation, 0.2f).OnComplete(() =>
            {
                transform.DOLocalMoveY(dropPositionY, durationDrop);
                transform.DORotate(Vector3.zero, durationDrop/2).SetDelay(durationDrop/3);
            });


        }
    }
}
