/*
 * Drives the water flowing through the sand layers. StartFill fills the top water. A coroutine
 * then flips the top water's scale, swaps both sand materials and fills the lower water, invoking
 * doneNextStep when the lower water passes 100. StartEmpty drains both waters while filling the
 * lab tray. doneNextStep fires again once the lower water drops below zero.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ModelingSedimentaryLayersInNature296
{
    public class FillinWater : MonoBehaviour
    {
        
        public FillingSolotion topWater;
        public FillingSolotion downWater;
        public FillingSolotion waterInLabTray;
        public SkinnedMeshRenderer sand;
        public SkinnedMeshRenderer coarseSand;
        public Material sandNew;
        public Material coarseSandNew;
        public ParticleSystem xL;
        public ParticleSystem xC;
        public ParticleSystem xR;
        public float maxSpeedDropWater;
        public float maxDropWaterInLabTray;
        public int maxCount;
        public UnityEvent doneNextStep;

        bool isStart;
        int count;
        public void StartFill()
        {
            topWater.Increase(100);
            StartCoroutine(WaitWater());
        }

        IEnumerator WaitWater()
        {
            yield return new WaitUntil(() => topWater.currentFill > 100);
            // Multiplying by -1 negates all three scale axes at once.
            topWater.fillSolotion.transform.localScale *= -1;
            sand.material = sandNew;
            coarseSand.material = coarseSandNew;
            GetComponent<HighlightObject>().FillMaterial();
            downWater.fillSolotion.gameObject.SetActive(true);
            downWater.Increase(100);
            yield return new WaitUntil(() => downWater.currentFill > 100);
            doneNextStep.Invoke();
        }


        public void StartEmpty()
        {
            EventsManager.instance.DisableSwitchStepsOrder();
            count++;
            // Each call raises the speed in steps. With maxCount 4, the first call gives a quarter
            // of maxSpeedDropWater and the fourth gives the full value. count is not clamped after
            // that.
            float speed = maxSpeedDropWater * count / maxCount;
            downWater.fillingSpeed = speed;
            topWater.fillingSpeed = speed;
            waterInLabTray.fillingSpeed = speed;
            if (!isStart)
            {
                isStart = true;
                downWater.Decrease(0);
                topWater.Decrease(0);
                waterInLabTray.gameObject.SetActive(true);
                waterInLabTray.Increase(maxDropWaterInLabTray);
            }
            // Stopping first keeps a single WaitWaterEnd waiting. This also stops WaitWater if it
            // is still running.
            StopAllCoroutines();
            StartCoroutine(WaitWaterEnd());
        }

        IEnumerator WaitWaterEnd()
        {
            yield return new WaitUntil(() => downWater.currentFill < 0);
            xL.gameObject.SetActive(false);
            xC.gameObject.SetActive(false);
            xR.gameObject.SetActive(false);
            doneNextStep.Invoke();
        }
    }
}
