/*
 * Returns the starch setup to its starting state when the heating timer ends at instruction 6 or
 * 10. Effects stop, the tubes are unfixed and made draggable, the burner is switched off and step
 * 6 is completed. IsTimeToReset lets this happen only once per component lifetime. The class also
 * toggles tool colliders, but only at instruction 10.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Starch_detection
{
    public class ResetTools : MonoBehaviour
    {
        public Timer timer;
        public BunsenBurner bunsenBurner;
        public HighlightObject bunsenBurnerHighlight;
        public HighlightObject waterBeaker;
        public Button3D button3D;
        public BeakerOnFireEvent beakerOnFireEvent;
        public TubeEvent tube;
        public TubeEvent tube2;
        public GameObject[] tubeModels;
        public GameObject tubeLiquid;
        public FillingSolotion liquid;
        public FillingSolotion beakerLiquid;
        public Material initMaterial;
        public GameObject[] tools;
        public UnityEvent onResetEvent;
        /// <summary>
        /// Set after the first reset. Nothing in this class clears it, so later timer ends do
        /// nothing here.
        /// </summary>
        bool isTimeToReset;
        public bool IsTimeToReset { get => isTimeToReset; set => isTimeToReset = value; }
        void Start()
        {
            timer.endTime.AddListener(ResetAfterEndTime);
        }

        public void ResetAfterEndTime()
        {
            if (!IsTimeToReset)
            {
                if (ListInstructionsManager.instance.currentIndex == 6 || ListInstructionsManager.instance.currentIndex == 10)
                {
                    // Each effect object is activated before Stop is called, so it ends up active
                    // but no longer emitting.
                    beakerOnFireEvent.bubbleEffect.gameObject.SetActive(true);
                    beakerOnFireEvent.bubbleEffect.Stop();
                    beakerOnFireEvent.steamEffect.gameObject.SetActive(true);
                    beakerOnFireEvent.steamEffect.Stop();
                    tube.bubbleEffect.Stop();
                    tube2.bubbleEffect.Stop();
                    // Clearing this stops TubeEvent.Update from blending the tube materials.
                    tube.TimeToChange = false;
                    foreach (GameObject item in tubeModels)
                    {
                        item.GetComponent<RepostionObject>().activeRepostion = true;
                        item.GetComponent<DragGameObject>().blockDrag = false;
                        item.GetComponent<RotateWhenDrag>().enabled = false;
                        item.GetComponent<FixRotateObject>().SetActive(false);
                        item.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                    }
                    bunsenBurner.fireFlame.SetActive(false);
                    bunsenBurner.isFiring = false;
                    button3D.isClicked = false;
                    bunsenBurner.SwitchGaz();
                    StepsOrderTemplate.instance.SetStepCompleted(6);
                    IsTimeToReset = true;
                    onResetEvent.Invoke();
                    // The highlight counters return to 0 before object 0 is set inactive.
                    bunsenBurnerHighlight.IndexI = 0;
                    bunsenBurnerHighlight.IndexJ = 0;
                    bunsenBurnerHighlight.SetObjectInActive(0);
                    beakerLiquid.Decrease(98);
                    // Undoes the status activation that BeakerOnFireEvent.EffectsByTime makes at
                    // the 720 mark.
                    foreach (var item in waterBeaker.activeRules[0].objectStatus)
                    {
                        item.isActive = false;
                    }
                }
            }
        }
        /// <summary>
        /// Both collider toggles index into tools and act only at instruction 10; at any other
        /// instruction they do nothing.
        /// </summary>
        public void EnableCollider(int toolIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                tools[toolIndex].GetComponent<Collider>().enabled = true;
            }
        }

        public void DisEnableCollider(int toolIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                tools[toolIndex].GetComponent<Collider>().enabled = false;
            }
        }
    }
}
