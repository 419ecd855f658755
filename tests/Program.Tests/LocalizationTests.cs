/*
 * Checks the translation sheet round trip and the in-lab language switch. ImportCsv writes CSV
 * text to a temp file, loads it into a TextAsset on a SaveToDatabase component and runs its save
 * command to fill a fresh LanguageDatabase. The first test exports that database through
 * ExportFromDataBase, checks the exported lines, and imports them again. The second test builds a
 * lab, adds an Arabic meaning for its title, then switches the LanguagePanel dropdown to Arabic
 * and back. It checks the label text, the panels shown and the stored experiment language.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoLocalization;
using ExcelDataBase;
using LanguageTranslator;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class LocalizationTests : LabScene
    {
        /// <summary>
        /// The header and each row end with a trailing comma; row 1 is DoneText, whose two meanings
        /// the round-trip test reads back.
        /// </summary>
        const string Csv = "Key,Arabic,English,\nStartEpxText,ابدأ التجربة,Start the experiment,\nDoneText,أحسنت,Well done,\n";

        // The sheet as the translator saves it, read into a database through the component's menu command.
        static LanguageDatabase ImportCsv(string csv = Csv)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, csv);
            SaveToDatabase import = Make<SaveToDatabase>("SaveToDatabase");
            import.textAssetData = new TextAsset(File.ReadAllText(file));
            import.languageDatabase = ScriptableObject.CreateInstance<LanguageDatabase>();
            import.languages = new List<Word>();
            import.gameObject.SetActive(true);
            // Deleting the temp file before the save is harmless, because the TextAsset already
            // holds the text read from it.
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
            // The export is written under Application.dataPath, so that folder has to exist before
            // WriteToDataBase runs.
            Directory.CreateDirectory(Application.dataPath);

            export.WriteToDataBase();

            string[] lines = File.ReadAllLines(Path.Combine(Application.dataPath, "translations-export.csv"));
            // Only the header keeps its trailing comma; each data row is expected without one.
            Assert.Equal(new[] { "Key,Arabic,English,", "StartEpxText,ابدأ التجربة,Start the experiment", "DoneText,أحسنت,Well done" }, lines);

            // The exported sheet read back keeps both languages of each word.
            LanguageDatabase again = ImportCsv(string.Join("\n", lines) + "\n");
            Assert.Equal(new[] { "أحسنت", "Well done" }, again.database[1].wordTranslation.Select(w => w.meaning));
        }

        [Fact]
        public void ChoosingArabicOnTheLanguagePanelShowsTheLabelsShapedAndEnglishBringsThemBack()
        {
            Lab(new[] { Step("Welcome to the lab", auto: true), Step("The end") }, "Title", "Chemistry lab");
            // Adds an Arabic meaning to the first word in the manager's database, which is what
            // the title label is expected to show after the switch to Arabic.
            Get<LanguageDatabase>(LanguageManagerUI.instance, "languageDatabase").database[0].wordTranslation
                .Add(new WordTranslation { country = Languages.Arabic, meaning = "مختبر" });
            UIReferncePanels ui = UIReferncePanels.instance;
            UIObjectElemnet[] arabicPanels = panels.Select(p => new UIObjectElemnet { obj = new GameObject("Arabic" + p.name) }).ToArray();
            // The Arabic panels start hidden, so the later assertions show the switch turning them
            // on.
            foreach (UIObjectElemnet p in arabicPanels) p.obj.SetActive(false);
            ui.languageUIElemnets[0] = new LanguageUIElemnets { uIObjectElemnets = arabicPanels };
            ui.saftyToolTexts = new GameObject("SafetyToolTexts");
            SelectPlayTypePanel select = Make<SelectPlayTypePanel>("SelectPlayType");
            Set(select, "withInstructionButton", Make<Button>("With"));
            Set(select, "withoutInstructionButton", Make<Button>("Without"));
            ui.selectTypePanel = select.gameObject;
            TextMeshProUGUI title = Make<TextMeshProUGUI>("Title");
            title.gameObject.AddComponent<ArabicFixerTMPRO>();
            title.gameObject.AddComponent<TextTranslatorTmpro>();
            LanguagePanel panel = Make<LanguagePanel>("LanguagePanel");
            panel.languageList = Make<TMP_Dropdown>("Languages", panel.transform);
            panel.languageList.AddOptions(new List<string> { "العربية", "English" });
            // Option 0 is Arabic and option 1 English; starting on 1 matches the English title
            // asserted after the first frame.
            panel.languageList.value = 1;
            panel.nextButton = Make<Button>("Next", panel.transform);
            foreach (Component c in new Component[] { title, panel, panel.languageList, panel.nextButton }) c.gameObject.SetActive(true);
            Host.Frame();
            Assert.Equal("Chemistry lab", title.text);

            // Chooses Arabic and confirms with Next. The asserts then expect shaped title text,
            // the Arabic panel shown and the English one hidden, right-aligned instruction text,
            // this panel closed and the play-type selector open.
            Host.Choose(panel.languageList, 0);
            Host.Click(panel.nextButton);
            // meem, khah, teh, beh joined, reh at the end, read from the left
            Assert.Equal("\uFEAE\uFE92\uFE98\uFEA8\uFEE3", title.text);
            Assert.True(arabicPanels[0].obj.activeSelf);
            Assert.False(panels[0].activeSelf);
            Assert.Equal(TextAlignmentOptions.TopRight, Get<TextMeshProUGUI>(ListInstructionsManager.instance, "arTextTMP").alignment);
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(select.gameObject.activeSelf);

            // The panel closed itself, so it is reopened before choosing English, which must
            // restore the title and the English panels and record English as the experiment
            // language.
            panel.gameObject.SetActive(true);
            Host.Choose(panel.languageList, 1);
            Host.Click(panel.nextButton);
            Assert.Equal("Chemistry lab", title.text);
            Assert.True(panels[0].activeSelf);
            Assert.Equal("English", ExpirmentDataManager.instance.LanguageExp);
            Assert.Empty(Host.Exceptions);
        }
    }
}
