/*
 * Loads a lesson's data from a per-level folder under the app data directory: a word dictionary, a
 * phrase dictionary with image names, and the lesson's own lines, each split on '/'. The loaders
 * all reuse the shared Filename and Path fields, so the constructor must run them in a fixed
 * order. Later calls build image drawables from fields of the lesson lines or from plain names,
 * look up interface text by language, and rewrite the lesson's entry in the level progress file.
 */
using Android.App;
using Android.OS;
using System.IO;
using Android.Content;
using System.Collections.Generic;
using Android.Widget;
using Android.Util;
using System.Linq;
using Android.Graphics.Drawables;
using System;

namespace English_Course {

    public class ClassLoadLesson : Activity {
        /// <summary>
        /// Only slot 0 is ever assigned; it holds the split fields of whichever line is being read
        /// at the moment.
        /// </summary>
        private string[][] TempDBList = new string[1000][];
        /// <summary>
        /// Slot 0 is scratch space for splitting key and settings lines.
        /// </summary>
        private string[][] TempDBKey = new string[5][];
        private string[][] TempDBSubList = new string[1000][];
        /// <summary>
        /// Slot 0 holds the split fields of the progress line currently being compared.
        /// </summary>
        private string[][] TempDBUpdateProgress = new string[5000][];

        public int CountExam { get; set; }
        public int SentenceCount { get; set; }
        public int WordCount { get; set; }
        public int ListCount { get; set; }

        private string _level;
        private string _lessonCode;

        public List<string> DBLessonList = new List<string>();
        public List<string> DBLessonProgress = new List<string>();
        public List<string> DBWords = new List<string>();
        public List<string> DBSentence = new List<string>();
        public List<string> DBWordsMean = new List<string>();
        public List<string> DBSentenceMean = new List<string>();
        public List<string> DBImage = new List<string>();

        string documentsPath;
        string Filename;
        string Path;
        string ImageFileName;
        string ppp;
        bool lang;
        public List<string> ListSub = new List<string>();

        /// <summary>
        /// The two dictionary loaders each overwrite Filename and Path, so the lesson file path
        /// must be set after them and before CheckExist reads it.
        /// </summary>
        public ClassLoadLesson(string level, string lessonCode) {
            _level = level;
            _lessonCode = lessonCode;
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // For level "B1" this gives the application data folder followed by "/B1/", and every
            // file and image is resolved inside it.
            documentsPath = documentsPath + "/" + _level + "/";

            LoadDBWord();
            LoadDBPhrase();

            Filename = _lessonCode + ".txt";
            Path = System.IO.Path.Combine(documentsPath, Filename);
            CheckExist();
        }

        private void CheckExist() {

            // The language flag is read here, before the lesson file, so later key lookups know
            // which column to return.
            lang = LoadDBSettings();

            ListCount = 0;

            DBLessonList = new List<string>();
            StreamReader stream = new StreamReader(Path);
            try {
                string data;
                while ((data = stream.ReadLine()) != null) {
                    DBLessonList.Add(data);
                    ListCount++;
                }
            } finally {
                if (stream != null) {
                    ((IDisposable)stream).Dispose();
                }
            };
            // Needs at least one lesson line, because ExamCount reads element 0.
            CountExam = ExamCount();
        }

        private void LoadDBPhrase() {
            while (true) {
                // Each phrase line needs at least three '/' fields, sentence/image/meaning; a
                // shorter line throws an index error.
                Filename = "G4DB.xml";
                Path = System.IO.Path.Combine(documentsPath, Filename);
                DBImage = new List<string>();
                DBSentence = new List<string>();
                DBSentenceMean = new List<string>();
                // Reset so the count matches the freshly built lists.
                SentenceCount = 0;
                StreamReader stream = new StreamReader(Path);
                try {
                    string data;
                    while ((data = stream.ReadLine()) != null) {
                        TempDBList[0] = data.Split('/');
                        DBSentence.Add(TempDBList[0][0]);
                        DBImage.Add(TempDBList[0][1]);
                        DBSentenceMean.Add(TempDBList[0][2]);
                        SentenceCount++;
                    }
                } finally {
                    if (stream != null) {
                        ((IDisposable)stream).Dispose();
                    }
                }
                break;
            }
        }

