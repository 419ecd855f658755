/*
 * Handles adding yeast to one beaker. OnEmptyYeast locks the spoon, plays its mix animation with
 * CompleteStep as the callback, fades the water to yeastColor over ten seconds and shrinks the
 * drip after one second. CompleteStep frees the spoon, turns off this beaker's collider and sets
 * yeastAdded, the flag ExperimentManager.BeakersReady counts. Half a second later it marks
 * stepIndex done and fires onDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace YeastGrowth_DORDEREN_16
{
    public class YeastStep : MonoBehaviour
    {
        public GameObject beakerDrip;
        public GameObject spoon;
        public GameObject waterColor;
        public Color yeastColor;
        public PlaySpatulaAnimation playSpatula;

        public int stepIndex;
        public bool isUpdatedPath;
        public bool yeastAdded;

        private void OnTriggerEnter(Collider other)
        {
            // The second spatula animation plays only at stepIndex, on contact with an object
            // named Beaker1, and with isUpdatedPath set.
            if(Template.ListInstructionsManager.instance.currentIndex == stepIndex)
                if(other.gameObject.name == "Beaker1")
                    if (isUpdatedPath)
                    {
                        playSpatula.index = 1;
                        playSpatula.Paly();
                    } 
        }

        public void OnEmptyYeast()
        {
            Template.InteractionTools.instance.ActiveAll();
            spoon.GetComponent<Collider>().enabled = false;
            spoon.GetComponent<Template.RepostionObject>().enabled = false;
            spoon.GetComponent<Template.RotateWhenDrag>().enabled = false;
            spoon.GetComponent<Template.DragGameObject>().blockDrag = true;
            // CompleteStep runs as the animation's callback, so the spoon stays locked until
            // mixing ends.
            spoon.GetComponent<Template.SpatulaMixAnmation>().PlayMixAnimation(CompleteStep);
            waterColor.GetComponent<Renderer>().material.DOColor(yeastColor,10);
            GetComponent<Template.HighlightObject>().FillMaterial();
            StartCoroutine(ScaleDrip());
        }

        public void CompleteStep()
        {
            spoon.GetComponent<Template.RepostionObject>().enabled = true;
            spoon.GetComponent<Collider>().enabled = false;
            spoon.GetComponent<Template.RotateWhenDrag>().enabled = true;
            spoon.GetComponent<Template.DragGameObject>().blockDrag = false;
            // Turning off this beaker's collider stops further trigger entries on it.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(Complete());
            // yeastAdded is set at once, before the delayed step completion and onDone.
            yeastAdded = true;
        }

        IEnumerator ScaleDrip()
        {
            yield return new WaitForSeconds(1);
            beakerDrip.transform.DOScale(new Vector3(0, 0, 0), 4);
        }

        IEnumerator Complete()
        {
            yield return new WaitForSeconds(0.5f);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
            onDone.Invoke();
        }
        public UnityEvent onDone;
    }
}
