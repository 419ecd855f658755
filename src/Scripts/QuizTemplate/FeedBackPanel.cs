/*
 * Shows a feedback message, with an optional image, on the child at indexChildText, then hides it
 * after a delay and hands control back to the quiz. ShowMessage writes the text either directly or
 * through ArabicFixerTMPRO, and shows the image only when a sprite is given. It then starts a
 * removal timer. When the timer fires, RemovePanel reads QuizPanelManger.instance.answerd. If the
 * question is unanswered, it reopens the answers, clears their colours and shows quizPanel again;
 * if it is answered, it advances through EventsManager. ResetPanel runs that removal at once.
 */
namespace QuizTemplate
{
    using System.Collections;
    using UnityEngine;

    using TMPro;

    using Template;
    using DG.Tweening;
    using UnityEngine.UI;
    using UnityEngine.Events;
    using AutoLocalization;

    public class FeedBackPanel : MonoBehaviour
    {
        [SerializeField] public TextMeshProUGUI text;
        public int indexChildText;

        public GameObject panel;

        public Image img;

        private void Awake()
        {
            panel = transform.GetChild(indexChildText).gameObject;
        }

        public void ShowMessage(string msg, bool shouldFix, Sprite s, float timeToRemove)
        {
            transform.GetChild(indexChildText).gameObject.SetActive(true);
            if (shouldFix)
            {
                // The fixer's stored text and the visible text are both emptied before the new
                // message is set and its lines are laid out.
                text.GetComponent<ArabicFixerTMPRO>().fixedText = string.Empty;
                text.text = string.Empty;

                text.GetComponent<ArabicFixerTMPRO>().SetAndFixText(msg);
                text.GetComponent<ArabicFixerTMPRO>().FixLinesUI();
            }
            else
            {
                text.text = msg;
            }

            if (s)
            {
                img.gameObject.SetActive(true);
                img.sprite = s;
            }
            else
            {
                img.gameObject.SetActive(false);
            }

            // Timers are never cancelled, so each ShowMessage call ends in its own RemovePanel.
            // For example, two wrong drop-downs with feedback trigger the removal twice.
            StartCoroutine(RemovePanel(timeToRemove));
        }

        public void ResetPanel()
        {
            RemovePanel();
        }

        private IEnumerator RemovePanel(float timeToRemove)
        {
            yield return new WaitForSeconds(timeToRemove);
            RemovePanel();
        }

        private IEnumerator Set()
        {
            yield return new WaitForSeconds(0.4f);
            text.GetComponent<ArabicFixerTMPRO>().FixLinesUI();
        }

        /// <summary>
        /// The float argument selects the coroutine overload; this parameterless overload does the
        /// actual work.
        /// </summary>
        private void RemovePanel()
        {
            // Nothing happens without a manager; the panel then also stays visible.
            if (QuizPanelManger.instance != null)
            {
                if (!QuizPanelManger.instance.answerd)
                {
                    QuizPanelManger.instance.InterActiveAnswers(true);
                    QuizPanelManger.instance.ResetColor();

                    QuizPanelManger.instance.quizPanel.SetActive(true);
                }
                else if (QuizPanelManger.instance.answerd)
                {
                    if (EventsManager.instance)
                        EventsManager.instance.EventNextStepOrder();
                }

                UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel);
                // Hiding uses child 0 of the manager's referenced panel, while showing used the
                // child at indexChildText.
                QuizPanelManger.instance.feedBackPanel.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
