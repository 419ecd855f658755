/*
 * Holds the quiz screen's UI references and switches its containers between the choose-answer
 * layout and the drag layouts when QuizManager asks. Enabling the panel hides the main panel and
 * asks QuizManager to build the current question.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class QuizPanel : MonoBehaviour
    {
        public Text questionText;
        public Image imageHolder;
        public GameObject answer;
        public GameObject slot;
        public GameObject draggedItem;
        public GameObject itemsSlotsContainer;
        public GameObject answersContainer;
        public GameObject draggableItemsContainerHorizontal;
        public GameObject draggableItemsContainerVertical;

        /// <summary>
        /// Runs after the first OnEnable, so the first question is built before this spacing is
        /// applied. The value uses the language index that build has just set.
        /// </summary>
        private void Start()
        {
            questionText.lineSpacing = QuizManager.instance.LineSpace;
        }
        /// <summary>
        /// Needs both QuizManager.instance and UIReferences.instance to be set. Every enable
        /// rebuilds the question at currentQuestionIndex.
        /// </summary>
        private void OnEnable()
        {
            UIReferences.instance.mainPanel.SetActive(false);
            QuizManager.instance.CreateQuestion();
        }
        /// <summary>
        /// Called for drag questions: shows the image holder and the slot container, and hides the
        /// answer container.
        /// </summary>
        public void DragAnswerPanels()
        {
            imageHolder.gameObject.SetActive(true);
            itemsSlotsContainer.SetActive(true);
            switch (QuizManager.instance.CurrentQuizType)
            {
                case QuizType.Drag:
                    answersContainer.SetActive(false);
                    draggableItemsContainerHorizontal.SetActive(true);
                    draggableItemsContainerVertical.SetActive(false);
                    break;
                case QuizType.DragAnswer:
                    answersContainer.SetActive(false);
                    draggableItemsContainerHorizontal.SetActive(false);
                    draggableItemsContainerVertical.SetActive(true);
                    break;
                case QuizType.ChoseAnswer:
                    answersContainer.SetActive(true);
                    draggableItemsContainerHorizontal.SetActive(false);
                    draggableItemsContainerVertical.SetActive(false);
                    break;
            }
            draggableItemsContainerHorizontal.SetActive(true);
            draggableItemsContainerVertical.SetActive(true);
        }
        /// <summary>
        /// The opposite layout, in which only answersContainer stays visible.
        /// </summary>
        public void ChosseAnswerPanels()
        {
            imageHolder.gameObject.SetActive(false);
            itemsSlotsContainer.SetActive(false);
            answersContainer.SetActive(true);
            draggableItemsContainerHorizontal.SetActive(false);
            draggableItemsContainerVertical.SetActive(false);
        }
    }
}
