using Liquid;
using StandIn;
using TheStrengthOfAcidsAndBases219;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class LiquidTests : SceneTest
    {
        static LiquidContainer Liquid(string name, float fill, Color color)
        {
            LiquidContainer liquid = Make<LiquidContainer>(name);
            var renderer = liquid.gameObject.AddComponent<MeshRenderer>();
            renderer.material = new Material(Shader.Find("Liquid"));
            liquid.fillAmountPercent = fill;
            liquid.LiquidColor = color;
            return liquid;
        }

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
    }
}
