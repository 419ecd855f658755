/*
 * Tests for liquid containers: a pipette filling from a beaker, salt carried by spoon into water,
 * an indicator colouring a liquid, and a burette filled at a bottle. Fill levels are read from the
 * material's _FillAmount, the value the renderer is given, rather than from container fields.
 * Host.Seconds and trigger and mouse events drive each change. The checks sample values part way
 * through and at the end.
 */
using System.Collections.Generic;
using Liquid;
using LiquidDensity;
using ReactionOfMetalsWithWater;
using StandIn;
using Template;
using TheStrengthOfAcidsAndBases219;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class LiquidTests : SceneTest
    {
        /// <summary>
        /// Each container gets its own material using the Liquid shader, so _FillAmount can be read
        /// back from it.
        /// </summary>
        static LiquidContainer Liquid(string name, float fill, Color color)
        {
            LiquidContainer liquid = Make<LiquidContainer>(name);
            var renderer = liquid.gameObject.AddComponent<MeshRenderer>();
            renderer.material = new Material(Shader.Find("Liquid"));
            liquid.fillAmountPercent = fill;
            liquid.LiquidColor = color;
            return liquid;
        }

        static float Shown(LiquidContainer liquid) => liquid.GetComponent<Renderer>().material.GetFloat("_FillAmount");

        /// <summary>
        /// With fillSpeed 0.1, the pipette reads about 0.1 after 1 s while the beaker drops from
        /// 0.5 to 0.48. After 3 more seconds the pipette sits at 0.345 to 0.35, below the 0.4 that
        /// the speed alone would give, so filling has stopped. isFilled is then set and dragging is
        /// unblocked.
        /// </summary>
        [Fact]
        public void PipetteDippedInTheBeakerFillsOverTheFrames()
        {
            LiquidContainer beaker = Liquid("50beaker", 0.5f, Color.white);
            var beakerCollider = beaker.gameObject.AddComponent<BoxCollider>();
            LiquidContainer pipette = Liquid("Pipette", 0f, Color.white);
            var pipetteCollider = pipette.gameObject.AddComponent<BoxCollider>();
            // Dragging starts blocked; the test expects filling to release it.
            pipette.gameObject.AddComponent<DragGameObject>().blockDrag = true;
            IsFilled isFilled = pipette.gameObject.AddComponent<IsFilled>();
            isFilled.fillSpeed = 0.1f;
            var drops = new GameObject("Drops");
            drops.AddComponent<AudioSource>();
            Set(isFilled, "ps", drops.AddComponent<ParticleSystem>());
            beaker.gameObject.SetActive(true);
            pipette.gameObject.SetActive(true);
            Host.Frame();

            Host.TriggerEnter(pipetteCollider, beakerCollider);
            Host.Seconds(1f);
            Assert.InRange(Shown(pipette), 0.08f, 0.12f);
            Assert.Equal(0.48f, Shown(beaker), 3);
            Host.Seconds(3f);
            Assert.InRange(Shown(pipette), 0.345f, 0.35f);
            Assert.True(isFilled.isFilled);
            Assert.False(pipette.GetComponent<DragGameObject>().blockDrag);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The spoon picks up salt from an object named in fillNames and empties it into one named
        /// in emptyNames. The water rises from 0.2 toward the beaker's fillammount of 0.4. It reads
        /// about 0.3 after 1 s, halfway, which fits the 2 s durationChangeColor, and exactly 0.4
        /// and blue by 2.5 s.
        /// </summary>
        [Fact]
        public void SaltFromTheSpoonRaisesAndColoursTheBeakersLiquid()
        {
            LiquidContainer water = Liquid("Water", 0.2f, Color.white);
            water.gameObject.AddComponent<ColoringLiquid>();
            LiquidManager manager = water.gameObject.AddComponent<LiquidManager>();
            EmptyDryItem beaker = Make<EmptyDryItem>("Beaker");
            var beakerCollider = beaker.gameObject.AddComponent<BoxCollider>();
            beaker.rules = new[] { new Template.Rules { mixColor = Color.blue, durationChangeColor = 2f } };
            beaker.materialsInside = new List<MaterialsSolution.MaterialType>();
            beaker.activeFillObject = new GameObject[0];
            beaker.inActiveFillObject = new GameObject[0];
            beaker.fillSolotion = new GameObject("Solution").AddComponent<SkinnedMeshRenderer>();
            beaker.fillSolotion.material = new Material(Shader.Find("Standard"));
            beaker.fillammount = 0.4f;
            beaker.useLiquid = true;
            beaker.liquidManager = manager;
            // The jar is only a collider whose object name matches the entry in fillNames.
            var jar = new GameObject("SaltJar").AddComponent<BoxCollider>();
            FillDryItems spoon = Make<FillDryItems>("Spoon");
            var spoonCollider = spoon.gameObject.AddComponent<BoxCollider>();
            var salt = new GameObject("SaltOnSpoon");
            salt.SetActive(false);
            spoon.fillNames = new[] { "SaltJar" };
            spoon.emptyNames = new[] { "Beaker" };
            spoon.activeFillObject = new[] { salt };
            spoon.inActiveFillObject = new GameObject[0];
            water.gameObject.SetActive(true);
            beaker.gameObject.SetActive(true);
            spoon.gameObject.SetActive(true);
            Host.Frame();

            Host.MouseDown(spoon.gameObject);
            Host.TriggerEnter(spoonCollider, jar);
            Assert.True(salt.activeSelf);
            Host.TriggerEnter(spoonCollider, beakerCollider);
            Assert.False(salt.activeSelf);
            Host.Seconds(1f);
            Assert.InRange(Shown(water), 0.28f, 0.32f);
            Host.Seconds(1.5f);
            Assert.Equal(0.4f, Shown(water), 3);
            Assert.Equal(Color.blue, water.GetComponent<Renderer>().material.color);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The liquid colours from white to red over 2 s. The green channel falls from 1 to 0, so
        /// it reads about 0.5 after 1 s, and the colour is fully red after 2.1 s.
        /// </summary>
        [Fact]
        public void IndicatorTurnsTheLiquidToItsColourOverTheDuration()
        {
            LiquidContainer liquid = Liquid("Acid", 0.4f, Color.white);
            ColoringLiquid coloring = liquid.gameObject.AddComponent<ColoringLiquid>();
            coloring.duration = 2f;
            ChangeColorEvent indicator = Make<ChangeColorEvent>("Indicator");
            indicator.color = Color.red;
            indicator.coloringLiquid = coloring;
            liquid.gameObject.SetActive(true);
            indicator.gameObject.SetActive(true);
            Host.Frame();

            indicator.Coloring();
            Host.Seconds(1f);
            Color half = liquid.GetComponent<Renderer>().material.color;
            Assert.InRange(half.g, 0.4f, 0.6f);
            Host.Seconds(1.1f);
            Assert.Equal(Color.red, liquid.GetComponent<Renderer>().material.color);
        }

        /// <summary>
        /// The burette and the bottle share the Ethanol type. The burette is dragged to (1, 1.5,
        /// 0), near the bottle's filling position, and released while touching the bottle. The test
        /// expects no fill sound in the first 12.5 s, then exactly one by 14.5 s, with capacity
        /// above 0.5.
        /// </summary>
        [Fact]
        public void BuretteFilledAtTheBottlePlaysItsFillSoundOnceAsItReleases()
        {
            LabTest.Instructions(1);
            LabTest.Cameras();
            LabTest.On(Make<EventsManager>("EventsManager"));
            LiquidDensity.StepsOrderManager steps = Make<LiquidDensity.StepsOrderManager>("StepsOrder");
            steps.steps = new[] { new LiquidDensity.StepOrderElement() };
            LabTest.On(LabTest.Serialized(steps));
            LiquidBottleManager bottle = Make<LiquidBottleManager>("EthanolBottle");
            bottle.type = MaterialType.Ethanol;
            bottle.fillingPos = new GameObject("FillingPos");
            bottle.fillingPos.transform.position = new Vector3(1f, 1.2f, 0f);
            var bottleCollider = bottle.gameObject.AddComponent<BoxCollider>();
            FillManager burette = LabTest.Serialized(Make<FillManager>("EthanolBurette"));
            var buretteCollider = burette.gameObject.AddComponent<BoxCollider>();
            LabTest.Serialized(burette.gameObject.AddComponent<DragGameObject>());
            burette.gameObject.AddComponent<RepostionObject>();
            burette.gameObject.AddComponent<Template.RotateWhenDrag>();
            burette.gameObject.AddComponent<SkinnedMeshRenderer>();
            burette.gameObject.AddComponent<OrderObject>();
            AudioSource audio = burette.gameObject.AddComponent<AudioSource>();
            burette.type = MaterialType.Ethanol;
            burette.fillSpeed = 0.0001f;
            burette.fluid = new GameObject("Fluid");
            burette.fluid.transform.localPosition = new Vector3(0f, 0.00085f, 0f);
            burette.fillSound = new AudioClip { name = "Fill" };
            Set(burette, "Step", 1);
            LabTest.On(bottle);
            LabTest.On(burette);
            Host.Frame();

            Host.MouseDown(burette.gameObject);
            Host.MouseDrag(new Vector3(1f, 1.5f, 0f));
            Host.TriggerEnter(buretteCollider, bottleCollider);
            Host.MouseUp();
            Host.Seconds(12.5f);
            Assert.Empty(audio.OneShots);
            Host.Seconds(2f);
            Assert.True(burette.capacity > 0.5f);
            Assert.Equal(new[] { burette.fillSound }, audio.OneShots);
            Assert.Empty(Host.Exceptions);
        }
    }
}
