/*
 * Parses a CSV TextAsset into Word entries, each holding its translations tagged by column order,
 * and appends them to the LanguageDatabase.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LanguageTranslator;

namespace ExcelDataBase
{
    public class SaveToDatabase : MonoBehaviour
    {
        public TextAsset textAssetData;
        public LanguageDatabase languageDatabase;
        public LanguageCodes[] languagesCode;
        [HideInInspector]
        public List<Word> languages;
        public void ReadCsv()
        {
            // ClearList on the database and clearing languages both run before parsing.
            languageDatabase.ClearList();
            languages.Clear();
            // Semicolons and newlines both end a record; the loop bounds skip the first record as
            // a header and also skip the last one.
            string[] data = textAssetData.text.Split(new string[] { ";", "\n" }, System.StringSplitOptions.None);

            for (int i = 1; i < data.Length - 1; i++)
            {
                List<string> splitData = (data[i].Split(',')).ToList();
                Word language = new Word();
                language.wordTranslation = new List<WordTranslation>();
                WordTranslation wordT = new WordTranslation();
                language.word = splitData[0];
                // A trailing empty field is dropped: "apple,pomme,manzana," splits into four
                // parts, fieldsCount is 3, and two translations are read.
                int fieldsCount = splitData[splitData.Count - 1].Trim() == string.Empty ? splitData.Count - 1 : splitData.Count;
                for (int j = 1; j < fieldsCount; j++)
                {
                    wordT = new WordTranslation();
                    int countryindex = j - 1;
                    // Column order sets the language: column 1 becomes Languages value 0, column 2
                    // value 1, and so on.
                    wordT.country = (Languages)countryindex;
                    wordT.meaning = splitData[j];
                    language.wordTranslation.Add(wordT);
                }
                // Rows with only a word and no translations are discarded.
                if (language.wordTranslation.Count > 0)
                    languages.Add(language);
            }
        }
        [ContextMenu("Save to Database")]
        public void SaveToLanguageDatabase()
        {
            ReadCsv();

            languageDatabase.database.AddRange(languages);
        }
    }
}
