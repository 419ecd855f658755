/*
 * Checks the lamp button of the cuttings lab. A click on the lamp's own object switches on its
 * light and enables each pot collider it lists. After the one-second duration, its material holds
 * the single colour in ChangeColorObject's list.
 */
using PropagationByCuttings;
using StandIn;
using Template;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class ChangeColorObjectTests : SceneTest
    {
        [Fact]
        public void PressingTheLampButtonLightsTheLampAndWarmsItsColour()
        {
            LampButton lamp = Make<LampButton>("Lamp");
            lamp.gameObject.AddComponent<BoxCollider>();
            lamp.gameObject.AddComponent<AudioSource>();
            // The final assertion reads this material's colour back through
            // GetComponent<Renderer>.
            lamp.gameObject.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            ChangeColorObject colour = lamp.gameObject.AddComponent<ChangeColorObject>();
            colour.colors = new[] { Color.yellow };
            colour.duration = 1f;
            lamp.lampButton = new GameObject("Button");
            lamp.lampLight = new GameObject("Light");
            lamp.lampLight.SetActive(false);
            var pot = new GameObject("Pot").AddComponent<BoxCollider>();
            // The pot starts disabled, so only the click can enable it.
            pot.enabled = false;
            lamp.pots = new Collider[] { pot };
            lamp.gameObject.SetActive(true);
            Host.Frame();

            Host.Click(lamp.gameObject);
            Assert.True(lamp.lampLight.activeSelf);
            Assert.True(pot.enabled);
            Host.Seconds(1.1f);
            Assert.Equal(Color.yellow, lamp.GetComponent<Renderer>().material.color);
            Assert.Empty(Host.Exceptions);
        }
    }
}
