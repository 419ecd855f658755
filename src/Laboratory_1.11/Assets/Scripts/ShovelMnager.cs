/*
 * Runs a paper-recycling lab sequence. ItemChecker flags collected ingredients in fillItem, and
 * other methods hide their scene copies, play effects once, show plate copies and start the timers
 * once six items are counted at instruction index 4. Two stirring phases follow, counted by
 * mixerCounter and mixerCounter2. Each filling method picks its stage from the current counter
 * value, so its result depends on whether it runs before or after the matching MixCounter call.
 */
using Liquid;
using TMPro;
using Template;
using UnityEngine;

namespace paper_recycle
{
    public class ShovelMnager : MonoBehaviour
    {
        /// <summary>
        /// Both are fetched from this GameObject in Start, so methods using them before Start runs
        /// would find null.
        /// </summary>
        private SimpleSpoon simpleSpoon;
        private RotateToEmpty rotateToEmpty;
        
        /// <summary>
        /// Counts removed items; reaching 6 disables this object's collider and is the condition
        /// TimerActivator checks.
        /// </summary>
        public int counter;
        public bool[] fillItem;
        public GameObject[] items;
        public GameObject[] plateItems;
        public GameObject waterPLate;
        public GameObject timerPanel;
        public GameObject timerPanelEn;
        public ParticleSystem[] part;
        public bool papersDon;
        public int mixerCounter;
        public int mixerCounter2;
        public FillingSolotion mixerBowlMixer;
        public FillingSolotion seiveFilling;
        public FillingSolotion tableplatFilling;
        public BoxCollider seiveBox;
        public GameObject seiveMixeditem;
        public GameObject tableplatPaper;
        public GameObject mixer;
        public ParticleSystem waterPart;
        public SetRotateObject setRotateObjectl;
        public GameObject waterPlateseive;
        public LiquidContainer waterplateseivePlate;
        public TextMeshProUGUI text;
        /// <summary>
        /// Guards part[0] and part[1] so each effect plays only once.
        /// </summary>
        public bool[] isPlayed = new bool[6];
        public GameObject counterCanvas;
        private float decreaseAmount;

        private void Start()
        {
            simpleSpoon = GetComponent<SimpleSpoon>();
            rotateToEmpty = GetComponent<RotateToEmpty>();
            decreaseAmount = 100;
        }

        public void ItemChecker(int index)
        {
            fillItem[index] = true;

            // The flag is set first, so ItemChecker(3) at step 4 sees fillItem[3] true and does
            // not enable the water plate collider.
            if (ListInstructionsManager.instance.currentIndex == 4 && fillItem[3] == false)
            {
                waterPLate.GetComponent<BoxCollider>().enabled = true;
            }
        }

