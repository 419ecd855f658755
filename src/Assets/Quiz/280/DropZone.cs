/*
 * Makes a UI object a target for DraggableCard drops. Pointer enter and exit point the dragged
 * card's placeholderParent at this zone or back at its return parent. A drop sets the card's
 * parentToReturnTo to this zone, so DraggableCard lands here on drag end, records the card and
 * fires OnDropEvent. Unless fitMoreThanObject is set, a zone that already has a child refuses
 * both. CheckCorrectItem later compares the held item's correctOrderIndex with orderIndex.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Quiz
{
    public class DropZone : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public bool fitMoreThanObject;
        public GameObject currentGameobject;
        public UnityEvent OnDropEvent;
        public int orderIndex;
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (eventData.pointerDrag == null)
            {
                return;
            }

            if (!fitMoreThanObject && HasChild())
            {
                return;
            }

            DraggableCard d = eventData.pointerDrag.GetComponent<DraggableCard>();
            if (d != null)
            {
                d.placeholderParent = this.transform;

            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {

            if (eventData.pointerDrag == null)
            {
                return;
            }

            DraggableCard d = eventData.pointerDrag.GetComponent<DraggableCard>();
            if (d != null && d.placeholderParent == this.transform)
            {
                d.placeholderParent = d.parentToReturnTo;
                // Leaving while this zone is the card's placeholder also clears the recorded item,
                // so CheckCorrectItem then searches the children instead.
                currentGameobject = null;
            }

        }

        public void OnDrop(PointerEventData eventData)
        {
            DraggableCard d = eventData.pointerDrag.GetComponent<DraggableCard>();

            // During OnDrop the dragged card still sits under its lifted parent, so HasChild
            // counts only cards placed here earlier.
            if (!fitMoreThanObject && HasChild())
            {
                return;
            }

            if (d != null)
            {
                d.parentToReturnTo = this.transform;
                currentGameobject = eventData.pointerDrag.gameObject;
                OnDropEvent.Invoke();
            }
        }


        public bool CheckCorrectItem()
        {
            if (currentGameobject == null)
            {
                // Falls back to any DraggabelItemData on this object or its children, which covers
                // an item that sits here without having been dropped.
                DraggabelItemData item = GetComponentInChildren<DraggabelItemData>();
                if (item != null)
                {
                    currentGameobject = item.gameObject;
                }
            }

            if (currentGameobject == null)
            {
                return false;
            }

            if (currentGameobject.GetComponent<DraggabelItemData>().correctOrderIndex == orderIndex)
            {
                return true;
            }

            return false;
        }

        public bool HasChild()
        {
            if (gameObject.transform.childCount > 0)
            {
                return true;
            }

            return false;
        }


    }
}
