/*
 * Runs the weighing-paper part of the experiment. A click folds the paper once the balance reports
 * a completed weight, and StartDrag grows the drip in the beaker over 2.5 seconds. EmptyPaper
 * hides the drip, empties the paper, marks step 7 done and frees the tools. One second later it
 * hides the paper and clears the balance flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace YeastGrowth_DORDEREN_16
{
    public class DragMaterial : MonoBehaviour
    {
        public Template.FillingSolotion paper;

        public GameObject drip;
        public GameObject dripNew;
        public GameObject dripInBeaker;

        public bool isFloded;
        public BalanceEvent balanceEvent;

        private void OnMouseDown()
        {
            // isFloded stops a second click from refilling the paper, and nothing here clears it.
            if (balanceEvent.isWeightCompleted && !isFloded)
            {
                paper.Increase(100);
                drip.SetActive(false);
                dripNew.SetActive(true);
                isFloded = true;
            } 
        }

        public void StartDrag()
        {
            dripInBeaker.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 2.5f);
        }
        public void EmptyPaper()
        {
            dripNew.SetActive(false);
            paper.Decrease(0);
            StepsOrderManager.instance.SetStepCompleted(7);
            // When either singleton is absent, its call is skipped instead of throwing.
            if (Template.EventsManager.instance)
                Template.EventsManager.instance.RepostionTools();
            if (Template.InteractionTools.instance)
                Template.InteractionTools.instance.ActiveAll();
            StartCoroutine(DisappearPaper());
        }

        IEnumerator DisappearPaper()
        {
            yield return new WaitForSeconds(1);
            paper.gameObject.SetActive(false);
            // Clearing the flag means a new weight must be reported before the next fold.
            balanceEvent.WeightMaterialNotDone();
            if (Template.InteractionTools.instance)
                Template.InteractionTools.instance.ActiveAll();
        }
    }
}
