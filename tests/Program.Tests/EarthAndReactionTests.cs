using ReactionOfMetalsWithWater;
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Program.Tests
{
    public class EarthOrbitTests : SceneTest
    {
        [Fact]
        public void EarthGoesRoundTheSunAndFiresItsEventAtTheTargetCount()
        {
            var sun = new GameObject("Sun").transform;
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
            Near(new Vector3(6f, 0f, 2f), earth.transform.position);

            earth.StartOrbit();
            Host.Seconds(0.5f);
            Near(new Vector3(1f, 0f, -1f), earth.transform.position);
            Host.Seconds(1.6f);
            Assert.Equal(1, earth.CompletedOrbitCount);
            Assert.True(earth.IsOrbiting);
            Assert.Equal(0, fired);

            Host.Seconds(2f);
            Assert.Equal(2, earth.CompletedOrbitCount);
            Assert.False(earth.IsOrbiting);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void EarthWithoutASunStaysStill()
        {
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
            metal.gameObject.AddComponent<MeshRenderer>().material.color = Color.white;
            Set(metal, "color2", Color.red);
            metal.changeDurationSec = 1f;
            metal.gameObject.SetActive(true);

            metal.change = true;
            Host.Seconds(0.5f);
            Color half = metal.GetComponent<MeshRenderer>().material.color;
            Assert.InRange(half.g, 0.45f, 0.6f);
            Host.Seconds(1f);
            Assert.Equal(Color.red, metal.GetComponent<MeshRenderer>().material.color);
            Assert.False(metal.change);

            metal.ResetC();
            metal.change = true;
            Host.Frame();
            Assert.Equal(Color.white, metal.GetComponent<MeshRenderer>().material.color);
        }
    }
}