        public void FillItemActivator(int index)
        {
            // Unflagged indices do nothing; a repeated call with the same flagged index increments
            // counter again.
            if (fillItem[index])
            {
                items[index].SetActive(false);
                counter += 1;
                // Uses == 6, so a count that passes 6 does not disable the collider again.
                if (counter == 6)
                {
                    GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        public void ParticlePlay()
        {
            if (fillItem[0] && isPlayed[0] == false)
            {
                part[0].Play();
                isPlayed[0] = true;
            }

            if (fillItem[1] && isPlayed[1] == false)
            {
                part[1].Play();
                isPlayed[1] = true;
            }

            // papersDon makes the three paper effects start together, once.
            if (fillItem[2] && papersDon == false)
            {
                part[2].Play();
                part[3].Play();
                part[4].Play();
                papersDon = true;
            }
        }

        public void PlateItemActivator(int index)
        {
            // The active check keeps an already shown plate item from restarting its move.
            if (fillItem[index] && !plateItems[index].active)
            {
                plateItems[index].SetActive(true);
                plateItems[index].GetComponent<MoveToPoint>().MoveTo(0);
            }
        }

        public void TimerActivator()
        {
            // Both timer panels start together, only after all six items and at instruction index
            // 4.
            if (counter == 6 && ListInstructionsManager.instance.currentIndex == 4)
            {
                timerPanel.SetActive(true);
                timerPanel.GetComponent<SliderTime>().StartTimer();
                timerPanelEn.SetActive(true);
                timerPanelEn.GetComponent<SliderTime>().StartTimer();
            }
        }

        public void SimpleSpoonManager()
        {
            simpleSpoon.isFill = false;
        }

        public void MixingItem()
        {
            // Clearing the flag lets each fill enable the sieve box only once.
            if (fillItem[3])
            {
                seiveBox.enabled = true;
                fillItem[3] = false;
            }
        }

        public void MixingItem2()
        {
            if (fillItem[4])
            {
                seiveBox.enabled = true;
                fillItem[4] = false;
            }
        }

        public void MixCounter()
        {
            mixerCounter += 1;
            // On the third stir, clears isFill on the second of rotateToEmpty's other objects and
            // completes the step; later counts do not repeat this.
            if (mixerCounter == 3)
            {
                rotateToEmpty.otherObjects[1].isFill = false;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void MixCounter2()
        {
            mixerCounter2 += 1;
            // Step completes on the fourth stir; the label below shows the incremented count every
            // time.
            if (mixerCounter2 == 4)
            {
               StepsOrderTemplate.instance.SetStepCompleted();

            }

            text.text = mixerCounter2.ToString();
        }

        public void MixerFilling()
        {
            // Bowl level is chosen by stage: counter 0 gives 35, 1 gives 70 with the water effect,
            // 2 gives 100 and closes the mixer collider.
            if (mixerCounter == 0)
            {
                mixerBowlMixer.Increase(35);
            }

            if (mixerCounter == 1)
            {
                mixerBowlMixer.Increase(70);
                waterPart.Play();
            }

            if (mixerCounter == 2)
            {
                mixerBowlMixer.Increase(100);
                mixer.GetComponent<BoxCollider>().enabled = false;
            }
        }

        public void SeiveFilling()
        {
            // The first stage also reveals the mixed item and water plate; across stages 0 to 2
            // the plate fill goes 0.2, 0.4, 0.6.
            if (mixerCounter == 0)
            {
                seiveMixeditem.SetActive(true);
                waterPlateseive.SetActive(true);
                seiveFilling.Decrease(45);
                waterplateseivePlate.FillAmount = 0.2f;
            }

            if (mixerCounter == 1)
            {
                seiveFilling.Decrease(10);
                waterplateseivePlate.FillAmount = 0.4f;
            }

            if (mixerCounter == 2)
            {
                // Stage 2 also sets rotation 1 on setRotateObjectl.
                seiveFilling.Decrease(-30);
                setRotateObjectl.SetRotation(1);
                waterplateseivePlate.FillAmount = 0.6f;
            }
        }

        public void MixerFilling2()
        {
            // Sieve fill rises to 20, 40, 70, 100 as mixerCounter2 goes from 0 to 3; any other
            // value changes nothing.
            if (mixerCounter2 == 0)
            {
                seiveFilling.Increase(20);
            }

            if (mixerCounter2 == 1)
            {
                seiveFilling.Increase(40);
            }

            if (mixerCounter2 == 2)
            {
                seiveFilling.Increase(70);
            }

            if (mixerCounter2 == 3)
            {
                seiveFilling.Increase(100);
            }
        }

        public void SeiveFilling2()
        {
            // Stage 0 reveals the table paper and the counter canvas before the later decreases.
            if (mixerCounter2 == 0)
            {
                tableplatPaper.SetActive(true);
                tableplatFilling.Decrease(60);
                counterCanvas.SetActive(true);

            }

            if (mixerCounter2 == 1)
            {
                tableplatFilling.Decrease(30);
            }

            if (mixerCounter2 == 2)
            {
                tableplatFilling.Decrease(0);
            }

            if (mixerCounter2 == 3)
            {
                tableplatFilling.Decrease(-20);
            }
        }
    }
}
