/*
 * Runs the sugar-mixing action. When an object named spoonName enters this trigger during
 * instruction 8 or 9, the spoon is locked in place, the mix animation plays and the powder shrinks
 * after one second. When that animation's endMix fires, CompleteStep frees the spoon for
 * repositioning, resets the animation's completed flag and invokes onComplete. Two seconds later
 * it marks step index done.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
namespace YeastGrowth_DORDEREN_16
{
    public class MixSuger : MonoBehaviour
    {
        public GameObject spoon;
        public string spoonName = "Spoon";
        public SpatulaMixAnmation spatulaMix;
        public SpatulaMixAnmation spatulaMix1;
        public GameObject powder;
        public int index;
        public bool isSpoonTwo;
        public UnityEvent onComplete;
        private void Awake()
        {
            // Subscribed in Awake so the listener exists before any mix can start.
            spatulaMix.endMix.AddListener(() =>
            {
                CompleteStep();
            });
        }
        private void OnTriggerEnter(Collider other)
        {
            // At any other instruction step the spoon is ignored.
            if (ListInstructionsManager.instance.currentIndex == 8 || ListInstructionsManager.instance.currentIndex == 9)
            {
                if (other.gameObject.name == spoonName)
                {
                    spoon.GetComponent<DragGameObject>().blockDrag = true;
                    InteractionTools.instance.ActiveAll();
                    spoon.GetComponent<RepostionObject>().enabled = false;
                    spoon.GetComponent<RotateWhenDrag>().enabled = false;
                    // Turning the collider off stops another trigger entry while mixing.
                    spoon.GetComponent<Collider>().enabled = false;
                    spatulaMix.PlayMixAnimation();
                    StartCoroutine(ScaleDrip());
                }
            }
        }


        public void CompleteStep()
        {
            InteractionTools.instance.ActiveAll();
            spoon.GetComponent<DragGameObject>().blockDrag = false;
            spoon.GetComponent<RotateWhenDrag>().enabled = false;
            spoon.GetComponent<RepostionObject>().enabled = true;
            // The collider stays off after completion, so the spoon cannot start this mix a second
            // time.
            spoon.GetComponent<Collider>().enabled = false;
            spatulaMix.completed = false;
            StartCoroutine(Complete());
            // onComplete fires at once, two seconds before the step is marked done.
            onComplete.Invoke();
        }

        IEnumerator ScaleDrip()
        {
            yield return new WaitForSeconds(1);
            powder.transform.DOScale(new Vector3(0, 0, 0), 4);
        }

        IEnumerator Complete()
        {
            yield return new WaitForSeconds(2);
            StepsOrderManager.instance.SetStepCompleted(index);
        }

        public void RemoveCom()
        {
            // Destroy removes only the second animation component, not its GameObject.
            if (isSpoonTwo)
                Destroy(spatulaMix1);
        }
    }
}
