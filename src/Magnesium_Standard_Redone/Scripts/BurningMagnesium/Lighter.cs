/*
 * Burns the magnesium ribbon when the named object enters this trigger during the lighter step.
 * StartEffects then runs five timed stages in order: start the flame effects and ribbon tweens,
 * reveal three ash pieces one by one, and finally hide the ribbon and complete the step. Each
 * stage has its own remaining-time field, so psuseExp can stop the coroutine and resumExp can
 * restart it without repeating finished stages.
 */
using DG.Tweening;
using System.Collections;
using Template;
using UnityEngine;

namespace BurningMagnesium
{
    public class Lighter : MonoBehaviour
    {
        [SerializeField] string objectName;
        [SerializeField] GameObject effects, mg;
        [SerializeField] EventStepType stepType;
        [SerializeField] GameObject[] ash;

        float invincibleTimeLeft = 0;
        float timeBeforPause = 0;
        float timeBeforPause1 = 0;
        float timeBeforPause2 = 0;
        float timeBeforPause3 = 0;
        float timeBeforPause4 = 0;



        bool cortineIsPlay;
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            // Stage lengths in seconds; without stops the whole sequence takes about 9.4 s.
            timeBeforPause = 1;
            timeBeforPause1 = 2;
            timeBeforPause2 = 1.2f;
            timeBeforPause3 = 1.2f;
            timeBeforPause4 = 4;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(StartEffects());
        }
        void StopCortine()
        {
            StopAllCoroutines();
        }
        private void OnTriggerEnter(Collider other)
        {
            // Acts only during this component's step type, and only for an object whose name
            // matches objectName exactly.
            if (StepsOrderManager.instance.CheckTheCurrentStep(stepType))
            {
                if (other.gameObject.name == objectName)
                {
                    // custome methods
                    if (EventsManager.instance)
                        EventsManager.instance.DisableSwitchStepsOrder1();

                    // custome methods
                    StartCoroutine(StartEffects());
                    // Turns this box into a non-trigger collider, so it no longer raises trigger
                    // entries by itself.
                    GetComponent<BoxCollider>().isTrigger = false;
                    XAPISender.instance.SendLRSEvent("Light the tip of the ribbon", XAPISender.completedVerb, string.Empty);
                }
            }
        }
        IEnumerator StartEffects()
        {
            // Set before the first wait, so a stop at any yield leaves it true and PlayCortine
            // restarts this coroutine.
            cortineIsPlay = true;
            // wait
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // Zeroed once the stage finishes, so a restarted coroutine skips this stage's wait
                // and its actions.
                timeBeforPause = 0f;
                //custome methods
                effects.SetActive(true);
                // These tweens use world positions: the effects glide to x = 0.001 over 127 s and
                // the ribbon to x = 0.01 over 200 s, while the ribbon's z scale shrinks to 0.2
                // over 15 s.
                effects.transform.DOMoveX(0.001f, 127f);
                mg.transform.DOScaleZ(0.2f, 15f);
                mg.transform.DOMoveX(0.01f, 200f);
                XAPISender.instance.SendLRSEvent("Effect started", XAPISender.completedVerb, string.Empty);
                //custome methods
            }

            // wait
            if (timeBeforPause1 > 0f)
            {
                invincibleTimeLeft = timeBeforPause1;
                while (invincibleTimeLeft > 0)
                {
                    // The remainder is saved before each wait. For example, if the coroutine is
                    // stopped with 0.6 s of this 2 s stage left, the restart skips stage one
                    // because its field is already 0 and waits only about 0.6 s here.
                    timeBeforPause1 = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                timeBeforPause1 = 0f;
                //custome methods
                ash[0].SetActive(true);

                //custome methods
            }
            // wait
            if (timeBeforPause2 > 0f)
            {
                invincibleTimeLeft = timeBeforPause2;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause2 = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                timeBeforPause2 = 0f;
                //custome methods
                ash[1].SetActive(true);

                //custome methods
            }
            // wait
            if (timeBeforPause3 > 0f)
            {
                invincibleTimeLeft = timeBeforPause3;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause3 = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                timeBeforPause3 = 0f;
                //custome methods
                ash[2].SetActive(true);

                //custome methods
            }
            // wait
            if (timeBeforPause4 > 0f)
            {
                invincibleTimeLeft = timeBeforPause4;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause4 = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                //custome methods
                mg.SetActive(false);
                // The step completes at the end of the last stage; the step-switch lock taken on
                // trigger is released just after.
                StepsOrderManager.instance.SetStepCompleted();
                //custome methods
            }
            // Re-enables the step switching that OnTriggerEnter disabled; this runs only when the
            // coroutine reaches its end, not when it is stopped.
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();
            cortineIsPlay = false;
        }
    }
}
