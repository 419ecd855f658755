/*
 * Wires each button pair to a shared handler: timerButton and timerENButton call Effect,
 * monthButton and monthENButton call AfterMonthEffect. Effect frees the plants for dragging, shows
 * their roots and completes step 6. AfterMonthEffect hides the pots, shows the final plant and
 * completes step 12.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace PropagationByCuttings
{
    public class TimerEffects : MonoBehaviour
    {
        public Button timerButton;

        public Button monthButton;

        public Button timerENButton;

        public Button monthENButton;

        public GameObject[] plant;

        public GameObject[] plantRoots;

        public GameObject[] pots;

        public GameObject finalPlant;

        /// <summary>
        /// Guards Effect so the release and step 6 happen once, even if a listener fires again.
        /// </summary>
        bool isRepostion;

        void Start()
        {
            timerButton.onClick.AddListener(Effect);

            monthButton.onClick.AddListener(AfterMonthEffect);

            timerENButton.onClick.AddListener(Effect);

            monthENButton.onClick.AddListener(AfterMonthEffect);

        }

        void Effect()
        {
            if (!isRepostion)
            {
                foreach (GameObject item in plant)
                {
                    item.GetComponent<DragGameObject>().blockDrag = false;

                    item.GetComponent<RepostionObject>().activeRepostion = true;

                    // Clears the rotation lock that PlantFixed.FixPlantInBeaker set, so the plants
                    // can be moved again.
                    item.GetComponent<FixRotateObject>().active = false;

                }

                foreach (GameObject item in plantRoots)
                {
                    item.SetActive(true);
                }

                timerButton.interactable = false;

                timerENButton.interactable = false;

                StepsOrderTemplate.instance.SetStepCompleted(6);
                isRepostion = true;
            }

        }

        /// <summary>
        /// Has no guard flag; disabling both month buttons is what stops a second run through the
        /// UI.
        /// </summary>
        void AfterMonthEffect()
        {
            foreach (GameObject item in pots)
            {
                item.SetActive(false);
            }

            monthButton.interactable = false;

            monthENButton.interactable = false;

            finalPlant.SetActive(true);

            StepsOrderTemplate.instance.SetStepCompleted(12);
        }
    }
}
