/*
 * Runs a four-round salt-adding step. In each round the spatula takes salt (SpoonFill), empties it
 * into the beaker (SpoonEmpty), plays a mix animation and, after a two-second pausable wait,
 * lowers one drip level. index selects the round's entry in decreaceValues and drip, and it
 * advances when the mix animation calls back EndMix. After the fourth round the drips are hidden,
 * the tooltips are swapped and onComplete is raised. isFill links the calls: SpoonEmpty only
 * disables step switching unless SpoonFill has run since the last empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using TMPro;
using UnityEngine.Events;

namespace DoesSaltWater_JO_340
{
    public class SpatulaMix : MonoBehaviour
    {
        string alertAddMoreSalt = "AlertAddMoreSalt";

        public FillingSolotion salt;
        
        public GameObject toolTipBefore;    
        public GameObject toolTipAfter;      
        public GameObject beaker;
        public TextMeshProUGUI counterText;   
        public GameObject spatula;
        public FillingSolotion[] drip;
        /// <summary>
        /// This array is read at positions 0 to 3, one value per round, and drip is read the same
        /// way.
        /// </summary>
        public float[] decreaceValues;
        public UnityEvent onComplete;

        int index;
        int saltCounter;
        public bool isFill;
        float invincibleTimeLeft;
        const float time = 2;
        float timeBeforPause;
        bool cortineIsPlay;        
        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        public void SpoonFill()
        {
            salt.Decrease(decreaceValues[index]);
            isFill = true;
        }     
        
        public void SpoonEmpty()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }

            if (isFill)
            {                
                // The beaker and spatula are locked while the mix animation plays, and the spatula
                // collider is disabled only at instruction 3. EndMix restores repositioning and
                // dragging but does not re-enable these colliders or RotateWhenDrag.
                beaker.GetComponent<Collider>().enabled = false;
                if (ListInstructionsManager.instance.currentIndex ==3)
                {
                    spatula.GetComponent<Collider>().enabled = false;
                }                
                spatula.GetComponent<RotateWhenDrag>().enabled = false;
                spatula.GetComponent<RepostionObject>().activeRepostion = false;
                spatula.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(EndMix);
                spatula.GetComponent<RotateToEmpty>().isFill = false;
                // Each round restarts the wait at the full 2 seconds, because DecreaseDrip leaves
                // timeBeforPause at the last remaining slice.
                timeBeforPause = time;
                StartCoroutine(DecreaseDrip());               
                saltCounter++;
                counterText.text = saltCounter.ToString();
                isFill = false;
            }
        }
        void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(DecreaseDrip());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }
        IEnumerator DecreaseDrip()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // As in the other pausable waits, this saved value lets PlayCortine resume
                    // DecreaseDrip with the time that was left when StopCortine halted it.
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // The drip is chosen by index when the wait ends, not when the round started, so
                // the value of index at that moment decides which drip is lowered.
                drip[index].Decrease(0);
            }
            cortineIsPlay = false;
        }

        void EndMix()
        {
            spatula.GetComponent<RepostionObject>().enabled = true;
            spatula.GetComponent<RepostionObject>().activeRepostion = true;
            spatula.GetComponent<DragGameObject>().blockDrag = false;
            spatula.GetComponent<RotateToEmpty>().isRotateNow = false;
            // Step 3 is marked in every round; step 4 is marked only once index reaches 4, which
            // happens after the fourth EndMix.
            StepsOrderTemplate.instance.SetStepCompleted(3);

            index++;
            isFill = false;
            if (index >= 4)
            {                
                StepsOrderTemplate.instance.SetStepCompleted(4);
                InActiveDrips();
                toolTipBefore.SetActive(false);
                toolTipAfter.SetActive(true);
                onComplete.Invoke();
            }
        }
        public void InActiveDrips()
        {
            foreach(FillingSolotion f in drip)
            {
                f.gameObject.SetActive(false);
            }
        }

        public void AlertAddMore()
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType(alertAddMoreSalt, false, 2, MessageSize.Samll, ExpiremntType.Instruction);
        }
    } 
}
