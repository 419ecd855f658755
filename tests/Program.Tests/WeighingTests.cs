/*
 * Checks three lab instruments built in code. WeightCalculator snaps a weighted item onto its
 * placeholder and moves its reading toward that item's weight. ObjectsWeight sums every weighted
 * item on its pan and drops one when it is dragged off. MicormeterEvent turns its spindle only for
 * the entry whose stepIndex matches the current instruction step. Private fields are assigned by
 * name through Set, and Host simulates triggers, mouse input, clicks and elapsed time.
 */
using CalculateWeight;
using Measure_the_diameter;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class WeighingTests : LabTest
    {
        /// <summary>
        /// Gives a named object a BoxCollider and a TWeight component. Grams are written only when
        /// TWeight is one of the two Weight classes; any other component type gets no weight.
        /// </summary>
        static Collider Item<TWeight>(string name, float grams, Vector3 at) where TWeight : Component
        {
            var item = new GameObject(name);
            item.transform.position = at;
            item.AddComponent<BoxCollider>();
            Component weight = item.AddComponent<TWeight>();
            if (weight is Template.Weight w) w.weight = grams;
            if (weight is CalculateWeight.Weight cw) cw.weight = grams;
            return item.GetComponent<Collider>();
        }

        [Fact]
        public void BalanceMovesWhatIsPutOnItsPanAndCountsUpToItsWeight()
        {
            WeightCalculator balance = Make<WeightCalculator>("Balance");
            Collider pan = balance.gameObject.AddComponent<BoxCollider>();
            var reading = new GameObject("Reading").AddComponent<Text>();
            var placeHolder = new GameObject("PlaceHolder").transform;
            placeHolder.position = new Vector3(0f, 1.1f, 0f);
            Set(balance, "weightText", reading);
            Set(balance, "placeHolder", placeHolder);
            On(balance);
            Collider hand = new GameObject("Hand").AddComponent<BoxCollider>();
            Collider stone = Item<Template.Weight>("Stone", 10f, new Vector3(3f, 1f, 0f));
            Collider block = Item<Template.Weight>("Block", 25f, new Vector3(-3f, 1f, 0f));
            Host.Frame();

            // The hand has no Weight component, so the reading stays empty and the hand is not
            // moved off the origin.
            Host.TriggerEnter(pan, hand);
            Host.Seconds(1f);
            Assert.True(string.IsNullOrEmpty(reading.text));
            Near(Vector3.zero, hand.transform.position);
            Host.TriggerEnter(pan, stone);
            // The stone is placed on the placeholder as soon as it enters, before any time passes.
            Near(placeHolder.position, stone.transform.position);
            Host.Seconds(5f);
            // The reading changes gradually rather than jumping: at 5 s it is about 5 of the
            // stone's 10 g. By 11 s it shows exactly "10.0".
            Assert.InRange(float.Parse(reading.text), 4.8f, 5.2f);
            Host.Seconds(6f);
            Assert.Equal("10.0", reading.text);
            Host.TriggerEnter(pan, block);
            Host.Seconds(16f);
            // A second item replaces the reading instead of adding to it: 25.0, not 35.0.
            // Returning the stone brings the reading back to 10.0.
            Assert.Equal("25.0", reading.text);
            Near(placeHolder.position, block.transform.position);
            Host.TriggerEnter(pan, stone);
            Host.Seconds(11f);
            Assert.Equal("10.0", reading.text);
        }

        [Fact]
        public void ScaleAddsTwoObjectsAndTakesOffTheOneLiftedAway()
        {
            Pause();
            On(Make<EventsManager>("EventsManager"));
            Cameras();
            ObjectsWeight scale = Make<ObjectsWeight>("Scale");
            Collider pan = scale.gameObject.AddComponent<BoxCollider>();
            var reading = new GameObject("Reading").AddComponent<TextMeshPro>();
            Set(scale, "weightText", reading);
            // Grams, a 0.5 s wait, two placeholders and one digit together give readings like
            // "50.0".
            Set(scale, "weightType", WeightTypes.g);
            Set(scale, "timeToWait", 0.5f);
            Set(scale, "placeHolder", new[] { new GameObject("Place1").transform, new GameObject("Place2").transform });
            scale.numberOfDigits = 1;
            On(Serialized(scale));
            Collider beaker = Item<CalculateWeight.Weight>("Beaker", 50f, new Vector3(2f, 1f, 0f));
            Collider flask = Item<CalculateWeight.Weight>("Flask", 30f, new Vector3(-2f, 1f, 0f));
            DragGameObject drag = Serialized(beaker.gameObject.AddComponent<DragGameObject>());
            Host.Frame();

            Host.TriggerEnter(pan, beaker);
            Host.Frame();
            Assert.Equal("50.0", reading.text);
            // The beaker cannot be dragged right after landing; by 1.2 s it can be dragged again.
            Assert.True(drag.blockDrag);
            Host.Seconds(1.2f);
            Assert.False(drag.blockDrag);
            Host.TriggerEnter(pan, flask);
            Host.Seconds(1.2f);
            // Both items now count: 50 + 30 = 80 g.
            Assert.Equal("80.0", reading.text);

            Host.MouseDown(beaker.gameObject);
            Host.MouseDrag(new Vector3(3f, 2f, 0f));
            // Dragging the beaker away and leaving the pan takes its 50 g off, so 80 − 50 = 30 g
            // remains, with no exception thrown on the way.
            Host.TriggerExit(pan, beaker);
            Host.MouseUp();
            Assert.Equal("30.0", reading.text);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void MicrometerClickedAtAnotherStepStillTurnsItsSpindleAtItsOwnStep()
        {
            ListInstructionsManager steps = Instructions(1);
            MicormeterEvent micrometer = Make<MicormeterEvent>("Micrometer");
            micrometer.gameObject.AddComponent<BoxCollider>();
            var spindle = new GameObject("Spindle");
            var closed = new GameObject("Closed").transform;
            closed.position = new Vector3(0.5f, 0f, 0f);
            // Both entries drive the same spindle, at steps 2 and 3, each with a 1 s move to the
            // closed point.
            micrometer.micrometer = new[]
            {
                new MicrometerFunctional { movingPart = spindle, endPoint = closed, rotateAngle = Quaternion.identity, stepIndex = 2, timeToMove = 1f },
                new MicrometerFunctional { movingPart = spindle, endPoint = closed, rotateAngle = Quaternion.identity, stepIndex = 3, timeToMove = 1f },
            };
            int turned = 0;
            On(Serialized(micrometer));
            micrometer.micrometer[0].onComplete.AddListener(() => turned++);
            Host.Frame();

            // At the starting step no entry matches, so the click leaves the spindle at the origin
            // and fires no completion.
            Host.Click(micrometer.gameObject);
            Host.Seconds(2f);
            Near(Vector3.zero, spindle.transform.position);
            Assert.Equal(0, turned);
            steps.currentIndex = 2;
            // Once the step is 2, the first entry runs. Its 1 s move fits inside the 2 s wait, so
            // it completes and leaves the spindle at the closed point.
            Host.Click(micrometer.gameObject);
            Host.Seconds(2f);
            Assert.Equal(1, turned);
            Assert.True(micrometer.micrometer[0].completed);
            Near(closed.position, spindle.transform.position);
            Assert.Empty(Host.Exceptions);
        }
    }
}
