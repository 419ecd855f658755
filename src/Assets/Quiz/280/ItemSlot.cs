/*
 * On a drop, moves the dragged object's RectTransform to this slot's position without reparenting
 * it; a drop with no dragged object is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Quiz
{
    public class ItemSlot : MonoBehaviour ,IDropHandler
    {
        public void OnDrop(PointerEventData eventData)
        {
            if (eventData.pointerDrag != null)
            {
                Image image = eventData.pointerDrag.GetComponent<Image>();


                eventData.pointerDrag.GetComponent<RectTransform>().position = GetComponent<RectTransform>().position;
            }
        }
    }
}
