/*
 * Builds small scenes by hand and drives the Template classes through simulated frames, seconds,
 * clicks and drags, then checks what a player would see. Static builders make the shared pieces:
 * an instructions list, a main camera wired to an FPSManager, a set of UI panels, drop columns and
 * draggable cards. Fields that cannot be assigned directly are filled through Set using the field
 * name as a string, so renaming such a field in a component breaks these tests at run time. Each
 * test enables its objects in turn and asserts on panels, texts, camera positions and the
 * statements the bridge records.
 */
using Quiz;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>Jobs through the Template classes written from their callers: card columns, the microscope's blur,
    /// the camera's views, step sequencing and the xAPI statements handed to the hosting page.</summary>
    public class TemplateClassesTests : SceneTest
    {
        /// <summary>The instructions as a scene has them: one language, the given steps, the first one current.</summary>
        static ListInstructionsManager Instructions(params InstructionElement[] steps)
        {
            // A SettingsManager is created and enabled first. The list itself is enabled only at
            // the end, once every text target and event is in place.
            Make<SettingsManager>("Settings").gameObject.SetActive(true);
            ListInstructionsManager list = Make<ListInstructionsManager>("Instructions");
            // A single language entry holds every step passed in. A call with one step that has
            // isQuiz set therefore gives a one-step quiz.
            list.instructionsLanguages = new[] { new LanguageElments { instructions = steps } };
            // Only the Arabic Text target also carries an ArabicText component. The other three
            // targets are bare text components, and all four are set by field name.
            Set(list, "arText", Make<Text>("ArText").gameObject.AddComponent<AutoLocalization.ArabicText>());
            Set(list, "enText", Make<Text>("EnText"));
            Set(list, "arTextTMP", Make<TextMeshProUGUI>("ArTextTMP"));
            Set(list, "enTextTMP", Make<TextMeshProUGUI>("EnTextTMP"));
            list.playInstruction = new UnityEvent();
            list.gameObject.SetActive(true);
            // currentIndex is set after enabling, so whatever the list does on enable, the caller
            // starts on step 0.
            list.currentIndex = 0;
            return list;
        }

        /// <summary>
        /// Builds a main camera at (0, 1, -5) with rotation and movement components, with movement
        /// disabled. An FPSManager is pointed at it, with that camera as its single main-scene
        /// camera and one empty icon slot.
        /// </summary>
        static Camera MainCamera()
        {
            Camera cam = Make<Camera>("Main Camera");
            cam.transform.position = new Vector3(0f, 1f, -5f);
            cam.gameObject.AddComponent<CameraRotationManger>();
            cam.gameObject.AddComponent<CameraMovement>().enabled = false;
            FPSManager fps = Make<FPSManager>("FPS");
            fps.cameraMove = cam.GetComponent<CameraMovement>();
            fps.mainCamera = cam;
            fps.fpsCamera = new GameObject("FPS Camera");
            fps.mainSceneCamera = new[] { cam.gameObject };
            fps.mainSceneIcons = new Sprite[1];
            fps.cameraImg = Make<Image>("CameraIcon");
            fps.gameObject.SetActive(true);
            return cam;
        }

        /// <summary>
        /// Fills the shared panel references with plain objects. The replay and safety panels start
        /// inactive so a test can see a button open them.
        /// </summary>
        static UIReferncePanels Panels()
        {
            UIReferncePanels panels = Make<UIReferncePanels>("Panels");
            panels.helperPanel = new GameObject("HelperPanel");
            panels.helperPanelButton = new GameObject("HelperButton");
            panels.mainLocalPanel = new GameObject("MainLocalPanel");
            panels.startLaodingPanel = new GameObject("Loading");
            panels.maskImg = new GameObject("Mask");
            panels.replayPanel = new GameObject("ReplayPanel");
            panels.replayPanel.SetActive(false);
            panels.safetyPanel = new GameObject("SafetyPanel");
            panels.safetyPanel.SetActive(false);
            panels.gameObject.SetActive(true);
            return panels;
        }

        /// <summary>
        /// colName is the object name, and Card passes the same strings as correctColName. Columns
        /// and card targets are therefore matched by plain text.
        /// </summary>
        static DropColoumnZone Column(string name, Transform parent)
        {
            DropColoumnZone zone = Make<DropColoumnZone>(name, parent);
            zone.colName = name;
            zone.gameObject.SetActive(true);
            return zone;
        }

        /// <summary>
        /// Makes a quiz card under the deck with a CanvasGroup, the name of the column it belongs
        /// in, and the canvas set by field name.
        /// </summary>
        static GameObject Card(string name, string column, Transform deck, Canvas canvas)
        {
            Quiz.DraggableCard card = Make<Quiz.DraggableCard>(name, deck);
            card.gameObject.AddComponent<CanvasGroup>();
            card.gameObject.AddComponent<DraggedCardData>().correctColName = column;
            Set(card, "canvas", canvas);
            card.gameObject.SetActive(true);
            return card.gameObject;
        }

        [Fact]
        public void CardsSortedIntoColumnsAreGradedWithTries()
        {
            // A camera and a one-step quiz instruction come first, because the last assertion
            // expects a correct check to complete that quiz step.
            MainCamera();
            Instructions(new InstructionElement { isQuiz = true });
            Canvas canvas = Make<Canvas>("QuizPanel");
            canvas.gameObject.SetActive(true);
            // All columns sit under one panel inside the canvas. The deck is a column too and
            // serves as the drag zone below.
            Transform panel = new GameObject("Panel").transform;
            panel.SetParent(canvas.transform, false);
            DropColoumnZone deck = Column("Deck", panel);
            DropColoumnZone metals = Column("Metals", panel);
            DropColoumnZone nonMetals = Column("NonMetals", panel);
            GameObject iron = Card("Iron", "Metals", deck.transform, canvas);
            GameObject sulfur = Card("Sulfur", "NonMetals", deck.transform, canvas);

            ColumnCardsManager columns = Make<ColumnCardsManager>("Columns");
            // Only the metals and non-metals columns are listed for grading; the deck is left out.
            Set(columns, "colElements", new[] { new ColumnElements { dropZone = metals }, new ColumnElements { dropZone = nonMetals } });
            columns.gameObject.SetActive(true);
            var check = Make<ReactionOfMetalsWithWater.CheckIfDone>("Check");
            check.button = Make<Button>("CheckButton");
            check.button.gameObject.SetActive(true);
            check.isCorrectEvents = new UnityEvent();
            TextMeshProUGUI triesLeft = Make<TextMeshProUGUI>("TriesLeft");
            triesLeft.gameObject.SetActive(true);
            GameObject wellDone = new GameObject("WellDone");
            wellDone.SetActive(false);
            Set(check, "dropZones", new[] { metals, nonMetals });
            Set(check, "dragZones", new[] { deck });
            Set(check, "columnCards", columns);
            Set(check, "leftTrysText", triesLeft);
            Set(check, "correctAnswerText", wellDone);
            Set(check, "theCorrectAnswerText", new GameObject("Answer"));
            Set(check, "active", new GameObject[0]);
            Set(check, "inactive", new GameObject[0]);
            check.gameObject.SetActive(true);
            // One frame lets the check start up, and it shows two tries before any answer.
            Host.Frame();
            Assert.Equal("2", triesLeft.text);

            // Both cards in the metals column: the non-metals column is empty, so not all are sorted yet.
            Host.Drag(iron, Vector2.zero, new Vector2(100, 0), metals.gameObject);
            // Sulfur has not moved yet, so its drag also starts at the origin.
            Host.Drag(sulfur, Vector2.zero, new Vector2(100, 0), metals.gameObject);
            Assert.Equal(metals.transform, iron.transform.parent);
            // A failed check spends one try, 2 becoming 1. It leaves the cards where they were
            // dropped, so sulfur can be dragged on from there.
            Host.Click(check.button);
            Assert.Equal("1", triesLeft.text);
            Assert.False(wellDone.activeSelf);

            // Sulfur starts from (100, 0), where the earlier drag ended, and is dropped on its own
            // column.
            Host.Drag(sulfur, new Vector2(100, 0), new Vector2(200, 0), nonMetals.gameObject);
            // With both cards in their columns the check passes on the last try. The well-done
            // object shows, the tries text hides and the current quiz instruction is marked
            // complete.
            Host.Click(check.button);
            Assert.True(wellDone.activeSelf);
            Assert.False(triesLeft.gameObject.activeSelf);
            Assert.True(ListInstructionsManager.instance.Completed);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void SlideSeenThroughTheScopeIsBlurredUntilTheStageIsFocused()
        {
            // Each press of the up button raises the stage by 0.01, up to at most 0.1.
            MovemnetObjects.MoveObject stage = Make<MovemnetObjects.MoveObject>("Stage");
            stage.moveType = MovemnetObjects.MoveObject.MoveType.MoveY;
            stage.incrementValue = 0.01f;
            stage.values = new MovemnetObjects.Values { maxY = 0.1f };
            stage.gameObject.SetActive(true);
            Button up = Make<Button>("StageUp");
            up.onClick.AddListener(stage.MoveIncremnet);
            up.gameObject.SetActive(true);

            Image screen = Make<Image>("MicroscopeScreen");
            // The screen uses the UI/Blur shader, and the assertions read its _Size float.
            screen.material = new Material(Shader.Find("UI/Blur"));
            screen.gameObject.SetActive(true);
            BlurImage blur = Make<BlurImage>("Blur");
            blur.image = screen;
            blur.stage = stage.transform;
            blur.focusHeight = 0.05f;
            blur.gameObject.SetActive(true);
            MicroScope.OpenScopeCanvas scope = Make<MicroScope.OpenScopeCanvas>("Eyepiece");
            scope.gameObject.AddComponent<BoxCollider>();
            GameObject view = new GameObject("ScopeView");
            view.SetActive(false);
            Set(scope, "uiObj", view);
            Set(scope, "blurObj", new GameObject("BlurPanel"));
            Set(scope, "blurImage", blur);
            scope.gameObject.SetActive(true);

            // Clicking the eyepiece's collider opens the scope view and blurs the screen for the
            // stage's current height.
            Host.Click(scope.gameObject);
            Assert.True(view.activeSelf);
            // The expected sizes match ten times the gap between the stage height and focusHeight
            // 0.05. At height 0 the gap is 0.05, which gives 0.5.
            Assert.Equal(0.5f, screen.material.GetFloat("_Size"), 3);

            Host.Click(up);
            Host.Click(up);
            // Two presses put the stage at 0.02, a gap of 0.03, so the size is 0.3.
            Assert.Equal(0.3f, screen.material.GetFloat("_Size"), 3);
            for (int i = 0; i < 3; i++) Host.Click(up);
            // Three more presses reach 0.05, the focus height, and the blur is gone.
            Assert.Equal(0f, screen.material.GetFloat("_Size"), 3);
            Host.Click(up);
            // One press past focus gives height 0.06 and a gap of 0.01, so the blur returns at
            // 0.1. The blur grows on either side of the focus.
            Assert.Equal(0.1f, screen.material.GetFloat("_Size"), 3);
        }

        [Fact]
        public void OpeningAndPausingTheExperimentAreHandedToTheHostingPage()
        {
            // The bridge keeps each statement meant for the hosting page in statments, so the test
            // reads them back in order.
            Bridge bridge = Make<Bridge>("Bridge");
            bridge.gameObject.SetActive(true);
            Make<XAPISender>("XAPI").gameObject.SetActive(true);
            UIReferncePanels panels = Panels();
            MainLoacalPanel local = Make<MainLoacalPanel>("LocalPanel");
            Button pause = Make<Button>("Pause");
            pause.gameObject.SetActive(true);
            Set(local, "pauseButton", pause);
            Set(local, "restartButton", Make<Button>("Restart"));
            local.gameObject.SetActive(true);
            // The first frame records exactly one statement, the opening, before anything is
            // pressed.
            Host.Frame();
            Assert.Single(bridge.statments);
            Assert.Contains("Experiment opened", bridge.statments[0]);

            Host.Click(pause);
            Assert.True(panels.replayPanel.activeSelf);
            Assert.Equal(2, bridge.statments.Count);
            Assert.Contains("paused Button pressed", bridge.statments[1]);
            Assert.Contains("http://id.tincanapi.com/verb/paused", bridge.statments[1]);

            // The page pauses the experiment: its clock stands still until the page resumes it.
            local.pause = false;
            // The timer runs for one second, is paused from the page for two, then runs one more.
            // Its currentTime should come to about 2, not 4.
            Timer1 timer = Make<Timer1>("Timer");
            timer.gameObject.SetActive(true);
            Host.Seconds(1f);
            // Judging by the readings that follow, a non-zero argument pauses and 0 resumes.
            bridge.PauseFromWeb(1);
            Host.Seconds(2f);
            Assert.InRange(timer.currentTime, 0.9f, 1.1f);
            bridge.PauseFromWeb(0);
            Host.Seconds(1f);
            Assert.InRange(timer.currentTime, 1.9f, 2.1f);
        }

        [Fact]
        public void SafetyButtonTakesTheCameraToItsViewUnlessTheCameraIsRotating()
        {
            Camera cam = MainCamera();
            Transform safetyView = new GameObject("SafetyView").transform;
            safetyView.position = new Vector3(2f, 1f, 0f);
            CameraMovement move = cam.GetComponent<CameraMovement>();
            // The movement component gets one view, the safety view at (2, 1, 0).
            move.views = new[] { safetyView };
            UIReferncePanels panels = Panels();
            ZoomControl zoom = Make<ZoomControl>("Zoom");
            zoom.magnifyingGlass = new GameObject("MagnifyingGlass");
            zoom.magnifyingGlassImg = Make<Image>("MagnifyingIcon");
            zoom.gameObject.SetActive(true);
            Button safety = Make<Button>("Safety");
            safety.gameObject.AddComponent<SafetyToolsButton>();
            safety.gameObject.SetActive(true);
            Host.Frame();

            // While camera movement is active, the safety button is ignored. After more than a
            // second the safety panel is still hidden and the camera is still in its main view.
            FPSManager.instance.ActiveMoveCamera(true);
            Host.Click(safety);
            Host.Seconds(1.1f);
            Assert.False(panels.safetyPanel.activeSelf);
            Assert.True(move.IsMainView());

            // With movement switched off, the same click opens the safety panel and moves the
            // camera to the safety view within 1.1 seconds.
            FPSManager.instance.ActiveMoveCamera(false);
            Host.Click(safety);
            Host.Seconds(1.1f);
            Assert.True(panels.safetyPanel.activeSelf);
            Near(safetyView.position, cam.transform.position);
            Assert.False(move.IsMainView());
        }

        [Fact]
        public void RightActionCompletesTheStepAndTheLastStepOpensTheEndPanel()
        {
            // One default step stands for the whole experiment, so completing it completes the
            // list.
            ListInstructionsManager list = Instructions(new InstructionElement());
            Make<Bridge>("Bridge").gameObject.SetActive(true);
            MainLoacalPanel local = Make<MainLoacalPanel>("LocalPanel");
            Set(local, "pauseButton", Make<Button>("Pause"));
            Set(local, "restartButton", Make<Button>("Restart"));
            local.gameObject.SetActive(true);
            Make<Timer1>("Timer").gameObject.SetActive(true);
            UIReferncePanels panels = Panels();
            // Seven panel entries make up one language. Entry 6 starts hidden and is the one the
            // last step is expected to open.
            var ui = new UIObjectElemnet[7];
            for (int i = 0; i < ui.Length; i++) ui[i] = new UIObjectElemnet { obj = new GameObject("Panel" + i) };
            ui[6].obj.SetActive(false);
            panels.languageUIElemnets = new[] { new LanguageUIElemnets { uIObjectElemnets = ui } };
            ListExperimentObjects tools = Make<ListExperimentObjects>("Tools");
            // The tools list and the step's object arrays are empty, so setting up a step touches
            // no objects.
            tools.elements = new GameObject[0];
            tools.gameObject.SetActive(true);
            var order = Make<Net2.StepsOrderManager>("StepsOrder");
            order.steps = new[] { new Net2.StepOrderElement { eventStepType = EventStepType.f12, activeObjects = new GameObject[0], InActiveObjects = new GameObject[0], interActiveObjects = new GameObject[0] } };
            order.gameObject.SetActive(true);
            Host.Frame();

            // Completing f3, which the only step does not wait for, changes nothing.
            Net2.StepsOrderManager.instance.SetStepCompleted(EventStepType.f3);
            Host.Frame();
            Assert.False(list.Completed);
            Assert.False(ui[6].obj.activeSelf);

            // Completing f12, the last and only step, completes the instruction list and shows
            // panel 6.
            Net2.StepsOrderManager.instance.SetStepCompleted(EventStepType.f12);
            Host.Frame();
            Assert.True(list.Completed);
            Assert.True(ui[6].obj.activeSelf);
        }
    }
}
