/*
 * Scene tests for the Bunsen burner and its gas button, a contact thermometer and a candle lit by
 * a dragged lighter. xUnit builds a new HeatingTests for every test, so each test starts from the
 * constructor's fresh burner, gas button, robot and lighter collider. Host.TriggerEnter and
 * TriggerExit between colliders stand for touching, and Host.Seconds advances time. Results are
 * read from the flame object, the robot's bubble and text, the thermometer's text and the board
 * text.
 */
using PrepareFireExtinguisherModel6;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class HeatingTests : LabTest
    {
        MessageRobot robot;
        BunsenBurner burner;
        Collider lighter;

        /// <summary>
        /// The burner gets its AudioSource and BoxCollider before it is switched on. The flame
        /// starts hidden so the tests can see it appear. The robot knows only the two message keys
        /// these tests expect to hear.
        /// </summary>
        public HeatingTests()
        {
            Settings();
            robot = Robot(("ErrorGazButtonMessage", "Open the gas first"), ("GasLeakageMessage", "Gas is leaking!"));
            Pause();
            burner = Make<BunsenBurner>("BunsenBurner");
            burner.gameObject.AddComponent<AudioSource>();
            burner.gameObject.AddComponent<BoxCollider>();
            burner.fireFlame = new GameObject("Flame");
            burner.fireFlame.SetActive(false);
            burner.gazButton = Make<Button3D>("GasButton");
            On(Serialized(burner.gazButton));
            Set(burner, "switchKey", new GameObject("Key").transform);
            On(Serialized(burner));
            // The lighter is a bare collider; touching the burner with it is the whole lighting
            // action.
            lighter = new GameObject("lighter").AddComponent<BoxCollider>();
            Host.Frame();
        }

        /// <summary>
        /// A reading starts at 25 and is shown with the format 0.0 followed by the unit, so room
        /// temperature reads 25.0 C. Only Beaker and Flask are listed in otherName, and the last
        /// test expects any other object, such as a Hand, to be ignored.
        /// </summary>
        Thermometer Thermometer()
        {
            Thermometer thermometer = Make<Thermometer>("Thermometer");
            thermometer.gameObject.AddComponent<BoxCollider>();
            thermometer.tempText = new GameObject("Reading").AddComponent<TextMeshProUGUI>();
            thermometer.initTemp = 25f;
            thermometer.tempReadSpeed = 2f;
            thermometer.formatText = "0.0";
            thermometer.tempDegree = " C";
            thermometer.otherName = new[] { "Beaker", "Flask" };
            On(Serialized(thermometer));
            return thermometer;
        }

        /// <summary>
        /// Builds a named object holding a fixed temperature. It returns the collider that the
        /// thermometer is made to touch.
        /// </summary>
        static Collider Hot(string name, float temperature)
        {
            var vessel = new GameObject(name);
            vessel.AddComponent<ObjectTemperature>().cuurentTemp = temperature;
            return vessel.AddComponent<BoxCollider>();
        }

        /// <summary>
        /// Lighting with the gas closed must leave the flame off and make the robot give the gas
        /// error. Once the gas is open, the burner plays its sound and the same contact lights it.
        /// A beaker at 80 moves the reading part way (26 to 79) after 0.5 s and to exactly 80.0 C
        /// by 10 s. The reading is back to 25.0 C 10 s after the contact ends.
        /// </summary>
        [Fact]
        public void LighterLightsTheBurnerOnlyWithGasOnAndTheThermometerReadsTheBeaker()
        {
            Collider burnerCollider = burner.GetComponent<Collider>();
            Host.TriggerEnter(lighter, burnerCollider);
            Assert.False(burner.fireFlame.activeSelf);
            Assert.Equal("Open the gas first", Said(robot));

            Host.Click(burner.gazButton.gameObject);
            Assert.True(burner.GetComponent<AudioSource>().isPlaying);
            Host.TriggerEnter(lighter, burnerCollider);
            Assert.True(burner.fireFlame.activeSelf);
            Assert.True(burner.isFiring);

            Thermometer thermometer = Thermometer();
            Collider beaker = Hot("Beaker", 80f);
            Host.TriggerEnter(thermometer.GetComponent<Collider>(), beaker);
            Host.Seconds(0.5f);
            Assert.InRange(float.Parse(thermometer.tempText.text.Split(' ')[0]), 26f, 79f);
            Host.Seconds(10f);
            Assert.Equal("80.0 C", thermometer.tempText.text);
            Host.TriggerExit(thermometer.GetComponent<Collider>(), beaker);
            Host.Seconds(10f);
            Assert.Equal("25.0 C", thermometer.tempText.text);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Gas left open with no flame must show the leak warning somewhere between 9 s and 10.5 s.
        /// Lighting twice fires onFire only once. Clicking the gas button again closes it, puts the
        /// flame out and fires offFire once, and the bubble must be gone 11 s later.
        /// </summary>
        [Fact]
        public void GasLeftOpenWarnsClosingPutsTheFlameOutAndASecondLightingIsIgnored()
        {
            int fired = 0, outs = 0;
            burner.onFire.AddListener(() => fired++);
            burner.offFire.AddListener(() => outs++);
            Host.Click(burner.gazButton.gameObject);
            Host.Seconds(9f);
            GameObject bubble = Get<GameObject>(robot, "childPanel");
            Assert.False(bubble.activeSelf);
            Host.Seconds(1.5f);
            Assert.True(bubble.activeSelf);
            Assert.Equal("Gas is leaking!", Said(robot));

            Host.TriggerEnter(lighter, burner.GetComponent<Collider>());
            Host.TriggerEnter(lighter, burner.GetComponent<Collider>());
            Assert.Equal(1, fired);
            Host.Click(burner.gazButton.gameObject);
            Assert.False(burner.fireFlame.activeSelf);
            Assert.False(burner.isFiring);
            Assert.Equal(1, outs);
            Host.Seconds(11f);
            Assert.False(bubble.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Without contact the reading holds at 25.0 C, and a Hand at 37 changes nothing. A Flask
        /// at 60 is read, and ChangeTemp(95) while it is still touching moves the reading to 95.0
        /// C.
        /// </summary>
        [Fact]
        public void ThermometerHoldsRoomTemperatureIgnoresOtherThingsAndFollowsAChange()
        {
            Thermometer thermometer = Thermometer();
            Host.Seconds(1f);
            Assert.Equal("25.0 C", thermometer.tempText.text);
            Host.TriggerEnter(thermometer.GetComponent<Collider>(), Hot("Hand", 37f));
            Host.Seconds(5f);
            Assert.Equal("25.0 C", thermometer.tempText.text);

            Host.TriggerEnter(thermometer.GetComponent<Collider>(), Hot("Flask", 60f));
            Host.Seconds(10f);
            Assert.Equal("60.0 C", thermometer.tempText.text);
            thermometer.ChangeTemp(95f);
            Host.Seconds(10f);
            Assert.Equal("95.0 C", thermometer.tempText.text);
        }
    }

    public class CandleTests : LabScene
    {
        /// <summary>
        /// Three StepOrderElements match the three steps. A beaker touching the wick must change
        /// nothing. The lighter must light the candle and switch its single rule off at once. About
        /// 1.5 s later the lighter's own flame goes out, the rule is active again and the board has
        /// moved one step.
        /// </summary>
        [Fact]
        public void OnlyTheLighterLightsTheCandleAndAfterItsPauseTheBoardMovesOneStep()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Light the candle"), Step("Put the flame out") });
            LabTest.On(Make<EventsManager>("EventsManager"));
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            LabTest.On(LabTest.Serialized(Make<InteractionTools>("InteractionTools")));
            StepsOrderTemplate order = Make<StepsOrderTemplate>("StepsOrder");
            order.steps = new[] { new StepOrderElement(), new StepOrderElement(), new StepOrderElement() };
            LabTest.On(LabTest.Serialized(order));
            DragGameObject lighter = LabTest.Serialized(Make<DragGameObject>("Lighter"));
            lighter.gameObject.AddComponent<BoxCollider>();
            InterActionControl rules = lighter.gameObject.AddComponent<InterActionControl>();
            rules.rulesTool = new[] { new RulesTool() };
            LabTest.On(lighter);
            EventCandle candle = Make<EventCandle>("Candle");
            Collider wick = candle.gameObject.AddComponent<BoxCollider>();
            candle.gameObject.AddComponent<HighlightObject>().activeRules = new[] { new ActiveRules { objectStatus = new[] { new ObjectStatus() } } };
            GameObject flame = new GameObject("CandleFlame"), lighterFlame = new GameObject("LighterFlame");
            flame.SetActive(false);
            Set(candle, "flame", flame);
            Set(candle, "flameLighter", lighterFlame);
            Set(candle, "lighter", lighter.gameObject);
            // The candle is given both the lighter object and its name; the beaker used below
            // matches neither.
            Set(candle, "lighterName", "Lighter");
            LabTest.On(candle);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);

            Host.TriggerEnter(new GameObject("Beaker").AddComponent<BoxCollider>(), wick);
            Host.Seconds(2f);
            Assert.Empty(Host.Exceptions);
            Assert.False(flame.activeSelf);
            Assert.Equal("Light the candle", boardText.text);

            Host.TriggerEnter(lighter.GetComponent<Collider>(), wick);
            Assert.True(flame.activeSelf);
            Assert.False(rules.rulesTool[0].active);
            Host.Seconds(1.5f);
            Assert.False(lighterFlame.activeSelf);
            Assert.True(rules.rulesTool[0].active);
            Assert.Equal("Put the flame out", boardText.text);
            Assert.Empty(Host.Exceptions);
        }
    }
}
