/*
 * Drives three spatula mixes in the extraction sequence, each started by a trigger contact and
 * finished by one shared animation-end event. OnTriggerEnter or PlayAnimation locks dragging,
 * repositioning, rotation, height and the spatula's own collider, sets mixMode and plays a
 * MoveObjectPath animation. All three end handlers listen to the same end event, and mixMode
 * decides which one acts. Mode 1 fills mashed strawberry over five dishes, mode 2 completes step
 * 8, and mode 3 counts five mixes at instruction 9 before completing that instruction.
 */
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;

namespace Genetic_material_extraction
{
    public class SpatualEvent : MonoBehaviour
    {
        /// <summary>
        /// Amount passed to Increase for each dish, indexed by indexDish, so it needs at least five
        /// entries for the five dishes.
        /// </summary>
        public float[] decreaseValues;
        public string otherToolName;
        public string otherToolName2;
        public FillingSolotion strawbarryMeshad;
        public FillingSolotion strawbarryLiquid;
        public FillingSolotion saltInBeaker;
        public GameObject textCanves;
        public TextMeshPro text;
        public GameObject textCanves2;
        public TextMeshPro text2;
        public Color waterLiquidColor;
        public SkinnedMeshRenderer waterLiquid;
        public GameObject drip;
        public GameObject drip2;
        public GameObject strwbarryMashed;
        private MoveObjectPath objectPath;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhen;
        private ObjectHight objectHight;
        private Collider spoon;
        /// <summary>
        /// Animation index passed to PlayMixAnimation for mode-1 mixes; starts at its inspector
        /// value and is advanced by OnTriggerEnter and EndMix.
        /// </summary>
        public int index;
        /// <summary>
        /// Number of finished mode-1 mixes, from 0 to 5; it also indexes decreaseValues.
        /// </summary>
        private int indexDish;
        /// <summary>
        /// Number of mode-3 mixes, shown in text and compared with 5 in EndMixThree.
        /// </summary>
        private int count;
        /// <summary>
        /// Number of mode-1 mixes started, shown in text2.
        /// </summary>
        private int dishCounter;
        /// <summary>
        /// Set after the fifth mode-1 mix, so contact with otherToolName no longer starts a mix.
        /// </summary>
        private bool isDoneFirst;
        /// <summary>
        /// 1, 2 or 3 for the last mix started; each end handler returns early unless its mode
        /// matches.
        /// </summary>
        private int mixMode;
        void Start()
        {
            objectPath = GetComponent<MoveObjectPath>();
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            objectHight = GetComponent<ObjectHight>();
            spoon = GetComponent<Collider>();
            // All three handlers receive every end event; the mixMode check at the top of each
            // filters them.
            objectPath.end.AddListener(EndMix);
            objectPath.end.AddListener(EndMixSeconed);
            objectPath.end.AddListener(EndMixThree);

        }
        void OnTriggerEnter(Collider other)
        {
            // Worked example from an inspector index i0: the five mixes play animations i0, 2, 3,
            // 3, 4. EndMix sets index to 2 after the first, this block bumps 2 to 3 right after
            // playing it, and EndMix sets 3 and then 4 after the third and fourth.
            if (other.gameObject.name == otherToolName && !isDoneFirst)
            {
                strawbarryMeshad.gameObject.SetActive(true);
                strawbarryLiquid.gameObject.SetActive(true);
                dragGame.blockDrag = true;
                spoon.enabled = false;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectHight.enabled = false;
                dishCounter++;
                textCanves2.SetActive(true);
                text2.text = dishCounter.ToString();
                mixMode = 1;
                objectPath.PlayMixAnimation(index);
                // Bumped only after PlayMixAnimation has taken the value, so the next mix uses 3.
                if (index == 2)
                {
                    index = 3;
                }
                // Both strawberry fills grow by the amount for the dish about to be finished.
                strawbarryLiquid.Increase(decreaseValues[indexDish]);
                strawbarryMeshad.Increase(decreaseValues[indexDish]);
            }
            // Any contact with otherToolName2 runs this block, which also starts an 8-second tween
            // of the water colour.
            if (other.gameObject.name == otherToolName2)
            {
                dragGame.blockDrag = true;
                spoon.enabled = false;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectHight.enabled = false;
                mixMode = 2;
                objectPath.PlayMixAnimation(1);
                waterLiquid.material.DOColor(waterLiquidColor, 8f);
            }
            // At instruction 9 both this block and the one above run for the same contact; this
            // one runs last, so mixMode ends as 3 and EndMixThree handles the end event.
            if (other.gameObject.name == otherToolName2 && ListInstructionsManager.instance.currentIndex == 9)
            {
                dragGame.blockDrag = true;
                spoon.enabled = false;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectHight.enabled = false;
                textCanves.SetActive(true);
                count++;
                text.text = count.ToString();
                mixMode = 3;
                objectPath.PlayMixAnimation(1);
                drip2.SetActive(false);
                strwbarryMashed.SetActive(false);
            }
        }
        private void EndMix()
        {
            if (mixMode != 1) return;
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            objectHight.enabled = true;
            spoon.enabled = true;
            saltInBeaker.gameObject.SetActive(false);
            // Maps finished dishes to the next animation index: after dish 0 it becomes 2, after
            // dish 2 it becomes 3, after dish 3 it becomes 4; other counts keep it.
            if (indexDish == 0)
            {
                index = 2;
            }
            if (indexDish == 2)
            {
                index = 3;
            }
            if (indexDish == 3)
            {
                index = 4;
            }
            indexDish++;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            if (EventsManager.instance)
            {
                EventsManager.instance.RemovePicked();
            }
            // Fewer than five finished dishes prompts for more; the fifth completes step 5 and
            // hides the dish counter.
            if (indexDish < 5)
            {
                MessageRobot.instance.ShowTextMessageWithSize("AlertMashedStrawberryMore", false, 4f, MessageSize.Samll);
            }
            if (indexDish >= 5)
            {
                isDoneFirst = true;
                StepsOrderTemplate.instance.SetStepCompleted(5);
                textCanves2.SetActive(false);
            }
        }
        /// <summary>
        /// Each mode-2 mix completes step 8 and hides the drip; no counter is kept.
        /// </summary>
        private void EndMixSeconed()
        {
            if (mixMode != 2) return;
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            objectHight.enabled = true;
            spoon.enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted(8);
            drip.SetActive(false);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            if (EventsManager.instance)
            {
                EventsManager.instance.RemovePicked();
            }
        }
        private void EndMixThree()
        {
            if (mixMode != 3) return;
            // The tools are unlocked only while the instruction index is still 9 when the
            // animation ends.
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                dragGame.blockDrag = false;
                repostion.activeRepostion = true;
                rotateWhen.enabled = true;
                objectHight.enabled = true;
                spoon.enabled = true;
                // Mixes 1 to 4 prompt to mix again; the fifth completes the instruction, hides the
                // counter and turns off the spatula's collider so no further mix starts.
                if (count < 5)
                {
                    MessageRobot.instance.ShowTextMessageWithSize("AlertMixAgain", false, 4f, MessageSize.Samll);
                }
                if (count == 5)
                {
                    ListInstructionsManager.instance.SetComplete();
                    MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                    textCanves.SetActive(false);
                    GetComponent<Collider>().enabled = false;
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                }
                if (EventsManager.instance)
                {
                    EventsManager.instance.RepostionTools();
                }
                if (EventsManager.instance)
                {
                    EventsManager.instance.RemovePicked();
                }
            }
        }
        /// <summary>
        /// Starts a mode-2 mix without a trigger contact, so EndMixSeconed completes it;
        /// Decrease(0f) drains the salt in the beaker.
        /// </summary>
        public void PlayAnimation()
        {
            dragGame.blockDrag = true;
            spoon.enabled = false;
            repostion.activeRepostion = false;
            rotateWhen.enabled = false;
            objectHight.enabled = false;
            mixMode = 2;
            objectPath.PlayMixAnimation(1);
            saltInBeaker.Decrease(0f);
        }
    }
}
