/*
 * Draws a straight line along the ruler each time Draw is called, and counts lines to finish the
 * drawing step. Pen calls Draw once it has touched both of its trigger points. Each line becomes a
 * child "Line" object spanning the ruler's start and end points at height yValue and is added to
 * ExperimentManager's active line list. Every third line resets the count, marks the Draw step
 * complete and resets the tools. GetMouseCameraPoint casts a ray from the cursor.
 */
using UnityEngine;

namespace Refraction
{
    public class DrawLine : MonoBehaviour
    {
        public static DrawLine instance;
        public Camera cam;
        public PenStepOrder penStepOrder;
        public Material lineMaterial;
        public float depth = 5f;
        [Space]
        public float yValue = 0.01f;
        public bool isInRange;
        public float width;
        public GameObject cText;
        public GameObject dText;
        public GameObject thitaText;

        Vector3? lineStartPoint;
        int numberOfLines;
        public Transform penHeadPos;
        /// <summary>
        /// Static access point; whichever DrawLine runs Awake last becomes the instance.
        /// </summary>
        private void Awake() {
            instance = this;
        }
        public void Draw() {
            Vector3 penHeadPointPos = penHeadPos.position;
            GameObject lineObj = new GameObject();
            lineObj.transform.parent = transform;
            lineObj.transform.name = "Line";
            LineRenderer lineRenderer = lineObj.AddComponent<LineRenderer>();
            lineRenderer.material = lineMaterial;
            // Keeps the ruler's x and z but replaces its y with yValue, so the line lies flat just
            // above the paper.
            lineRenderer.SetPositions(new Vector3[] { new Vector3(ExperimentManager.instance.ruler.StartPoint().x, yValue, ExperimentManager.instance.ruler.StartPoint().z), new Vector3(ExperimentManager.instance.ruler.EndPoint().x, yValue, ExperimentManager.instance.ruler.EndPoint().z) });
            lineRenderer.startWidth = width;
            lineRenderer.endWidth = width;

            numberOfLines++;
            ExperimentManager.instance.activeLineInScence.Add(lineObj);
            // Calls one and two only draw; the third call draws, sets the count back to 0,
            // completes the step and resets tools, and the cycle restarts.
            if (numberOfLines >= 3) {
                numberOfLines = 0;
                penStepOrder.Skip();
                ExperimentManager.instance.ResetTools();


            }
            // Re-enables the protector's BoxCollider that Pen disables when it reaches the ruler's
            // start point.
            ExperimentManager.instance.protector.GetComponent<BoxCollider>().enabled = true;
            ExperimentManager.instance.RulerMovment();
        }
        
        /// <summary>
        /// Sets isInRange from the name of the first hit object; on a miss it keeps its previous
        /// value.
        /// </summary>
        Vector3 GetMouseCameraPoint() {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                Transform objectHit = hit.transform;
                if (objectHit.transform.name.Contains("Paper") || objectHit.transform.name.Contains("Glass Slab"))
                {
                    isInRange = true;
                }
                else {
                    isInRange = false;
                }
            }

            // The returned point is always depth units along the cursor ray, whether or not the
            // ray hit anything.
            return ray.origin + ray.direction * depth;
        }

        /// <summary>
        /// Returns the last camera in Camera.allCameras with an active GameObject, or null.
        /// </summary>
        private Camera ActiveCamera() {
            Camera activeCamera = null;
            foreach (Camera camera in Camera.allCameras) {
                if (camera.gameObject.activeInHierarchy) {
                    activeCamera = camera;
                }
            }
            return activeCamera;
        }

    }
}
