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
            Fill(o, 0);
            return o;
        }

        static void Fill(object o, int depth)
        {
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(o);
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (typeof(UnityEventBase).IsAssignableFrom(ft) || typeof(IList).IsAssignableFrom(ft) || (ft.IsDefined(typeof(SerializableAttribute), false) && ft.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && depth < 3))
                            v = Activator.CreateInstance(ft, true);
                        if (v != null) f.SetValue(o, v);
                    }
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
            settings.OtherLanguageIndex = 1;
            settings.LanguageIndex = 1;
            return settings;
        }

        /// <summary>The robot's message bubble, in English, over the shared translation database.</summary>
        public static MessageRobot Robot(params (string key, string meaning)[] words)
        {
            LanguageManagerUI language = Make<LanguageManagerUI>("LanguageManagerUI");
            var database = ScriptableObject.CreateInstance<LanguageDatabase>();
            foreach (var (key, meaning) in words)
            {
                var word = new Word { word = key };
                word.wordTranslation.Add(new WordTranslation { country = Languages.English, meaning = meaning });
                database.database.Add(word);
            }
            Set(language, "languageDatabase", database);
            On(language);
            MessageRobot robot = Make<MessageRobot>("Robot");
            GameObject panel = new GameObject("Bubble");
            panel.SetActive(false);
            Set(robot, "childPanel", panel);
            Set(robot, "text", new GameObject("Text").AddComponent<Text>());
            Set(robot, "textTmpro", new GameObject("TextTmp").AddComponent<TextMeshProUGUI>());
            Set(robot, "textTmproFixer", new GameObject("Fixer").AddComponent<ArabicFixerTMPRO>());
            Set(robot, "audioSource", robot.gameObject.AddComponent<AudioSource>());
            On(robot);
            return robot;
        }

        public static string Said(MessageRobot robot) => Get<TextMeshProUGUI>(robot, "textTmpro").text;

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
            Set(sounds, "clips", new[] { new AudioClip { name = "TimeUp" } });
            On(sounds);
            return sounds;
        }
    }
}
