/*
 * Drives three scene behaviours through simulated time and asserts on their results. An orbiting
 * body circles a sun, counts whole turns and raises its event at the target count. A metal's
 * renderer colour moves to a second colour over a set duration and can be reset. A dropper filled
 * at a matching bottle changes a paper strip only when the instructions reach the step named in
 * the paper's rule. Every case wires each field before switching the objects on, then steps the
 * host clock and checks positions, colours, counters and event calls.
 */
using System.Collections.Generic;
using ReactionOfMetalsWithWater;
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class EarthOrbitTests : SceneTest
    {
        [Fact]
        public void EarthGoesRoundTheSunAndFiresItsEventAtTheTargetCount()
        {
            var sun = new GameObject("Sun").transform;
            // The sun is placed away from the origin, so every expected position below is measured
            // from (1, 0, 2) rather than from zero.
            sun.position = new Vector3(1f, 0f, 2f);
            EarthOrbit earth = Make<EarthOrbit>("Earth");
            var reached = new UnityEvent();
            int fired = 0;
            reached.AddListener(() => fired++);
            Set(earth, "sun", sun);
            Set(earth, "orbitDuration", 2f);
            Set(earth, "targetOrbitCount", 2);
            Set(earth, "onTargetOrbitReached", reached);
            earth.gameObject.SetActive(true);
            Host.Frame();
            // After the first frame the Earth sits 5 units along +x from the sun, before any orbit
            // has been started.
            Near(new Vector3(6f, 0f, 2f), earth.transform.position);

            earth.StartOrbit();
            Host.Seconds(0.5f);
            // A quarter of the 2 s orbit puts the Earth at (1, 0, -1), on the sun's -z side.
            Near(new Vector3(1f, 0f, -1f), earth.transform.position);
            // 0.5 + 1.6 = 2.1 s covers one whole 2 s turn, so one orbit is counted while the
            // target of two keeps it moving and the event silent.
            Host.Seconds(1.6f);
            Assert.Equal(1, earth.CompletedOrbitCount);
            Assert.True(earth.IsOrbiting);
            Assert.Equal(0, fired);

            // At 4.1 s the second turn completes: the count reaches the target, orbiting stops and
            // the event fires exactly once.
            Host.Seconds(2f);
            Assert.Equal(2, earth.CompletedOrbitCount);
            Assert.False(earth.IsOrbiting);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void EarthWithoutASunStaysStill()
        {
            // No sun is set here. StartOrbit must then leave the Earth idle at the origin rather
            // than begin a turn.
            EarthOrbit earth = Make<EarthOrbit>("Earth");
            earth.gameObject.SetActive(true);
            earth.StartOrbit();
            Host.Seconds(1f);
            Assert.False(earth.IsOrbiting);
            Assert.Equal(Vector3.zero, earth.transform.position);
        }
    }

    public class ColorChangeTests : SceneTest
    {
        [Fact]
        public void MetalTurnsToItsSecondColourOverItsDuration()
        {
            ColorChange metal = Make<ColorChange>("Metal");
            // White is the starting colour, so halfway to red the green channel should be near
            // 0.5.
            metal.gameObject.AddComponent<MeshRenderer>().material.color = Color.white;
            Set(metal, "color2", Color.red);
            metal.changeDurationSec = 1f;
            metal.gameObject.SetActive(true);

            metal.change = true;
            Host.Seconds(0.5f);
            Color half = metal.GetComponent<MeshRenderer>().material.color;
            // The range 0.45 to 0.6 allows for frame steps around the 0.5 s mark in the 1 s
            // change.
            Assert.InRange(half.g, 0.45f, 0.6f);
            Host.Seconds(1f);
            Assert.Equal(Color.red, metal.GetComponent<MeshRenderer>().material.color);
            // Once the duration has passed the colour is exactly red and the change flag has
            // cleared itself, so the change runs only once per request.
            Assert.False(metal.change);

            // ResetC must restore the original white; one frame after a new change request the
            // colour still reads exactly white.
            metal.ResetC();
            metal.change = true;
            Host.Frame();
            Assert.Equal(Color.white, metal.GetComponent<MeshRenderer>().material.color);
        }
    }

    public class PaperTestTests : LabTest
    {
        [Fact]
        public void DropperFilledFromItsBottleTurnsThePaperOnlyAtThePapersStep()
        {
            ListInstructionsManager list = Instructions(1);    // with instructions (ExpType 0)
            FillEmptyEyeDropper dropper = Make<FillEmptyEyeDropper>("Dropper");
            dropper.gameObject.AddComponent<InputEyeDropper>();
            dropper.gameObject.AddComponent<AudioSource>();
            Collider tip = dropper.gameObject.AddComponent<BoxCollider>();
            dropper.pipetteType = FillEmptyEyeDropper.PipetteType.Paper;
            dropper.materialType = MaterialsSolution.MaterialType.Iodine;
            dropper.otherFillName = "IodineBottle";
            dropper.otherEmptyName = "Paper";
            dropper.fillSlider = new GameObject("Fill").AddComponent<Image>();
            dropper.effectDropWater = new GameObject("Drops");
            dropper.effectDropWater.SetActive(false);
            MaterialData bottle = Make<MaterialData>("IodineBottle");
            bottle.materialType = MaterialsSolution.MaterialType.Iodine;
            PaperTest paper = Make<PaperTest>("Paper");
            var strip = new GameObject("Strip").AddComponent<MeshRenderer>();
            strip.material.color = Color.white;
            // The paper's only rule accepts iodine at instruction step 2 and turns the strip blue
            // over 1 s, firing eventRule when it applies.
            var rule = Serialized(new PaperMaterialRules { materialsPipe = MaterialsSolution.MaterialType.Iodine, indexStep = 2 });
            rule.paperChanges = new[] { new PaperChange { colorObject = strip.gameObject, color = Color.blue, timechange = 1f } };
            int fired = 0;
            rule.eventRule.AddListener(() => fired++);
            paper.mterialRules = new List<PaperMaterialRules> { rule };
            Serialized(dropper);
            Serialized(paper);
            foreach (Component c in new Component[] { dropper, bottle, paper }) On(c);
            Host.Frame();

            // The dropper is held with the mouse from here to MouseUp; filling and emptying below
            // happen while it stays in hand.
            Host.MouseDown(dropper.gameObject);
            Assert.True(dropper.inHand);
            // Touching the bottle named in otherFillName with a matching iodine material fills the
            // dropper and its slider to 1.
            Host.TriggerEnter(tip, bottle.gameObject.AddComponent<BoxCollider>());
            Host.Seconds(1f);
            Assert.True(dropper.isFill);
            Assert.Equal(1f, dropper.fillSlider.fillAmount);

            Collider sheet = paper.gameObject.AddComponent<BoxCollider>();
            // The dropper touches the paper while the instructions are still at step 1.
            Host.TriggerEnter(tip, sheet);
            Host.Seconds(1.5f);
            Assert.True(dropper.isFill);    // step 1, the paper's step is 2: refused
            Assert.Equal(0, fired);
            Assert.Equal(Color.white, strip.material.color);
            Assert.Empty(paper.materialsInside);

            // Leaving and re-entering the sheet gives the paper a fresh contact once the step has
            // moved to the rule's step 2.
            Host.TriggerExit(tip, sheet);
            list.currentIndex = 2;
            Host.TriggerEnter(tip, sheet);
            Host.Seconds(1.5f);
            Assert.False(dropper.isFill);
            Assert.Equal(0f, dropper.fillSlider.fillAmount);
            Assert.True(dropper.effectDropWater.activeSelf);
            Assert.Equal(1, fired);
            Assert.Equal(Color.blue, strip.material.color);
            // The applied rule empties the dropper, shows the drops, fires once, colours the strip
            // and advances the paper to its next rule index.
            Assert.Equal(1, paper.currentRuleIndex);
            Host.MouseUp();
            Assert.Empty(Host.Exceptions);
        }
    }
}
