/*
 * Animates the water drop and potato slice through three steps: emptying, colouring the slice and
 * putting on the cover. Each step scales waterDrip over 2 seconds and reports a step to
 * StepsOrderTemplate. The cover step also fades the potato slice colour and returns to the main
 * camera after 2 seconds, when the tweens end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;
using EvvitiaTemplate;

namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class EmptyPiptte : MonoBehaviour
    {
        public GameObject waterDrip;
        public GameObject potatoSlice;
        public CameraLenseManagerV1 lenseManagerV1;
        public Color sliceColor;
        public Color potatoColor;
        public void OnEmptyPip()
        {
            lenseManagerV1.CameraLenseMovement(1);
            waterDrip.transform.DOScale(new Vector3(.1f, .1f, .1f), 2f);
            StepsOrderTemplate.instance.SetStepCompleted();
        }

        public void ColoringSlice()
        {
            waterDrip.transform.DOScale(new Vector3(.13f, .1f, .25f), 2f);
            // Renderer.material gives this renderer its own material instance, so the colour tween
            // leaves other objects using the shared material unchanged.
            waterDrip.GetComponent<Renderer>().material.DOColor(sliceColor, 2f);
            StepsOrderTemplate.instance.SetStepCompleted(7);
        }
        public void OnPutCover()
        {
            waterDrip.transform.DOScale(new Vector3(.16f, .1f, .29f), 2f);
            potatoSlice.GetComponent<Renderer>().material.DOColor(potatoColor, 2f);
            StepsOrderTemplate.instance.SetStepCompleted(8);
            StartCoroutine(CloseLens());
        }

        IEnumerator CloseLens()
        {
            yield return new WaitForSeconds(2);
            lenseManagerV1.SwitchToMainCam();
        }
    }
}
