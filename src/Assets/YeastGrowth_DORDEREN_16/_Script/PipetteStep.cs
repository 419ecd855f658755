/*
 * EmptyPip shrinks the drip to 0.2 scale over one second and then marks stepIndex done, so the
 * step completes about when the tween ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace YeastGrowth_DORDEREN_16
{
    public class PipetteStep : MonoBehaviour
    {
        public GameObject dripScale;
        public int stepIndex;
        public void EmptyPip()
        {
            dripScale.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 1);
            StartCoroutine(GoNext());
        }

        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(1);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }

    }
}
