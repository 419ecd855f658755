using ArchimedesPrinciple;
using CalculateWeight;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using Xunit;
using StepOrderElement = ArchimedesPrinciple.StepOrderElement;

namespace Program.Tests
{
    public class ArchimedesTests : LabTest
    {
        [Fact]
        public void WoodCubeHungOnTheSpringBalanceShowsItsWeightInAirAndOpensItsFields()
        {
            Instructions(3);
            // The robot is given the message key it should look up and the English text that the
            // final Said assertion expects.
            MessageRobot robot = Robot(("AlertWeightInAirMessage", "Read the weight of the cube in air"));
            On(Serialized(Make<BalanceKey>("BalanceKey")));
            EnabledFields fields = Serialized(Make<EnabledFields>("Fields"));
            fields.objectsWeight = Serialized(Make<ObjectsWeight>("Weights"));
            On(fields);
            On(Serialized(Make<CheckRowsComplete>("Rows")));

            // The strings passed to Set name Cube's fields exactly as the script spells them, so
            // each must match a field in Cube.
            Cube wood = Serialized(Make<Cube>("WoodCube"));
            var woodCollider = wood.gameObject.AddComponent<BoxCollider>();
            wood.gameObject.AddComponent<DragGameObject>();
            wood.gameObject.AddComponent<RepostionObject>().enabled = false;
            // The metal cube exists only as a collider in the balance's list, and the test expects
            // the balance to disable it once the wood cube is hung.
            var metalCollider = new GameObject("MetalCube").AddComponent<BoxCollider>();
            // The spring animation, the in-air card and the weight field all start off, so that
            // switching them on can be credited only to the trigger.
            var spring = new GameObject("SpringBalanceCube");
            spring.SetActive(false);
            var card = new GameObject("InAirCard");
            card.SetActive(false);
            TextMeshProUGUI inAir = new GameObject("InAirText").AddComponent<TextMeshProUGUI>();
            TMP_InputField field = new GameObject("WoodWeight").AddComponent<TMP_InputField>();
            field.interactable = false;
            Set(wood, "cubeMatieral", CubeMatieral.wood);
            Set(wood, "basePart", new GameObject("Base"));
            Set(wood, "baseCube", wood.gameObject);
            Set(wood, "springBlanceAnmation", spring);
            Set(wood, "divaceAnimtion", new GameObject("Device").AddComponent<Animator>());
            Set(wood, "pointerAnimtion", new GameObject("Pointer").AddComponent<Animator>());
            Set(wood, "inputField", field);
            Set(wood, "inputFieldEN", new GameObject("WoodWeightEn").AddComponent<TMP_InputField>());
            Set(wood, "cubeBlend", new GameObject("CubeBlend"));
            Set(wood, "inAirCard", card);
            Set(wood, "textInAir", inAir);
            // This value is what the in-air text must show, and the assertion expects exactly
            // "0.2".
            Set(wood, "valueInAir", 0.2f);
            CubsManager balance = Serialized(Make<CubsManager>("SpringBalance"));
            var balanceCollider = balance.gameObject.AddComponent<BoxCollider>();
            balance.type = CubeMatieral.wood;
            Set(balance, "cubes", new Collider[] { woodCollider, metalCollider });
            Set(balance, "balanceKey", new GameObject("Key"));
            On(wood);
            On(balance);
            // One frame runs the enabled scripts' start-up code before the trigger, so the checks
            // below see the trigger's effects alone.
            Host.Frame();

            // Everything after this line is checked within the same frame, with no further Frame
            // call.
            Host.TriggerEnter(woodCollider, balanceCollider);
            Assert.Empty(Host.Exceptions);
            Assert.True(balance.isCubeAdded);
            Assert.False(metalCollider.enabled);
            Assert.True(spring.activeSelf);
            Assert.False(wood.gameObject.activeSelf);
            Assert.True(card.activeSelf);
            Assert.Equal("0.2", inAir.text);
            Assert.True(field.interactable);
            // The balance key records which material was hung, and that material is read back
            // through its static instance.
            Assert.Equal(CubeMatieral.wood, BalanceKey.instance.cube);
            Assert.Equal("Read the weight of the cube in air", Said(robot));
        }
    }

    public class ArchimedesStepsTests : LabScene
    {
        [Fact]
        public void OnlyTheCurrentStepsReportCompletesItAndAfterItsWaitTheBoardMovesOneStep()
        {
            // Four board steps are used, and only the first advances by itself.
            Lab(new[] { Step("Welcome", auto: true), Step("Hang the cube"), Step("Read its weight in air"), Step("Lower it into the water") });
            LabTest.On(Make<EventsManager>("EventsManager"));
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            StepsOrderManager order = Make<StepsOrderManager>("StepsOrder");
            // The step elements line up with the board's indices: steps[1] carries the one-second
            // wait that applies when "Hang the cube" completes, and steps[2] holds the card that
            // appears when the next step begins.
            order.steps = new[] { new StepOrderElement(), new StepOrderElement { timeWait = 1f }, new StepOrderElement(), new StepOrderElement() };
            LabTest.Serialized(order);
            GameObject card = new GameObject("InAirCard");
            card.SetActive(false);
            order.steps[2].activeObjects = new[] { card };
            LabTest.On(order);
            Host.Frame();
            // PlayNext and the click on next bring the board to "Hang the cube", the step the
            // reports below target.
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);

            // A report for a step other than the current one must change nothing, even after more
            // than the one-second wait has passed.
            EventsManager.instance.EventNextStepOrder3(2);           // a tool reports another step
            Host.Seconds(1.1f);
            Assert.Equal("Hang the cube", boardText.text);
            Assert.False(ListInstructionsManager.instance.Completed);

            // The report for the current step marks it completed at once but holds the board on it
            // for timeWait; after 1.1 seconds the board moves on and shows that step's card.
            EventsManager.instance.EventNextStepOrder3(1);
            Assert.Equal("Hang the cube", boardText.text);           // the step's wait
            Assert.True(ListInstructionsManager.instance.Completed);
            Host.Seconds(1.1f);
            Assert.Equal("Read its weight in air", boardText.text);
            Assert.True(card.activeSelf);
            Assert.Empty(Host.Exceptions);
        }
    }
}
