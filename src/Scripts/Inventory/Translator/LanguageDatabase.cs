using System.Collections.Generic;
using UnityEngine;

namespace LanguageTranslator
{
    // The words of the app and their meaning in each language; SaveToDatabase fills it from a CSV sheet,
    // ExportFromDataBase writes it back out, LanguageManager looks the meanings up.
    public class LanguageDatabase : ScriptableObject
    {
        public List<Word> database = new List<Word>();

        public void ClearList()
        {
            database.Clear();
        }
    }

    [System.Serializable]
    public class Word
    {
        public string word;
        public List<WordTranslation> wordTranslation = new List<WordTranslation>();
    }

    [System.Serializable]
    public class WordTranslation
    {
        public Languages country;
        public string meaning;
    }

    // The sheet's language columns, in the order of Languages.
    public enum LanguageCodes
    {
        ar,
        en
    }
}
