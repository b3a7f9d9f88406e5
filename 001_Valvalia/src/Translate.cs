using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace English_Course
{
    partial class Translate
    {
        private string localFilename;
        private string[][] TempDB;
        private string[] reallines;
        private string[] myLines;
        private string documentsPath;
        private string localPathDic1;
        private string localPathDic2;

        public void DictionaryLoad()
        {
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
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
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

        public string Dictionary(string word)
        {
            string str = "";
            string name = "";
            int next = 0;

            if (word != string.Empty)
            {
                for (int b = 0; b < SplashScreen.Dic1.Count - 1; b++)
                {
                    TempDB[0] = SplashScreen.Dic1.ElementAt(b).Split(',');
                    next++;
                    if (word.ToLower() == TempDB[0][0].ToLower())
                    {
                        str = TempDB[0][1];
                        break;
                    }
                }

                TempDB[0] = SplashScreen.Dic1.ElementAt(next).Split(',');
                while (word.ToLower() == TempDB[0][0].ToLower())
                {
                    str = str + "MEANING_SEPARATOR" + TempDB[0][1];
                    next++;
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

        public string DictionaryTR(string word)
        {
            string str = "";
            string name = "";

            if (word != string.Empty)
            {
                for (int b = 0; b < SplashScreen.Dic2.Count - 1; b++)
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

        public string PartOfSpeechs(string word)
        {
            string temp = "";
            string result = "";
            int count = 0;
            string[] split = { "<br/>", ";", "SPLIT_SEPARATOR_1", "LIST_SEPARATOR" };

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

            string[] split = { "<br/>", ";", "SPLIT_SEPARATOR_1", "LIST_SEPARATOR" };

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

            temp2 = temp.ToLower() + "/" + temp3.ToLower();

            string[] split2 = string.Join(",", temp2.Split('/').Distinct()).Split('&');

            string data = "";
            for (int k = 0; k < split2.Length; k++)
            {
                data += Dictionary(split2[k]);
                data = data + ";" + DictionaryTR(split2[k]) + ";";
            }

            string[] split3 = { "SPLIT_SEPARATOR_2", "SPLIT_SEPARATOR_3", ";", "MEANING_SEPARATOR", "SPLIT_SEPARATOR_4", "LIST_SEPARATOR" };
            string[] items = data.Split(split3, StringSplitOptions.None);

            for (int k = 0; k < items.Length; k++)
            {
                items[k] = TrimSpaces(items[k]);
            }

            List<string> list = new List<string>(items.Distinct().ToArray());
            list.RemoveAll(item => item.Contains(word));

            return string.Join("LIST_SEPARATOR", list.ToArray());
        }

        public string TranslateText(string a)
        {
            bool found = false;
            int count = 0;

            for (int h = 0; h < SplashScreen.DicEnEn.Count; h++)
            {
                if (a.ToUpper() == SplashScreen.DicEnEn.ElementAt(h))
                {
                    found = true;
                }

                if (found)
                {
                    myLines[count] = SplashScreen.DicEnEn.ElementAt(h);
                    count++;
                }

                if (count == 199)
                {
                    break;
                }
            }

            return NewSearch(a);
        }

        private bool IsSpecialEntry(string line, string key, string word)
        {
            bool startsWithDigit = false;
            bool hasLongPrefix = false;
            bool isWord = false;
            bool hasShortPrefix = false;
            bool isKey = false;

            try
            {
                startsWithDigit = line.Substring(0, 1).All(char.IsDigit);

                if (line.Length >= 5 && line.Substring(0, 5) == "PREFIX5")
                {
                    hasLongPrefix = true;
                }

                if (line == word.ToUpper())
                {
                    isWord = true;
                }

                if (line.Length >= 4 && line.Substring(0, 4) == "PREFIX4")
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

        public string StemSearch(string word)
        {
            string b = Dictionary(word);
            string e = DictionaryTR(word);
            if (b != "" && e != "") return "FOUND_PREFIX" + MergeMeanings(b, e);
            if (b != "") return "FOUND_PREFIX" + b;
            if (e != "") return "FOUND_PREFIX" + e;

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ENDING4_A")
            {
                b = Dictionary(RemoveLast(word, 3));
                e = DictionaryTR(RemoveLast(word, 3));
                if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + b;
                if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + e;

                b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
                if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + MergeMeanings(b, e);
                if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + b;
                if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + e;
            }

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ENDING4_B")
            {
                b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_1");
                e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_1");
                if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + MergeMeanings(b, e);
                if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + b;
                if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + e;
            }

            if (word.Length >= 5)
            {
                string ending5 = word.Substring(word.Length - 5);
                if (ending5 == "ENDING5_1" || ending5 == "ENDING5_2" || ending5 == "ENDING5_3" || ending5 == "ENDING5_4" || ending5 == "ENDING5_5")
                {
                    b = Dictionary(RemoveLast(word, 4));
                    e = DictionaryTR(RemoveLast(word, 4));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + e;
                }
            }

            if (word.Length >= 4)
            {
                string ending3 = word.Substring(word.Length - 3);

                if (ending3 == "ENDING3_1" || ending3 == "ENDING3_2")
                {
                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + e;

                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + e;

                    b = Dictionary(RemoveLast(word, 4));
                    e = DictionaryTR(RemoveLast(word, 4));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 4) + "ROOT_SEPARATOR_1" + e;
                }

                if (ending3 == "ENDING3_3" || ending3 == "ENDING3_4" || ending3 == "ENDING3_5" || ending3 == "ENDING3_6")
                {
                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_1");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_1");
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_3" + e;
                }

                if (ending3 == "ENDING3_7")
                {
                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_3");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_3");
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_4" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_4" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_4" + e;
                }

                if (ending3 == "ENDING3_8" || ending3 == "ENDING3_6" || ending3 == "ENDING3_9")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + e;

                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_2" + e;
                }
            }

            if (word.Length >= 5)
            {
                string ending4 = word.Substring(word.Length - 4);
                if (ending4 == "ENDING4_1" || ending4 == "ENDING4_2" || ending4 == "ENDING4_3" || ending4 == "ENDING4_4" || ending4 == "ENDING4_5"
                    || ending4 == "ENDING4_6" || ending4 == "ENDING4_7" || ending4 == "ENDING4_8" || ending4 == "ENDING4_9" || ending4 == "ENDING4_10")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + "ROOT_SEPARATOR_1" + e;

                    b = Dictionary(RemoveLast(word, 3) + ending4.Substring(0, 1));
                    e = DictionaryTR(RemoveLast(word, 3) + ending4.Substring(0, 1));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + ending4.Substring(0, 1) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + ending4.Substring(0, 1) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 3) + ending4.Substring(0, 1) + "ROOT_SEPARATOR_1" + e;
                }
            }

            if (word.Length >= 4)
            {
                string ending2 = word.Substring(word.Length - 2);
                if (ending2 == "ENDING2_1" || ending2 == "ENDING2_2" || ending2 == "ENDING2_3" || ending2 == "ENDING2_4")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + e;

                    b = Dictionary(RemoveLast(word, 2));
                    e = DictionaryTR(RemoveLast(word, 2));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 2) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 2) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 2) + "ROOT_SEPARATOR_1" + e;
                }

                if (word.Substring(word.Length - 1) == "ENDING1")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                    if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + b;
                    if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + e;
                }
            }

            if (word.Length >= 3 && word.Substring(word.Length - 2) == "ENDING1")
            {
                b = Dictionary(RemoveLast(word, 1));
                e = DictionaryTR(RemoveLast(word, 1));
                if (b != "" && e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + MergeMeanings(b, e);
                if (b != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + b;
                if (e != "") return "ROOT_PREFIX" + RemoveLast(word, 1) + "ROOT_SEPARATOR_1" + e;
            }

            return "NO_RESULT";
        }

        public string StemMeaning(string word)
        {
            string b = Dictionary(word);
            string e = DictionaryTR(word);
            if (b != "" && e != "") return MergeMeanings(b, e);
            if (b != "") return b;
            if (e != "") return e;

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ENDING4_A")
            {
                b = Dictionary(RemoveLast(word, 3));
                e = DictionaryTR(RemoveLast(word, 3));
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;

                b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            if (word.Length >= 5 && word.Substring(word.Length - 4) == "ENDING4_B")
            {
                b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_1");
                e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_1");
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            if (word.Length >= 4)
            {
                string ending3 = word.Substring(word.Length - 3);

                if (ending3 == "ENDING3_1" || ending3 == "ENDING3_2")
                {
                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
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

                if (ending3 == "ENDING3_3" || ending3 == "ENDING3_4" || ending3 == "ENDING3_5" || ending3 == "ENDING3_6")
                {
                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_1");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_1");
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }

                if (ending3 == "ENDING3_8" || ending3 == "ENDING3_6" || ending3 == "ENDING3_9")
                {
                    b = Dictionary(RemoveLast(word, 3));
                    e = DictionaryTR(RemoveLast(word, 3));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;

                    b = Dictionary(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    e = DictionaryTR(RemoveLast(word, 3) + "ROOT_APPEND_2");
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }
            }

            if (word.Length >= 5)
            {
                string ending4 = word.Substring(word.Length - 4);
                if (ending4 == "ENDING4_1" || ending4 == "ENDING4_2" || ending4 == "ENDING4_3" || ending4 == "ENDING4_4" || ending4 == "ENDING4_5" || ending4 == "ENDING4_6")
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
                if (ending2 == "ENDING2_1" || ending2 == "ENDING2_2" || ending2 == "ENDING2_3" || ending2 == "ENDING2_4")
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

                if (word.Substring(word.Length - 1) == "ENDING1")
                {
                    b = Dictionary(RemoveLast(word, 1));
                    e = DictionaryTR(RemoveLast(word, 1));
                    if (b != "" && e != "") return MergeMeanings(b, e);
                    if (b != "") return b;
                    if (e != "") return e;
                }
            }

            if (word.Length >= 3 && word.Substring(word.Length - 2) == "ENDING1")
            {
                b = Dictionary(RemoveLast(word, 1));
                e = DictionaryTR(RemoveLast(word, 1));
                if (b != "" && e != "") return MergeMeanings(b, e);
                if (b != "") return b;
                if (e != "") return e;
            }

            return "NO_ROOT_RESULT";
        }

        public string MergeMeanings(string first, string second)
        {
            string[] split = { "SPLIT_SEPARATOR_5", "<br/>", "SPLIT_SEPARATOR_6", "SPLIT_SEPARATOR_7", ";" };
            string added = "";
            bool isNew = false;

            string[] firstItems = first.Split(split, StringSplitOptions.RemoveEmptyEntries);
            string[] secondItems = second.Split(split, StringSplitOptions.RemoveEmptyEntries);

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
                    added = added + "MEANING_SEPARATOR" + firstItems[t];
                }
            }

            return second + added;
        }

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

            if (a.Length > 0 && a.Substring(0, 1) == " ")
            {
                a = a.Substring(1, a.Length - 1);
            }

            return a;
        }
    }
}
