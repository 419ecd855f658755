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
    }
}
