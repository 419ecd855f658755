/*
 * Plots user points on a labelled 2D chart and fits a least-squares line through them. Start
 * writes the axis captions and lays out ticks with numeric labels between the xStart/xEnd and
 * yStart/yEnd anchors. It also caches the lengths and ranges that both coordinate conversions
 * read, so the conversions are only meaningful after Start. DrawPoint places a Point prefab at the
 * converted position, records it in points and refits the line; Point instances write back into
 * points and call DrawBestLine when erased. Draw, Erase, ToggleLine and EraseAll switch the
 * interaction mode, the cursor texture and the fitted line's visibility.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MainGraph
{
    public class Graph : MonoBehaviour
    {
        #region SERIALIZE_FIELD
        [Header("Dev Variable")]
        [SerializeField]
        private string xTag;
        [SerializeField]
        private string yTag;
        /// <summary>
        /// Graph-space value range on the X axis: x is the value at xStart, y the value at xEnd;
        /// yStartEnd works the same way for Y.
        /// </summary>
        [SerializeField]
        private Vector2 xStartEnd;
        [SerializeField]
        private Vector2 yStartEnd;
        /// <summary>
        /// Number of intervals per axis; CreateDevs places xSteps + 1 ticks, so 5 gives six ticks
        /// including both ends.
        /// </summary>
        [SerializeField]
        private int xSteps;
        [SerializeField]
        private int ySteps;
        /// <summary>
        /// Subtracted only in FromWorldToGraphCordinate, so it never moves where points are drawn.
        /// </summary>
        [SerializeField]
        private Vector2 shift;
        [Header("Prefab Referance")]
        [SerializeField]
        private GameObject linePrefab;
        [SerializeField]
        private GameObject hDev;
        [SerializeField]
        private GameObject vDev;
        [SerializeField]
        private GameObject pointPreFab;
        [SerializeField]
        private Transform xStart;
        [SerializeField]
        private Transform xEnd;
        [SerializeField]
        private Transform yStart;
        [SerializeField]
        private Transform yEnd;
        [SerializeField]
        private TMP_Text xText;
        [SerializeField]
        private TMP_Text yText;
        [SerializeField]
        private Transform xAxis;
        [SerializeField]
        private Transform yAxis;
        [SerializeField]
        private Texture2D eraser;
        [SerializeField]
        private Texture2D pen;
        [SerializeField]
        private Sprite drawLineOn;
        [SerializeField]
        private Sprite drawLineOff;
        [SerializeField]
        private Image toogleImage;

        #endregion
        private float xRange;
        private float yRange;
        private float xLength;
        private float yLength;
        private Vector3 xStartPos, yStartPos;
        /// <summary>
        /// Next Point Id; it only grows and EraseAll does not reset it, so ids stay distinct for
        /// the lifetime of the graph.
        /// </summary>
        private int id = 0;
        /// <summary>
        /// Current fitted-line object; Start makes it an inactive empty placeholder so activeSelf
        /// can be read and Destroy called before any line exists.
        /// </summary>
        private GameObject line;
        /// <summary>
        /// The graph's own collider; Draw enables it only in AddPoints mode and Erase disables it.
        /// </summary>
        private BoxCollider2D c;
        public cMode currentMode;
        #region PRIVATE
        private void Awake()
        {
            c = GetComponent<BoxCollider2D>();
        }
        private void Start()
        {
            SetTags();
            CreateDevs();
            line = new GameObject();
            line.SetActive(false);
        }
        private void SetTags()
        {
            xText.text = xTag;
            yText.text = yTag;
        }
        /// <summary>
        /// Computes value ranges and world lengths, then places vDev copies along the X axis at the
        /// yAxis height and hDev copies up the Y axis at the xAxis position. With xStartEnd (0, 10)
        /// and xSteps 5 the labels read 0, 2, 4, 6, 8, 10, spaced xLength / 5 apart.
        /// </summary>
        private void CreateDevs()
        {
            xRange = xStartEnd.y - xStartEnd.x;
            yRange = yStartEnd.y - yStartEnd.x;
            // Anchor positions are cached here, so moving the anchors later does not change the
            // conversions.
            yStartPos = yStart.position;
            xStartPos = xStart.position;
            xLength = xEnd.position.x - xStart.position.x;
            yLength = yEnd.position.y - yStart.position.y;
            float xDivider = xLength / xSteps;
            float yDivider = yLength / ySteps;
            float xShift = 0;
            float textX = xStartEnd.x;
            for (int i = 0; i <= xSteps; i++)
            {
                GameObject refHDev = Instantiate(vDev, transform);
                refHDev.transform.position = new Vector3(xStartPos.x + xShift, yAxis.position.y, transform.position.z);
                refHDev.GetComponentInChildren<TMP_Text>().text = textX.ToString();
                xShift += xDivider;
                textX += xRange / xSteps;
            }
            float yShift = 0;
            float textY = yStartEnd.x;
            for (int i = 0; i <= ySteps; i++)
            {
                GameObject refHDev = Instantiate(hDev, transform);
                refHDev.transform.position = new Vector3(xAxis.position.x, yStartPos.y + yShift, transform.position.z);
                refHDev.GetComponentInChildren<TMP_Text>().text = textY.ToString();
                yShift += yDivider;
                textY += yRange / ySteps;

            }
        }
        #endregion
        #region PUBLIC
        public List<Point> points = new List<Point>();
        /// <summary>
        /// Gives each point the next Id, which Point uses to find and remove itself, and refits the
        /// line after adding it.
        /// </summary>
        public void DrawPoint(Vector2 point)
        {
            GameObject refgo = Instantiate(pointPreFab, transform);
            refgo.transform.position = FromGraphToWorldCordinate(point);
            Point p = refgo.GetComponent<Point>();
            p.Id = id++;
            p.Cordinate = point;
            points.Add(p);
            DrawBestLine();
        }
        /// <summary>
        /// Each entry goes through DrawPoint, so the line is refitted after every point rather than
        /// once at the end.
        /// </summary>
        public void DrawTable(Vector2[] table)
        {
            foreach (Vector2 pos in table)
                DrawPoint(pos);

        }
        /// <summary>
        /// Ordinary least squares: slope is m1 / m2 and b is the intercept through the mean point.
        /// For (1,2) and (3,6) the means are 2 and 4, m1 = (-1)(-2) + (1)(2) = 4, m2 = 1 + 1 = 2,
        /// so the slope is 2 and b = 4 - 2·2 = 0.
        /// </summary>
        public void DrawBestLine()
        {
            // With fewer than two points the existing line object is left as it is.
            if (points.Count < 2) return;
            LineParams p;
            // The visibility is saved before destroying the old line so the replacement keeps the
            // state chosen through ToggleLine.
            bool isOn = line.activeSelf;
            Destroy(line);

            float xAvg = 0;
            float yAvg = 0;
            foreach (Point point in points)
            {
                xAvg += point.Cordinate.x;
                yAvg += point.Cordinate.y;
            }
            xAvg = xAvg / points.Count;
            yAvg = yAvg / points.Count;

            p.m1 = 0;
            p.m2 = 0;

            // m1 accumulates the products of x and y deviations and m2 the squared x deviations.
            foreach (Point point in points)
            {
                p.m1 += (point.Cordinate.x - xAvg) * (point.Cordinate.y - yAvg);
                p.m2 += (point.Cordinate.x - xAvg) * (point.Cordinate.x - xAvg);
            }

            p.b = yAvg - ((p.m1 / p.m2) * xAvg);
            // Sorting lets the segment run from the smallest to the largest x; it reorders the
            // shared points list in place.
            points.Sort((p1, p2) => p1.Cordinate.x.CompareTo(p2.Cordinate.x));
            Vector2 start = new Vector2(points[0].Cordinate.x, GetLineY(points[0].Cordinate.x, ref p));
            Vector2 end = new Vector2(points[points.Count - 1].Cordinate.x, GetLineY(points[points.Count - 1].Cordinate.x, ref p));
            line = CreateLine(FromGraphToWorldCordinate(start), FromGraphToWorldCordinate(end));
            line.SetActive(isOn);

        }
        /// <summary>
        /// Maps graph values linearly onto the anchor span. With xStartEnd (0, 10), xStart.x = -4
        /// and xLength 8, a value of 5 gives 5/10·8 - 4 = 0.
        /// </summary>
        public Vector3 FromGraphToWorldCordinate(Vector2 cordinate)
        {
            float x = (((cordinate.x - xStartEnd.x) / xRange) * xLength) + xStartPos.x;
            float y = (((cordinate.y - yStartEnd.x) / yRange) * yLength) + yStartPos.y;
            return new Vector3(x, y, transform.position.z);
        }
        /// <summary>
        /// Inverse of FromGraphToWorldCordinate, except that shift is subtracted from the result.
        /// </summary>
        public Vector2 FromWorldToGraphCordinate(Vector3 pos)
        {

            float x = (((pos.x - xStartPos.x) / xLength) * xRange) + xStartEnd.x;
            float y = (((pos.y - yStartPos.y) / yLength) * yRange) + yStartEnd.x;

            return new Vector2(x - shift.x, y - shift.y);
        }
        /// <summary>
        /// Toggles Erase mode, in which clicked Points delete themselves; the graph collider is
        /// switched off in both directions.
        /// </summary>
        public void Erase()
        {
            currentMode = currentMode == cMode.Erase ? cMode.None : cMode.Erase;
            c.enabled = false;
            if (currentMode == cMode.Erase)
                Cursor.SetCursor(eraser, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
        /// <summary>
        /// Toggles AddPoints mode; the collider and the pen cursor are on only while that mode is
        /// active.
        /// </summary>
        public void Draw()
        {
            currentMode = currentMode == cMode.AddPoints ? cMode.None : cMode.AddPoints;           
            c.enabled = currentMode == cMode.AddPoints?true:false;
            if (currentMode == cMode.AddPoints)
                Cursor.SetCursor(pen, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
        /// <summary>
        /// Flips the fitted line's visibility; DrawBestLine carries this state over to each refit.
        /// </summary>
        public void ToggleLine()
        {
            line.SetActive(!line.activeSelf);
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            if (line.activeSelf)
            {
                toogleImage.sprite = drawLineOn;
            }
            else
            {
                toogleImage.sprite = drawLineOff;
            }
        }
        /// <summary>
        /// Destroys every point and the line, then starts a new list. The new placeholder
        /// GameObject is created active, so the next fitted line starts visible.
        /// </summary>
        public void EraseAll()
        {
            foreach (Point p in points)
                Destroy(p.gameObject);
            Destroy(line);
            points = new List<Point>();
            line = new GameObject();
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
        #endregion
        #region LINE_FETCHER
        /// <summary>
        /// Slope is not stored; m1 / m2 is computed wherever it is needed.
        /// </summary>
        private struct LineParams
        {
            public float m1, m2, b;
        }
        static float GetLineY(float x, ref LineParams a) => (a.m1 / a.m2) * x + a.b;
        /// <summary>
        /// Builds a two-position LineRenderer from the prefab, parented under the graph, with the
        /// two ends supplied.
        /// </summary>
        private GameObject CreateLine(Vector3 pos1, Vector3 pos2)
        {
            GameObject refLine = Instantiate(linePrefab, Vector3.zero, Quaternion.identity, transform);
            LineRenderer lineRef = refLine.GetComponent<LineRenderer>();
            lineRef.positionCount = 2;
            lineRef.SetPosition(0, pos1);
            lineRef.SetPosition(1, pos2);
            return refLine;
        }
        #endregion
    }
}
