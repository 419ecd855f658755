/*
 * Scale trigger that reads a cube's mass, shows it and records it in the results table. When a
 * collider carrying Weight enters, it is snapped to the placeholder. A listed cube that may still
 * be weighed is then locked in place, flagged, reported as an xAPI event and counted. Half a
 * second later Update shows its weight, hands it to TableManager.FillMassValues and lets it be
 * dragged again. When that cube leaves it can no longer be weighed, the display clears and the
 * next active cube is unlocked, so cubes are weighed one at a time in activeCubes order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace How_do_I_determine_the_density_of_some_objects
{
    using Wood;
    public class WeightCalculator : MonoBehaviour
    {
        [SerializeField] private Text weightText;
        [SerializeField] private Transform placeHolder;
        /// <summary>
        /// Value on the display, shown with one decimal; Update sets it either to zero or to
        /// itemWeight.
        /// </summary>
        private float currentWeight;
        /// <summary>
        /// Weight read from the last Weight collider that entered, even one that is then rejected.
        /// </summary>
        private float itemWeight;
        [SerializeField] private float incrementValue = 2f;
        /// <summary>
        /// Set when a weighed cube leaves so Update clears the display; cleared again when a new
        /// cube is accepted.
        /// </summary>
        private bool resetWeight;
        private bool startIncremnt;
        private bool once;
        [SerializeField] private List<string> cubesName = new List<string>();
        DragControl dragControl;
        /// <summary>
        /// Number of cubes accepted so far, also used as the activeCubes index of the next cube to
        /// unlock.
        /// </summary>
        private int cubesCounter;
        /// <summary>
        /// Returns the scale to its starting state; TableManager.Reset calls it when a new sample
        /// begins.
        /// </summary>
        public void Reset()
        {
            currentWeight = 0;
            itemWeight = 0;
            resetWeight = false;
            startIncremnt = false;
            once = false;
            cubesCounter = 0;
        }
        void Update()
        {

            if (resetWeight && currentWeight > 0)
            {
                currentWeight = 0;
                weightText.text = currentWeight.ToString("0.0");
            }
            if (startIncremnt)
            {
                // The display jumps straight to the full weight in one frame, e.g. a weight of
                // 12.5 shows as "12.5".
                if (currentWeight < itemWeight)
                {
                    currentWeight = itemWeight;
                    weightText.text = currentWeight.ToString("0.0");
                }
                // once limits this to one mass row per accepted cube, and the row is written with
                // two decimals by TableManager.
                if (currentWeight >= itemWeight && itemWeight > 0 && once)
                {
                    TableManager.instance.FillMassValues(itemWeight);
                    startIncremnt = false;
                    once = false;
                    dragControl.stopDragging = false;
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<Weight>() == null)
            {
                return;
            }
            itemWeight = other.GetComponent<Weight>().GetWeight();
            // Any Weight collider is snapped onto the placeholder before the name check, so a
            // rejected cube still lands here.
            other.transform.position = placeHolder.position;
            // With short-circuit evaluation, a name that matches none of the earlier entries
            // reaches cubesName[3], so the list needs at least four names.
            if (other.name.Equals(cubesName[0]) ||
                other.name.Equals(cubesName[1]) ||
                other.name.Equals(cubesName[2]) ||
                other.name.Equals(cubesName[3]))
            {
                if (!other.GetComponent<Cube>().canWeight)
                {
                    MessageRobot.instance.ShowTextMessageWith("HasBeenRecorded", false, 3f);
                    return;
                }
                other.transform.position = placeHolder.transform.position;
                dragControl = other.GetComponent<DragControl>();
                dragControl.stopDragging = true;
                // stopReset keeps DragControl from snapping the cube back to its start while it
                // sits on the scale.
                dragControl.stopReset = true;
                other.GetComponent<Cube>().isWeighted = true;
                XAPISender.instance.SendLRSEvent(other.GetComponent<Cube>().name + " in weight", "http://adlnet.gov/expapi/verbs/completed", "");
                once = true;
                cubesCounter++;
                // Invoke finds startIncremntDelay by name, so renaming that method stops the
                // display from ever updating.
                Invoke("startIncremntDelay", 0.5f);
                resetWeight = false;
            }
        }
        private void startIncremntDelay()
        {
            startIncremnt = true;
        }
        private void OnTriggerExit(Collider other)
        {
            if (other.GetComponent<Weight>() == null)
            {
                return;
            }
            if (other.name.Equals(cubesName[0]) ||
                other.name.Equals(cubesName[1]) ||
                other.name.Equals(cubesName[2]) ||
                other.name.Equals(cubesName[3]))
            {
                // A cube that was rejected on entry leaves without changing any state.
                if (!other.GetComponent<Cube>().canWeight)
                {
                    return;
                }

                // With stopReset cleared and the cube not held, DragControl.Update returns it to
                // its start position.
                other.GetComponent<DragControl>().stopReset = false;//reset
                other.GetComponent<Cube>().canWeight = false;//can't do action
                resetWeight = true;
                // The MeasureWeight step completes when the third accepted cube leaves the scale.
                if (cubesCounter == 3)
                    StepsOrderManager.instance.SetStepCompleted(EventStepType.MeasureWeight);
                // After the first cube cubesCounter is 1, so activeCubes[1] becomes weighable and
                // draggable; the bounds checks stop after the last cube.
                if (cubesCounter < WoodSampleRefernces.instance.cubesGameobjects.Length && cubesCounter < WoodSampleRefernces.instance.activeCubes.Length)
                {
                    WoodSampleRefernces.instance.activeCubes[cubesCounter].GetComponent<Cube>().canWeight = true;
                    WoodSampleRefernces.instance.activeCubes[cubesCounter].GetComponent<DragControl>().stopDragging = false;
                }
            }
        }
    }
}
