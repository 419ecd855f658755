/*
 * Handles a cube being placed on the spring balance. CubsManager calls AnimationWoodCube when the
 * cube enters its trigger; the method runs once per cube and serves either material despite its
 * name. It records this cube's material in CubsManager, BalanceKey, EnabledFields and
 * CheckRowsComplete and unlocks both input fields. It then swaps the draggable cube for the
 * spring-balance animation and blended cube, shows the in-air reading and fires onFix.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ArchimedesPrinciple
{

    public class Cube : MonoBehaviour
    {
        [SerializeField]
        private CubeMatieral cubeMatieral;
        [SerializeField]
        private string pointerBoollenName;
        [SerializeField]
        private string animtionBoollenName;
        [SerializeField]
        private string divaceAnimtionName;
        [SerializeField]
        private string pointerAnimtionName;

        [SerializeField]
        private GameObject basePart;
        [SerializeField]
        private GameObject baseCube;
        [SerializeField]
        private GameObject springBlanceAnmation;
        [SerializeField]
        private Animator divaceAnimtion;
        [SerializeField]
        private Animator pointerAnimtion;
        [SerializeField]
        private TMP_InputField inputField;

        [SerializeField]
        private TMP_InputField inputFieldEN;

        [SerializeField]
        private GameObject cubeBlend;
        [SerializeField]
        private GameObject inAirCard;
        [SerializeField]
        private TextMeshProUGUI textInAir;
        [SerializeField]
        private float valueInAir;

        [SerializeField]
        private UnityEvent onFix;

        /// <summary>
        /// isCube makes AnimationWoodCube a one-time action per cube; cubeUsed is not read in this
        /// class.
        /// </summary>
        public bool isCube, cubeUsed;

        private void Start()
        {
            RestPoineterAnimation();
        }
        public void AnimationWoodCube()
        {
            if (!isCube)
            {
                // The material stored here decides which collider CubsManager disables and which
                // branch BalanceKey.OnMouseDown takes on later clicks.
                CubsManager.instance.type = cubeMatieral;
                BalanceKey.instance.cube = cubeMatieral;
                EnabledFields.instance.cube = cubeMatieral;
                CheckRowsComplete.instance.type = cubeMatieral;
                inputField.interactable = true;
                inputFieldEN.interactable = true;
                basePart.SetActive(false);
                baseCube.GetComponent<Collider>().enabled = false;
                // The draggable cube loses its collider and drag state and is hidden, and the
                // animated spring-balance version takes its place.
                baseCube.GetComponent<DragGameObject>().isDraging = false;
                baseCube.GetComponent<RepostionObject>().enabled = true;
                baseCube.SetActive(false);
                springBlanceAnmation.SetActive(true);
                divaceAnimtion.SetBool(animtionBoollenName, true);
                pointerAnimtion.SetBool(pointerBoollenName, true);
                divaceAnimtion.Play(divaceAnimtionName);
                pointerAnimtion.Play(pointerAnimtionName);
                cubeBlend.SetActive(true);
                isCube = true;
                inAirCard.SetActive(true);
                // valueInAir comes from the inspector and is shown with default float formatting,
                // for example 2.5 as "2.5".
                textInAir.text = valueInAir.ToString();
                MessageRobot.instance.ShowTextMessageWith("AlertWeightInAirMessage", false, 4);
                onFix.Invoke();

                // Step-order switching is disabled at index 9, and StepData.MakeStepComplate
                // enables it again; the null check lets scenes without an EventsManager skip this.
                if (ListInstructionsManager.instance.currentIndex == 9)
                {
                    if (EventsManager.instance)
                        EventsManager.instance.DisableSwitchStepsOrder1();
                }
            }
        }

        /// <summary>
        /// Clears the pointer bool only when the scene starts at instruction index 9; at other
        /// indices the Animator keeps whatever state it has.
        /// </summary>
        void RestPoineterAnimation()
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                pointerAnimtion.SetBool(pointerBoollenName, false);
            }
        }
    }
}
