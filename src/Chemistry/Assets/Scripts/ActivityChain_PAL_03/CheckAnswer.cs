/*
 * Checks an ordering quiz in which each child slot of answersContainer must hold an item whose
 * correctOrderIndex equals the slot's position. The first empty or misplaced slot shows wrong
 * feedback and a "WrongOrder" message, then stops. If every slot matches, right feedback is shown,
 * next and prev appear, and the instruction is marked complete. Feedback hides quizPanel for
 * feedbackRemoveTime seconds and only runs when showFeedBack is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using QuizTemplate;
using DG.Tweening;
using Quiz;
using Template;
using TMPro;
using UnityEngine.UI;
using AutoLocalization;
namespace ActivityChain_PAL_03
{
    public class CheckAnswer : MonoBehaviour
    {
        [SerializeField]
        Transform answersContainer;
        [SerializeField]
        GameObject quizPanel;

        [SerializeField]
        GameObject wrong;
        [SerializeField]
        GameObject right;
        [SerializeField]
        GameObject next;
        [SerializeField]
        GameObject prev;
        [SerializeField]
        float feedbackRemoveTime = 2;

        [SerializeField]
        bool showFeedBack;

        [SerializeField]
        bool fixText;

        [SerializeField]
        public FeedBackPanel feedBackPanel;
        [SerializeField]
        Button nextButton;
        [SerializeField]
        Button prevButton;

        [TextArea(2, 2)]
        public string feedbackTrue;

        [TextArea(2, 2)]
        public string feedbackFalse;


        /// <summary>
        /// Each time the panel is enabled it is shown again and both feedback objects are hidden,
        /// so feedback left over from a previous check does not carry over.
        /// </summary>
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
            // Example: slots 0,1,2 holding items with indices 0,2,1 fail at slot 1. An empty
            // container passes at once and counts as right.
            for (int i = 0; i < answersContainer.childCount; i++)
            {
                // GetComponentInChildren searches the slot and its descendants and returns the
                // first item found.
                DraggabelItemData dragged = answersContainer.GetChild(i).GetComponentInChildren<DraggabelItemData>();
                if (dragged == null)
                {
                    StartCoroutine(ShowFeedBack(wrong));
                    MessageRobot.instance.ShowTextMessageWithSize("WrongOrder", false, 1f, MessageSize.Samll);
                    return;
                }
                Debug.Log(dragged.correctOrderIndex + "...." + i);
                if (dragged.correctOrderIndex != i)
                {
                    StartCoroutine(ShowFeedBack(wrong));
                    MessageRobot.instance.ShowTextMessageWithSize("WrongOrder", false, 1f, MessageSize.Samll);
                    return;
                }
            }
            StartCoroutine(ShowFeedBack(right));
            MessageRobot.instance.ShowTextMessageWithSize("RightOrder", false, 1f, MessageSize.Samll);
            next.SetActive(true);
            prev.SetActive(true);
            ListInstructionsManager.instance.SetComplete();
        }

        /// <summary>
        /// Every check starts its own coroutine, so after two quick presses each one restores
        /// quizPanel after its own delay.
        /// </summary>
        IEnumerator ShowFeedBack(GameObject feedBack)
        {
            if (showFeedBack)
            {
                quizPanel.SetActive(false);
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
        }

        /// <summary>
        /// Text version of the feedback. It shows the message on feedBackPanel, passed through
        /// FixArabicText when fixText is set, and hides quizPanel for the same delay.
        /// </summary>
        IEnumerator ShowFeedBack(string feedback)
        {
            if (showFeedBack)
            {

                feedBackPanel.gameObject.SetActive(true);
                feedBackPanel.ShowMessage(fixText ? LanguageManager.instance.FixArabicText(feedback) : feedback, fixText, null, feedbackRemoveTime);
                quizPanel.SetActive(false);
                yield return new WaitForSeconds(feedbackRemoveTime);
                quizPanel.SetActive(true);
                feedBackPanel.gameObject.SetActive(false);
            }
        }

    }
}
