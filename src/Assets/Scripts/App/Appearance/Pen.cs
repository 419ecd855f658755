/*
 * Moves a pencil along the ruler by tweens rather than by dragging, and triggers the straight-line
 * drawing. Move turns the pen and tweens it to the ruler's start point at height y, then enables a
 * click. The click tweens it to the ruler's end point over 2 seconds. When the pen's trigger has
 * hit both named points, DrawLine.Draw creates the line. ResetPosition returns the pen to the pose
 * captured in Start. Drawing adds freehand strokes with the right mouse button.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace Refraction {
    public class Pen : MonoBehaviour {
        #region Inspector Variables

        [SerializeField]
        private float startDuration = 1f;
        [SerializeField]
        private float duration = 1f;
        [SerializeField]
        private DrawLine drawLine;
        [SerializeField, Space]
        private float moveValue;
        [SerializeField]
        private Ruler ruler;
        [SerializeField]
        private Vector3 rotationValue;
        [SerializeField,Space]
        private string name;
        [SerializeField]
        private string startPoint;
        [SerializeField]
        private string endPoint;
        [SerializeField]
        private PenStepOrder penStepOrder;
        /// <summary>
        /// Height the pen tweens to at both ruler points.
        /// </summary>
        public float y;

        #endregion

        #region Varaibles
        bool canDraw;
        Vector3 startPos;
        Vector3 startRot;
        [Space]
        public GameObject circle;
        Drag drag;
        int drawingCounter;
        /// <summary>
        /// Make each trigger point count once per line, even if the pen re-enters it.
        /// </summary>
        bool once1, once2;
        #endregion

        public GameObject brush;
        LineRenderer currentLineRenderer;
        public Transform penHead;
        Vector3 lastPos;
        bool startDrawing;

        void Start() {
            // Turns off Drag movement so the pen only moves by tweens; Start also records the pose
            // ResetPosition returns to.
            drag = GetComponent<Drag>();
            startPos = transform.position;
            startRot = transform.rotation.eulerAngles;
            drag.canMoving = false;
        }

        private void OnMouseDown() {
            if (canDraw) {
                // Cleared before the tween starts so a second click cannot start another.
                canDraw = false;
                transform.DOMove(new Vector3(ruler.EndPoint().x, y, ruler.EndPoint().z), 2f); ;
            }
        }

        private void OnMouseUp() {
        }

        public void ResetPosition() {
            DOTween.Kill(this);
            // Movement starts after 0.5 seconds and rotation after 0.4, so the pen begins turning
            // just before it moves.
            transform.DOMove(startPos, duration).SetDelay(0.5f);
            transform.DORotate(startRot, duration).SetDelay(0.4f);
        }

        #region OnTriggerEnter
        private void OnTriggerEnter(Collider other) {
            if (other.name.Equals(startPoint) && !once1) {
                drawingCounter++;
                // Hitting the start point disables the protector's collider and sends it home;
                // DrawLine.Draw enables the collider again.
                ExperimentManager.instance.protector.GetComponent<BoxCollider>().enabled = false;
                ExperimentManager.instance.protector.ResetPosition();
                once1 = true;
            }

            if (other.name.Equals(endPoint) && !once2) {
                drawingCounter++;
                once2 = true;
                canDraw = false;
                // Reaching the end point also ends the click window and sends a completed
                // statement through XAPISender.
                XAPISender.instance.SendLRSEvent("Draw Line With Pencil", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }

            // The points can count in either order; start then end gives 1 then 2, which resets
            // both flags and draws one line.
            if (drawingCounter == 2) {
                drawingCounter = 0;
                once1 = false;
                once2 = false;
                drawLine.Draw();
            }
        }
        #endregion

        /// <summary>
        /// Must be called every frame to trace a stroke, since it uses GetKeyDown and GetKey on the
        /// right mouse button.
        /// </summary>
        public void Drawing() {
            // Start Drawing.
            if (Input.GetKeyDown(KeyCode.Mouse1)) {
                CreateBrush();
            }
            else if (Input.GetKey(KeyCode.Mouse1)) {
                PointPos();
            }
            else {
                currentLineRenderer = null;
            }
        }
        void CreateBrush() {
            GameObject brushInstance = Instantiate(brush);
            currentLineRenderer = brushInstance.GetComponent<LineRenderer>();

            Vector3 pointPos = penHead.position;
            // Sets both initial positions to the pen head, giving a zero-length first segment.
            currentLineRenderer.SetPosition(0, pointPos);
            currentLineRenderer.SetPosition(1, pointPos);
        }
        void AddAPoint(Vector3 pointPos) {
            currentLineRenderer.positionCount++;
            int positionIndex = currentLineRenderer.positionCount - 1;
            currentLineRenderer.SetPosition(positionIndex, pointPos);
        }
        void PointPos() {
            Vector3 pointPos = penHead.position;
            // Adds a point only when the pen head has moved since the last one.
            if (lastPos != pointPos) {
                AddAPoint(pointPos);
                lastPos = pointPos;
            }
        }

        public void Move() {
            Vector3 targetPos = new Vector3(ruler.StartPoint().x, 0.051f, ruler.StartPoint().z);
            transform.DORotate(rotationValue, 0.1f);
            // canDraw turns on only when this tween completes, so clicks during the approach do
            // nothing.
            transform.DOMove(new Vector3(ruler.StartPoint().x, y, ruler.StartPoint().z), duration).OnComplete(() => {
                canDraw = true;
            });
        }
    }
}
