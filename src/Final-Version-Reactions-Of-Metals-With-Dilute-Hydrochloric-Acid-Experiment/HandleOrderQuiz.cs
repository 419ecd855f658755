/*
 * Checks an ordering quiz. A slot is correct when its placed item's correctOrderIndex equals the
 * slot's position. The result is shown as localized feedback text that replaces the quiz panel.
 */
using TMPro;
using UnityEngine;
using Quiz;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class HandleOrderQuiz : MonoBehaviour
    {
        [SerializeField]
        private float feedbackDelay = 3;

        public ItemSlotData[] slots = null;

        [SerializeField]
        private GameObject quizPanel;

        [SerializeField]
        private TextMeshProUGUI feedbackText = null;

        private bool[] solved;

        private void OnEnable()
        {
            // solved is resized to slots and reset to all false on each enable.
            solved = new bool[slots.Length];
        }

        public void Handle()
        {
            for (int i = 0; i < slots.Length; i++)
            {
                DropZone slot = slots[i].GetComponent<DropZone>();

                // Empty slots are skipped and keep their previous entry, which stays false until
                // the slot is first filled.
                if (slot.HasChild())
                {
                    // Example: an item with correctOrderIndex 2 is right only in slots[2].
                    if(i== slot.currentGameobject.GetComponent<DraggabelItemData>().correctOrderIndex)
                    {
                        solved[i] = true;
                    }
                    else
                    {
                        solved[i] = false;
                    }
                }
            }

            if (AreAllTrue())
            {
                Debug.Log("Solved");
                ShowFeedBack(true);
            }
            else
            {
                Debug.Log("Not Solved");
                ShowFeedBack(false);
            }
        }

        /// <summary>
        /// Scans the whole array without stopping early; the result is true only if every slot is
        /// solved, and also true for an empty array.
        /// </summary>
        private bool AreAllTrue()
        {
            bool trues = true;
            for (int i = 0; i < solved.Length; i++)
            {
                if (!solved[i])
                {
                    trues = false;
                }
            }
            return trues;

        }

        private void ShowFeedBack(bool isCorrect)
        {
            feedbackText.isRightToLeftText = true;

            OrderQuizFeedback feedbackGameObject = feedbackText.gameObject.GetComponent<OrderQuizFeedback>();

            quizPanel.SetActive(false);
            feedbackGameObject.gameObject.SetActive(true);

            // texts[0] holds the correct message and texts[1] the wrong one. Only a wrong answer
            // brings the quiz panel back, after feedbackDelay seconds, through the string-named
            // Invoke of HideFeedback.
            if (isCorrect)
            {
                feedbackText.text = AutoLocalization.LanguageManager.instance.FixArabicText(feedbackGameObject.texts[0]);
            }
            else
            {
                feedbackText.text = AutoLocalization.LanguageManager.instance.FixArabicText(feedbackGameObject.texts[1]);
                Invoke("HideFeedback", feedbackDelay);
            }
        }

        private void HideFeedback()
        {
            feedbackText.gameObject.SetActive(false);
            quizPanel.SetActive(true);
        }
    }
}
