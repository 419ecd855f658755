/*
 * Scene tests for the forearm-and-biceps interaction and for microscope and leaf-slice lab steps.
 * They use helpers that create components (Make), write private fields by name (Set, Get), and
 * drive frames, mouse input and elapsed time through Host. Each test wires only the fields the
 * behaviour under test touches and switches objects on after wiring. It then checks visible
 * results: arrow visibility, blend-shape weight, robot text and the board's step text. Most tests
 * also require that Host logged no exception.
 */
using System.Collections.Generic;
using AutoLocalization;
using LanguageTranslator;
using HowDoMusclesWork_7;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class BiologyTests : SceneTest
    {
        // The robot's speech bubble, reading the shared database in English.
        static MessageRobot Robot(string key, string english)
        {
            // Builds a one-word language database so the robot can resolve the key to the given
            // English text. Both language indexes are set before the robot is made.
            LanguageManagerUI language = Make<LanguageManagerUI>("LanguageManagerUI");
            LanguageDatabase database = ScriptableObject.CreateInstance<LanguageDatabase>();
            database.database = new List<Word> { new Word { word = key, wordTranslation = new List<WordTranslation> { new WordTranslation { country = Languages.English, meaning = english } } } };
            Set(language, "languageDatabase", database);
            language.gameObject.SetActive(true);
            SettingsManager.instance.LanguageIndex = 1;
            SettingsManager.instance.OtherLanguageIndex = 1;
            MessageRobot robot = Make<MessageRobot>("Robot");
            Set(robot, "text", Make<Text>("RobotText"));
            TextMeshProUGUI tmp = Make<TextMeshProUGUI>("RobotTMP");
            Set(robot, "textTmpro", tmp);
            Set(robot, "textTmproFixer", tmp.gameObject.AddComponent<ArabicFixerTMPRO>());
            Set(robot, "childPanel", new GameObject("Bubble"));
            Set(robot, "audioSource", robot.gameObject.AddComponent<AudioSource>());
            // The robot is switched on only after all its private fields are set, so whatever it
            // does on activation already finds them.
            robot.gameObject.SetActive(true);
            return robot;
        }

        /// <summary>
        /// The arrow must show at step 10. The forearm starts at x 500: dragging to 600 must leave
        /// the biceps blend shape near 0, and dragging to 100 must drive it to about 40. Releasing
        /// must relax the muscle, raise objectEvent once and show the robot's NotifyCanGoNext text
        /// for about four seconds.
        /// </summary>
        [Fact]
        public void PullingTheForearmContractsTheMuscleAndTheRobotSaysGoOn()
        {
            ElectricityTests.Instructions(10);
            MessageRobot robot = Robot("NotifyCanGoNext", "Well done, go to the next step");
            GameObject arrow = new GameObject("Arrow");
            arrow.SetActive(false);
            FillingSolotion muscle = Make<FillingSolotion>("Biceps");
            muscle.fillSolotion = muscle.gameObject.AddComponent<SkinnedMeshRenderer>();
            MuscleMovement arm = Make<MuscleMovement>("Forearm");
            arm.gameObject.AddComponent<BoxCollider>();
            arm.transform.position = new Vector3(500f, 0f, 0f);
            Set(arm, "arrow", arrow);
            Set(arm, "muscle", muscle.gameObject);
            // Counts objectEvent calls; the release must raise it exactly once.
            int next = 0;
            arm.objectEvent = new UnityEvent();
            arm.objectEvent.AddListener(() => next++);
            muscle.gameObject.SetActive(true);
            arm.gameObject.SetActive(true);
            Host.Frame();
            Assert.True(arrow.activeSelf);                            // step 10 points at the forearm

            Host.MouseDown(arm.gameObject);
            Assert.False(arrow.activeSelf);
            Host.MouseDrag(new Vector3(600f, 0f, 0f));                // the wrong way: nothing contracts
            Host.Frame();
            Assert.InRange(muscle.fillSolotion.GetBlendShapeWeight(0), 0f, 0.5f);
            Host.MouseDrag(new Vector3(100f, 0f, 0f));
            Host.Frame();
            Assert.InRange(muscle.fillSolotion.GetBlendShapeWeight(0), 40f, 41f);

            Host.MouseUp();
            Assert.InRange(muscle.fillSolotion.GetBlendShapeWeight(0), -1f, 0.5f);
            Assert.Equal(1, next);
            Assert.Equal("Well done, go to the next step", Get<TextMeshProUGUI>(robot, "textTmpro").text);
            Assert.True(Get<GameObject>(robot, "childPanel").activeSelf);
            Host.Seconds(4.1f);
            Assert.False(Get<GameObject>(robot, "childPanel").activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Three frames on step 9 keep the arrow hidden. Changing currentIndex directly, with no
        /// event, shows the arrow on the next frame, so the arrow follows the index frame by frame.
        /// </summary>
        [Fact]
        public void ArrowWaitsForTheMuscleStep()
        {
            ListInstructionsManager steps = ElectricityTests.Instructions(9);
            GameObject arrow = new GameObject("Arrow");
            arrow.SetActive(false);
            MuscleMovement arm = Make<MuscleMovement>("Forearm");
            Set(arm, "arrow", arrow);
            arm.gameObject.SetActive(true);
            Host.Frames(3);
            Assert.False(arrow.activeSelf);
            steps.currentIndex = 10;
            Host.Frame();
            Assert.True(arrow.activeSelf);
        }
    }

    public class MicroscopeTests : LabScene
    {
        /// <summary>
        /// The steps are not advanced here, so the slide step has not begun. Clicking the
        /// microscope must still leave the mask off, the helper button usable and the camera at the
        /// origin rather than at MicroCamPos.
        /// </summary>
        [Fact]
        public void ClickingTheMicroscopeBeforeTheSlideIsOnItLeavesTheScreenUnlocked()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Put the slide on the microscope") });
            UIReferncePanels.instance.maskImg = new GameObject("Mask");
            UIReferncePanels.instance.maskImg.SetActive(false);
            Button helper = UIReferncePanels.instance.helperPanelButton.AddComponent<Button>();
            CellDivision.MicroscopeManager microscope = Make<CellDivision.MicroscopeManager>("Microscope");
            microscope.gameObject.AddComponent<BoxCollider>();
            microscope.Cam = new GameObject("Cam");
            microscope.MicroCamPos = new GameObject("MicroCamPos").transform;
            // MicroCamPos sits away from the origin, so any camera move toward it would fail the
            // Near check.
            microscope.MicroCamPos.position = new Vector3(0f, 1f, 0.5f);
            LabTest.On(microscope);
            Host.Frame();

            Host.Click(microscope.gameObject);
            Host.Seconds(1.6f);
            Assert.False(UIReferncePanels.instance.maskImg.activeSelf);
            Assert.True(helper.interactable);
            Near(Vector3.zero, microscope.Cam.transform.position);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Four StepOrderElements match the four steps. Two GoNext calls 0.2 s apart must move the
        /// board from step 1 to step 2 only, not on to step 3.
        /// </summary>
        [Fact]
        public void TwoSliceEventsWithinHalfASecondCompleteOneStep()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Cut a thin slice of the leaf"), Step("Put the slice on the slide"), Step("Add a drop of water") });
            LabTest.On(Make<EventsManager>("EventsManager"));
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            StomataLeaf.StepsOrderManager order = Make<StomataLeaf.StepsOrderManager>("StepsOrder");
            order.steps = new[] { new StomataLeaf.StepOrderElement(), new StomataLeaf.StepOrderElement(), new StomataLeaf.StepOrderElement(), new StomataLeaf.StepOrderElement() };
            LabTest.On(LabTest.Serialized(order));
            StomataLeaf.SliceEventGoNext slice = Make<StomataLeaf.SliceEventGoNext>("Slice");
            LabTest.On(slice);
            Host.Frame();
            // PalyNext shows the first step, and the next button then moves to step 1, the slicing
            // step.
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);
            Assert.Equal("Cut a thin slice of the leaf", boardText.text);

            slice.GoNext();
            Host.Seconds(0.2f);
            slice.GoNext();
            Host.Seconds(1f);
            Assert.Equal("Put the slice on the slide", boardText.text);
            Assert.Equal(2, ListInstructionsManager.instance.currentIndex);
            Assert.Empty(Host.Exceptions);
        }
    }
}
