/*
 * Draws straight segments at instruction 13, from where the pointer enters a region to where it
 * leaves it. Other scripts raise the public isInRange flag and the end, backOne and backAll flags.
 * Update consumes each flag once and builds every segment as a new LineRenderer object under
 * parent.
 */
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace Heateing_Curve
{
    public class DrawLine : MonoBehaviour
    {
        public static DrawLine instance;
        Camera cam;
        public Material lineMaterial;
        public float width;
        public float depth = 5;
        LineRenderer lineRendere;
        Vector3? lineStartPoint = null;
        List<GameObject> lines = new List<GameObject>();

        public bool end, backOne, backAll;
        public bool isInRange, startDraw;
        public bool isDraw = false;
        public Transform parent;
        public float zAxis;

        private void Awake()
        {
            instance = this;
        }
        void Start()
        {
            cam = GetComponent<Camera>();


        }

        void Update()
        {
            // At any other instruction nothing runs, so flags set earlier stay pending until
            // instruction 13.
            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                #region all flags
                if (end)
                {
                    foreach (GameObject line in lines)
                    {
                        Destroy(line);
                    }
                    lines.Clear();
                    end = false;
                }
                if (backOne)
                {
                    // Destroys only the latest LineRenderer component. Its GameObject stays in
                    // lines until end or backAll clears the list.
                    Destroy(lineRendere);
                    backOne = false;
                }
                if (backAll)
                {
                    foreach (GameObject line in lines)
                    {
                        Destroy(line);
                    }
                    lines.Clear();
                    backAll = false;
                }
                #endregion
                if (isInRange)
                {
                    if (!startDraw)
                    {
                        // Entering the range stores the start point once; startDraw keeps it from
                        // being overwritten while the pointer stays inside.
                        lineStartPoint = GetMouseCameraPoint();
                        startDraw = true;
                    }
                }
                else
                {
                    if (startDraw)
                    {
                        if (!lineStartPoint.HasValue) { return; }
                        Vector3 lineEndPoint = GetMouseCameraPoint();

                        GameObject go = new GameObject();
                        lineRendere = go.AddComponent<LineRenderer>();
                        lineRendere.material = lineMaterial;
                        // The segment joins the entry point to the exit point, both taken at depth
                        // along the camera ray.
                        lineRendere.SetPositions(new Vector3[] { lineStartPoint.Value, lineEndPoint });
                        lineRendere.startWidth = width;
                        lineRendere.endWidth = width;
                        lineStartPoint = null;
                        lineRendere.transform.SetParent(parent.transform);
                        lines.Add(lineRendere.gameObject);
                        isDraw = true;

                        startDraw = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the point depth units along the ray through the mouse. For example, depth 5
        /// gives the point 5 world units from the ray origin.
        /// </summary>
        Vector3 GetMouseCameraPoint()
        {
            var ray = cam.ScreenPointToRay(Input.mousePosition);
            return ray.origin + ray.direction * depth;
        }
        public void ActivateParent()
        {
            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                parent.gameObject.SetActive(true);
            }
        }
    }
}
