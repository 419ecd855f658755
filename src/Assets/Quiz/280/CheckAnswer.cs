/*
 * Checks a reordering answer by reading the DraggabelItemData under each child of the answers
 * container in order, and requires each item's correctOrderIndex to equal its child position. On
 * an empty slot or a mismatch it hides the quiz panel and shows the wrong object for
 * feedbackRemoveTime seconds. On success it shows the right object the same way, enables the next
 * and previous objects and marks the current instruction complete. OnEnable makes the panel
 * visible again with both feedback objects hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class CheckAnswer : MonoBehaviour
    {
        /// <summary>
        /// Seconds that a feedback object or message stays up while the quiz panel is hidden; the
        /// default is 2.
        /// </summary>
        [SerializeField]
        private float feedbackRemoveTime = 2f;
        [SerializeField]
        private Transform answersContainer;
        [SerializeField]
        private GameObject quizPanel;
        [SerializeField]
        private GameObject wrong;
        [SerializeField]
        private GameObject right;
        [SerializeField]
        private GameObject next;
        [SerializeField]
        private GameObject prev;
        [SerializeField]
        private bool showFeedBack;
        [SerializeField]
        private bool fixText;
        [SerializeField]
        public QuizTemplate.FeedBackPanel feedBackPanel;
        [SerializeField]
        private Button nextButton;
        [SerializeField]
        private Button prevButton;

        [TextArea(2, 2)]
        public string feedbackTrue;
        [TextArea(2, 2)]
        public string feedbackFalse;
        private void OnEnable()
        {
            quizPanel.SetActive(true);
            if (wrong)
            {
                wrong.SetActive(false);
            }

            if (right)
            {
                right.SetActive(false);
            }
        }
        public void CheckAns()
        {
            for (int i = 0; i < answersContainer.childCount; i++)
            {
                // Searches the child and its descendants, so an item nested inside a slot still
                // counts for that slot's position.
                DraggabelItemData data = answersContainer.GetChild(i).GetComponentInChildren<DraggabelItemData>();

                if (data == null)
                {
                    StartCoroutine(ShowFeedBack(wrong));
                    return;
                }
                Debug.Log(data.correctOrderIndex + "...." + i);
                // Example: with three children holding items 0, 2 and 1, child 1 fails this test
                // and the wrong feedback starts at once.
                if (data.correctOrderIndex != i)
                {
                    StartCoroutine(ShowFeedBack(wrong));
                    return;
                }

            }

            StartCoroutine(ShowFeedBack(right));
            next.SetActive(true);
            prev.SetActive(true);
            Template.ListInstructionsManager.instance.SetComplete();
        }

        private IEnumerator ShowFeedBack(GameObject feedBack)
        {

            quizPanel.SetActive(false);
            // The feedback objects are optional; when one is null, only the quiz panel is toggled.
            if (feedBack)
            {
                feedBack.SetActive(true);
            }
            yield return new WaitForSeconds(feedbackRemoveTime);
            quizPanel.SetActive(true);

            if (feedBack)
            {
                feedBack.SetActive(false);
            }

        }

        /// <summary>
        /// When showFeedBack is set, shows the text in the feedback panel, run through
        /// FixArabicText first if fixText is set. It hides the quiz panel for feedbackRemoveTime
        /// seconds, then restores both panels.
        /// </summary>
        private IEnumerator ShowFeedBack(string feedback)
        {
            if (showFeedBack)
            {
                feedBackPanel.gameObject.SetActive(true);
                feedBackPanel.ShowMessage(fixText ? AutoLocalization.LanguageManager.instance.FixArabicText(feedback, false) : feedback, fixText, null, feedbackRemoveTime);

                quizPanel.SetActive(false);
                yield return new WaitForSeconds(feedbackRemoveTime);
                quizPanel.SetActive(true);
                feedBackPanel.gameObject.SetActive(false);
            }


        }
    }
}
