/*
 * Plays a tube animation when clicked at the right instruction step. Timers then hide some
 * objects, show follow-up interactions, raise eventAfterShake and reveal the zoom button. Clicks
 * count only while shouldShake is set. An optional FillingSolotion is shown and raised by
 * valueFillBlend at the same moment the animation starts.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace Water_Solvent_20_Plis
{
    public class TubeInteraction : MonoBehaviour
    {
        public Animator animator;
        public string animationName = "TubeAnimation";
        public float removeafter;
        public GameObject[] removeObjects;
        public GameObject[] interactionAfterAnimation;
        public GameObject zoomButton;
        public FillingSolotion fillOil;
        public int valueFillBlend = 50;
        public UnityEvent eventAfterShake;
        public int currentStepIndex;
        public float timeActiveAfterAnimation = .4f;
        public bool shouldShake;

        public bool ShouldShake
        {
            get { return shouldShake; }
            set { shouldShake = value; }
        }
        public void PlayInteractive()
        {
            // Calls made at any other instruction step leave everything unchanged.
            if (currentStepIndex != ListInstructionsManager.instance.currentIndex) return;
            animator.Play(animationName);
            // Both timers start from this call and run independently, so removeafter and
            // timeActiveAfterAnimation are not added together; with 1 and 0.4, the follow-ups
            // appear at 0.4 s and the objects hide at 1 s.
            StartCoroutine(RemoveAfter());
            StartCoroutine(PlayAfter());
            if (fillOil)
            {
                fillOil.gameObject.SetActive(true);
                fillOil.Increase(valueFillBlend);
            }
        }
        System.Collections.IEnumerator RemoveAfter()
        {
            yield return new WaitForSeconds(removeafter);
            foreach (GameObject g in removeObjects)
            {
                g.SetActive(false);
            }
        }
        System.Collections.IEnumerator PlayAfter()
        {
            yield return new WaitForSeconds(timeActiveAfterAnimation);
            foreach (GameObject g in interactionAfterAnimation)
            {
                g.SetActive(true);
            }
            eventAfterShake.Invoke();
            zoomButton.SetActive(true);
        }
        private void OnMouseDown()
        {
            if (shouldShake)
            {
                PlayInteractive();
                // Step switching is disabled on every click while shouldShake is set, even when
                // PlayInteractive returned early for a wrong step.
                EventsManager.instance.DisableSwitchStepsOrder();
            }
        }
    }
}
