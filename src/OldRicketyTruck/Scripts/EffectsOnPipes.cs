/*
 * Plays the visible reaction for each pipe. CopperPipeEffect, RassasPipeEffect and MagnisumEffect
 * are separate entry points; the first two raise onComplete and the last does not.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using OldRicketyTruck;

namespace OldRicketyTruck
{
    public class EffectsOnPipes : MonoBehaviour
    {
        public FillingSolotion powderScle;
        public Renderer solotionColor;
        public GameObject rassas;
        public Material newMaterial;
        public float duration;
        public Color bColor;
        public ParticleSystem[] booms;
        public FillingSolotion raseb;
        public ParticleSystem rasebEffect;
        public GameObject mgStrip;
        public UnityEvent onComplete;

        public void CopperPipeEffect()
        {
            solotionColor.material.DOColor(bColor, duration);
            powderScle.gameObject.SetActive(true);
            powderScle.Increase(100);
            // onComplete fires while the color tween is still running.
            onComplete.Invoke();
        }

        public void RassasPipeEffect()
        {
            // Invoked before the delayed change, so listeners run half a second before the fill
            // and material swap.
            onComplete.Invoke();
            StartCoroutine(RassasEffect());

        }

        IEnumerator RassasEffect()
        {
            yield return new WaitForSeconds(0.5f);
            rassas.GetComponent<FillingSolotion>().Increase(100);
            // Assigns a new Material built from newMaterial rather than the asset itself.
            rassas.GetComponent<Renderer>().material = new Material(newMaterial);
        }

        public void MagnisumEffect()
        {
            StartCoroutine(MagnisumWait());
        }

        IEnumerator MagnisumWait()
        {
            yield return new WaitForSeconds(0.2f);
            mgStrip.SetActive(false);
            foreach (var item in booms)
            {
                item.Play();
            }
            // The raseb effect and fill start 0.5 seconds after the call in total.
            yield return new WaitForSeconds(0.3f);
            rasebEffect.Play();
            raseb.Increase(100);
        }
    }
}
