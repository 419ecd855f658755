/*
 * Covers a dragged polariser with the light spot it dims, and the convex-lens scene's outer-beam
 * switch. Polarizers builds an analyser that turns about Z between 0 and 90 degrees with a target
 * of 90. It links a PolarizerIntensityController to the analyser and counts that controller's
 * range-enter and range-exit events in a two-slot array. The drag tests read the angle, the spot's
 * alpha and those counts. The last test wires an ExpManager with a laser source and a bulb source
 * that refer to each other. It then checks which outer beam EnableOuterLight turns on.
 */
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using ExpManager = Shadow_characteristics_convex_lens.ExpManager;
using ImageStand = Shadow_characteristics_convex_lens.ImageStand;
using LightSource = Shadow_characteristics_convex_lens.LightSource;
using SequenceManager = Shadow_characteristics_convex_lens.SequenceManager;

namespace Program.Tests
{
    public class OpticsTests : SceneTest
    {
        // The second polariser, turned by dragging it, and the light spot behind it that dims as it turns.
        static (RotateObjectByDrag, PolarizerIntensityController, int[]) Polarizers()
        {
            RotateObjectByDrag filter = Make<RotateObjectByDrag>("Analyser");
            filter.gameObject.AddComponent<BoxCollider>();
            filter.rotationAxis = RotationAxis.Z;
            filter.maxAngle = 90f;
            filter.minAngle = 0f;
            filter.targetAngle = 90f;
            // Each rotation event gets a fresh UnityEvent, so the later AddListener on
            // onTargetAngleReached has an event to attach to.
            foreach (string e in new[] { "onStartRotate", "onRotating", "onStopRotate", "onTargetAngleReached" })
                Set(filter, e, new UnityEvent());
            PolarizerIntensityController spot = Make<PolarizerIntensityController>("LightSpot");
            spot.rotationSource = filter;
            spot.targetRenderer = spot.gameObject.AddComponent<MeshRenderer>();
            // Slot 0 counts range entries and slot 1 counts exits; the stay event is created but
            // not counted.
            int[] events = new int[2];
            spot.onPolarizeEnterRange = new UnityEvent();
            spot.onPolarizeStay = new UnityEvent();
            spot.onPolarizeExitRange = new UnityEvent();
            spot.onPolarizeEnterRange.AddListener(() => events[0]++);
            spot.onPolarizeExitRange.AddListener(() => events[1]++);
            filter.gameObject.SetActive(true);
            spot.gameObject.SetActive(true);
            Host.Frame();
            return (filter, spot, events);
        }

