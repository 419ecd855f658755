/*
 * Lets a UI card be dragged. On drag start it remembers its parent, moves itself up three levels
 * and stops blocking raycasts, so drop zones underneath receive pointer events. While dragging it
 * follows the pointer on the canvas. On drag end it reparents to parentToReturnTo, which a
 * DropZone may have replaced.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Quiz
{
    public class DraggableCard : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Transform parentToReturnTo;
        public Transform placeholderParent;

        private GameObject placeholder;

        private Camera mainCam;

        [SerializeField]
        private Canvas canvas;

        private void Start()
        {
            mainCam = Template.FPSManager.instance.mainCamera;
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            parentToReturnTo = this.transform.parent;

            // Moving to the great-grandparent needs at least three ancestors; otherwise the chain
            // reaches a null parent and throws.
            this.transform.SetParent(this.transform.parent.parent.parent);


            GetComponent<CanvasGroup>().blocksRaycasts = false;


        }
        public void OnDrag(PointerEventData eventData)
        {
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, eventData.position, Template.FPSManager.instance.mainCamera, out pos);
            this.transform.position = canvas.transform.TransformPoint(pos);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            this.transform.SetParent(parentToReturnTo);

            GetComponent<CanvasGroup>().blocksRaycasts = true;
        }

    }
}
