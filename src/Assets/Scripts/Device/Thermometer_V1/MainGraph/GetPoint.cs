/*
 * Shows a floating text label with the graph coordinate under the mouse, and a left click adds a
 * point to the parent Graph while the Graph is in AddPoints mode. A screen position becomes a
 * world point through the main camera at a depth fixed in Start, and the Graph then converts that
 * world point to a graph coordinate. The reset flag gates all of this. Holding the right button,
 * enabling the object or disabling it clears the flag. The next left click on the collider then
 * restores the camera instead of drawing a point.
 */
using UnityEngine;
using Template;
using TMPro;
namespace MainGraph
{
    public class GetPoint : MonoBehaviour
    {

        [SerializeField] GameObject textPrefab;
        [SerializeField] Transform t;
        GameObject obj;
        Graph graph;
        Camera main;
        float z;
        /// <summary>
        /// OnEnable clears this before Start runs, so on a fresh enable the first left click resets
        /// the camera rather than drawing a point.
        /// </summary>
        bool reset = true;
        void Awake()
        {
            graph = GetComponentInParent<Graph>();
            obj = Instantiate(textPrefab, transform);
            obj.SetActive(true);
            main = FPSManager.instance.mainCamera;
        }
        private void Start()
        {
            // This is the difference in z between the camera and t, and FromScreenToGraphCordinate
            // uses it as the ScreenToWorldPoint depth.
            z = main.transform.position.z - t.position.z;
        }
        #region OLD POINTER
        public void GetPointCordinate()
        {
            if (Input.GetMouseButton(1))
                reset = false;
            if (!main || !reset)
                return;
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 mouse = Input.mousePosition;
                mouse.z = graph.transform.position.z - main.transform.position.z;
                if (obj)
                    Destroy(obj);
                Vector2 cord = graph.FromWorldToGraphCordinate(main.ScreenToWorldPoint(mouse));
                obj = Instantiate(textPrefab, transform);
                obj.GetComponent<TMP_Text>().text = cord.ToString();
                obj.transform.position = graph.FromGraphToWorldCordinate(cord);
            }
        }
        #endregion
        void Update()
        {
            if (graph.currentMode != cMode.AddPoints)
                return;
            if (Input.GetMouseButton(1))
                reset = false;
            if (!main || !reset)
                return;
            Vector2 cord = FromScreenToGraphCordinate();
            obj.GetComponent<TMP_Text>().text = cord.ToString();
            obj.transform.position = graph.FromGraphToWorldCordinate(cord);
            // Shifts the label 0.1 on x and on y so it sits beside the cursor point rather than on
            // it.
            obj.transform.position = new Vector3(
                obj.transform.position.x + 0.1f,
                obj.transform.position.y + 0.1f,
                obj.transform.position.z);
        }
        public void OnMouseEnter()
        {
            if (!reset)
                return;
            if (obj)
                obj.SetActive(true);
        }
        public void OnMouseExit()
        {
            if (obj)
                obj.SetActive(false);
        }
        public void OnMouseDown()
        {
            obj.SetActive(true);
            if (Input.GetMouseButton(1))
                return;
            // After the camera has moved, a left click only resets the camera, and drawing a point
            // takes one more click.
            if (!reset)
            {
                FPSManager.instance.mainCamera.GetComponent<CameraMovement>().ResetCamera();
                reset = true;
            }
            else if (graph.currentMode == cMode.AddPoints)
            {
                graph.DrawPoint(FromScreenToGraphCordinate());
                obj.SetActive(true);
            }

        }

        private void OnDisable()
        {
            reset = false;
            obj.SetActive(false);

        }
        private void OnEnable()
        {
            reset = false;

        }
        Vector2 FromScreenToGraphCordinate()
        {
            Vector3 mouse = Input.mousePosition;
            mouse.z = z;//should be the distance between the camera and the graph
            return graph.FromWorldToGraphCordinate(main.ScreenToWorldPoint(mouse));
        }
    }
}