        private void LoadDBWord() {
            while (true) {

                // Each word line needs at least two '/' fields, word/meaning.
                Filename = "ENDB.xml";
                Path = System.IO.Path.Combine(documentsPath, Filename);
                DBWords = new List<string>();
                DBWordsMean = new List<string>();
                StreamReader stream = new StreamReader(Path);
                try {
                    string data;
                    while ((data = stream.ReadLine()) != null) {
                        TempDBList[0] = data.Split('/');
                        DBWords.Add(TempDBList[0][0]);
                        DBWordsMean.Add(TempDBList[0][1]);
                        // Unlike SentenceCount this counter is not reset here, so it stays correct
                        // only while the method runs once per instance.
                        WordCount++;
                    }
                } finally {
                    if (stream != null) {
                        ((IDisposable)stream).Dispose();
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Counts the '/' fields in the first lesson line, so "cat/dog/sun" gives 3.
        /// </summary>
        public int ExamCount() {
           return DBLessonList.ElementAt(0).Split('/').Count();
        }

        //Gets all exam progress status
        private void GetDBLessonProgress() {
            // Rebuilds the folder and path from the level, so Path then points at the level
            // progress file instead of the lesson file.
            while (true) {
                documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                documentsPath = documentsPath + "/" + _level + "/";
                Filename = _level + ".txt";
                Path = System.IO.Path.Combine(documentsPath, Filename);
                DBLessonProgress = new List<string>();

                int column = 0;
                StreamReader stream = new StreamReader(Path);
                try {
                    string data;
                    while ((data = stream.ReadLine()) != null) {
                        TempDBList[0] = data.Split('/');
                        // The field index advances with the line number, so line n contributes its
                        // nth field.
                        DBLessonProgress.Add(TempDBList[0][column]);
                        column++;
                    }
                } finally {
                    if (stream != null) {
                        ((IDisposable)stream).Dispose();
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Finds the line whose first field equals the lesson code and replaces everything after
        /// that code; with code "L3" and value "5", "L3/2/1" becomes "L3/5".
        /// </summary>
        public void UpdateDBLessonProgress(string value) {
            while (true) {
                int ax = 0;

                documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                documentsPath = documentsPath + "/" + _level + "/";
                Filename = _level + ".txt";
                Path = System.IO.Path.Combine(documentsPath, Filename);
                // The whole file is read and written back in full, so the other lines are kept as
                // they were.
                string[] linesArray = File.ReadAllLines(Path);

                for (int i = 0; i < linesArray.Length; i++) {

                    TempDBUpdateProgress[0] = linesArray[i].Split('/');
                    
                    if (TempDBUpdateProgress[0][0] == _lessonCode) {
                        ax = i;
                        break;
                    }
                }
                // ax defaults to 0, so the match must exist for the right line to be changed.
                linesArray[ax] = TempDBUpdateProgress[0][0] + "/" + value;
                File.WriteAllLines(Path, linesArray);
                break;
            }
        }

        //Images Displays
        public Drawable SetImageIndex(int row, int index) {
            string[] TempSubList;
            while (true) {
                TempSubList = DBLessonList.ElementAt(row).Split('/');
                ImageFileName = TempSubList[index].ToLower()+".jpg";
                ppp = System.IO.Path.Combine(documentsPath, ImageFileName);
                break;
            }
            return Drawable.CreateFromPath(ppp);
        }

        /// <summary>
        /// Same lookup as SetImageIndex but from a given name instead of a lesson field.
        /// </summary>
        public Drawable SetImageName(string name) {
            ImageFileName = name.ToLower() + ".jpg";
            ppp = System.IO.Path.Combine(documentsPath, ImageFileName);
            return Drawable.CreateFromPath(ppp);
        }
        
        public Drawable SetImageDrawable(string name) {
            ImageFileName = name.ToLower() + ".jpg";
            ppp = System.IO.Path.Combine(documentsPath, ImageFileName);
            Drawable drawable = Drawable.CreateFromPath(ppp);
            // Sets a 100 by 100 pixel area with its corner at (70, 70).
            drawable.SetBounds(70, 70, 170, 170);
            return drawable;
        }

        //Prevent Memory Leak
        protected override void OnDestroy() {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }

        //Select a value from a key
        private string SelectLangKey(string key) {
            // Scans every key line and returns on the first match, so duplicate keys after it are
            // ignored.
            for (int i = 0; i < SplashScreen.DBKey.Count; i++) {
                TempDBKey[0] = SplashScreen.DBKey.ElementAt(i).Split('/');

                if (TempDBKey[0][0] == key) {
                    // True selects column 1 and false selects column 2, following the flag from
                    // LoadDBSettings.
                    if (lang) {
                        return TempDBKey[0][1];
                    } else {
                        return TempDBKey[0][2];
                    }
                }
            }
            // An unknown key yields an empty string instead of an exception.
            return "";
        }

        //Determines language using 0 or 1 in the settings
        public bool LoadDBSettings() {
            while (true) {
                int tt;
                for (tt = 0; tt < SplashScreen.DBSettings.Count; tt++) {
                    TempDBKey[0] = SplashScreen.DBSettings.ElementAt(tt).Split('/');
                    // Only the first "Lang" line counts; a value of "1" gives false, any other
                    // value gives true.
                    if (TempDBKey[0][0] == "Lang") {
                        if (TempDBKey[0][1] == "1") {
                            return false;
                        }
                        return true;
                    }
                }
                // With no "Lang" entry the result is false, the same as "1".
                return false;
            }
        }

        private void Assignner() {
            ListSub = new List<string>();
            {
                // Runs over ListCount, the number of lesson lines read by CheckExist.
                for (int i = 0; i < ListCount; i++) {
                    while (true) {
                        ListSub.Add(TempDBList[1][i]);
                        break;
                    }
                }
            }
        }
    }
}
