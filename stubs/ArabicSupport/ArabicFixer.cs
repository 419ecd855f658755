// Stand-in for the "Arabic Support" Unity asset (ArabicSupport.ArabicFixer and its renamed copy ArabicSupport1):
// a small working replacement, not the asset. It shapes Arabic for a renderer that neither joins letters nor
// orders right-to-left text: each letter becomes its isolated, initial, medial or final presentation form
// (Unicode Arabic Presentation Forms-B), lam + alef become one ligature, and each line is reversed for
// left-to-right display while runs of Latin letters and digits keep their own order.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // How many presentation forms each letter from U+0621 (hamza) to U+064A (yeh) has, in Unicode order:
        // 1 = hamza (never joins), 2 = isolated and final (joins only the letter before), 4 = isolated, final,
        // initial, medial. 0 = no letter at that code. The forms follow one another from U+FE80.
        const string FormCounts = "12222424244444222244444444" + "00000" + "0" + "4444444224";
        const char Tatweel = '\u0640';
        static readonly Dictionary<char, int> isolated = new Dictionary<char, int>();

        static ArabicFixer()
        {
            int form = 0xFE80;
            for (int i = 0; i < FormCounts.Length; i++)
            {
                int count = FormCounts[i] - '0';
                if (count > 0)
                {
                    isolated[(char)(0x0621 + i)] = form;
                    form += count;
                }
            }
        }

        public static string Fix(string str)
        {
            return Fix(str, true, false);
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
            }
            return string.Join("\n", lines);
        }

        static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
        {
            bool hasArabic = false;
            foreach (char c in line)
            {
                hasArabic |= IsRtl(c);
            }
            if (!hasArabic)
            {
                return line;
            }
            List<string> clusters = Shape(line, showTashkeel, useHinduNumbers);

            // Reverse for left-to-right display; a run from one Latin letter or digit to the next keeps its order.
            var result = new StringBuilder();
            int end = clusters.Count - 1;
            while (end >= 0)
            {
                if (IsLtr(clusters[end][0]))
                {
                    int start = end;
                    for (int k = end - 1; k >= 0 && !IsRtl(clusters[k][0]); k--)
                    {
                        if (IsLtr(clusters[k][0]))
                        {
                            start = k;
                        }
                    }
                    for (int k = start; k <= end; k++)
                    {
                        result.Append(clusters[k]);
                    }
                    end = start - 1;
                }
                else
                {
                    result.Append(Mirror(clusters[end]));
                    end--;
                }
            }
            return result.ToString();
        }

        // Presentation forms in logical order; each entry is one base character followed by its marks.
        static List<string> Shape(string line, bool showTashkeel, bool useHinduNumbers)
        {
            var letters = new List<char>();
            var marks = new List<string>();
            foreach (char c in line)
            {
                if (IsMark(c) && letters.Count > 0)
                {
                    if (showTashkeel)
                    {
                        marks[marks.Count - 1] += c;
                    }
                    continue;
                }
                letters.Add(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
                marks.Add("");
            }

            var clusters = new List<string>();
            for (int i = 0; i < letters.Count; i++)
            {
                char c = letters[i];
                bool joinsBefore = i > 0 && JoinsNext(letters[i - 1]) && Joins(c);
                if (c == '\u0644' && i + 1 < letters.Count && LamAlef(letters[i + 1]) != 0)
                {
                    clusters.Add((char)(LamAlef(letters[i + 1]) + (joinsBefore ? 1 : 0)) + marks[i] + marks[i + 1]);
                    i++;
                    continue;
                }
                int form;
                if (!isolated.TryGetValue(c, out form))
                {
                    clusters.Add(c + marks[i]);
                    continue;
                }
                bool joinsAfter = JoinsNext(c) && i + 1 < letters.Count && Joins(letters[i + 1]);
                if (joinsBefore && joinsAfter)
                {
                    form += 3;
                }
                else if (joinsAfter)
                {
                    form += 2;
                }
                else if (joinsBefore)
                {
                    form += 1;
                }
                clusters.Add((char)form + marks[i]);
            }
            return clusters;
        }

        static int LamAlef(char alef)
        {
            switch (alef)
            {
                case '\u0622': return 0xFEF5;
                case '\u0623': return 0xFEF7;
                case '\u0625': return 0xFEF9;
                case '\u0627': return 0xFEFB;
            }
            return 0;
        }

        static bool Joins(char c)
        {
            return c == Tatweel || (isolated.ContainsKey(c) && c != '\u0621');
        }

        static bool JoinsNext(char c)
        {
            return c == Tatweel || (isolated.ContainsKey(c) && FormCounts[c - 0x0621] == '4');
        }

        static bool IsMark(char c)
        {
            return (c >= '\u064B' && c <= '\u0652') || c == '\u0670';
        }

        static bool IsRtl(char c)
        {
            return (c >= '\u0600' && c <= '\u06FF' && !(c >= '\u0660' && c <= '\u0669')) || (c >= '\uFB50' && c <= '\uFEFC');
        }

        static bool IsLtr(char c)
        {
            return char.IsLetterOrDigit(c) && !IsRtl(c);
        }

        static string Mirror(string cluster)
        {
            switch (cluster)
            {
                case "(": return ")";
                case ")": return "(";
                case "[": return "]";
                case "]": return "[";
                case "{": return "}";
                case "}": return "{";
                case "<": return ">";
                case ">": return "<";
            }
            return cluster;
        }
    }
}

namespace ArabicSupport1
{
    // The project ships a renamed copy of the same asset.
    public static class ArabicFixer
    {
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            return ArabicSupport.ArabicFixer.Fix(str, showTashkeel, useHinduNumbers);
        }
    }
}
