using ArabicSupport;
using LanguageTranslator;
using Template;
using UnityEngine;

namespace AutoLocalization
{
    // Gives the meaning of a word key in the language chosen in SettingsManager, from the experiment's own
    // translation database, with the font and line space of that language. Arabic comes shaped for display.
    public class LanguageManager : MonoBehaviour
    {
        public static LanguageManager instance;
        [SerializeField] protected LanguageDatabase languageDatabase;
        // One for each language, in the order of Languages.
        [SerializeField] protected Font[] fonts;
        [SerializeField] protected float[] lineSpaces;

        public Languages CurrentLanguage
        {
            get { return SettingsManager.instance ? (Languages)SettingsManager.instance.LanguageIndex : Languages.Arabic; }
        }

        private void Awake()
        {
            instance = this;
        }

        public string GetMeaning(string key)
        {
            string meaning = GetMeaningWithoutFix(key);
            return CurrentLanguage == Languages.Arabic ? FixArabicText(meaning) : meaning;
        }

        // A key the database lacks comes back as it is.
        public string GetMeaningWithoutFix(string key)
        {
            foreach (Word word in languageDatabase.database)
            {
                if (word.word == key)
                {
                    foreach (WordTranslation translation in word.wordTranslation)
                    {
                        if (translation.country == CurrentLanguage)
                        {
                            return translation.meaning;
                        }
                    }
                }
            }
            return key;
        }

        public string FixArabicText(string text, bool showTashkeel = true)
        {
            return ArabicFixer.Fix(text, showTashkeel, false);
        }

        public string ArabicText(string text)
        {
            return FixArabicText(text);
        }

        public Font GetFont()
        {
            return ForCurrentLanguage(fonts);
        }

        public float GetLineSpace()
        {
            return ForCurrentLanguage(lineSpaces);
        }

        protected T ForCurrentLanguage<T>(T[] values)
        {
            int index = (int)CurrentLanguage;
            return values != null && index < values.Length ? values[index] : default(T);
        }
    }
}
