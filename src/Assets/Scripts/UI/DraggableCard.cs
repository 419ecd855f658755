/*
 * Lets a card be dragged out of a layout group and dropped into another container or back in
 * place. On drag start an empty placeholder with the card's preferred size takes the card's
 * sibling slot so the layout keeps its gap, and the card is lifted to its grandparent so it can
 * move freely. During the drag the placeholder follows placeHolderParent, which DropZone changes
 * on pointer exit; on release the card goes to ParentToReturen, which DropZone.OnDrop may have
 * replaced, at the placeholder's index, and the placeholder is destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Template
{
    public class DraggableCard : MonoBehaviour, IBeginDragHandler, IDragHandler ,IEndDragHandler
    {
        public static GameObject itemBeginDragged;
        [HideInInspector]
        public Transform ParentToReturen;
        [HideInInspector]
        public Transform placeHolderParent;
        Camera mainCam;
        Canvas canvas;
        GameObject placeHolder;
        void Start()
        {
            mainCam = FPSManager.instance.mainCamera;
            // The canvas is looked up by the name "QuizPanel"; it must exist when Start runs,
            // before any drag.
            canvas = GameObject.Find("QuizPanel").GetComponent<Canvas>();
        }

        public  void OnBeginDrag(PointerEventData eventData)
        {
            itemBeginDragged = gameObject;
            placeHolder = new GameObject();
            placeHolder.transform.SetParent(this.gameObject.transform.parent);
            // Only the preferred size is copied and flexible size is zeroed, so the layout
            // reserves the card's footprint and nothing more.
            LayoutElement le = placeHolder.AddComponent<LayoutElement>();
            le.preferredWidth = this.gameObject.GetComponent<LayoutElement>().preferredWidth;
            le.preferredHeight = this.gameObject.GetComponent<LayoutElement>().preferredHeight;
            le.flexibleWidth = 0;
            le.flexibleHeight = 0;
            placeHolder.transform.SetSiblingIndex(this.gameObject.transform.GetSiblingIndex());
            // Both parents start as the original container; drop zones may later redirect either.
            ParentToReturen = this.gameObject.transform.parent;
            placeHolderParent = ParentToReturen;
            this.gameObject.transform.SetParent(this.gameObject.transform.parent.parent);
            // Raycasts off so drop zones under the card receive pointer and drop events during the
            // drag.
            GetComponent<CanvasGroup>().blocksRaycasts = false; 
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 localPointerPosition;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, eventData.position, mainCam, out localPointerPosition);

            this.gameObject.transform.position = canvas.transform.TransformPoint(localPointerPosition);

            if (placeHolder.transform.parent != placeHolderParent)
            {
                placeHolder.transform.SetParent(placeHolderParent);
            }
            if(ParentToReturen==null)
            {
                return;
            }
            // The placeholder's index is set from the return parent's child count, pushing it
            // toward the end of its parent.
            int currentIndex = ParentToReturen.childCount;

            placeHolder.transform.SetSiblingIndex(currentIndex);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            this.gameObject.transform.SetParent(ParentToReturen);
            // The card takes the placeholder's index before the placeholder is destroyed.
            this.gameObject.transform.SetSiblingIndex(placeHolder.transform.GetSiblingIndex());
            GetComponent<CanvasGroup>().blocksRaycasts = true;
            itemBeginDragged = null;
            Destroy(placeHolder);
        }
    }
}
