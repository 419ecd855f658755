/*
 * Exports the LanguageDatabase as comma-separated text under the project's data folder, run from
 * the component's context menu. It writes the fileHeader entries on one line, then one row per
 * word: the word followed by its meanings in stored order. Nothing is written when the database is
 * empty.
 */
using LanguageTranslator;
using System.IO;
using System.Text;
using UnityEngine;

namespace ExcelDataBase
{
    public class ExportFromDataBase : MonoBehaviour
    {
        // put all csv inside Assets folder.
        public string path = "";
        public LanguageDatabase languageDatabase;
        // create head in aplication.
        public string[] fileHeader;
        [ContextMenu("Save to excel")]
        public void WriteToDataBase()
        {
            if (languageDatabase.database.Count > 0)
            {
                // The serialized path is relative to Application.dataPath.
                string path = Application.dataPath + "/" + this.path;
                TextWriter tw = new StreamWriter(path, false, Encoding.UTF8);

                // Entries lacking a comma get one appended, and the array element itself is
                // updated; ["Word", "French"] writes the line Word,French, .
                for (int i = 0; i < fileHeader.Length; i++)
                {
                    if (!fileHeader[i].Contains(","))
                    {
                        fileHeader[i] = fileHeader[i] + ",";
                    }
                    tw.Write(fileHeader[i]);
                }
                tw.WriteLine("");
                tw.Close();

                // Reopened in append mode so the rows follow the header line.
                tw = new StreamWriter(path, true);
                // The first word's translation count sets the column count for every row, so each
                // word needs at least that many translations; cat with chat and gato becomes
                // cat,chat,gato.
                int meaningCount = languageDatabase.database[0].wordTranslation.Count;
                for (int i = 0; i < languageDatabase.database.Count; i++)
                {
                    string lineDatas = "";
                    lineDatas += languageDatabase.database[i].word + ",";
                    for (int j = 0; j < meaningCount; j++)
                    {
                        lineDatas += languageDatabase.database[i].wordTranslation[j].meaning;
                        if (j < meaningCount - 1)
                            lineDatas += ",";
                    }
                    tw.WriteLine(lineDatas);
                }

                tw.Close();
            }
        }
    }
}
