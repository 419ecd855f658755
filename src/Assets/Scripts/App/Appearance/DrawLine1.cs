/*
 * Draws straight lines with the mouse: the left press records a point along the cursor ray and the
 * release adds a LineRenderer from that point to the current one. Each line is a new unparented
 * "Line" object with the assigned material and width; unlike DrawLine, it is neither counted nor
 * added to ExperimentManager's list. GetMouseCameraPoint also sets isInRange when the ray hits an
 * object named like the paper or the glass slab.
 */
using UnityEngine;

namespace Refraction
{
    public class DrawLine1 : MonoBehaviour
    {
        public static DrawLine instance;

        //Camera
        public Camera cam;
        public Material lineMaterial;
        public float depth = 5f;
        [Space]
        public float yvalue = 0.01f;
        public float xValue = 0.01f;
        public float zValue = 0.01f;
        public bool isInRange;
        public float width;
        public GameObject cText;
        public GameObject dText;
        public GameObject thitaText;

        Vector3? lineStartPoint;
        void Awake() {
        }
        /// <summary>
        /// Falls back to a Camera on the same GameObject when none is assigned in the inspector.
        /// </summary>
        void Start() {
            if (cam == null) {
                cam = GetComponent<Camera>();
            }
        }

        // Update is called once per frame
        void Update() {
            if (Input.GetMouseButtonDown(0)) {
                // Both ends come from GetMouseCameraPoint, so each lies depth units from the
                // camera along the cursor ray.
                lineStartPoint = GetMouseCameraPoint();
            }
            if (Input.GetMouseButtonUp(0)) {
                // A release with no earlier press in this component draws nothing.
                if (!lineStartPoint.HasValue)
                    return;

                Vector3 lineEndPoint = GetMouseCameraPoint();
                GameObject lineObj = new GameObject();
                lineObj.transform.name = "Line";
                LineRenderer lineRenderer = lineObj.AddComponent<LineRenderer>();
                lineRenderer.material = lineMaterial;
                // Fresh LineRenderers default to two positions, which the two-point array fills.
                lineRenderer.SetPositions(new Vector3[] { lineStartPoint.Value, lineEndPoint });
                lineRenderer.startWidth = width;
                lineRenderer.endWidth = width;
            }
        }

        Vector3 GetMouseCameraPoint() {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                Transform objectHit = hit.transform;
                // Substring test on the hit object's name; a miss leaves isInRange as it was.
                if (objectHit.transform.name.Contains("Paper") || objectHit.transform.name.Contains("Glass Slab")) {
                    isInRange = true;
                }
                else {
                    isInRange = false;
                }
            }

            return ray.origin + ray.direction * depth;
        }

        /// <summary>
        /// Picks the last camera in Camera.allCameras whose GameObject is active, or null.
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

        void StepCompleted() {

        }

        void AddTOList(GameObject gameObject) {
            
        }
    }
}
