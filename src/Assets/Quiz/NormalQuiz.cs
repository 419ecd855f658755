/*
 * Toggles a quiz panel from its Button. A click while closed asks QuizManager to create the normal
 * quiz and shows the panel, and the next click hides it, so each reopening builds the quiz again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class NormalQuiz : MonoBehaviour
    {
        [SerializeField]
        private GameObject quizPanel;

        private Button button;

        private bool panelIsOpened = false;
        private void Start()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(ShowQuiz);
        }

        private void ShowQuiz()
        {
            if (!panelIsOpened)
            {
                QuizManager.instance.CreateQuiz();
                panelIsOpened = true;
                quizPanel.SetActive(true);
            }
            else
            {
                panelIsOpened = false;
                quizPanel.SetActive(false);
            }
        }


    }
}
