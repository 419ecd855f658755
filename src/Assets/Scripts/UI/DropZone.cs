/*
 * Drop target for DraggableCard. A drop makes this transform the card's return parent, so the card
 * lands here on release. When the pointer leaves while a card is dragged and that card's
 * placeholder was aimed at this zone, the placeholder's parent is sent back to the card's return
 * parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Template
{
    public class DropZone : MonoBehaviour,IDropHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public void OnPointerExit(PointerEventData eventData)
        {
            // Plain pointer movement with nothing dragged ends here.
            if (eventData.pointerDrag == null)
            {
                return;
            }
            DraggableCard draggableCard = eventData.pointerDrag.GetComponent<DraggableCard>();
            if (draggableCard != null && draggableCard.placeHolderParent == this.gameObject.transform)
            {
                draggableCard.placeHolderParent = draggableCard.ParentToReturen;
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
           
        }

        public void OnDrop(PointerEventData eventData)
        {
            DraggableCard draggableCard = eventData.pointerDrag.GetComponent<DraggableCard>();
            if (draggableCard != null)
            {
                // Only the return parent changes here; the card is reparented later, in
                // DraggableCard.OnEndDrag.
                draggableCard.ParentToReturen = this.gameObject.transform;
            }
        }
    }
}
