/*
 * Starts the shared Timer from a button and turns on foam effects for the tubes of the current
 * instruction, once per run until TimeToPlay clears isPlayed. On instruction 8 the potato tubes
 * update their foam. On 13 the liver tubes do, and any with foam are hooked to appear when the
 * Timer ends. When the Timer ends on either instruction, a small robot message using messageKey is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace EnzymeReaction_DORDEREN_21
{
    public class TimerWorks : MonoBehaviour
    {
        public string messageKey;
        public Button timerButtons;
        public EffectsOnPipe[] potatoPipes;
        public EffectsOnPipe[] liverPipes;
        [SerializeField]
        public bool isPlayed;

        public bool IsPlayed { get => isPlayed; set => isPlayed = value; }


        private void Awake()
        {
            timerButtons.onClick.AddListener(EnabledTimer);
            // Awake subscribes through Timer.instance, so the Timer's instance must already be set
            // when this object wakes.
            Timer.instance.endTime.AddListener(UseRuler);
        }

        public void EnabledTimer()
        {
            if (ListInstructionsManager.instance.Completed == false)
            {
                if (IsPlayed == false)
                {
                    UIReferncePanels.instance.timerPanel.SetActive(true);
                    Timer.instance.StartTimer();
                    IsPlayed = true;
                    if (ListInstructionsManager.instance.currentIndex == 8)
                    {
                        foreach (var item in potatoPipes)
                        {
                            item.ChangeFoamVaule();
                        }
                    }
                    else if (ListInstructionsManager.instance.currentIndex == 13)
                    {
                        foreach (var item in liverPipes)
                        {
                            item.ChangeFoamVaule();
                            if (item.haveFoum)
                            {
                                // Each timer start on instruction 13 adds one more listener per
                                // foaming tube, and none are removed here.
                                Timer.instance.endTime.AddListener(item.EnableFoum);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows EnabledTimer to run again, but only while the current instruction is not
        /// completed.
        /// </summary>
        public void TimeToPlay()
        {
            if (ListInstructionsManager.instance.Completed == false)
            {
                IsPlayed = false;
            }
        }

        public void UseRuler()
        {
            if (ListInstructionsManager.instance.currentIndex == 8 || ListInstructionsManager.instance.currentIndex == 13)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageKey, false, 4f, MessageSize.Samll, ExpiremntType.Non);
            }

        }
    }
}
