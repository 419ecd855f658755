/*
 * Checks that turning the sink tap starts the water stream in stages. The tap rotates first, then
 * each stream part is shown and its blend shape fills, with a set wait before the next part
 * appears. The step manager holds a single fill-table step, and the instructions list is
 * registered as the shared instance so the experiment can read the current step.
 */
using FluidFlow;
using StandIn;
using Template;
using UnityEngine;
using Xunit;
using StepOrderElement = FluidFlow.StepOrderElement;
using StepsOrderManager = FluidFlow.StepsOrderManager;
using ExpManager = FluidFlow.ExpManager;

namespace Program.Tests
{
    public class FluidFlowTests : SceneTest
    {
        static WaterLiquid Stream(string name)
        {
            var blend = new GameObject(name);
            // The stream part is built switched off, so it stays hidden until the water effect
            // turns it on.
            blend.SetActive(false);
            blend.AddComponent<SkinnedMeshRenderer>();
            IncrmentBlend fill = blend.AddComponent<IncrmentBlend>();
            fill.incrmentSpeed = 50f;
            // Each part waits 1 s before the next one starts.
            return new WaterLiquid { blend = blend, fillEmpty = fill, timeToWaitBetweenEachBlend = 1f };
        }

        [Fact]
        public void TurningTheTapRunsTheWaterStreamPartAfterPart()
        {
            ListInstructionsManager instructions = Make<ListInstructionsManager>("Instructions");
            instructions.currentIndex = 0;
            ListInstructionsManager.instance = instructions;
            StepsOrderManager steps = Make<StepsOrderManager>("Steps");
            steps.steps = new[] { new StepOrderElement { eventStepType = EventStepType.FillTable } };
            WaterEffect water = Make<WaterEffect>("Water");
            WaterLiquid[] streams = { Stream("Stream1"), Stream("Stream2") };
            Set(water, "waterLiquids", streams);
            ExpManager experiment = Make<ExpManager>("Experiment");
            Set(experiment, "waterEffect", water);
            Sink tap = Make<Sink>("Tap");
            tap.rotationIncrment = new Vector3(0f, 90f, 0f);
            foreach (Component c in new Component[] { steps, water, experiment, tap })
                c.gameObject.SetActive(true);
            Host.Frame();

            Host.Click(tap.gameObject);
            // Half a second after the click the tap is still turning, and no stream has appeared
            // yet.
            Host.Seconds(0.5f);
            Assert.False(streams[0].blend.activeSelf);
            Host.Seconds(0.7f);
            Near(new Vector3(0f, 90f, 0f), tap.transform.eulerAngles);
            Assert.True(streams[0].blend.activeSelf);
            // The first part is visible and its blend weight is well along but not yet full.
            Assert.InRange(streams[0].blend.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0), 80f, 99.9f);
            Assert.False(streams[1].blend.activeSelf);
            Host.Seconds(1f);
            // One more second, the per-part wait, brings in the second part.
            Assert.True(streams[1].blend.activeSelf);
            Assert.Empty(Host.Exceptions);
        }
    }
}
