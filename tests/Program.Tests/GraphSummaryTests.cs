/*
 * Checks the plotting graph: its axis labels, the plotting of table points, a best-fit line
 * through them, hover text, and the pen, eraser and erase-all tools. The graph has fixed axis
 * ends. Data x from 0 to 10 maps onto 10 world units, and y from 0 to 50 onto 5 units. This lets
 * expected point and line positions be checked in world space. Tool buttons call the graph's
 * public methods through their click events, and the cursor texture and the mode show which tool
 * is active.
 */
using MainGraph;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class GraphSummaryTests : SceneTest
    {
        /// <summary>
        /// The textures and sprites are shared statics, so the tests can check by identity that the
        /// graph applied these exact instances.
        /// </summary>
        static Texture2D pen = new Texture2D(1, 1), eraser = new Texture2D(1, 1);
        static Sprite lineOn = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        static Sprite lineOff = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

        static GameObject Division(string name)
        {
            var go = new GameObject(name);
            // Prefab copies are parked at (100, 100), away from the plotted area.
            go.transform.position = new Vector3(100f, 100f, 0f);
            new GameObject("Label").AddComponent<TextMeshPro>().transform.SetParent(go.transform);
            return go;
        }

        static Transform At(string name, float x, float y)
        {
            var t = new GameObject(name).transform;
            t.position = new Vector3(x, y, 0f);
            return t;
        }

        // A graph of temperature (0..50) against time (0..10): the x axis 10 units long, the y axis 5, both from the origin.
        static Graph MakeGraph()
        {
            Graph graph = Make<Graph>("Graph");
            graph.gameObject.AddComponent<BoxCollider2D>();
            Set(graph, "xTag", "Time");
            Set(graph, "yTag", "Temperature");
            Set(graph, "xStartEnd", new Vector2(0f, 10f));
            Set(graph, "yStartEnd", new Vector2(0f, 50f));
            // Five steps over 0 to 10 give six x labels, each 2 apart.
            Set(graph, "xSteps", 5);
            Set(graph, "ySteps", 5);
            Set(graph, "hDev", Division("HDev"));
            Set(graph, "vDev", Division("VDev"));
            var point = new GameObject("PointPrefab");
            point.transform.position = new Vector3(100f, 100f, 0f);
            Set(point.AddComponent<MainGraph.Point>(), "text", new GameObject("Coordinates").AddComponent<TextMeshPro>());
            Set(graph, "pointPreFab", point);
            Set(graph, "linePrefab", new GameObject("LinePrefab").AddComponent<LineRenderer>().gameObject);
            Set(graph, "xStart", At("XStart", 0f, 0f));
            Set(graph, "xEnd", At("XEnd", 10f, 0f));
            Set(graph, "yStart", At("YStart", 0f, 0f));
            Set(graph, "yEnd", At("YEnd", 0f, 5f));
            Set(graph, "xAxis", At("XAxis", 0f, 0f));
            Set(graph, "yAxis", At("YAxis", 0f, 0f));
            Set(graph, "xText", Make<TextMeshProUGUI>("XText"));
            Set(graph, "yText", Make<TextMeshProUGUI>("YText"));
            Set(graph, "pen", pen);
            Set(graph, "eraser", eraser);
            Set(graph, "drawLineOn", lineOn);
            Set(graph, "drawLineOff", lineOff);
            Set(graph, "toogleImage", Make<Image>("LineButtonImage"));
            graph.gameObject.SetActive(true);
            Host.Frame();
            return graph;
        }

        static Button ButtonFor(string name, UnityEngine.Events.UnityAction action)
        {
            Button button = Make<Button>(name);
            button.onClick.AddListener(action);
            button.gameObject.SetActive(true);
            return button;
        }

        [Fact]
        public void TableIsPlottedWithItsBestLineAndAnErasedPointRedrawsTheLine()
        {
            Graph graph = MakeGraph();
            Button showLine = ButtonFor("LineButton", graph.ToggleLine);
            Button erase = ButtonFor("EraseButton", graph.Erase);
            Assert.Equal("Time", Get<TMP_Text>(graph, "xText").text);
            // The first six labels found in the children are the x-axis values.
            Assert.Equal(new[] { "0", "2", "4", "6", "8", "10" }, System.Array.ConvertAll(graph.GetComponentsInChildren<TextMeshPro>(), t => t.text)[..6]);

            // The rows are given out of order; the first stored point is then the one with the
            // smallest x, (2, 10).
            graph.DrawTable(new[] { new Vector2(4f, 20f), new Vector2(2f, 10f), new Vector2(6f, 40f) });
            Host.Click(showLine);
            Host.Frame();

            Assert.Equal(3, graph.points.Count);
            // (2, 10) maps to world (2, 1) because y is scaled by 5 / 50.
            Near(new Vector3(2f, 1f, 0f), graph.points[0].transform.position);
            Assert.Same(lineOn, Get<Image>(graph, "toogleImage").sprite);
            LineRenderer line = graph.GetComponentInChildren<LineRenderer>();
            // The fitted line through world points (2, 1), (4, 2) and (6, 4) has slope 6 / 8 =
            // 0.75 and passes through (4, 7/3). That gives y ≈ 0.83 at x = 2 and y ≈ 3.83 at x =
            // 6.
            Near(new Vector3(2f, 0.83f, 0f), line.GetPosition(0));
            Near(new Vector3(6f, 3.83f, 0f), line.GetPosition(1));

            Host.MouseEnter(graph.points[2].gameObject);
            // Hovering shows the point's data values, not its world position, each with two
            // decimals.
            Assert.Equal("(6.00, 40.00)", Get<TMP_Text>(graph.points[2], "text").text);
            Host.Click(graph.points[2].gameObject);           // not in erase mode: the point stays
            Assert.Equal(3, graph.points.Count);

            Host.Click(erase);
            // The erase tool swaps the cursor to the eraser texture; clicking a point now removes
            // it.
            Assert.Same(eraser, Cursor.texture);
            Host.Click(graph.points[2].gameObject);
            Host.Frame();

            Assert.Equal(2, graph.points.Count);
            line = graph.GetComponentInChildren<LineRenderer>();
            Assert.True(line.gameObject.activeSelf);
            // With (6, 40) gone, the line is refitted through (2, 1) and (4, 2) and ends at (4,
            // 2).
            Near(new Vector3(4f, 2f, 0f), line.GetPosition(1));
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void PenAndEraserButtonsToggleTheirModeAndEraseAllClearsTheGraph()
        {
            Graph graph = MakeGraph();
            BoxCollider2D clickArea = graph.GetComponent<BoxCollider2D>();
            Button draw = ButtonFor("DrawButton", graph.Draw);
            Button erase = ButtonFor("EraseButton", graph.Erase);

            Host.Click(draw);
            Assert.Equal(cMode.AddPoints, graph.currentMode);
            // The pen tool enables the graph's click collider so that clicks can add points; the
            // eraser disables it again.
            Assert.True(clickArea.enabled);
            Assert.Same(pen, Cursor.texture);
            Host.Click(erase);                                      // straight from the pen to the eraser
            Assert.Equal(cMode.Erase, graph.currentMode);
            Assert.False(clickArea.enabled);
            // Pressing the active tool's button a second time clears the mode and restores the
            // default cursor.
            Host.Click(erase);                                      // pressed again: back to no tool
            Assert.Equal(cMode.None, graph.currentMode);
            Assert.Null(Cursor.texture);

            graph.DrawPoint(new Vector2(5f, 25f));                   // one point: no line yet
            // A line needs at least two points, so none exists yet, even among inactive children.
            Assert.Null(graph.GetComponentInChildren<LineRenderer>(true));
            graph.DrawTable(new[] { new Vector2(1f, 5f), new Vector2(3f, 15f) });
            GameObject first = graph.points[0].gameObject;
            graph.EraseAll();
            Host.Frame();
            Assert.Empty(graph.points);
            // EraseAll destroys the point objects as well as emptying the list; Unity's equality
            // reports the destroyed object as null.
            Assert.True(first == null);
            Assert.Null(graph.GetComponentInChildren<LineRenderer>(true));
        }
    }
}