        [Fact]
        public void TurningTheAnalyserDimsTheLightAndReachesTheTargetAngle()
        {
            var (filter, spot, events) = Polarizers();
            Host.Seconds(1f);
            Assert.InRange(spot.targetRenderer.material.color.a, 0.95f, 1f);   // parallel: full light

            Host.MouseDown(filter.gameObject);
            Host.MouseDrag(filter.transform.position + new Vector3(90f, 0f, 0f));   // half a degree a pixel
            Host.MouseUp();
            Host.Seconds(1f);

            // 90 pixels at half a degree each gives 45 degrees, seen both in currentAngle and in
            // the transform's Z angle; there the spot is dark and one range entry is counted.
            Assert.Equal(45f, filter.currentAngle, 3);
            Assert.Equal(45f, filter.transform.localEulerAngles.z, 1);
            Assert.InRange(spot.targetRenderer.material.color.a, 0f, 0.05f);   // crossed at 45: dark
            Assert.Equal(new[] { 1, 0 }, events);

            Host.MouseDown(filter.gameObject);
            // Dragging 90 pixels back returns the angle to 0 and the light to full, and counts one
            // exit.
            Host.MouseDrag(filter.transform.position + new Vector3(-90f, 0f, 0f));
            Host.MouseUp();
            Host.Seconds(1f);
            Assert.Equal(0f, filter.currentAngle, 3);
            Assert.InRange(spot.targetRenderer.material.color.a, 0.95f, 1f);
            Assert.Equal(new[] { 1, 1 }, events);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void SwingingThroughTheRangeFiresNothingAndTheTurnStopsAtItsLimit()
        {
            var (filter, spot, events) = Polarizers();
            int reached = 0;
            filter.onTargetAngleReached.AddListener(() => reached++);

            Host.MouseDown(filter.gameObject);
            Vector3 start = filter.transform.position;
            // The drag passes 45 and keeps going: 300 pixels would be 150 degrees and 400 would be
            // 200, and both clamp to 90.
            Host.MouseDrag(start + new Vector3(90f, 0f, 0f));       // passes 45 without resting there
            Host.MouseDrag(start + new Vector3(300f, 0f, 0f));
            Host.MouseDrag(start + new Vector3(400f, 0f, 0f));
            Host.MouseUp();
            Host.Seconds(0.5f);

            // No range event fired because the drag never rested at 45. At 90 the light is nearly
            // full again, and the target event fired once although two drag moves reached the
            // limit.
            Assert.Equal(new[] { 0, 0 }, events);
            Assert.Equal(90f, filter.currentAngle, 3);                 // clamped at the maximum
            Assert.Equal(1, reached);                                  // the target is reported once
            Assert.InRange(spot.targetRenderer.material.color.a, 0.9f, 1f);
        }

        [Fact]
        public void TheOuterBeamIsTheLitSourcesAndNoneWhileBothLightsAreOff()
        {
            // The LabTest helpers set up the instruction list and the scene objects this lab is
            // built alongside.
            LabTest.Instructions(0);
            LabTest.On(Make<Bridge>("Bridge"));
            LabTest.On(Make<XAPISender>("XAPISender"));
            StepsOrderTemplate order = LabTest.Serialized(Make<StepsOrderTemplate>("StepsOrder"));
            order.steps = new[] { LabTest.Serialized(new StepOrderElement()) };
            LabTest.On(order);
            LabTest.On(Make<SequenceManager>("SequenceManager"));
            ExpManager lab = Make<ExpManager>("ExpManager");
            ImageStand stand = LabTest.Serialized(Make<ImageStand>("ImageStand"));
            (lab.ImageStand, lab.LensStand, lab.LightStand) = (stand.gameObject, new GameObject("LensStand"), new GameObject("LightStand"));
            (lab.OuterLightLaser, lab.OuterLightBulb) = (new GameObject("LaserBeam"), new GameObject("BulbBeam"));
            LightSource Source(string name, ExpManager.LightType type)
            {
                LightSource source = Make<LightSource>(name);
                source.gameObject.AddComponent<BoxCollider>();
                (source.Light, source.LightType, source.ImageStand) = (new GameObject(name + "Light"), type, stand);
                return source;
            }
            lab.LaserSource = Source("Laser", ExpManager.LightType.Laser);
            lab.BulbSource = Source("Bulb", ExpManager.LightType.Bulb);
            (lab.LaserSource.OtherSource, lab.BulbSource.OtherSource) = (lab.BulbSource, lab.LaserSource);
            foreach (Component c in new Component[] { stand, lab, lab.LaserSource, lab.BulbSource }) LabTest.On(c);
            Host.Frame();

            // With neither source clicked yet, enabling the outer light leaves both beams off.
            lab.EnableOuterLight(true);                             // the scene's outer-light switch
            Assert.False(lab.OuterLightLaser.activeSelf);
            Assert.False(lab.OuterLightBulb.activeSelf);

            // After the laser source is clicked, the same call shows only the laser beam.
            Host.Click(lab.LaserSource.gameObject);
            lab.EnableOuterLight(true);
            Assert.True(lab.OuterLightLaser.activeSelf);
            Assert.False(lab.OuterLightBulb.activeSelf);
            Assert.Empty(Host.Exceptions);
        }
    }
}
