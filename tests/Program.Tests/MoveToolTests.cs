using StandIn;
using Template;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class MoveToolTests : LabTest
    {
        static readonly Vector3 home = new Vector3(0f, 1f, 0f);

        /// <summary>A tool on the bench as the template lays it: dragged, returned when dropped, fixed on its place.</summary>
        static FixObject Tool(string name)
        {
            DragGameObject drag = Make<DragGameObject>(name);
            drag.transform.position = home;
            drag.gameObject.AddComponent<BoxCollider>();
            drag.gameObject.AddComponent<RepostionObject>();
            FixObject fix = drag.gameObject.AddComponent<FixObject>();
            fix.otherTriggerNames = new[] { "StandPlace", "BenchPlace" };
            On(Serialized(drag));
            Serialized(fix);
            return fix;
        }

        static Collider Place(string name, Vector3 at)
        {
            var place = new GameObject(name);
            place.AddComponent<FixPostion>().point = new GameObject(name + "Point").transform;
            place.GetComponent<FixPostion>().point.position = at;
            return place.AddComponent<BoxCollider>();
        }

        [Fact]
        public void ToolDroppedAwayReturnsAndDroppedOnItsPlaceSnapsThereAndStays()
        {
            Cameras();
            FixObject tool = Tool("Funnel");
            Collider stand = Place("StandPlace", new Vector3(2f, 2f, 0f));
            Host.Frame();

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(-1f, 1.5f, 0f));
            Near(new Vector3(-1f, 1.5f, 0f), tool.transform.position);
            Host.MouseUp();
            Host.Seconds(1f);
            Near(home, tool.transform.position);

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(1.8f, 2.1f, 0f));
            Host.TriggerEnter(tool.GetComponent<Collider>(), stand);
            Host.MouseUp();
            Host.Seconds(2.5f);
            Near(new Vector3(2f, 2f, 0f), tool.transform.position);
            Assert.True(tool.isFixed);
            Assert.Equal(stand.transform, tool.transform.parent);

            Host.MouseDown(tool.gameObject);
            Host.MouseDrag(new Vector3(0f, 0f, 0f));
            Host.MouseUp();
            Near(new Vector3(2f, 2f, 0f), tool.transform.position);
            Assert.Empty(Host.Exceptions);
        }
    }
}
