/*
 * Runs the powder reaction when the object is clicked. The click blocks step switching and
 * disables the collider. It shows the powder, fills the balloon by fillAmmountBallon and tints it
 * toward color over waitTimeEnd seconds. Start creates two CorotinePause objects, one with
 * waitTimeStart and one with waitTimeEnd, and the click starts both. The first callback turns the
 * effects on. The second turns them off, hides the powder, raises onDone and completes a step.
 */
using Template;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine;

namespace ConservationOfMass
{
    public class StartAnimation : MonoBehaviour
    {
        public int waitTimeStart;
        public int waitTimeEnd;

        public float fillAmmountBallon;
        public GameObject powder;
        public GameObject[] effects;
        public SkinnedMeshRenderer balloon;
        public Color color;

        public UnityEvent onDone;

        private CorotinePause corotinePause;
        private CorotinePause corotinePause1;
        private FillingSolotion fillingSolotion;
        private Color initColor;

        // Start is called before the first frame update
        void Start()
        {
            corotinePause = new CorotinePause(waitTimeStart, () => { StartReactions(true,false); });
            corotinePause1 = new CorotinePause(waitTimeEnd, () => { StartReactions(false,true); });

            corotinePause.StartEvents();
            corotinePause1.StartEvents();

            fillingSolotion = GetComponent<FillingSolotion>();
            // The starting colour is saved so InitColor can tween the balloon back to it over one
            // second.
            initColor = balloon.GetComponent<Renderer>().material.color;
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }

        private void OnMouseDown()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            powder.SetActive(true);
            // With the collider disabled, the object can no longer be clicked.
            GetComponent<BoxCollider>().enabled = false;
            fillingSolotion.Increase(fillAmmountBallon);
            balloon.material.DOColor(color, waitTimeEnd);

            corotinePause.StartCorotinePause();
            corotinePause1.StartCorotinePause();
        }

        void StartReactions(bool active,bool nextStep)
        {
            foreach (var e in effects)
            {
                // Setting a particle system's time to 0 rewinds it before it is shown or hidden.
                if (e.GetComponent<ParticleSystem>())
                    e.GetComponent<ParticleSystem>().time = 0;

                e.SetActive(active);
            }

            if (nextStep)
            {
                powder.SetActive(false);
                onDone.Invoke();
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void InitColor()
        {
            balloon.GetComponent<Renderer>().material.DOColor(initColor, 1f);
        }
    }
}
