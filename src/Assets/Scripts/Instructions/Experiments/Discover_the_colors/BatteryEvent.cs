/*
 * Runs the battery stage of the color experiment. Once every clip Checker reports fixed,
 * LowBatteryEvent swaps the bulb glass and bulbFateel materials, starts the timer and shows the
 * zoom-in button. Start must run before LowBatteryEvent or ResetTools, because it stores the
 * original materials those methods restore and hooks EndTimer to the timer's end event. When the
 * timer ends on the step matching stepIndex, EndTimer sets the slider to sliderValue and marks the
 * instruction complete. ResetTools returns tools, materials, slider and clip flags to their
 * starting state.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
namespace Discover_the_colors
{
    public class BatteryEvent : MonoBehaviour
    {
        public GameObject[] toolsExp;
        public Timer timer;
        public Checker[] clipsFix;
        public GameObject bulbFateel;
        public GameObject bulbGlass;
        public HighlightObject bulb;
        public ZoomButton zoomButton;
        Color initBulbFteelColor;
        public Color updateBulbFteelColor;
        public Slider sliderCanves;
        public Material updateMaterial;
        public Material updateFteelMaterial;
        public int sliderValue;
        Material oldMaterial;
        Material oldFteelMaterial;
        public int stepIndex;

        void Start()
        {
            initBulbFteelColor = bulbFateel.GetComponent<Renderer>().material.color;

            // Kept so ResetTools can put the original materials back after LowBatteryEvent
            // replaces them.
            oldMaterial = bulbGlass.GetComponent<Renderer>().material;
            oldFteelMaterial = bulbFateel.GetComponent<Renderer>().material;

            timer.endTime.AddListener(EndTimer);
        }
        public void LowBatteryEvent()
        {

            // Counter can equal the array length only on the last pass, and only when every clip
            // is fixed, so the block below runs at most once per call. With an empty array nothing
            // runs. Example: with 3 clips and the second unfixed, Counter ends at 2, so nothing
            // starts.
            int Counter = 0;
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    Counter++;
                }
                if (Counter == clipsFix.Length)
                {
                    InteractionTools.instance.ActiveAll();
                    bulb.FillMaterial();
                    UIReferncePanels.instance.timerPanel.SetActive(true);
                    timer.StartTimer();
                    zoomButton.zoomIn.gameObject.SetActive(true);
                    bulbGlass.GetComponent<Renderer>().material = updateMaterial;
                    bulbFateel.GetComponent<Renderer>().material = updateFteelMaterial;

                }
            }
        }

        public void EndTimer()
        {
            // The timer event fires on any step, but only the step matching stepIndex is completed
            // here.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                sliderCanves.value = sliderValue;
                sliderCanves.gameObject.SetActive(true);
                ListInstructionsManager.instance.SetComplete();

                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();

                }
            }
        }

        public void ResetTools()
        {

            foreach (GameObject i in toolsExp)
            {
                i.GetComponent<DragGameObject>().blockDrag = false;
                i.GetComponent<RepostionObject>().activeRepostion = true;
                i.GetComponent<RotateWhenDrag>().enabled = true;
                i.GetComponent<ObjectHight>().enabled = true;
            }
            bulbGlass.GetComponent<Renderer>().material = oldMaterial;
            bulbFateel.GetComponent<Renderer>().material = oldFteelMaterial;
            sliderCanves.value = 0;
            sliderCanves.gameObject.SetActive(false);

            // Clearing the flags means LowBatteryEvent will not start again until each clip is
            // fixed anew.
            foreach (Checker x in clipsFix)
                x.ClipsFixed = false;
            zoomButton.zoomIn.gameObject.SetActive(false);
        }
    }
}
