/*
 * Builds a whole experiment scene for the instruction tests from components made in code. It
 * covers translation databases built from word pairs, settings, experiment data, timers, the robot
 * and its bubble, the UI panels, the hint button, and the instruction list with two pairs of
 * navigation buttons. Lab records every component it makes, switches the SettingsManager on first
 * and sets both language indexes to 1, then switches on all the rest and runs one frame. That way
 * every other component starts with settings already in place. The protected fields keep the
 * pieces that tests click and read.
 */
using System.Linq;
using AutoLocalization;
using LanguageTranslator;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Program.Tests
{
    /// <summary>The board every experiment scene holds, in English: settings, words, experiment data, the robot,
    /// the panels, the timers, the instruction board with its next/previous buttons and the hint button.</summary>
    public abstract class LabScene : SceneTest
    {
        /// <summary>
        /// The board's English text, the robot's TMP text and the remaining-hints count.
        /// </summary>
        protected TextMeshProUGUI boardText, robotText, hintCount;
        protected GameObject robotPanel, hintObject, confirmRestartPanel, replayPanel;
        /// <summary>
        /// Eight panels that back both language entries of the UI panel list. The tests read
        /// panels[6] as the end of the experiment.
        /// </summary>
        protected GameObject[] panels = new GameObject[8];
        protected Button next, prev, hint, restart, pause;

        /// <summary>
        /// A step with empty image and active/inactive object arrays, so the list meets no null
        /// arrays on them.
        /// </summary>
        protected static InstructionElement Step(string text, bool auto = false, string robotKey = "")
            => new InstructionElement { instruction = text, plyNextAuto = auto, robotKeyMesaage = robotKey, Images = new GameObject[0], activeObjects = new GameObject[0], inActiveObjects = new GameObject[0] };

        /// <summary>The main camera with its one view (the safety tools), under the FPSManager.</summary>
        protected static Camera Cameras()
        {
            Camera camera = Make<Camera>("MainCamera");
            CameraMovement movement = camera.gameObject.AddComponent<CameraMovement>();
            // A single view transform, placed at (0, 2, -3).
            movement.views = new[] { new GameObject("SafetyView").transform };
            movement.views[0].position = new Vector3(0, 2, -3);
            FPSManager fps = Make<FPSManager>("FPSManager");
            fps.mainCamera = camera;
            fps.fpsCamera = new GameObject("FpsCamera");
            fps.mainSceneCamera = new[] { camera.gameObject };
            fps.mainSceneIcons = new Sprite[1];
            fps.cameraImg = Make<Image>("CameraIcon");
            // The camera, FPS manager and icon objects are switched on only after all their fields
            // are set.
            foreach (Component c in new Component[] { camera, fps, fps.cameraImg }) c.gameObject.SetActive(true);
            return camera;
        }

        /// <summary>Builds the board with these steps and words (key, meaning, key, meaning...), runs the first frame.</summary>
        protected void Lab(InstructionElement[] steps, params string[] words)
        {
            LanguageDatabase db = ScriptableObject.CreateInstance<LanguageDatabase>();
            // Words come in pairs, so the count must be even: words[i] is the key and words[i + 1]
            // is its English meaning. Four strings make two words, and none leaves the database
            // empty.
            for (int i = 0; i < words.Length; i += 2)
            {
                db.database.Add(new Word { word = words[i], wordTranslation = { new WordTranslation { country = Languages.English, meaning = words[i + 1] } } });
            }
            // all records every component made through Add, in creation order, so they can be
            // switched on together at the end. Panel objects start inactive and are not added to
            // it.
            var all = new System.Collections.Generic.List<Component>();
            T Add<T>(string name) where T : Component { T c = Make<T>(name); all.Add(c); return c; }
            GameObject Panel(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }
            Button Btn(string name) => Add<Button>(name);

            Add<SettingsManager>("SettingsManager");
            Set(Add<LanguageManager>("LanguageManager"), "languageDatabase", db);
            Set(Add<LanguageManagerUI>("LanguageManagerUI"), "languageDatabase", db);
            // The experiment data starts with an empty QuizData so the quiz data is not null.
            Add<ExpirmentDataManager>("ExpirmentDataManager").userExpirmentsData = new ExpirmentData { quizData = new QuizData() };
            Add<Bridge>("Bridge");
            Add<ProjectManager>("ProjectManager").projectType = ProjectType.Itch;    // not the platform build: no results are sent
            Add<Timer1>("Timer1");
            // The timer gets an empty end event of its own.
            Add<Timer>("Timer").endTime = new UnityEvent();

            MessageRobot robot = Add<MessageRobot>("Robot");
            robotPanel = Panel("RobotPanel");
            robotText = Add<TextMeshProUGUI>("RobotText");
            // The robot gets both a legacy Text and the TMP text. The tests read robotText, the
            // TMP one.
            Set(robot, "text", Add<Text>("RobotOldText"));
            Set(robot, "textTmpro", robotText);
            Set(robot, "textTmproFixer", robotText.gameObject.AddComponent<ArabicFixerTMPRO>());
            Set(robot, "childPanel", robotPanel);
            Set(robot, "audioSource", robot.gameObject.AddComponent<AudioSource>());
            // The bubble's three size panels start inactive.
            Set(Add<BubbleMessage>("Bubble"), "panels", new[] { Panel("Small"), Panel("Mid"), Panel("Large") });

            UIReferncePanels ui = Add<UIReferncePanels>("UIReferncePanels");
            // The same eight panel elements are given to both language entries, so either language
            // index finds the same panels.
            for (int i = 0; i < panels.Length; i++) panels[i] = Panel("Panel" + i);
            var elements = panels.Select(p => new UIObjectElemnet { obj = p }).ToArray();
            ui.languageUIElemnets = new[] { new LanguageUIElemnets { uIObjectElemnets = elements }, new LanguageUIElemnets { uIObjectElemnets = elements } };
            ui.helperPanel = Panel("Helper");
            ui.helperPanelButton = Panel("HelperButton");
            ui.mainLocalPanel = Panel("MainLocal");
            ui.startLaodingPanel = Panel("Loading");
            ui.confirmRestartPanel = confirmRestartPanel = Panel("ConfirmRestart");
            ui.replayPanel = replayPanel = Panel("Replay");
            MainLoacalPanel local = Add<MainLoacalPanel>("MainLoacalPanel");
            // The restart and pause buttons are kept in fields as they are passed to the main
            // local panel.
            Set(local, "restartButton", restart = Btn("Restart"));
            Set(local, "pauseButton", pause = Btn("Pause"));

            HintButton hintButton = Add<HintButton>("HintButton");
            hintObject = Panel("HintObject");
            // hintObject is what the hint button shows and hides, and hintCount displays how many
            // hints remain.
            Set(hintButton, "objButton", hintObject);
            Set(hintButton, "hintButton", hint = Btn("Hint"));
            Set(hintButton, "countTextTMP", hintCount = Add<TextMeshProUGUI>("HintCount"));
            hintButton.onActiveHint = new UnityEvent();

            ListInstructionsManager list = Add<ListInstructionsManager>("ListInstructionsManager");
            list.gameObject.AddComponent<AudioSource>();
            // Both language entries share the one steps array, so marking a step completed through
            // either entry shows in both.
            list.instructionsLanguages = new[] { new LanguageElments { instructions = steps }, new LanguageElments { instructions = steps } };
            Set(list, "arText", Add<Text>("ArText").gameObject.AddComponent<ArabicText>());
            Set(list, "enText", Add<Text>("EnText"));
            TextMeshProUGUI arTextTMP = Add<TextMeshProUGUI>("ArTextTMP");
            Set(list, "arTextTMP", arTextTMP);
            arTextTMP.gameObject.AddComponent<RectTransform>();
            Set(list, "enTextTMP", boardText = Add<TextMeshProUGUI>("EnTextTMP"));
            boardText.gameObject.AddComponent<RectTransform>();
            Set(list, "arTextFixerTMP", arTextTMP.gameObject.AddComponent<ArabicFixerTMPRO>());
            // Content, scroll bars and audio sources are given as empty arrays.
            Set(list, "content", new RectTransform[0]);
            Set(list, "scrollBar", new Scrollbar[0]);
            Set(list, "audioSources", new AudioSource[0]);
            list.playInstruction = new UnityEvent();
            list.endInstructionSound = new UnityEvent();
            NavigationInstructions navigation = Add<NavigationInstructions>("Navigation");
            // Two navigation pairs are made. Only the first (next, prev) is kept for the tests to
            // click, and it goes in navigationInstructions; the En pair fills
            // navigationInstructionsEn.
            navigation.nextbutton = next = Btn("Next");
            navigation.prevbutton = prev = Btn("Prev");
            NavigationInstructions navigationEn = Add<NavigationInstructions>("NavigationEn");
            navigationEn.nextbutton = Btn("NextEn");
            navigationEn.prevbutton = Btn("PrevEn");
            Set(list, "navigationInstructions", navigation);
            Set(list, "navigationInstructionsEn", navigationEn);

            // all[0] is the SettingsManager. It is switched on first so its instance exists before
            // the two language indexes are set, and before any other component starts. Switching
            // it on again in the loop leaves it as it is.
            all[0].gameObject.SetActive(true);
            SettingsManager.instance.LanguageIndex = 1;
            SettingsManager.instance.OtherLanguageIndex = 1;
            foreach (Component c in all) c.gameObject.SetActive(true);
            // One frame runs so every component has started before the test calls PalyNext.
            Host.Frame();
        }
    }
}
