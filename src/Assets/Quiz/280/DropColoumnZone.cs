using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Quiz
{
    /// <summary>
    /// A column cards are sorted into: a card let go over it is placed in it,
    /// and the column holds its name to grade the cards against.
    /// </summary>
    public class DropColoumnZone : MonoBehaviour, IDropHandler
    {
        public string colName;
        public GameObject currentGameobject;
        public UnityEvent OnPointerUpEvent = new UnityEvent();

        public void OnDrop(PointerEventData eventData)
        {
            GameObject card = eventData.pointerDrag;
            if (card == null)
            {
                return;
            }

            DraggableCard d = card.GetComponent<DraggableCard>();
            if (d != null)
            {
                d.parentToReturnTo = transform;
            }
            card.transform.SetParent(transform);
            currentGameobject = card;
            OnPointerUpEvent.Invoke();
        }

        public bool CheckCorrectItem()
        {
            DraggedCardData[] cards = GetComponentsInChildren<DraggedCardData>();
            if (cards.Length == 0)
            {
                return false;
            }
            foreach (DraggedCardData card in cards)
            {
                if (card.correctColName != colName)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
