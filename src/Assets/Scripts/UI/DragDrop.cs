/*
 * Lets a UI element with a CanvasGroup be dragged over the canvas named MainUICanvas. During a
 * drag it fades to 60% alpha and stops blocking raycasts, so drop targets underneath receive the
 * pointer, and the static itemBeginDragged points to it until the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Template
{
    public class DragDrop : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField]
        private Canvas canvas;

        public static GameObject itemBeginDragged;
        private CanvasGroup canvasGroup;

        private RectTransform rectTransform;
        public bool isDraging;
        public bool blockDrag;
        protected Vector3 mOffset;
        Camera mainCam;
        float mZCoord;
        Vector3 startPos;
        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            canvasGroup = GetComponent<CanvasGroup>();
            // The canvas is found by name here, which replaces any value assigned in the
            // Inspector; a canvas with this name must exist when Awake runs.
            canvas = GameObject.Find("MainUICanvas").GetComponent<Canvas>();
            mainCam = FPSManager.instance.mainCamera;
            startPos = rectTransform.position;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            canvasGroup.alpha = .6f;
            canvasGroup.blocksRaycasts = false;
            itemBeginDragged = gameObject;
            Debug.Log("TEST!");
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            canvasGroup.alpha = 1f;
            canvasGroup.blocksRaycasts = true;
            itemBeginDragged = null;
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 localPointerPosition;

            // The screen point is converted into canvas-local coordinates through FPSManager's
            // main camera and then back to world space, so the element follows the pointer on
            // camera-rendered canvases.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, eventData.position, mainCam, out localPointerPosition);
            transform.position = canvas.transform.TransformPoint(localPointerPosition);
        }
    }
}
