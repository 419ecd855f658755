/*
 * Draws freehand strokes along the pen head while the left mouse button is held, running from
 * Update every frame. A press spawns a brush prefab with a LineRenderer, holding appends the pen
 * head's position whenever it moves, and any frame without the button drops the renderer so the
 * next press starts a new stroke.
 */
using UnityEngine;

namespace Refraction
{
    public class Draw : MonoBehaviour
    {
        public GameObject brush;
        LineRenderer currentLineRenderer;
        public Transform penHead;
        Vector3 lastPos;

        private void Update() {
            Drawing();
        }
        public void Drawing() {
            // Start Drawing.
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                CreateBrush();
            }
            else if (Input.GetKey(KeyCode.Mouse0)) {
                PointPos();
            }
            else {
                currentLineRenderer = null;
            }
        }
        /// <summary>
        /// Writes the first two positions, so a new stroke starts as a zero-length segment at the
        /// pen head.
        /// </summary>
        void CreateBrush() {
            GameObject brushInstance = Instantiate(brush);
            currentLineRenderer = brushInstance.GetComponent<LineRenderer>();

            Vector3 pointPos = penHead.position;
            currentLineRenderer.SetPosition(0, pointPos);
            currentLineRenderer.SetPosition(1, pointPos);
        }
        void AddAPoint(Vector3 pointPos) {
            // Grows the line by one point and writes to the new last index.
            currentLineRenderer.positionCount++;
            int positionIndex = currentLineRenderer.positionCount - 1;
            currentLineRenderer.SetPosition(positionIndex, pointPos);
        }
        void PointPos() {
            Vector3 pointPos = penHead.position;
            // Skips frames where the pen head has not moved; lastPos carries over between strokes.
            if (lastPos != pointPos) {
                AddAPoint(pointPos);
                lastPos = pointPos;
            }
        }
    }
}
