/*
 * Singleton that decides when a step covering every cup is done, by counting flags across its
 * arrays. NeedleCollider calls FinishDeggingHole after each hole, and ShovelEmpty calls
 * FinishAddingDirt after each scoop. Each method completes the step only when every element
 * reports done. An empty array counts as done at once, since a count of zero equals a length of
 * zero.
 */
using Template;
using UnityEngine;
using TMPro;

namespace Competitive
{
    public class CupManager : MonoBehaviour
    {
        public static CupManager instance;

        [SerializeField]
        private NeedleCollider[] needleColliders;

        [SerializeField]
        private Cup[] cup;

        private void Awake()
        {
            instance = this;
        }
        public void FinishDeggingHole()
        {
            int counter = 0;
            for (int i = 0; i < needleColliders.Length; i++)
            {
                if (needleColliders[i].finishMakingHoles)
                {
                    counter++;
                }
            }
            if (counter == needleColliders.Length)
            {
                // Passes step 3 explicitly, while the other two methods complete whatever step is
                // current.
                StepsOrderTemplate.instance.SetStepCompleted(3);
            }
        }
        public void FinishAddingDirt()
        {
            int counter = 0;
            for (int i = 0; i < cup.Length; i++)
            {
                if (cup[i].addedDirt)
                {
                    counter++;
                }
            }
            if (counter == cup.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                // EventsManager may be absent from the scene, so switching is re-enabled only when
                // one exists.
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
        public void FinishAddingWater()
        {
            int counter = 0;
            for (int i = 0; i < cup.Length; i++)
            {
                if (cup[i].addedWater)
                {
                    counter++;
                }
            }
            Debug.Log("Counter " + counter.ToString());

            // With three cups and two watered the count is 2 and nothing happens; the first call
            // made after the third cup is watered completes the step.
            if (counter == cup.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
    }
}
