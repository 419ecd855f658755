/*
 * Tracks progress through a lemon battery experiment and holds it as a static singleton set in
 * Start. Each check method counts how many entries in one of its arrays have a given Checker flag
 * set. Once every entry has the flag, the method completes a step on the shared StepsOrderTemplate
 * or ListInstructionsManager. Several checks act only at one instruction index. Start hooks
 * NextStep to the Timer's end event, so the timer that starts after all lemons are clicked later
 * completes step 6.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Lemon_battery
{
    public class ExperimentManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Start, so other scripts find it null until this component's Start has run.
        /// </summary>
        public static ExperimentManager instance;
        public Checker[] nailWithWire;
        public Checker[] wires;
        public Checker[] nailWires;
        public GameObject[] clipsWires;
        public GameObject[] redClipsWires;
        public GameObject[] lemons;
        public GameObject voltValue;
        public Renderer light;
        public Material lightMaterial;
        private void Start()
        {
            instance = this;
            // Registered once; each time the timer raises endTime, NextStep completes step 6.
            Timer.instance.endTime.AddListener(NextStep);
        }
        public void AllHaveWire()
        {
            int counter = 0;
            // The count check sits inside the loop, so it can only pass on the last iteration. For
            // example, with 3 nails all clipped, counter reaches 3 when i is 2. An empty array
            // never runs the loop and completes nothing.
            for (int i = 0; i < nailWithWire.Length; i++)
            {
                if (nailWithWire[i].IsCliped)
                {
                    counter++;
                }
                if (counter == nailWithWire.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(5);
                }
            }
        }
        public void AllLemonesClicked()
        {
            // Clicks while any other instruction is current are ignored.
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                int counter = 0;
                for (int i = 0; i < lemons.Length; i++)
                {
                    if (lemons[i].GetComponent<Checker>().IsClicked)
                    {
                        counter++;
                    }
                    if (counter == lemons.Length)
                    {
                        // The timer's end later reaches NextStep through the listener added in
                        // Start.
                        UIReferncePanels.instance.timerPanel.SetActive(true);
                        Timer.instance.StartTimer();
                    }
                }
            }
        }
        public void WiresClicked()
        {
            // Acts only at instruction 8; the same all-flagged count as above decides completion.
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                int counter = 0;
                for (int i = 0; i < wires.Length; i++)
                {
                    if (wires[i].IsWireClicked)
                    {
                        counter++;
                    }
                    if (counter == wires.Length)
                    {
                        StepsOrderTemplate.instance.SetStepCompleted(8);
                    }
                }
            }
        }
        public void NailAndWire()
        {
            // Acts only at instruction 9.
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                int counter = 0;
                for (int i = 0; i < nailWires.Length; i++)
                {
                    if (nailWires[i].IsNailWireFixed)
                    {
                        counter++;
                    }

                    if (counter == nailWires.Length)
                    {
                        StepsOrderTemplate.instance.SetStepCompleted(9);
                    }
                }
            }
        }
        /// <summary>
        /// Runs at any instruction index, unlike the checks above.
        /// </summary>
        public void BlackClipFixed()
        {
                int counter = 0;
                for (int i = 0; i < clipsWires.Length; i++)
                {
                    if (clipsWires[i].GetComponent<Checker>().IsBlackClipsFixed)
                    {
                        counter++;
                    }
                    if (counter == clipsWires.Length)
                    {
                        // Uses the overload without a step number, unlike the other completion
                        // calls here.
                        StepsOrderTemplate.instance.SetStepCompleted();
                    }
                }
        }
        public void RedClipFixed()
        {
            int counter = 0;
                for (int i = 0; i < redClipsWires.Length; i++)
                { 
                    if (redClipsWires[i].GetComponent<Checker>().IsRedClipsFixed)
                    {
                        counter++;
                    }
                    if (counter == redClipsWires.Length)
                    {
                        // Once every red clip is fixed, shows the voltage reading, completes the
                        // current instruction, enables step switching and shows the robot's
                        // go-next message for 4 seconds.
                        voltValue.SetActive(true);
                        ListInstructionsManager.instance.SetComplete();
                        EventsManager.instance.EnableSwitchStepsOrder();
                        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4.0f);
                }
                }
        }
        public void NextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted(6);
        }
        public void LightPart()
        {
            // Only the second element of each clip array is checked, and both must report
            // IsLightPart.
            if (redClipsWires[1].GetComponent<Checker>().IsLightPart && clipsWires[1].GetComponent<Checker>().IsLightPart)
            {
                light.material = lightMaterial;
                ListInstructionsManager.instance.SetComplete();
                EventsManager.instance.EnableSwitchStepsOrder();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4.0f);
                light.material = lightMaterial;
            }
        }
        public void ResetClips()
        {
            // Does nothing once the current instruction is completed, so clips placed correctly
            // stay put.
            if (!ListInstructionsManager.instance.Completed)
            {
                // Makes the second red clip draggable again: repositioning on, drag rotation off,
                // height behaviour on, Decrease(0) called and drag unblocked.
                redClipsWires[1].GetComponent<RepostionObject>().activeRepostion = true;
                redClipsWires[1].GetComponent<RotateWhenDrag>().enabled = false;
                redClipsWires[1].GetComponent<ObjectHight>().enabled = true;
                redClipsWires[1].GetComponent<FillingSolotion>().Decrease(0);
                redClipsWires[1].GetComponent<DragGameObject>().blockDrag = false;

                // Applies the same reset to the second black clip.
                clipsWires[1].GetComponent<RepostionObject>().activeRepostion = true;
                clipsWires[1].GetComponent<FillingSolotion>().Decrease(0);
                clipsWires[1].GetComponent<RotateWhenDrag>().enabled = false;
                clipsWires[1].GetComponent<ObjectHight>().enabled = true;
                clipsWires[1].GetComponent<DragGameObject>().blockDrag = false;
                // Hides the voltage reading that RedClipFixed shows.
                voltValue.SetActive(false);
            }
        }
    }
}
