using System.Collections.Generic;
using System.IO;
using AutoLocalization;
using ExcelDataBase;
using LanguageTranslator;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class LocalizationTests : SceneTest
    {
        const string Csv = "Key,Arabic,English,\nStartEpxText,ابدأ التجربة,Start the experiment,\nDoneText,أحسنت,Well done,\n";

        // The sheet as the translator saves it, read into a database through the component's menu command.
        static LanguageDatabase ImportCsv()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Csv);
            SaveToDatabase import = Make<SaveToDatabase>("SaveToDatabase");
            import.textAssetData = new TextAsset(File.ReadAllText(file));
            import.languageDatabase = ScriptableObject.CreateInstance<LanguageDatabase>();
            import.languages = new List<Word>();
            import.gameObject.SetActive(true);
            File.Delete(file);
            import.SaveToLanguageDatabase();
            return import.languageDatabase;
        }

        [Fact]
        public void SheetImportedIntoTheDatabaseIsExportedRowByRow()
        {
            ExportFromDataBase export = Make<ExportFromDataBase>("ExportFromDataBase");
            export.languageDatabase = ImportCsv();
            export.path = "translations-export.csv";
            export.fileHeader = new[] { "Key", "Arabic", "English" };
            export.gameObject.SetActive(true);
            Directory.CreateDirectory(Application.dataPath);

            export.WriteToDataBase();

            string[] lines = File.ReadAllLines(Path.Combine(Application.dataPath, "translations-export.csv"));
            Assert.Equal(new[] { "Key,Arabic,English,", "StartEpxText,ابدأ التجربة,Start the experiment", "DoneText,أحسنت,Well done" }, lines);
        }

        [Fact]
        public void ArabicIsShapedLetterByLetterAndReversedWithLatinAndDigitsReadable()
        {
            LanguageManager manager = Make<LanguageManager>("LanguageManager");
            manager.gameObject.SetActive(true);

            // السلام عليكم: alef alone, lam initial, seen medial, lam-alef final, meem alone; ain initial,
            // lam, yeh, kaf medial, meem final; then the whole read from the left.
            Assert.Equal("\uFEE2\uFEDC\uFEF4\uFEE0\uFECB \uFEE1\uFEFC\uFEB4\uFEDF\uFE8D", LanguageManager.instance.FixArabicText("السلام عليكم"));
            // تجربة 12 Lab: the Latin run keeps its order; beh starts again after reh, which joins only before.
            Assert.Equal("12 Lab \uFE94\uFE91\uFEAE\uFEA0\uFE97", LanguageManager.instance.FixArabicText("تجربة 12 Lab"));
            Assert.Equal("Start the experiment", LanguageManager.instance.FixArabicText("Start the experiment"));
        }
    }
}
