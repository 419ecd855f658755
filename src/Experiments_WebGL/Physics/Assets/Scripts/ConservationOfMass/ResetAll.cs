/*
 * When a back button is pressed, resets the experiment to an earlier step; this works up to
 * maxCountTrys times, after which the back buttons are disabled. Each reset restores the chosen
 * active and inactive objects and empties every fill and the liquid container. It also unblocks
 * dragging and clears the completion flags from stepIndexBack up to the current step.
 */
using Template;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ConservationOfMass
{
    public class ResetAll : MonoBehaviour
    {
        public GameObject[] active;
        public GameObject[] inActive;
        public FillingSolotion[] fillingSolotions;

        // Start is called before the first frame update
        private void Start()
        {
            foreach (var r in backButtons) r.onClick.AddListener(ResetAllObjects);
        }

        public void ResetAllObjects()
        {
            if (isDone) return;

            countTrys++;

            // The check runs after the increment. With maxCountTrys 2, the second reset still runs
            // in full and then disables the buttons.
            if (countTrys == maxCountTrys)
            {
                isDone = true;

                foreach (var b in backButtons) b.interactable = false;
            }

            foreach (var g in active) g.SetActive(true);
            foreach (var g in inActive) g.SetActive(false);
            foreach (var r in fillingSolotions)
            {
                r.currentFill = 0;
                r.fillSolotion.SetBlendShapeWeight(r.indexBlendshape, 0f);
            }

            liquidContainer.fillAmountPercent = 0f;
            dragGameObject.blockDrag = false;

            // The cleared range ends at the current index as it was before the line below lowers
            // it.
            for (int i = stepIndexBack; i < ListInstructionsManager.instance.currentIndex; i++)
            {

                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[i].completed = false;
                StepsOrderTemplate.instance.steps[i].stepCompleted = false;
            }

            ListInstructionsManager.instance.currentIndex = stepIndexBack - 1;

            StepsOrderTemplate.instance.SetStepCompleted();
        }
        public int stepIndexBack;
        public int maxCountTrys;
        public int countTrys;
        public Liquid.LiquidContainer liquidContainer;
        public DragGameObject dragGameObject;

        public Button[] backButtons;
        public bool isDone;
    }
}
