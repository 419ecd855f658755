using ArchimedesPrinciple;
using AutoLocalization;
using LanguageTranslator;
using CalculateWeight;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class ArchimedesTests : LabTest
    {
        [Fact]
        public void WoodCubeHungOnTheSpringBalanceShowsItsWeightInAirAndOpensItsFields()
        {
            Instructions(3);
            MessageRobot robot = Robot(("AlertWeightInAirMessage", "Read the weight of the cube in air"));
            LanguageManager words = Make<LanguageManager>("LanguageManager");
            Set(words, "languageDatabase", Get<LanguageDatabase>(LanguageManagerUI.instance, "languageDatabase"));
            On(words);
            BubbleMessage bubble = Make<BubbleMessage>("Bubble");
            Set(bubble, "panels", new[] { new GameObject("Small"), new GameObject("Mid"), new GameObject("Large") });
            On(bubble);
            On(Serialized(Make<BalanceKey>("BalanceKey")));
            EnabledFields fields = Serialized(Make<EnabledFields>("Fields"));
            fields.objectsWeight = Serialized(Make<ObjectsWeight>("Weights"));
            On(fields);
            On(Serialized(Make<CheckRowsComplete>("Rows")));

            Cube wood = Serialized(Make<Cube>("WoodCube"));
            var woodCollider = wood.gameObject.AddComponent<BoxCollider>();
            wood.gameObject.AddComponent<DragGameObject>();
            wood.gameObject.AddComponent<RepostionObject>().enabled = false;
            var metalCollider = new GameObject("MetalCube").AddComponent<BoxCollider>();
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
            Set(wood, "valueInAir", 0.2f);
            CubsManager balance = Serialized(Make<CubsManager>("SpringBalance"));
            var balanceCollider = balance.gameObject.AddComponent<BoxCollider>();
            balance.type = CubeMatieral.wood;
            Set(balance, "cubes", new Collider[] { woodCollider, metalCollider });
            Set(balance, "balanceKey", new GameObject("Key"));
            On(wood);
            On(balance);
            Host.Frame();

            Host.TriggerEnter(woodCollider, balanceCollider);
            Assert.Empty(Host.Exceptions);
            Assert.True(balance.isCubeAdded);
            Assert.False(metalCollider.enabled);
            Assert.True(spring.activeSelf);
            Assert.False(wood.gameObject.activeSelf);
            Assert.True(card.activeSelf);
            Assert.Equal("0.2", inAir.text);
            Assert.True(field.interactable);
            Assert.Equal(CubeMatieral.wood, BalanceKey.instance.cube);
            Assert.Equal("Read the weight of the cube in air", Said(robot));
        }
    }
}
