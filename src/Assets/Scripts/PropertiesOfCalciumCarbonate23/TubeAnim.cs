/*
 * Plays a timed tube sequence through three CorotinePause objects, each pairing a time value (0.3,
 * 0.6, 4) with one callback. The callbacks play the "tubeAnimation" state, fire tubeMaterialChange
 * and fire AfterAnimationEnds. Start creates and registers all three, so PlayAnim must not run
 * before Start. OnDestroy releases them in the same order.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace PropertiesOfCalciumCarbonate23
{
    public class TubeAnim : MonoBehaviour
    {
        public Animator anim;
        public UnityEvent tubeMaterialChange;
        public UnityEvent AfterAnimationEnds;
        CorotinePause coroutine, coroutine1, coroutine2;
        // Start is called before the first frame update
        void Start()

        {
            coroutine = new CorotinePause(0.3f, WaitForSecondsPlayAnimation);
            coroutine1 = new CorotinePause(0.6f, WaitForSecondsMaterial);
            coroutine2 = new CorotinePause(4, WaitForSecondsPosition);
            coroutine.StartEvents();
            coroutine1.StartEvents();
            coroutine2.StartEvents();
        }
        private void OnDestroy()
        {

            coroutine.OnDestroyEvents();
            coroutine1.OnDestroyEvents();
            coroutine2.OnDestroyEvents();
        }

        public void PlayAnim()
        {
            // The null check lets the component work in scenes that have no EventsManager; where
            // one exists, step switching is disabled while the sequence runs.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            coroutine.StartCorotinePause();
            coroutine1.StartCorotinePause();
            coroutine2.StartCorotinePause();
        }

        void WaitForSecondsPlayAnimation()
        {
            anim.Play("tubeAnimation");
        }

        void WaitForSecondsMaterial()
        {
            tubeMaterialChange.Invoke();
        }

        void WaitForSecondsPosition()
        {
            AfterAnimationEnds.Invoke();
        }

    }
}
