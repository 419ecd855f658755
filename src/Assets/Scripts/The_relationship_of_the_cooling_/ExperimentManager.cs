/*
 * Coordinates the fridge stage of the cooling experiment. When every rod is fixed, it unlocks the
 * beaker for dragging. When any of four timers ends, it opens the fridge door and sends the beaker
 * back toward its place. One second later, ResetBakerCollider acts on the current instruction
 * index: it either re-enables the beaker collider with an alert, or closes the door and completes
 * the instruction. RobStirFixed enables the zoom button once every stirring rod reports IsRotate.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace The_relationship_of_the_cooling {
    public class ExperimentManager : MonoBehaviour
    {
        public FixObjectV1[] rodFix;
        public GameObject beakerOnFridge;
        public GameObject door;
        public SliderTime timer;
        public SliderTime timer1;
        public SliderTime timer3;
        public SliderTime timer4;
        /// <summary>
        /// Increased by GoNextPhase; not read in this class.
        /// </summary>
        public int counter;
        public FixObjectV1 fixObjectV1;
        public GameObject[] effects;
        public RodWithRobManager[] robs;
        public Renderer beaker2;
        public Button zoomButton;
        public AudioSource openDoor;
        public UnityEvent onRobFixed;
        void Start()
        {
            // All four timers share one handler, so whichever ends runs the same reset.
            timer.endTime.AddListener(ResetBeakerOnTable);
            timer1.endTime.AddListener(ResetBeakerOnTable);
            timer3.endTime.AddListener(ResetBeakerOnTable);
            timer4.endTime.AddListener(ResetBeakerOnTable);
        }

        /// <summary>
        /// Counts rods whose first fix slot is filled. The unlock check sits inside the loop, so it
        /// can fire only on the last pass, and only if every rod was fixed. An empty rodFix does
        /// nothing.
        /// </summary>
        public void AllRodsFixed()
        {
            int counter = 0;
            for (int i = 0; i < rodFix.Length; i++)
            {
                // Only fixObjectData[0] is read, so each rod needs at least one entry.
                if (rodFix[i].fixObjectData[0].isFixed)
                {
                    counter++;

                }
                if(counter == rodFix.Length)
                {
                     if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder();
                    beakerOnFridge.GetComponent<BoxCollider>().enabled = true;
                    beakerOnFridge.GetComponent<BlockDragObjects>().UnBlockDarg();
                    
                }
            }

           
        }  
        public void ResetBeakerOnTable()
        {
            openDoor.Play();
            door.GetComponent<RotateObject>().ShouldRotate = true;
            door.GetComponent<RotateObject>().StartAfter(0.5f);

            // The collider stays off while the beaker repositions, until ResetBakerCollider turns
            // it back on at index 10.
            beakerOnFridge.GetComponent<Collider>().enabled = false;
            beakerOnFridge.GetComponent<RepostionObject>().activeRepostion = true;
            beakerOnFridge.GetComponent<DragGameObject>().blockDrag = false;
            // Clears the fixed flag and, below, detaches the beaker from its parent so it can move
            // back freely.
            beakerOnFridge.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
            beakerOnFridge.GetComponent<Transform>().parent = null;
            beaker2.material.SetFloat("_DetailNormalMapScale",1.0f);
            foreach (var obj in effects)
            {
                obj.SetActive(true);
            }
            // Invoke finds the method by this string, so renaming ResetBakerCollider stops this
            // delayed call without a compile error.
            Invoke("ResetBakerCollider", 1f);
        }

        public void ResetBakerCollider()
        {
            // At index 10 the learner is asked to bring the beaker back; at index 11 the door
            // closes and the instruction completes. Other indexes do nothing.
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertRebackBeaker", false, 4, MessageSize.Samll, ExpiremntType.Instruction);
                beakerOnFridge.GetComponent<Collider>().enabled = true;
            }
            if (ListInstructionsManager.instance.currentIndex == 11)
            {
                door.GetComponent<ResetDoo>().CloseFridgeDoor();
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);

            }
        }

        public void GoNextPhase()
        {
            // counter rises only when the fix object has fewer than two slots.
            if (fixObjectV1.fixObjectData.Length < 2)
            {counter++;
            }
            if (ListInstructionsManager.instance.currentIndex == 10)
            {


                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);

            }
        }

        /// <summary>
        /// Acts only at instruction index 12. It uses the same count-inside-loop pattern as
        /// AllRodsFixed, so the zoom button becomes interactable only when every rod reports
        /// IsRotate. It is not turned back off here.
        /// </summary>
        public void RobStirFixed()
        {
            if (ListInstructionsManager.instance.currentIndex == 12)
            {
                int counter = 0;
                for (int i = 0; i < robs.Length; i++)
                {

                    if (robs[i].IsRotate)
                    {
                        counter++;
                        print("I'm in");
                    }
                    if (counter == robs.Length)
                    {
                        zoomButton.interactable = true;
                    }
                }
            }
        }
    }
}
