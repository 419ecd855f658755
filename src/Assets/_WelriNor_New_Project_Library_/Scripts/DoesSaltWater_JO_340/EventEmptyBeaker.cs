/*
 * Reacts to a pour by the RotateToEmpty on the same object. When the pour starts, it hides the
 * beaker tooltip, shows tap water, changes the two FillingSolotion levels and recolors the water
 * objects. When the pour ends, it waits eight seconds before showing the go-next message and
 * completing the instruction. StartFill and EndFill are registered as listeners in Start. The wait
 * runs in GoNext, a coroutine that the global pause and resume events stop and restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace DoesSaltWater_JO_340
{
    public class EventEmptyBeaker : MonoBehaviour
    {
        public GameObject tapWater;
        public FillingSolotion tapWaterBeaker;
        public FillingSolotion disteildWater;
        public GameObject coloringDisteld;
        public ToolTipWorld beakerTooltip;

        RotateToEmpty rotateTo;
        float invincibleTimeLeft;
        const float time = 8;
        float timeBeforPause;
        bool cortineIsPlay;
        private void Start()
        {
            rotateTo = GetComponent<RotateToEmpty>();
            rotateTo.startFill.AddListener(StartFill);
            rotateTo.endFill.AddListener(EndFill);
            // These are static events, so they are removed again in OnDestroy; otherwise they
            // would keep calling handlers on a destroyed component.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        public void StartFill()
        {
            if(EventsManager.instance)
            {
                // Step switching stays off from the start of the pour until GoNext finishes and
                // turns it back on.
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            
            beakerTooltip.activeTip = false;
            tapWater.SetActive(true);
            disteildWater.Increase(63);
            tapWaterBeaker.Decrease(0);

            coloringDisteld.GetComponent<ChangeColorObject>().ChangeColor();
            tapWater.GetComponent<ChangeColorObject>().ChangeColor();
        }
        
        public void EndFill()
        {
            rotateTo.isFill = false;
            StartCoroutine(GoNext());      
        }

        void PlayCortine()
        {
            if(cortineIsPlay)
            {
                StartCoroutine(GoNext());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }

        IEnumerator GoNext()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // The remaining time is saved every frame. If StopCortine halts the coroutine
                    // here, cortineIsPlay is still true, and PlayCortine restarts GoNext from the
                    // saved time. For example, a pause 3 s into the 8 s wait resumes with about 5
                    // s left.
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }

                MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 4, MessageSize.Samll);
                ListInstructionsManager.instance.SetComplete();

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
            }
            cortineIsPlay = false;
        }
    }
}
