/*
 * OnPlay starts a chain of three CorotinePause objects. The first calls PlayAnimation, which shows
 * animations[0] and starts the second. The second calls PlayAnimation1, which shows animations[1]
 * and animations[2] and starts the third, which plays the particle system. Because each stage
 * starts the next, they run in order. CompleteStep separately completes the instruction list,
 * shows the go-next message and enables step switching when an EventsManager exists.
 */
using UnityEngine;
using Template;

namespace ElephantsToothpaste
{
    // Elephant opened soap tube
    public class ElephantPipe : MonoBehaviour
    {
        public ParticleSystem particle;
        public GameObject[] animations;
        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        CorotinePause corotinePause2;
        private void Start()
        {
            corotinePause = new CorotinePause(0.5f, PlayAnimation);
            corotinePause1 = new CorotinePause(0.1f, PlayAnimation1);
            corotinePause2 = new CorotinePause(1.8f, PlayAnimation2);
            // Each pause gets StartEvents here and OnDestroyEvents in OnDestroy, so the calls stay
            // paired.
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            corotinePause2.StartEvents();

        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            corotinePause2.OnDestroyEvents();
        }

        public void OnPlay()
        {
            corotinePause.StartCorotinePause();
        }
        void PlayAnimation()
        {
            animations[0].SetActive(true);
            corotinePause1.StartCorotinePause();
        }
        void PlayAnimation1()
        {
            animations[1].SetActive(true);
            // animations needs at least three elements.
            animations[2].SetActive(true);
            corotinePause2.StartCorotinePause();
        }
        void PlayAnimation2()
        {
            particle.Play();
        }

        public void CompleteStep()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            if(EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
    }
}
