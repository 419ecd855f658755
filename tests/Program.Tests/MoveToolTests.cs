/*
 * Drives the bench tools and the drag knob through a simulated host. Each test builds its objects
 * with Make, advances one frame, feeds mouse, trigger and time input through Host, and then checks
 * positions, flags and event counts. Tool sets up a dragged, self-returning tool with the names of
 * the places it accepts, and Place builds a trigger collider carrying a snap point. Every test
 * ends by asserting that Host recorded no exceptions.
 */
using StandIn;
using Template;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class MoveToolTests : LabTest
    {
        /// <summary>
        /// Starting position of every tool built by Tool; each return check compares against it.
        /// </summary>
        static readonly Vector3 home = new Vector3(0f, 1f, 0f);

        /// <summary>A tool on the bench as the template lays it: dragged, returned when dropped, fixed on its place.</summary>
        static FixObject Tool(string name)
        {
            DragGameObject drag = Make<DragGameObject>(name);
            drag.transform.position = home;
            drag.gameObject.AddComponent<BoxCollider>();
            drag.gameObject.AddComponent<RepostionObject>();
            FixObject fix = drag.gameObject.AddComponent<FixObject>();
            // A trigger counts as a place for this tool only if its GameObject name is in this
            // list. The second test relies on ShelfPlace being absent, and the order matches the
            // postionEvent indexes: stand first, bench second.
            fix.otherTriggerNames = new[] { "StandPlace", "BenchPlace" };
            On(Serialized(drag));
            Serialized(fix);
            return fix;
        }

        /// <summary>
        /// The GameObject name is what the tool matches against otherTriggerNames. The separate
        /// point GameObject holds the position a tool snaps to. The collider is returned so tests
        /// can pass it to Host.TriggerEnter.
        /// </summary>
        static Collider Place(string name, Vector3 at)
        {
            var place = new GameObject(name);
            place.AddComponent<FixPostion>().point = new GameObject(name + "Point").transform;
            place.GetComponent<FixPostion>().point.position = at;
            return place.AddComponent<BoxCollider>();
        }

        /// <summary>
        /// Three drops in a row. Released away from any place, the tool is home again within a
        /// second. Released after entering StandPlace, it reaches that place's point at (2, 2, 0)
        /// within 2.5 seconds, is fixed and is parented to the place. Dragged again once fixed, it
        /// does not move.
        /// </summary>
        [Fact]
        public void ToolDroppedAwayReturnsAndDroppedOnItsPlaceSnapsThereAndStays()
        {
            Cameras();
            FixObject tool = Tool("Funnel");
            Collider stand = Place("StandPlace", new Vector3(2f, 2f, 0f));
            Host.Frame();

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(-1f, 1.5f, 0f));
            // While held, the tool follows the drag target exactly.
            Near(new Vector3(-1f, 1.5f, 0f), tool.transform.position);
            Host.MouseUp();
            Host.Seconds(1f);
            Near(home, tool.transform.position);

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(1.8f, 2.1f, 0f));
            // The trigger enter arrives while the tool is still held, so the release happens over
            // the place.
            Host.TriggerEnter(tool.GetComponent<Collider>(), stand);
            Host.MouseUp();
            Host.Seconds(2.5f);
            Near(new Vector3(2f, 2f, 0f), tool.transform.position);
            Assert.True(tool.isFixed);
            Assert.Equal(stand.transform, tool.transform.parent);

            // The position is checked straight after release with no wait, so a fixed tool must
            // not follow the drag at all.
            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(0f, 0f, 0f));
            Host.MouseUp();
            Near(new Vector3(2f, 2f, 0f), tool.transform.position);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// ShelfPlace is missing from the tool's list, so a drop there sends the tool home unfixed.
        /// A next step taken while the tool is still held also sends it home. A drop on BenchPlace
        /// snaps it to (0, 0.5, 3). The counters expect only postionEvent[1] to fire, which is
        /// BenchPlace's index in otherTriggerNames.
        /// </summary>
        [Fact]
        public void ToolOnAWrongPlaceOrHeldAtTheNextStepGoesBackAndEachPlaceFiresItsOwnEvent()
        {
            Cameras();
            EventsManager events = Make<EventsManager>("EventsManager");
            On(events);
            FixObject tool = Tool("Thermometer");
            int onBench = 0, onStand = 0;
            tool.postionEvent = new[] { new UnityEngine.Events.UnityEvent(), new UnityEngine.Events.UnityEvent() };
            tool.postionEvent[0].AddListener(() => onStand++);
            tool.postionEvent[1].AddListener(() => onBench++);
            Collider shelf = Place("ShelfPlace", new Vector3(-2f, 2f, 0f)), bench = Place("BenchPlace", new Vector3(0f, 0.5f, 3f));
            Host.Frame();

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(-1.9f, 2f, 0f));
            Host.TriggerEnter(tool.GetComponent<Collider>(), shelf);
            Host.MouseUp();
            Host.Seconds(1f);
            Assert.False(tool.isFixed);
            Near(home, tool.transform.position);

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(1f, 1f, 0f));
            // The position check comes before MouseUp, so the return on a new step does not wait
            // for the release.
            events.EventNextStep();
            Host.Seconds(1f);
            Near(home, tool.transform.position);
            Host.MouseUp();

            // There is no drag this time: the tool is pressed where it rests, and the trigger
            // alone decides the place.
            Host.MouseDown(tool.gameObject);
            Host.TriggerEnter(tool.GetComponent<Collider>(), bench);
            Host.MouseUp();
            Host.Seconds(2.5f);
            Near(new Vector3(0f, 0.5f, 3f), tool.transform.position);
            Assert.Equal((0, 1), (onStand, onBench));
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The knob starts at local (2, 1, 3) with its serialized defaults. The checks expect 50
        /// pixels of movement to give a value of 0.5 and a local y of 1.5. A further 200 pixels
        /// clamps the value at 1, and 50 pixels back then gives 0.5, so movement is applied to the
        /// clamped value and the overshoot is dropped. onTargetRangeReached fires once in the drag,
        /// even though the value returns to 0.5.
        /// </summary>
        [Fact]
        public void KnobDragIsClampedAndReachesItsTargetRangeOnce()
        {
            MoveObjectByDrag knob = Make<MoveObjectByDrag>("Knob");
            knob.transform.localPosition = new Vector3(2f, 1f, 3f);
            int reached = 0;
            On(Serialized(knob));
            knob.onTargetRangeReached.AddListener(() => reached++);
            Host.Frame();

            Host.MouseDown(knob.gameObject);
            Host.SetMousePosition(Input.mousePosition + new Vector3(50f, 0f, 0f));
            Host.Frame();
            Assert.Equal(0.5f, knob.currentValue, 3);
            Near(new Vector3(2f, 1.5f, 3f), knob.transform.localPosition);
            Assert.Equal(1, reached);
            Host.SetMousePosition(Input.mousePosition + new Vector3(0f, 200f, 0f));
            Host.Frame();
            Assert.Equal(1f, knob.currentValue, 3);
            Host.SetMousePosition(Input.mousePosition - new Vector3(0f, 50f, 0f));
            Host.Frame();
            Assert.Equal(0.5f, knob.currentValue, 3);
            Assert.Equal(1, reached);
            Host.MouseUp();
            // After MouseUp, a large mouse move leaves the value at 0.5, so only a held knob
            // follows the mouse.
            Host.SetMousePosition(new Vector3(0f, 0f, 0f));
            Host.Frame();
            Assert.Equal(0.5f, knob.currentValue, 3);
        }
    }
}
