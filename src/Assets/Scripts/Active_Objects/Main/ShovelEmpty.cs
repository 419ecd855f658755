/*
 * Empties a loaded shovel into a cup. Entering a Cup with no dirt yet locks dragging and tweens
 * the shovel to the cup's shovelTransformHolder; it then plays sound and dust, hides the dirt and
 * calls Cup.AddDirts. In parallel, StopEffects counts down time seconds, then restores rotation,
 * dragging and effects and asks CupManager whether all cups have dirt. The countdown survives
 * pauses: the static pause event stops the coroutine, and the resume event restarts it with the
 * time left.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Competitive
{
    public class ShovelEmpty : MonoBehaviour
    {
        public string otherName;
        public Transform transforRefernce;
        public ParticleSystem[] dustParticle;
        public DragGameObject dragGame;
        public RepostionObject repostionObject;
        public float tweenTime = 1f;
        public Shovel shovel;
        AudioSource dirtEffect;

        Vector3 startInt;

        public float time = 1;

        float invincibleTimeLeft;
        /// <summary>
        /// Remaining countdown, updated on every frame of StopEffects so a restart after a pause
        /// continues from it.
        /// </summary>
        float timeBeforPause = 0;

        private bool cortineIsPlay;
        private void Start()
        {
            // Static events hold these delegates, so OnDestroy must remove them.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

           timeBeforPause = time;
            dirtEffect = GetComponent<AudioSource>();
            startInt = this.transform.rotation.eulerAngles;
            this.GetComponent<ClampDragObjects>().enabled = false;

        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        private void PlayCortine()
        {
            // cortineIsPlay is still true after StopAllCoroutines because the stopped coroutine
            // never reached its last line, which marks the countdown as interrupted.
            if (cortineIsPlay)
            {
                StartCoroutine(StopEffects());
            }
        }
        private void StopCortine()
        {
           
            // Stops every coroutine started by this component, which here is the countdown.
            StopAllCoroutines();
        }


        private void OnMouseDown()
        {
            // Clamping is active only while the mouse is held.
            GetComponent<ClampDragObjects>().enabled = true;
        }
        private void OnMouseUp()
        {
            GetComponent<ClampDragObjects>().enabled = false;

        }
        private void OnTriggerEnter(Collider other)
        {
            // An empty shovel does nothing.
            if (!shovel.dirtGameObject.activeSelf)
            {
                return;
            }

            Cup cup = other.GetComponent<Cup>();
            if (cup != null)
            {
                // Each cup takes dirt only once.
                if (cup.addedDirt)
                {
                    return;
                }
                transforRefernce = cup.shovelTransformHolder;
                // Resets the countdown to the full duration for a new cup.
                timeBeforPause = time;
                // The countdown starts together with the tween, so it is measured from the
                // trigger, not from when the shovel arrives.
                StartCoroutine(StopEffects());
                dragGame.blockDrag = true;
                repostionObject.enabled = false;
              
                TweenToTransform().OnComplete(() =>
                {

                    dirtEffect.Play();
                    shovel.dirtGameObject.SetActive(false);
                    cup.AddDirts();
                    foreach (ParticleSystem tempDust in dustParticle)
                    {
                        tempDust.Play();
                    }
                });

            }
        }
        IEnumerator StopEffects()
        {

            cortineIsPlay = true;
            // With zero or less time remaining, only the flag is reset.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;

                while (invincibleTimeLeft > 0)
                {
                    // With time 1 and a pause after 0.4 seconds, this holds about 0.6, and resume
                    // runs the loop for about 0.6 seconds more.
                    timeBeforPause = invincibleTimeLeft;

                    // The condition is always true inside this loop, so this just yields for one
                    // frame.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;


                }

                transform.DORotate(startInt, 0.5f);
                dragGame.blockDrag = false;
                repostionObject.enabled = true;

                foreach (ParticleSystem tempDust in dustParticle)
                {
                    tempDust.Stop();
                }
                dirtEffect.Stop();
                if (EventsManager.instance)
                {
                    EventsManager.instance.RemovePicked();
                    EventsManager.instance.RepostionTools();
                }
                // Called last, after the shovel is released and the effects are stopped.
                CupManager.instance.FinishAddingDirt();
            }
            cortineIsPlay = false;
        }
        private Tween TweenToTransform()
        {
            Sequence sequence = DOTween.Sequence();
            // Move then rotate, each taking tweenTime, so the sequence lasts twice tweenTime.
            sequence.Append(this.transform.DOMove(transforRefernce.position, tweenTime)).
             Append(this.transform.DORotate(transforRefernce.rotation.eulerAngles, tweenTime));
            return sequence;
        }
    }
}
