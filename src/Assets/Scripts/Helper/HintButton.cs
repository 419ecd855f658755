/*
 * Gives the player a limited number of hints in the no-instruction experiment. Each click replays
 * the current instruction through ListInstructionsManager, records that instruction's index so it
 * cannot be hinted twice, and counts down on the label. OnEnable decides whether the button is
 * shown at all.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class HintButton : MonoBehaviour
    {
        public static HintButton instance;
        [SerializeField] GameObject objButton;
        [SerializeField] Button hintButton;
        [SerializeField] TMPro.TextMeshProUGUI countTextTMP;
        int index;
        bool activeSaftyCamera;
        public int hintCount=3;
        int maxHint = 3;
        public int[] currentInstructionIndex;
        public UnityEvent onActiveHint;
        private void Awake()
        {
            instance = this;
            hintButton.onClick.AddListener(HintButtonClick);
            // Each slot starts at -1, which no non-negative instruction index matches, so empty
            // slots never block a hint.
            currentInstructionIndex = new int[hintCount];
            for (int i = 0; i < hintCount; i++)
            {
                currentInstructionIndex[i] = -1;
            }
            SetHint();
        }        
        private void OnEnable()
        {
            SetActiveButton();
        }
        void HintButtonClick() {
            HintWithoutInstructions();
        }
        void HintWithoutInstructions()
        {
            
            // hint number withoute instrctions
            if (hintCount>0 && IndexActive())
            {
                ListInstructionsManager.instance.PlayCurrentInstruction();
                currentInstructionIndex[index] = ListInstructionsManager.instance.currentIndex;
                hintCount--;
                index++;
                SetHint();
                if (XAPISender.instance)
                {
                    XAPISender.instance.SendLRSEvent("Hint Button pressed", ID.pressed, string.Empty);
                }
                onActiveHint.Invoke();
                if (hintCount == 0)
                {
                    hintButton.interactable = false;
                }
            }
        }
        void SetHint()
        {
            countTextTMP.text =hintCount.ToString();
        }
        bool IndexActive()
        {
            for (int i = 0; i < maxHint; i++)
            {
                if (currentInstructionIndex[i] == ListInstructionsManager.instance.currentIndex)
                {
                    return false;
                }
            }
            return true;
        }
        public void SetActiveButton()
        {
            // Shown only for the WithoutInstruction experiment type when instructions neither
            // auto-advance nor form a quiz; every other case hides it.
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && !ListInstructionsManager.instance.PlyNextAuto && !ListInstructionsManager.instance.IsQuiz)
            {
                objButton.SetActive(true);
                return;
            }
            objButton.SetActive(false);
        }
        public void SetActiveButton(bool value)
        {
            objButton.SetActive(value);
        }
    }
}
