/*
 * Coordinates the watering and lamp steps. AllPotsDone acts once every FillPotWater reports
 * completeFill: it completes step 5 and shows the calendar and change objects, the latter only at
 * instruction index 12 or 13. It also disables the beaker collider, clears every completeFill for
 * the next round and sets isFill on waterBeaker's otherObjects. The remaining methods set one tool
 * rule's indexRange and switch the lamp to its off material.
 */
using Rules;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace The_effect_of_light
{
    public class ExperimentManager : MonoBehaviour
    {
        public FillPotWater[] fillPotWater;

        public RotateToEmpty waterBeaker;

        public Collider beaker;
        public GameObject calender;
        public GameObject change;
        public Renderer lampGlass;
        public Material turnOff;
        public GameObject lightShade;
        public InterActionControl water;

        public void AllPotsDone()
        {
            int complete = 0;
            for (int i = 0; i < fillPotWater.Length; i++)
            {
                if (fillPotWater[i].completeFill)
                    complete++;
                // The check passes only on the last element when every pot is complete, so the
                // block runs at most once per call and never when the array is empty.
                if (complete == fillPotWater.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(5);
                    if (ListInstructionsManager.instance.currentIndex == 12 ||
                        ListInstructionsManager.instance.currentIndex == 13)
                    {
                        calender.SetActive(true);
                        change.SetActive(true);
                    }

                    beaker.enabled = false;
                    foreach (var item in fillPotWater)
                    {
                        item.completeFill = false;
                    }

                    foreach (var item in waterBeaker.otherObjects)
                    {
                        item.isFill = true;
                    }
                    
                }
            }
        }

        public void EditUmbrllaIndex()
        {
            water.rulesTool[4].indexRange = 7;
        }
        public void TurnLightOff()
        {
            lampGlass.material = turnOff;
            lightShade.SetActive(false);
        }
    }
}
