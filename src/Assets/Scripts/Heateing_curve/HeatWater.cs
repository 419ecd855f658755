/*
 * Advances the heating-curve table from the shared Timer. LateUpdate calls Temperatur every frame.
 * Each TimeHeat entry fires once, when timeRemaining passes its timeToHeat: it writes its
 * temperatur into TableManager and sets isTimePass so it never repeats. The no-heater reading is
 * handled first. Entries 0 and 1 have fixed handling: entry 0 swaps the ice drops for ice, and
 * entry 1 starts ThermoText. Later entries are consumed in order through index, starting at 2.
 * WaterTemp, called by the heater button, enables heating and sets the timer's time to 1200.
 */
using System;
using TMPro;
using UnityEngine;

namespace Heateing_Curve
{
    [Serializable]
    public class TimeHeat
    {
        public float timeToHeat;
        public bool isTimePass;
        public float temperatur;
    }

    public class HeatWater : MonoBehaviour
    {
        public static HeatWater instance;

        public float temperatur;

        private int index = 2;

        public bool startTimer;

        public bool IsStartHeat;

        public TextMeshPro temp;

        public TimeHeat timeWithoutHeater;

        public TimeHeat[] timeHeat;

        public GameObject IceDrops, Ice;

        private void Awake()
        {
            temperatur = 0;
            instance = this;
        }

        private void LateUpdate()
        {
            Temperatur();
        }

        public void Temperatur()
        {
            startTimer = true;
            // Because startTimer is set true on the line above, this branch depends only on the
            // timer and isTimePass. It runs once, then clears startTimer, which lets the next
            // block run in the same frame.
            if (startTimer && Template.Timer.instance.timeRemaining >= timeWithoutHeater.timeToHeat && !timeWithoutHeater.isTimePass)
            {
                temp.text = 0.ToString("0 °C");
                temperatur = 0;
                TableManager.instance.FillRow(temperatur);
                startTimer = false;
                timeWithoutHeater.isTimePass = true;
            }
            // This block runs only in a frame where the block above cleared startTimer, since
            // every call begins by setting it true.
            if (!startTimer)
            {
                StepsOrderManager.instance.SetStepCompleted();
                timeHeat[0].isTimePass = false;
                Template.UIReferncePanels.instance.ActivePanel(10, false);
                Template.UIReferncePanels.instance.ActivePanel(2, true);
                Template.UIReferncePanels.instance.ActivePanel(3, true);
            }
            if (IsStartHeat && startTimer)
            {
                if (Template.Timer.instance.timeRemaining > timeHeat[0].timeToHeat && !timeHeat[0].isTimePass)
                {
                    temp.text = 0.ToString("0 °C");
                    TableManager.instance.FillRow(timeHeat[0].temperatur);
                    timeHeat[0].isTimePass = true;
                    IceDrops.SetActive(false);
                    Ice.SetActive(true);
                }
                if (Template.Timer.instance.timeRemaining > timeHeat[1].timeToHeat && !timeHeat[1].isTimePass)
                {
                    ThermoText.instance.startTimer = true;
                    TableManager.instance.FillRow(timeHeat[1].temperatur);
                    timeHeat[1].isTimePass = true;
                }


                // index walks timeHeat from 2 upward, firing at most one entry per frame, and the
                // method returns once index is past the last entry. For example, with five
                // entries, entries 2, 3 and 4 fire in turn.
                if (index >= timeHeat.Length) { return; }
                if (Template.Timer.instance.timeRemaining > timeHeat[index].timeToHeat && !timeHeat[index].isTimePass)
                {
                    ThermoText.instance.startTimer = true;
                    TableManager.instance.FillRow(timeHeat[index].temperatur);
                    timeHeat[index].isTimePass = true;
                    index++;
                }
            }
        }

        public void WaterTemp()
        {
            IsStartHeat = true;
            startTimer = true;
            Template.Timer.instance.time = 1200;
        }
    }
}
