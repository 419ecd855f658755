using StandIn;
using Template;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class SolidsTests : LabTest
    {
        SimpleSpoon spoon;
        GameObject saltInSpoon, sugarInSpoon;

        public SolidsTests()
        {
            spoon = Make<SimpleSpoon>("Spoon");
            spoon.gameObject.AddComponent<BoxCollider>();
            saltInSpoon = new GameObject("SaltInSpoon");
            sugarInSpoon = new GameObject("SugarInSpoon");
            saltInSpoon.SetActive(false);
            sugarInSpoon.SetActive(false);
            spoon.otherFillValues = new[]
            {
                Serialized(new OtherFillValues { otherFillName = "SaltJar", spoonItem = new[] { saltInSpoon } }),
                Serialized(new OtherFillValues { otherFillName = "SugarJar", spoonItem = new[] { sugarInSpoon } }),
            };
            spoon.otherEmptyName = new[] { "Beaker" };
            On(Serialized(spoon));
        }

        static Collider Jar(string name, string material)
        {
            var jar = new GameObject(name);
            jar.AddComponent<MaterialSpoonName>().materialName = material;
            return jar.AddComponent<BoxCollider>();
        }

        Collider Beaker(GameObject saltInBeaker)
        {
            SimpleEmptySpoonItem beaker = Make<SimpleEmptySpoonItem>("Beaker");
            beaker.emptyWithoutRules = new[] { Serialized(new EmptyWithoutRules { materialName = "Salt", items = new[] { saltInBeaker } }) };
            On(Serialized(beaker));
            return beaker.gameObject.AddComponent<BoxCollider>();
        }

        [Fact]
        public void SpoonTakesSaltFromItsJarAndEmptiesItIntoTheBeakerButNotSugar()
        {
            Collider salt = Jar("SaltJar", "Salt"), sugar = Jar("SugarJar", "Sugar");
            var saltInBeaker = new GameObject("SaltInBeaker");
            saltInBeaker.SetActive(false);
            Collider beaker = Beaker(saltInBeaker);
            Collider spoonCollider = spoon.GetComponent<Collider>();
            Host.Frame();

            Host.MouseDown(spoon.gameObject);
            Host.TriggerEnter(spoonCollider, salt);
            Assert.True(saltInSpoon.activeSelf);
            Assert.False(sugarInSpoon.activeSelf);
            Host.TriggerEnter(spoonCollider, beaker);
            Assert.True(saltInBeaker.activeSelf);
            Assert.False(saltInSpoon.activeSelf);

            Host.TriggerEnter(spoonCollider, sugar);
            Assert.True(sugarInSpoon.activeSelf);
            Host.TriggerEnter(spoonCollider, beaker);
            Assert.True(sugarInSpoon.activeSelf);
            Assert.True(spoon.isFill);
            Host.MouseUp();
            Assert.False(sugarInSpoon.activeSelf);
            Assert.False(spoon.isFill);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void BeakerWithRulesTakesEachSolidOnlyAtItsStepAndInItsOrderHoldingTheSpoonWhileItEmpties()
        {
            Cameras();
            ListInstructionsManager steps = Instructions(1);
            DragGameObject drag = Serialized(spoon.gameObject.AddComponent<DragGameObject>());
            spoon.gameObject.AddComponent<RepostionObject>();
            spoon.gameObject.AddComponent<RotateWhenDrag>();
            var saltInBeaker = new GameObject("SaltInBeaker");
            saltInBeaker.SetActive(false);
            var water = new GameObject("Water").AddComponent<MeshRenderer>();
            water.material = new Material(Shader.Find("Standard")) { color = Color.blue };
            var over = new GameObject("OverBeaker").transform;
            over.position = new Vector3(1f, 2f, 0f);
            SimpleEmptySpoonItem rules = Make<SimpleEmptySpoonItem>("Beaker");
            rules.useRules = true;
            rules.emptyRules = new[]
            {
                Serialized(new EmptyRules { materialName = "Salt", stepIndex = 2, FillObject = new[] { saltInBeaker }, coloredMaterial = new[] { water.gameObject },
                    changeColor = Color.white, durationChangeColor = 1f, shouldFixWhenEmpty = true, emptyPos = over, speedMove = 0.5f, timeEmpty = 1f }),
                Serialized(new EmptyRules { materialName = "Sugar", stepIndex = 3 }),
            };
            On(Serialized(rules));
            Collider beaker = rules.gameObject.AddComponent<BoxCollider>(), salt = Jar("SaltJar", "Salt");
            Collider spoonCollider = spoon.GetComponent<Collider>();
            Host.Frame();

            Host.MouseDown(spoon.gameObject);
            Host.TriggerEnter(spoonCollider, salt);
            Host.TriggerEnter(spoonCollider, beaker);
            Assert.False(saltInBeaker.activeSelf);
            Assert.True(saltInSpoon.activeSelf);

            steps.currentIndex = 2;
            Host.TriggerEnter(spoonCollider, beaker);
            Assert.True(saltInBeaker.activeSelf);
            Assert.False(saltInSpoon.activeSelf);
            Assert.True(drag.blockDrag);
            Host.Seconds(0.7f);
            Near(over.position, spoon.transform.position);
            Host.Seconds(0.5f);
            Assert.False(drag.blockDrag);
            Assert.Equal(Color.white, water.material.color);

            steps.currentIndex = 3;
            Host.TriggerEnter(spoonCollider, salt);
            Host.TriggerEnter(spoonCollider, beaker);
            Assert.True(saltInSpoon.activeSelf);
            Assert.False(rules.emptyRules[1].completed);
            Assert.Empty(Host.Exceptions);
        }
    }
}
