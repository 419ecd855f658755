/*
 * Turns its Button into one confirm control for every quiz type: each click asks QuizManager for
 * the current quiz type and calls the matching check, so the check always follows the type
 * reported at click time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class ConfirmButton : MonoBehaviour
    {
        private QuizType quizType;
        private void Start()
        {
            GetComponent<Button>().onClick.AddListener(MoveToNext);
        }

        private void MoveToNext()
        {
            quizType = QuizManager.instance.GetCurrentQuizType();
            // A type with no case here makes the click do nothing.
            switch (quizType)
            {
                case QuizType.DragAndDrop:
                    QuizManager.instance.CheckItemsOrder();
                    break;
                case QuizType.ChoseAnswer:
                    QuizManager.instance.ShowFeedBack();
                    break;
                case QuizType.ChoseFromDropDown:
                    QuizManager.instance.CheckSelectdItems();
                    break;
                case QuizType.FillEmptyFeild:
                    QuizManager.instance.CheckInputFields();
                    break;
                case QuizType.Mixed:
                    QuizManager.instance.CheckMixedQuestions();
                  break;
            }
        }
    }
}
