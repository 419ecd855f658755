/*
 * Runs the free-fall experiment end to end with a metal ball. The ball is released at the first
 * detector and falls to the second. The measured time is shown on the timer and written with the
 * drop height into the first row of the metal table. The typed value for the squared time is then
 * checked: a wrong entry turns red, triggers the robot's message and counts a try, while the right
 * one is locked in green. The camera, FPS manager and instructions list are registered as shared
 * instances before the experiment objects are switched on.
 */
using FreeFall;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using ExperimentManager = FreeFall.ExperimentManager;
using StepOrderElement = FreeFall.StepOrderElement;
using StepsOrderManager = FreeFall.StepsOrderManager;
using Table = FreeFall.Table;
using Row = FreeFall.Row;

namespace Program.Tests
{
    public class FreeFallTests : LabTest
    {
        static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();
        static Table[] Tables()
        {
            var tables = new Table[3];
            for (int i = 0; i < tables.Length; i++)
                tables[i] = new Table { columns = new[] { Text("h"), Text("t"), Text("t2"), Text("2h") } };
            return tables;
        }
        static InputField Field(string name)
        {
            var field = new GameObject(name).AddComponent<InputField>();
            field.gameObject.AddComponent<Image>();
            field.gameObject.AddComponent<InputFielsResetWhenPointerExit>();
            return field;
        }
        static Row[] Rows()
        {
            var rows = new Row[3];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = new Row { deltaTimeSquare = Field("t2"), heightX2 = Field("2h") };
            return rows;
        }

        [Fact]
        public void MetalBallLetGoAtTheFirstGateGivesItsFallTimeAndHeightToTheTimerAndTable()
        {
            Settings();
            // The robot is given the text for the wrongValue key, and the test expects it to say
            // that text after a wrong entry.
            MessageRobot robot = Robot(("wrongValue", "Check the value"));
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = new Vector3(0f, 1f, -10f);
            FPSManager fps = Make<FPSManager>("FPS");
            fps.mainCamera = camera;
            fps.cameraMove = Make<CameraMovement>("CameraMove");
            FPSManager.instance = fps;
            ListInstructionsManager instructions = Make<ListInstructionsManager>("Instructions");
            instructions.currentIndex = 0;
            ListInstructionsManager.instance = instructions;

            StepsOrderManager steps = Make<StepsOrderManager>("Steps");
            steps.elements = new GameObject[0];
            steps.cables = new GameObject[0];
            steps.steps = new[] { new StepOrderElement { eventStepType = EventStepType.FillTable } };
            var firstGate = new GameObject("ThefirstDetector").transform;
            firstGate.position = new Vector3(0f, 1f, 0f);
            TheSecondDetector secondGate = Make<TheSecondDetector>("TheSecondDetector");
            // The gates are 1 - 0.2 = 0.8 units apart vertically; that is the height later written
            // to the table.
            secondGate.transform.position = new Vector3(0f, 0.2f, 0f);
            Set(secondGate, "theFirstDetector", firstGate);
            TextMeshProUGUI timer = Text("Timer");
            ExperimentManager experiment = Make<ExperimentManager>("Experiment");
            Set(experiment, "timerDeviceText", timer);
            Set(experiment, "theSecondDetector", secondGate);
            Set(experiment, "metalGravityValue", 9.8f);
            Set(experiment, "corkBallsCollider", new SphereCollider[0]);
            Set(experiment, "metalBallsCollider", new SphereCollider[0]);
            TableManger tables = Make<TableManger>("Tables");
            Table[] metalTable = Tables();
            Set(tables, "metalTable", metalTable);
            Set(tables, "corkTable", Tables());
            Row[] metalRows = Rows();
            Set(tables, "metalInputFields", metalRows);
            Set(tables, "corkInputFields", Rows());
            var panels = new[] { new GameObject("CorkTable"), new GameObject("MetalTable") };
            panels[1].SetActive(false);
            Set(tables, "tablesPanels", panels);
            BallPhysics ball = Make<BallPhysics>("MetalBall");
            ball.gameObject.AddComponent<SphereCollider>();
            DragGameObject drag = ball.gameObject.AddComponent<DragGameObject>();
            drag.onStartDrag = new UnityEvent();
            drag.onDragging = new UnityEvent();
            drag.onEndDrag = new UnityEvent();
            // The ball starts exactly at the first gate, so its fall is timed from release.
            ball.transform.position = firstGate.position;
            Set(ball, "theSecondDetector", secondGate);
            foreach (Component c in new Component[] { steps, secondGate, experiment, tables, ball })
                c.gameObject.SetActive(true);
            Host.Frame();

            Host.MouseDown(ball.gameObject);
            Host.MouseUp();
            Host.Seconds(0.2f);
            // 0.2 s after release the ball is still between the two gates.
            Assert.True(ball.transform.position.y < 1f && ball.transform.position.y > 0.2f);
            Host.Seconds(0.3f);
            // With g = 9.8 and h = 0.8 the fall takes sqrt(2 × 0.8 / 9.8) ≈ 0.40406 s, which is
            // shown as 0.404.
            Assert.Equal("0.404", timer.text);
            Assert.Equal("0.8", metalTable[0].columns[0].text);
            Assert.Equal("0.404", metalTable[0].columns[1].text);
            // The metal table panel, which starts hidden, is switched on once a result arrives.
            Assert.True(panels[1].activeSelf);
            Assert.True(ball.isThrew);

            // Δt² typed as Unity prints 0.404² (net10's own text is "0.16321601"); a wrong entry costs one try.
            InputField square = metalRows[0].deltaTimeSquare;
            Host.Type(square, "0.16");
            Assert.Equal(Color.red, square.image.color);
            Assert.Equal("Check the value", Said(robot));
            Assert.Equal(1, tables.numberOfTries);
            Assert.Equal(1, square.GetComponent<InputFielsResetWhenPointerExit>().nOfTries);
            // Typing appends to the existing text, so 0.16 followed by 3216 gives 0.163216, which
            // equals 0.404².
            Host.Type(square, "3216");
            Assert.Equal("0.163216", square.text);
            Assert.True(square.readOnly);
            Assert.Equal(Color.green, square.image.color);
            Host.Seconds(1.1f);
            // About a second after the correct entry, the thrown ball is destroyed; the comparison
            // uses Unity's null check for destroyed objects.
            Assert.True(ball == null);
            Assert.Empty(Host.Exceptions);
        }
    }
}
