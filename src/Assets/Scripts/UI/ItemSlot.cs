/*
 * Handles a UI item dropped onto this slot during a quiz. For drag-type questions it records which
 * item landed here in the current question's order array. Otherwise a matching item snaps into
 * place, is locked, flashes green and is counted by QuizManager, while a mismatch flashes red.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Template
{
    public class ItemSlot : MonoBehaviour, IDropHandler
    {
        
        public void OnDrop(PointerEventData eventData)
        {
            if (eventData.pointerDrag != null)
            {
                Image image = eventData.pointerDrag.GetComponent<Image>();
                // The branch follows the question selected by QuizManager's locale and question
                // indices.
                if (QuizManager.instance.Questions[QuizManager.instance.currentLocalizeIndex].questions[QuizManager.instance.currentQuestionIndex].quizType == QuizType.Drag)
                {
                    // This slot's index picks the array position, so a later drop here overwrites
                    // the earlier item's index.
                    QuizManager.instance.Questions[QuizManager.instance.currentLocalizeIndex].questions[QuizManager.instance.currentQuestionIndex].answersDragedOrder[this.GetComponent<ItemSlotData>().index]
                        = eventData.pointerDrag.GetComponent<ItemSlotData>().index;
                }
                else
                {
                    // An item matches only when its ItemSlotData index equals this slot's.
                    if (eventData.pointerDrag.GetComponent<ItemSlotData>().index == this.GetComponent<ItemSlotData>().index)
                    {
                        eventData.pointerDrag.GetComponent<RectTransform>().position = this.GetComponent<RectTransform>().position;
                        // Disabling DragDrop keeps the placed item from being dragged again.
                        eventData.pointerDrag.GetComponent<DragDrop>().enabled = false;
                        StartCoroutine(QuizManager.instance.ChangeItemColor(image, Color.green));
                        QuizManager.instance.IncreaseDraggedItems();
                    }
                    else
                    {
                        StartCoroutine(QuizManager.instance.ChangeItemColor(image, Color.red));
                    }
                }
            }
        }
    }
}
