/*
 * Looks up words in three line-based dictionaries held in shared SplashScreen collections: Dic1
 * and Dic2 hold "headword,meaning" lines, and DicEnEn holds a plain-text dictionary whose
 * headwords are whole uppercase lines. The constructor fills these collections from files on first
 * use, and every lookup then scans them from the start, reusing the TempDB scratch slot for each
 * split line. Dictionary and DictionaryTR look up meanings by headword. StemSearch and StemMeaning
 * build on them by stripping English suffixes until a root is found, and they combine both
 * dictionaries' results with MergeMeanings. IddiaAnaliz, PartOfSpeechs and GameData work the other
 * way, finding headwords by meaning. TranslateText copies a block of DicEnEn into myLines and then
 * calls NewSearch to filter it, so NewSearch depends on that buffer being filled first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace English_Course
{
    public partial class Translate
    {
        private string localFilename;
        /// <summary>
        /// Single-slot scratch array: each lookup stores the current line's comma-split fields in
        /// TempDB[0], so [0] is the headword and [1] is the meaning text up to the next comma. Any
        /// call overwrites it, including the nested Dictionary and DictionaryTR calls made from
        /// GameData and the stem searches.
        /// </summary>
        private string[][] TempDB;
        private string[] reallines;
        /// <summary>
        /// Fixed 200-slot buffer that TranslateText fills from DicEnEn and NewSearch reads up to
        /// the first null slot.
        /// </summary>
        private string[] myLines;
        /// <summary>
        /// Path pieces rebuilt by each loader; EnEnDic overwrites documentsPath and localPathDic1
        /// with its own folder and file, so they hold whichever loader ran last.
        /// </summary>
        private string documentsPath;
        private string localPathDic1;
        private string localPathDic2;

        /// <summary>
        /// Loading is skipped when the shared collections already hold lines, so in practice only
        /// the first instance reads the files. The guard tests Dic1 alone, and Dic2 is filled in
        /// the same call. DicEnEn is read only when loadEnEn is true.
        /// </summary>
        public Translate(bool loadEnEn)
        {
            TempDB = new string[1][];
            myLines = new string[200];
            if (SplashScreen.Dic1.Count == 0)
            {
                DictionaryLoad();
            }
            if (loadEnEn && SplashScreen.DicEnEn.Count == 0)
            {
                EnEnDic();
            }
        }

        public void DictionaryLoad()
        {
            // Both files live in a DictionaryTR folder under the Personal special folder and are
            // read as UTF-8, one collection entry per line, with no parsing. No File.Exists check
            // is made here, so a missing file makes the StreamReader constructor throw.
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            documentsPath += "/DictionaryTR";
            localFilename = "Dictionary.txt";
            localPathDic1 = Path.Combine(documentsPath, localFilename);
            using (StreamReader reader = new StreamReader(localPathDic1, Encoding.UTF8))
            {
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    SplashScreen.Dic1.Add(line);
                }
            }

            localFilename = "DictionaryTR.txt";
            localPathDic2 = Path.Combine(documentsPath, localFilename);
            using (StreamReader reader = new StreamReader(localPathDic2, Encoding.UTF8))
            {
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    SplashScreen.Dic2.Add(line);
                }
            }
        }

        public void EnEnDic()
        {
            // Reads from ApplicationData rather than Personal. When the file is absent, DicEnEn is
            // simply left empty, and TranslateText then copies nothing.
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            documentsPath += "/DictionaryEnEn";
            localFilename = "DictionaryEnEn.txt";
            localPathDic1 = Path.Combine(documentsPath, localFilename);
            if (File.Exists(localPathDic1))
            {
                using (StreamReader reader = new StreamReader(localPathDic1, Encoding.UTF8))
                {
                    String line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        SplashScreen.DicEnEn.Add(line);
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive lookup in Dic1 that returns the meaning field of the first matching
        /// line, followed by the meanings of any directly following lines with the same headword,
        /// joined by "، ". For example, the lines "run,a", "run,b", "sun,c" and the word "Run" give
        /// "a، b". An empty word or a missing headword returns "".
        /// </summary>
        public string Dictionary(string word)
        {
            string str = "";
            string name = "";
            int next = 0;

            if (word != string.Empty)
            {
                for (int b = 0; b < SplashScreen.Dic1.Count; b++)
                {
                    TempDB[0] = SplashScreen.Dic1.ElementAt(b).Split(',');
                    // next stays one ahead of b, so after a break it indexes the line just after
                    // the match; with no match it ends equal to Count.
                    next++;
                    if (word.ToLower() == TempDB[0][0].ToLower())
                    {
                        str = TempDB[0][1];
                        break;
                    }
                }

                // ElementAtOrDefault yields null past the end, and the "," fallback splits into
                // two empty fields, so the while test fails instead of throwing.
                TempDB[0] = (SplashScreen.Dic1.ElementAtOrDefault(next) ?? ",").Split(',');
                // Collects only entries adjacent to the first match; an entry for the same
                // headword that appears later, after other lines, is not seen.
                while (word.ToLower() == TempDB[0][0].ToLower())
                {
                    str = str + "، " + TempDB[0][1];
                    next++;
                    // The catch ends the run when the matching entries reach the last line and
                    // ElementAt steps past the end.
                    try
                    {
                        TempDB[0] = SplashScreen.Dic1.ElementAt(next).Split(',');
                    }
                    catch
                    {
                        break;
                    }
                }
            }

            name += str;
            return name;
        }

        /// <summary>
        /// Case-insensitive lookup in Dic2 that returns only the first matching line's meaning
        /// field, or "" when the word is empty or absent; unlike Dictionary, it does not gather
        /// further entries for the same headword.
        /// </summary>
        public string DictionaryTR(string word)
        {
            string str = "";
            string name = "";

            if (word != string.Empty)
            {
                for (int b = 0; b < SplashScreen.Dic2.Count; b++)
                {
                    TempDB[0] = SplashScreen.Dic2.ElementAt(b).Split(',');
                    if (word.ToLower() == TempDB[0][0].ToLower())
                    {
                        str = TempDB[0][1];
                        break;
                    }
                }
            }

            name += str;
            return name;
        }

        /// <summary>
        /// Reverse lookup in Dic1: it collects every headword whose whole meaning field equals
        /// metin exactly, case included, and joins them with ", ". A bold copy of metin goes in
        /// front of the list, with no separator between them. For example, the lines "a,x" and
        /// "b,x" with metin "x" give "&lt;b&gt;x&lt;/b&gt;a, b". With no match the result is "".
        /// </summary>
        public string IddiaAnaliz(string metin)
        {
            string temp = "";
            string result = "";
            int count = 0;

            if (metin != string.Empty)
            {
                for (int zy = 0; zy < SplashScreen.Dic1.Count; zy++)
                {
                    TempDB[0] = SplashScreen.Dic1.ElementAt(zy).Split(',');
                    if (metin == TempDB[0][1])
                    {
                        if (count > 0)
                        {
                            temp = temp + ", ";
                        }
                        temp = temp + TempDB[0][0];
                        count++;
                    }
                }
            }

            if (temp != string.Empty)
            {
                result = "<b>" + metin + "</b>";
            }

            result += temp;
            return result;
        }

        /// <summary>
        /// Reverse lookup in Dic2: it splits each meaning field into parts and collects the
        /// headword whenever a part equals word exactly. A headword is added once per matching
        /// part, so it can repeat. The output format is the same as IddiaAnaliz.
        /// </summary>
        public string PartOfSpeechs(string word)
        {
            string temp = "";
            string result = "";
            int count = 0;
            // String.Split picks the first listed separator that matches at a position, so "، " is
            // listed before "،" to consume the trailing space with the comma.
            string[] split = { "<br/>", ";", "، ", "،" };

            if (word != string.Empty)
            {
                for (int z = 0; z < SplashScreen.Dic2.Count; z++)
                {
                    TempDB[0] = SplashScreen.Dic2.ElementAt(z).Split(',');
                    string[] split2 = TempDB[0][1].Split(split, StringSplitOptions.None);

                    for (int y = 0; y < split2.Length; y++)
                    {
                        if (word == split2[y])
                        {
                            if (count > 0)
                            {
                                temp = temp + ", ";
                            }
                            temp = temp + TempDB[0][0];
                            count++;
                        }
                    }
                }
            }

            if (temp != string.Empty)
            {
                result = "<b>" + word + "</b>";
            }

            result += temp;
            return result;
        }

        /// <summary>
        /// Gathers headwords that have word as a meaning (whole field in Dic1, any part in Dic2)
        /// and looks up all their meanings in both dictionaries. It returns those meanings,
        /// deduplicated, without any piece that contains word, joined by "،". Trace: with Dic1
        /// "a,x" and Dic2 "b,x;y" and word "x", the headwords are a and b and data is "x;;;x;y;".
        /// The pieces are x, "", "", x, y, "", which deduplicate to x, "", y. Dropping x leaves ""
        /// and y, so the result is "،y".
        /// </summary>
        public string GameData(string word)
        {
            string temp = "";
            string temp2 = "";
            string temp3 = "";
            int count = 0;
            int count2 = 0;

            if (word != string.Empty)
            {
                for (int k = 0; k < SplashScreen.Dic1.Count; k++)
                {
                    TempDB[0] = SplashScreen.Dic1.ElementAt(k).Split(',');
                    if (word == TempDB[0][1])
                    {
                        if (count > 0)
                        {
                            temp += "/";
                        }
                        temp += TempDB[0][0];
                        count++;
                    }
                }
            }

            string[] split = { "<br/>", ";", "، ", "،" };

            if (word != string.Empty)
            {
                for (int k = 0; k < SplashScreen.Dic2.Count; k++)
                {
                    TempDB[0] = SplashScreen.Dic2.ElementAt(k).Split(',');
                    string[] meanings = TempDB[0][1].Split(split, StringSplitOptions.None);

                    for (int y = 0; y < meanings.Length; y++)
                    {
                        if (word == meanings[y])
                        {
                            if (count2 > 0)
                            {
                                temp3 += "/";
                            }
                            temp3 += TempDB[0][0];
                            count2++;
                        }
                    }
                }
            }

            // When either list is empty, temp2 gains a leading or trailing "/", which becomes an
            // empty headword below; Dictionary and DictionaryTR return "" for it.
            temp2 = temp.ToLower() + "/" + temp3.ToLower();

            // Distinct drops repeats left after lowercasing, e.g. "a/b/a" gives a and b; the Join
            // and Split on ',' return the same items as an array.
            string[] split2 = string.Join(",", temp2.Split('/').Distinct()).Split(',');

            string data = "";
            for (int k = 0; k < split2.Length; k++)
            {
                data += Dictionary(split2[k]);
                // Each headword adds "meaning;meaning2;", so the pieces from both dictionaries
                // split apart below even when one lookup is empty.
                data = data + ";" + DictionaryTR(split2[k]) + ";";
            }

            string[] split3 = { "<br/>", " - ", ";", "، ", ",", "،" };
            string[] items = data.Split(split3, StringSplitOptions.None);

            for (int k = 0; k < items.Length; k++)
            {
                // Removes at most one space from each end, enough for the "، " and " - " spacing
                // left by the split.
                items[k] = TrimSpaces(items[k]);
            }

            List<string> list = new List<string>(items.Distinct().ToArray());
            // Removes every piece containing word as a substring, not only exact copies; with word
            // "go", the piece "go out" is dropped too. An empty piece stays unless word itself is
            // empty.
            list.RemoveAll(item => item.Contains(word));

            return string.Join("،", list.ToArray());
        }

        /// <summary>
        /// Finds the DicEnEn line equal to the uppercased input and copies it and the lines after
        /// it into myLines. NewSearch then filters that buffer and returns its result.
        /// </summary>
        public string TranslateText(string a)
        {
            bool found = false;
            int count = 0;

            for (int h = 0; h < SplashScreen.DicEnEn.Count; h++)
            {
                // Once a line matches, found stays true, so every following line is copied as
                // well, past later headwords, until 199 lines are stored or the collection ends;
                // NewSearch trims the block at the next headword.
                if (a.ToUpper() == SplashScreen.DicEnEn.ElementAt(h))
                {
                    found = true;
                }

                if (found)
                {
                    myLines[count] = SplashScreen.DicEnEn.ElementAt(h);
                    count++;
                }

                // count stops at 199, so index 199 is never written and stays null, which ends
                // NewSearch's loop even when the buffer is full.
                if (count == 199)
                {
                    break;
                }
            }

            return NewSearch(a);
        }

        /// <summary>
        /// Walks myLines, tracking the current headword in key, and returns the lines of word's
        /// entry joined with "\n". For example, the lines "RUN", "1. To move", "Defn: go fast" and
        /// "RUNE" give "RUN\n1. To move\nDefn: go fast\n". The scan stops at RUNE.
        /// </summary>
        public string NewSearch(string word)
        {
            string result = "";
            string key = "";

            for (int i = 0; i < myLines.Length && myLines[i] != null; i++)
            {
                string line = myLines[i];
                // A headword line is non-empty, unchanged by ToUpper, and contains a letter. The
                // letter test keeps numbering lines such as "2." from counting as headwords, and
                // mixed-case lines such as "Defn:" fail the uppercase test.
                if (line != string.Empty && line == line.ToUpper() && line.Any(char.IsLetter))
                {
                    // A new headword after word's entry ends the search, but a repeat of the same
                    // headword line does not.
                    if (key == word.ToUpper() && line != key)
                    {
                        break;
                    }
                    key = line;
                }

                if (key == word.ToUpper() && IsSpecialEntry(line, key, word))
                {
                    result += line + "\n";
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true if the line starts with a digit, starts with "Defn:" or "Syn.", equals the
        /// uppercased word, or if key equals the uppercased word. The | operator evaluates every
        /// flag without short-circuiting.
        /// </summary>
        private bool IsSpecialEntry(string line, string key, string word)
        {
            bool startsWithDigit = false;
            bool hasLongPrefix = false;
            bool isWord = false;
            bool hasShortPrefix = false;
            bool isKey = false;

            // For an empty line, Substring(0, 1) throws before any flag is set, so the catch
            // leaves every flag false and the line is excluded.
            try
            {
                startsWithDigit = line.Substring(0, 1).All(char.IsDigit);

                if (line.Length >= 5 && line.Substring(0, 5) == "Defn:")
                {
                    hasLongPrefix = true;
                }

                if (line == word.ToUpper())
                {
                    isWord = true;
                }

                if (line.Length >= 4 && line.Substring(0, 4) == "Syn.")
                {
                    hasShortPrefix = true;
                }

                if (key == word.ToUpper())
                {
                    isKey = true;
                }
            }
            catch
            {
            }

            return startsWithDigit | hasLongPrefix | isWord | hasShortPrefix | isKey;
        }

        /// <summary>
        /// Tries word as given, then suffix rules in a fixed order, and returns the first candidate
        /// found in either dictionary. When both dictionaries match, MergeMeanings combines them.
        /// Results found through a stripped form are labelled "Root: &lt;root&gt;" plus a newline.
        /// Each rule's Length check keeps RemoveLast from cutting past the start of the word.
        /// </summary>
        public string StemSearch(string word)
        {
            string b = Dictionary(word);
            string e = DictionaryTR(word);
            if (b != "" && e != "") return "" + MergeMeanings(b, e);
            if (b != "") return "" + b;
            if (e != "") return "" + e;

            // "studying" drops three letters to "study" and then tries "stude".
            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ying")
            {
                b = Dictionary(RemoveLast(word, 3));
                e = DictionaryTR(RemoveLast(word, 3));
                if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "\n" + MergeMeanings(b, e);
                if (b != "") return "Root: " + RemoveLast(word, 3) + "\n" + b;
                if (e != "") return "Root: " + RemoveLast(word, 3) + "\n" + e;

                b = Dictionary(RemoveLast(word, 3) + "e");
                e = DictionaryTR(RemoveLast(word, 3) + "e");
                if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + MergeMeanings(b, e);
                if (b != "") return "Root: " + RemoveLast(word, 3) + "e\n" + b;
                if (e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + e;
            }

            // "carries" becomes "carr" plus "y", which is "carry".
            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ries")
            {
                b = Dictionary(RemoveLast(word, 3) + "y");
                e = DictionaryTR(RemoveLast(word, 3) + "y");
                if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "y\n" + MergeMeanings(b, e);
                if (b != "") return "Root: " + RemoveLast(word, 3) + "y\n" + b;
                if (e != "") return "Root: " + RemoveLast(word, 3) + "y\n" + e;
            }

            // A doubled final consonant before "ing" is dropped along with it: "running" loses
            // four letters and becomes "run".
            if (word.Length >= 5)
            {
                string ending5 = word.Substring(word.Length - 5);
                if (ending5 == "nning" || ending5 == "tting" || ending5 == "pping" || ending5 == "mming" || ending5 == "gging")
                {
                    b = Dictionary(RemoveLast(word, 4));
                    e = DictionaryTR(RemoveLast(word, 4));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 4) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 4) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 4) + "\n" + e;
                }
            }

            if (word.Length >= 4)
            {
                string ending3 = word.Substring(word.Length - 3);

                // Tries the stem plus "e" first ("making" to "make"), then the bare stem
                // ("walking" to "walk"), then one letter shorter ("swimming" to "swim"). For a
                // four-letter word such as "sing", the last candidate is "", which both lookups
                // treat as not found.
                if (ending3 == "ing" || ending3 == "est")
                {
                    b = Dictionary(RemoveLast(word, 3) + "e");
                    e = DictionaryTR(RemoveLast(word, 3) + "e");
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "e\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + e;

                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "\n" + e;

                    b = Dictionary(RemoveLast(word, 4));
                    e = DictionaryTR(RemoveLast(word, 4));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 4) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 4) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 4) + "\n" + e;
                }

                // "happily" becomes "happ" plus "y", which is "happy". "ily" also appears in the
                // next rule but one, which is reached only if this attempt fails.
                if (ending3 == "ies" || ending3 == "ied" || ending3 == "ier" || ending3 == "ily")
                {
                    b = Dictionary(RemoveLast(word, 3) + "y");
                    e = DictionaryTR(RemoveLast(word, 3) + "y");
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "y\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "y\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "y\n" + e;
                }

                // "wolves" becomes "wol" plus "f", which is "wolf".
                if (ending3 == "ves")
                {
                    b = Dictionary(RemoveLast(word, 3) + "f");
                    e = DictionaryTR(RemoveLast(word, 3) + "f");
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "f\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "f\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "f\n" + e;
                }

                if (ending3 == "ers" || ending3 == "ily" || ending3 == "ful")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "\n" + e;

                    b = Dictionary(RemoveLast(word, 3) + "e");
                    e = DictionaryTR(RemoveLast(word, 3) + "e");
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "e\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "e\n" + e;
                }
            }

            if (word.Length >= 5)
            {
                string ending4 = word.Substring(word.Length - 4);
                // The second candidate re-adds the first letter of the four-letter ending:
                // "passed" tries "pas" and then "pas" plus "s", which is "pass".
                if (ending4 == "king" || ending4 == "ling" || ending4 == "ring" || ending4 == "wing" || ending4 == "hing"
                    || ending4 == "ting" || ending4 == "lled" || ending4 == "ssed" || ending4 == "sses" || ending4 == "ffed")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + "\n" + e;

                    b = Dictionary(RemoveLast(word, 3) + ending4.Substring(0, 1));
                    e = DictionaryTR(RemoveLast(word, 3) + ending4.Substring(0, 1));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 3) + ending4.Substring(0, 1) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 3) + ending4.Substring(0, 1) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 3) + ending4.Substring(0, 1) + "\n" + e;
                }
            }

            if (word.Length >= 4)
            {
                string ending2 = word.Substring(word.Length - 2);
                // "walked" tries "walke", then "walk"; "boxes" tries "boxe", then "box".
                if (ending2 == "es" || ending2 == "ed" || ending2 == "er" || ending2 == "ly")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 1) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 1) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 1) + "\n" + e;

                    b = Dictionary(RemoveLast(word, 2));
                    e = DictionaryTR(RemoveLast(word, 2));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 2) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 2) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 2) + "\n" + e;
                }

                // Plain plural: "cats" tries "cat".
                if (word.Substring(word.Length - 1) == "s")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return "Root: " + RemoveLast(word, 1) + "\n" + MergeMeanings(b, e);
                    if (b != "") return "Root: " + RemoveLast(word, 1) + "\n" + b;
                    if (e != "") return "Root: " + RemoveLast(word, 1) + "\n" + e;
                }
            }

            if (word.Length >= 3 && word.Substring(word.Length - 2) == "s")
            {
                b = Dictionary(RemoveLast(word, 1));
                e = DictionaryTR(RemoveLast(word, 1));
                if (b != "" && e != "") return "Root: " + RemoveLast(word, 1) + "\n" + MergeMeanings(b, e);
                if (b != "") return "Root: " + RemoveLast(word, 1) + "\n" + b;
                if (e != "") return "Root: " + RemoveLast(word, 1) + "\n" + e;
            }

            // The literal "NotFound" is returned rather than "", so callers must test for that
            // string.
            return "NotFound";
        }

        /// <summary>
        /// Same search order as StemSearch but returns only the meanings, with no "Root:" label. It
        /// lacks StemSearch's doubled-consonant and "ves" rules. Its four-letter-ending rule has no
        /// "lled", "ssed", "sses" or "ffed" cases and tries only the three-letter cut.
        /// </summary>
        public string StemMeaning(string word)
        {
            string b = Dictionary(word);
            string e = DictionaryTR(word);
            if (b != "" && e != "") return MergeMeanings(b, e);
            if (b != "") return b;
            if (e != "") return e;

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ying")
            {
                b = Dictionary(RemoveLast(word, 3));
                e = DictionaryTR(RemoveLast(word, 3));
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;

                b = Dictionary(RemoveLast(word, 3) + "e");
                e = DictionaryTR(RemoveLast(word, 3) + "e");
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ries")
            {
                b = Dictionary(RemoveLast(word, 3) + "y");
                e = DictionaryTR(RemoveLast(word, 3) + "y");
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            if (word.Length >= 4)
            {
                string ending3 = word.Substring(word.Length - 3);

                if (ending3 == "ing" || ending3 == "est")
                {
                    b = Dictionary(RemoveLast(word, 3) + "e");
                    e = DictionaryTR(RemoveLast(word, 3) + "e");
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;

                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;

                    b = Dictionary(RemoveLast(word, 4));
                    e = DictionaryTR(RemoveLast(word, 4));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }

                if (ending3 == "ies" || ending3 == "ied" || ending3 == "ier" || ending3 == "ily")
                {
                    b = Dictionary(RemoveLast(word, 3) + "y");
                    e = DictionaryTR(RemoveLast(word, 3) + "y");
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }

                if (ending3 == "ers" || ending3 == "ily" || ending3 == "ful")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;

                    b = Dictionary(RemoveLast(word, 3) + "e");
                    e = DictionaryTR(RemoveLast(word, 3) + "e");
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }
            }

            if (word.Length >= 5)
            {
                string ending4 = word.Substring(word.Length - 4);
                if (ending4 == "king" || ending4 == "ling" || ending4 == "ring" || ending4 == "wing" || ending4 == "hing" || ending4 == "ting")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }
            }

            if (word.Length >= 4)
            {
                string ending2 = word.Substring(word.Length - 2);
                if (ending2 == "es" || ending2 == "ed" || ending2 == "er" || ending2 == "ly")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;

                    b = Dictionary(RemoveLast(word, 2));
                    e = DictionaryTR(RemoveLast(word, 2));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }

                if (word.Substring(word.Length - 1) == "s")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }
            }

            if (word.Length >= 3 && word.Substring(word.Length - 2) == "s")
            {
                b = Dictionary(RemoveLast(word, 1));
                e = DictionaryTR(RemoveLast(word, 1));
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            return "NotFound";
        }

        /// <summary>
        /// Returns second unchanged, followed by each item of first that is not among second's
        /// items, each prefixed by "، ". Both inputs are split on the listed separators. For
        /// example, first "a، b" and second "b;c" give "b;c، a".
        /// </summary>
        public string MergeMeanings(string first, string second)
        {
            string[] split = { "، ", "<br/>", "،", ",", ";" };
            string added = "";
            bool isNew = false;

            string[] firstItems = first.Split(split, StringSplitOptions.RemoveEmptyEntries);
            string[] secondItems = second.Split(split, StringSplitOptions.RemoveEmptyEntries);

            // Only second's items have surrounding spaces trimmed; first's items are compared as
            // split. RemoveEmptyEntries ensures that each item has at least one character for the
            // Substring checks.
            for (int s = 0; s < secondItems.Length; s++)
            {
                if (secondItems[s].Substring(0, 1) == " ")
                {
                    secondItems[s] = secondItems[s].TrimStart(' ');
                }

                if (secondItems[s].Substring(secondItems[s].Length - 1, 1) == " ")
                {
                    secondItems[s] = secondItems[s].TrimEnd(' ');
                }
            }

            for (int t = 0; t < firstItems.Length; t++)
            {
                isNew = false;

                // isNew turns true only after a mismatch, so when second splits into no items,
                // nothing from first is added.
                for (int v = 0; v < secondItems.Length; v++)
                {
                    if (firstItems[t] == secondItems[v])
                    {
                        isNew = false;
                        break;
                    }

                    isNew = true;
                }

                if (isNew)
                {
                    added = added + "، " + firstItems[t];
                }
            }

            return second + added;
        }

        /// <summary>
        /// Drops the last count characters, so "walked" with 2 gives "walk", and count equal to the
        /// length gives "". Null or empty input returns "". Callers' Length checks keep count
        /// within the length.
        /// </summary>
        public string RemoveLast(string a, int count)
        {
            int index = 0;

            if (string.IsNullOrEmpty(a))
            {
                return string.Empty;
            }

            index = a.Length - count;
            return a.Remove(index);
        }

        /// <summary>
        /// Removes at most one space from the end and then one from the start, so " ab  " becomes "
        /// ab " and then "ab ".
        /// </summary>
        public string TrimSpaces(string a)
        {
            if (string.IsNullOrEmpty(a))
            {
                return string.Empty;
            }

            if (a.Substring(a.Length - 1, 1) == " ")
            {
                a = a.Substring(0, a.Length - 1);
            }

            // The Length check is needed because a single " " becomes "" after the trailing space
            // is removed.
            if (a.Length > 0 && a.Substring(0, 1) == " ")
            {
                a = a.Substring(1, a.Length - 1);
            }

            return a;
        }
    }
}
