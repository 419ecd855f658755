/*
 * Plays the mixing sequence when a beaker is emptied into this one. The other beaker drains, this
 * one fills, ink rises and moves, and the material colours. Once ink reaches inkCompareTofill the
 * residue blend appears and the ink fades. A CorotinePause built from durationMix and NextStep
 * then completes the instruction and shows the robot message.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;

namespace SoduimCopperExp
{
    public class MixMaterial : MonoBehaviour
    {
        public SkinnedMeshRenderer skinned;
        public GameObject particle;
        public FillingSolotion inkDrop;
        public FillingSolotion rasebBlend;
        public float endYAxixInk;
        public float inkCompareTofill;
        public float durationYMove;
        public Color color;
        public FillingSolotion thisBeaker, otherBeaker;
        public float minBS;
        public float maxBS;
        public float maxBSRaseb;
        public float maxBSSolotion;
        public float durationMix;
        private CorotinePause corotinePause;

        private void Start()
        {
            // StartEvents is paired with OnDestroyEvents in OnDestroy; the pause starts only in
            // OnEmptyBeaker.
            corotinePause = new CorotinePause(durationMix, NextStep);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        public void OnEmptyBeaker()
        {
            otherBeaker.Decrease(minBS);
            thisBeaker.Increase(maxBSSolotion);
            particle.SetActive(true);
            inkDrop.gameObject.SetActive(true);
            // Each fill or drain uses the Inspector amount on its own FillingSolotion, so ink,
            // residue and beaker levels are set independently.
            inkDrop.Increase(maxBS);
            inkDrop.transform.DOLocalMoveY(endYAxixInk, durationYMove);
            // The colour change runs over 5 seconds regardless of durationMix.
            skinned.material.DOColor(color, 5);
            StartCoroutine(EndInk());
            corotinePause.StartCorotinePause();
            XAPISender.instance.SendLRSEvent("Drag soduim solution into copper beaker", "http://adlnet.gov/expapi/verbs/completed", "");
        }

        IEnumerator EndInk()
        {
            // Checked once per frame. With inkCompareTofill 50, the residue appears on the first
            // frame currentFill reaches 50, or never if the ink stays below it.
            yield return new WaitUntil(() => inkDrop.currentFill >= inkCompareTofill);
            rasebBlend.gameObject.SetActive(true);
            rasebBlend.Increase(maxBSRaseb);
            // Fades the ink material's alpha to 0 over 2 seconds after the residue shows.
            inkDrop.fillSolotion.material.DOFade(0, 2);
        }

        void NextStep()
        {
            ListInstructionsManager.instance.SetComplete();
            // The message is looked up by the key NotifyCanGoNext.
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
        }
    }
}
