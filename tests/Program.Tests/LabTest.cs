/*
 * Shared builders for lab tests. Each one makes a single scene component, sets its fields, and
 * switches it on. Serialized and the recursive Fill give null serialized fields the empty values a
 * scene load would, walking base classes up to MonoBehaviour and nested serializable objects up to
 * three levels deep. The other builders make settings, the robot with one word database shared by
 * both language managers, an instructions list at a given step, the main camera, the pause manager
 * and the sound manager. Private fields are set through Set before a component is switched on.
 */
using System;
using System.Collections;
using System.Reflection;
using AutoLocalization;
using LanguageTranslator;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Program.Tests
{
    /// <summary>What the lab scenes share (settings, robot messages, pause, sounds), laid out as the scene files do.</summary>
    public abstract class LabTest : SceneTest
    {
        /// <summary>Unity's serializer leaves no event, array, list, string or plain serializable field null: fills them as a scene load does.</summary>
        public static T Serialized<T>(T o)
        {
            // Filling starts at depth 0; nested serializable objects are filled at depth 1 and
            // below.
            Fill(o, 0);
            return o;
        }

        static void Fill(object o, int depth)
        {
            // Walks from the runtime type up through its base classes and stops at MonoBehaviour
            // or object, so the engine's own fields are never touched. DeclaredOnly makes each
            // class visit only its own fields.
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only public fields and private fields marked SerializeField are filled.
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(o);
                    // Fields that already hold a value are kept. A null string becomes "" and a
                    // null string[] becomes a zero-length string[]. A null UnityEvent or list is
                    // created new, even through a non-public constructor. A null field of a
                    // [Serializable] class that is not a Unity object is created only while depth
                    // is below 3. Any other type, such as a Unity object reference, stays null.
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (typeof(UnityEventBase).IsAssignableFrom(ft) || typeof(IList).IsAssignableFrom(ft) || (ft.IsDefined(typeof(SerializableAttribute), false) && ft.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && depth < 3))
                            v = Activator.CreateInstance(ft, true);
                        if (v != null) f.SetValue(o, v);
                    }
                    // Elements of an array of serializable, non-primitive type are filled one
                    // level deeper, skipping null elements and Unity objects. For example, list
                    // entries are filled at depth 1 and their step arrays at depth 2. At depth 3
                    // the recursion stops.
                    if (v is Array a && depth < 3 && ft.GetElementType().IsDefined(typeof(SerializableAttribute), false) && !ft.GetElementType().IsPrimitive)
                        foreach (object e in a) if (e != null && !(e is UnityEngine.Object)) Fill(e, depth + 1);
                }
            }
        }

        public static void On(Component c) => c.gameObject.SetActive(true);

        public static SettingsManager Settings()
        {
            SettingsManager settings = Make<SettingsManager>("SettingsManager");
            On(settings);
            // Both indexes are set to 1, the setting under which these tests read English text.
            settings.OtherLanguageIndex = 1;
            settings.LanguageIndex = 1;
            return settings;
        }

        /// <summary>The robot's message bubble, in English, over one translation database that the UI and the experiment share.</summary>
        public static MessageRobot Robot(params (string key, string meaning)[] words)
        {
            LanguageManagerUI language = Make<LanguageManagerUI>("LanguageManagerUI");
            var database = ScriptableObject.CreateInstance<LanguageDatabase>();
            // Each (key, meaning) pair becomes one word with a single English translation.
            foreach (var (key, meaning) in words)
            {
                var word = new Word { word = key };
                word.wordTranslation.Add(new WordTranslation { country = Languages.English, meaning = meaning });
                database.database.Add(word);
            }
            // The UI and experiment language managers get the same database, so a key resolves to
            // the same meaning in either.
            Set(language, "languageDatabase", database);
            On(language);
            LanguageManager experimentWords = Make<LanguageManager>("LanguageManager");
            Set(experimentWords, "languageDatabase", database);
            On(experimentWords);
            BubbleMessage bubble = Make<BubbleMessage>("Bubble");
            Set(bubble, "panels", new[] { new GameObject("Small"), new GameObject("Mid"), new GameObject("Large") });
            On(bubble);
            MessageRobot robot = Make<MessageRobot>("Robot");
            GameObject panel = new GameObject("Bubble");
            // The bubble panel starts hidden, so a message appearing shows as the panel turning
            // active.
            panel.SetActive(false);
            Set(robot, "childPanel", panel);
            Set(robot, "text", new GameObject("Text").AddComponent<Text>());
            Set(robot, "textTmpro", new GameObject("TextTmp").AddComponent<TextMeshProUGUI>());
            Set(robot, "textTmproFixer", new GameObject("Fixer").AddComponent<ArabicFixerTMPRO>());
            Set(robot, "audioSource", robot.gameObject.AddComponent<AudioSource>());
            On(robot);
            return robot;
        }

        /// <summary>
        /// Reads the robot's TMP text, not the legacy Text.
        /// </summary>
        public static string Said(MessageRobot robot) => Get<TextMeshProUGUI>(robot, "textTmpro").text;

        /// <summary>The instructions list, standing at the given step (English).</summary>
        public static ListInstructionsManager Instructions(int step)
        {
            // Settings are made only when no instance exists yet, so a test that already called
            // Settings keeps its own.
            if (!SettingsManager.instance) Settings();
            ListInstructionsManager list = Make<ListInstructionsManager>("ListInstructionsManager");
            list.gameObject.AddComponent<AudioSource>();
            // Two language entries, each with four blank steps, so indexes 0 to 3 are in range.
            list.instructionsLanguages = new[] { new LanguageElments(), new LanguageElments() };
            foreach (LanguageElments l in list.instructionsLanguages)
                l.instructions = new[] { new InstructionElement(), new InstructionElement(), new InstructionElement(), new InstructionElement() };
            Set(list, "arText", new GameObject("ArText").AddComponent<Text>().gameObject.AddComponent<ArabicText>());
            Set(list, "enText", new GameObject("EnText").AddComponent<Text>());
            Set(list, "arTextTMP", new GameObject("ArTextTMP").AddComponent<TextMeshProUGUI>());
            Set(list, "enTextTMP", new GameObject("EnTextTMP").AddComponent<TextMeshProUGUI>());
            On(Serialized(list));
            // The index is set only after the list is serialized and switched on.
            list.currentIndex = step;
            return list;
        }

        /// <summary>The main camera (at 0,1,-10 looking along z) as FPSManager holds it, its orbit off.</summary>
        public static Camera Cameras()
        {
            FPSManager fps = Make<FPSManager>("FPSManager");
            var cam = new GameObject("Main Camera");
            // The MainCamera tag makes this the camera Camera.main returns.
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0f, 1f, -10f);
            fps.mainCamera = cam.AddComponent<Camera>();
            fps.cameraMove = cam.AddComponent<CameraMovement>();
            // The orbit component is disabled, so it does not move the camera away from (0, 1,
            // -10).
            fps.cameraMove.enabled = false;
            fps.fpsCamera = new GameObject("FPS Camera");
            fps.mainSceneCamera = new[] { cam };
            // One icon slot, matching the one main scene camera.
            fps.mainSceneIcons = new Sprite[1];
            fps.cameraImg = new GameObject("CameraImg").AddComponent<Image>();
            On(Serialized(fps));
            return fps.mainCamera;
        }

        public static PauseManager Pause()
        {
            PauseManager pause = Make<PauseManager>("PauseManager");
            On(pause);
            return pause;
        }

        public static SoundSceneManager Sounds()
        {
            SoundSceneManager sounds = Make<SoundSceneManager>("SoundSceneManager");
            sounds.gameObject.AddComponent<AudioSource>();
            // The sound manager holds a single clip named TimeUp.
            Set(sounds, "clips", new[] { new AudioClip { name = "TimeUp" } });
            On(sounds);
            return sounds;
        }
    }
}
