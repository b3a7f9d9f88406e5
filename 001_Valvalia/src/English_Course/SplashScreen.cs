/*
 * Makes sure the app's data files exist in the personal folder and loads them into shared static
 * fields. On first run, a worker thread copies bundled assets there, unpacks the zip archives and
 * then loads everything. LoadDBs decrypts several files with CryptoStuff into one shared temp file
 * and reads them line by line. It parses "name/value" lines into counters, settings and server
 * addresses, and rewrites the flash-card and cache files. It then either starts MainPage after
 * working out updateCount from a device identifier, or checks a device-bound line in the "fire"
 * file first. The instance fields dbprofile, dbTemp, localPath and localPathTemp are reused from
 * method to method, so the order in which LoadDBs calls things matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Telephony;
using Android.Util;
using Android.Widget;
using Android.Bluetooth;
using Android.Net.Wifi;
using Java.Util.Zip;

namespace English_Course
{
    /// <summary>
    /// MainLauncher makes this the activity the launcher opens. NoHistory removes it from the back
    /// stack once it starts MainPage, so pressing back does not return to the splash.
    /// </summary>
    [Activity(Label = "Valvalia", MainLauncher = true, Icon = "@drawable/icon2", Theme = "@style/MyTheme.Splash", NoHistory = true)]
    public class SplashScreen : Activity
    {
        /// <summary>
        /// These static fields belong to the type, not to one activity instance. The static
        /// constructor sets their defaults and LoadDBs fills them.
        /// </summary>
        public static HubConnection gameHub;
        public static IHubProxy gameProxy;
        public static List<Game> Games;
        public static List<UserDetail> OppUsers;
        public static UserDetail CurrentUser;
        public static List<UserDetail> MyFriends;
        public static List<string> FStatus;
        public static List<string> GamesHold;
        public static List<Game1> Game1Data;
        public static List<Game2> Game2Data;
        public static Game3 Game3Data;
        public static List<Game4> Game4Data;
        public static Game5 Game5Data;
        public static List<string> DBProjectList;
        public static List<Commercial> Commercials;
        public static List<string> CommercialsHold;
        public static List<string> News;

        public static List<string> DBKey;

        public static List<string> DBSettings;
        public static List<string> DBShortList;
        /// <summary>
        /// Unlike most of the lists here, this one is per instance and is rebuilt on each
        /// UpdateDBFlash call.
        /// </summary>
        public List<string> DBFlash;
        public static List<string> DBCache;
        /// <summary>
        /// Set from the second line of the cache file plus one, so the in-memory value already
        /// matches the count that UpdateChache writes back.
        /// </summary>
        public static int LoginCount;
        public static int SendTimes;

        string[][] TempDB;
        string localPath, localPath10, documentsPath;
        /// <summary>
        /// Ten slots of split "name/value" lines. LoadDBs fills slots 0 to 7 from the settings
        /// file, and GetHache later reads slots 1, 2 and 7. Slot 0 also serves as scratch space for
        /// notes, flash-card and cache parsing, so its settings value has to be read before those
        /// steps run.
        /// </summary>
        string[][] dbprofile = new string[10][];
        /// <summary>
        /// Scratch space: slot 0 holds a line split on '/', and slot 1 holds a field split on ','.
        /// GetAddress leaves its traffic address list in slot 1.
        /// </summary>
        string[][] dbTemp = new string[2][];
        public static string[][] TempDBNews;

        public static string tick;
        /// <summary>
        /// Thirteen counters filled from the third line of the cache file. Indexes 10 to 12 fall
        /// back to zero when that line is short.
        /// </summary>
        public static int[] Clicks;
        public static string Lang;
        public static string Sound;
        public static string AppUser;
        public static string getString;
        public static string MyTheme;
        public static string MessageF1;
        public static string MessageF2;
        public static DisplayMetrics metrics;

        public static int linWidth;
        public static int linHeight;

        public static string PersonalPath;
        public static string ApplicationDataPath;

        public static List<string> DownAddressAll;
        public static List<string> DownList;
        public static List<string> Dic1;
        public static List<string> Dic2;
        public static List<string> Dic3;
        public static List<string> DicEnEn;
        public static Typeface font;
        public static int newNote;
        public static int noteCount;

        public static string version;
        public static string updateCount;
        public static string autoupdate;
        public static bool isValvalia;
        public static bool isupdate;
        public static string DownAddress;
        public static string WebAddress;
        public static string GAddress;
        public static bool isSpeakerOK;
        string localPathTemp;

        public static string LangFa;
        public static string ERROR;
        public static string NETFAIL;
        public static string ErrMsg;
        public static string FID;
        public static string THERANK;
        public static string PKCode;
        public static string LevelKey;
        public static string SelectionKey;
        public static string ConvCountFa;
        public static string ConvCountEn;
        public static string ConvTitleEn;
        public static string sIihMX9Wrp;
        public static string LMuA5302DK;
        public static string GhIjOoZuHN;
        public static string I3Ui1aVqJv;
        public static string[] regionParts;
        public static string TempFlashRes;
        public static string FlashRes;
        public static string serverDestination;
        public static string Game1Level;

        /// <summary>
        /// Runs once before any use of the type, so every shared list and string is non-null even
        /// if LoadDBs never finishes. Lang starts as "fa", and Sound and AppUser start as "0".
        /// </summary>
        static SplashScreen()
        {
            CurrentUser = new UserDetail();
            MessageF1 = "";
            MessageF2 = "";
            getString = "";
            PersonalPath = "";
            ApplicationDataPath = "";
            tick = "";
            Clicks = new int[13];
            AppUser = "0";
            Lang = "fa";
            Sound = "0";
            autoupdate = "";
            updateCount = "";
            version = "";
            MyTheme = "1";
            SendTimes = 0;
            LoginCount = 0;
            metrics = new DisplayMetrics();

            Dic1 = new List<string>();
            Dic2 = new List<string>();
            Dic3 = new List<string>();
            DicEnEn = new List<string>();
            linWidth = 0;
            linHeight = 0;
            isValvalia = true;
            isupdate = true;
            DownAddress = "http://downloads.example/app/";
            WebAddress = "http://downloads.example/";
            GAddress = "http://images.example/games.jpg";
            isSpeakerOK = true;
            Games = new List<Game>();
            OppUsers = new List<UserDetail>();
            MyFriends = new List<UserDetail>();
            FStatus = new List<string>();
            GamesHold = new List<string>();
            Game1Data = new List<Game1>();
            Game2Data = new List<Game2>();
            Game3Data = new Game3();
            Game4Data = new List<Game4>();
            Game5Data = new Game5();

            Commercials = new List<Commercial>();
            CommercialsHold = new List<string>();
            TempDBNews = new string[1][];
            noteCount = 0;
            newNote = 0;

            LangFa = "fa";
            ERROR = "خطا در برقراری ارتباط با سرور";
            NETFAIL = "لطفا به اینترنت متصل شوید";
            ErrMsg = "Cannot connect to server! Please, check your connection.";
            FID = "mode";
            THERANK = "TheRank";
            PKCode = "level";
            LevelKey = "level";
            SelectionKey = "Selection";
            ConvCountFa = "تعداد مکالمه ها: ";
            ConvCountEn = "Conversations: ";
            ConvTitleEn = "Daily Conversations";
            sIihMX9Wrp = "0";
            LMuA5302DK = "Fail";
            GhIjOoZuHN = "Full";
            I3Ui1aVqJv = "Conv_Sub";
            // Splitting on '/' yields the two-element array {"FlashCard", "flash"}.
            regionParts = "FlashCard/flash".Split('/');
            TempFlashRes = "کارت ها: ";
            FlashRes = "Cards: ";
            serverDestination = "http://";
            Game1Level = "1";
        }

        public static void Permanent(Activity activity)
        {
        }

        /// <summary>
        /// Works out the file paths and the layout size. It then either starts the first-run copy
        /// on a worker thread or loads the existing data on the UI thread.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // On Android this special folder maps to the app's private files directory. It is
            // created if missing so the later Path.Combine targets can be written.
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (!System.IO.Directory.Exists(documentsPath))
            {
                System.IO.Directory.CreateDirectory(documentsPath);
            }
            localPath = System.IO.Path.Combine(documentsPath, "ProjectList.sqlite");
            localPath10 = System.IO.Path.Combine(documentsPath, Resources.GetString(Resource.String.file10));

            WindowManager.DefaultDisplay.GetMetrics(metrics);
            // linWidth and linHeight always describe portrait orientation, whichever way the
            // device is held. For example, a 1920×1080 landscape display gives linWidth 1040 and
            // linHeight 1880.
            if (metrics.WidthPixels > metrics.HeightPixels)
            {
                linWidth = metrics.HeightPixels - 40;
                linHeight = metrics.WidthPixels - 40;
            }
            else
            {
                linWidth = metrics.WidthPixels - 40;
                linHeight = metrics.HeightPixels - 40;
            }

            // A missing ProjectList.sqlite marks a first run. A present project list with a
            // missing file10 resource file also triggers the full copy, so an install that was
            // only partly unpacked is repaired.
            if (!System.IO.File.Exists(localPath)) // اجرای اولیه برنامه
            {
                // Copying and unzipping run off the UI thread. CopyFirstRunFiles calls LoadDBs
                // itself at the end, so on a first run the loading also happens on this worker
                // thread.
                new Thread(CopyFirstRunFiles).Start();
            }
            else // اجرای ثانویه برنامه
            {
                if (!System.IO.File.Exists(localPath10))
                {
                    new Thread(CopyFirstRunFiles).Start();
                }
                else
                {
                    // Only reached when both marker files exist. All the other files LoadDBs opens
                    // must also be present, otherwise the StreamReader constructors throw.
                    LoadDBs();
                }
            }

            // Loaded on every launch. On a first run this line runs while the worker thread may
            // still be copying.
            font = Typeface.CreateFromAsset(Assets, "iranyekanweblight.ttf");
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file, so ResetToFirstVersion can call this to
        /// replace the project list with the bundled copy.
        /// </summary>
        public void CopyDBProjectList()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string localProjectPath = System.IO.Path.Combine(appData, "ProjectList.sqlite"); // dest path

            if (!System.IO.Directory.Exists(appData))
            {
                System.IO.Directory.CreateDirectory(appData);
            }

            using (System.IO.Stream input = Application.Assets.Open("ProjectList.sqlite"))
            using (System.IO.FileStream output = new System.IO.FileStream(localProjectPath, System.IO.FileMode.Create))
            {
                input.CopyTo(output);
            }
        }
        /// <summary>
        /// Copies the bundled key file over any existing one. The do-while repeats the directory
        /// check until the folder exists; normally CreateDirectory succeeds and the body runs once.
        /// </summary>
        public void CopyDBKey()
        {
            string appData;
            string localPath2;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath2 = System.IO.Path.Combine(appData, "key.sqlite"); // dest path

                if (!System.IO.Directory.Exists(appData))
                {
                    System.IO.Directory.CreateDirectory(appData);
                }
            } while (!System.IO.Directory.Exists(appData));

            using (System.IO.Stream input = Application.Assets.Open("key.sqlite"))
            using (System.IO.FileStream output = new System.IO.FileStream(localPath2, System.IO.FileMode.Create))
            {
                input.CopyTo(output);
            }
        }
        /// <summary>
        /// The archive named by the file13 resource is copied only if absent, because
        /// FileMode.CreateNew throws when the target exists. It is then unpacked into the personal
        /// folder and deleted. This method also overwrites the shared localPath field.
        /// </summary>
        public void CopyDBS()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            localPath = System.IO.Path.Combine(appData, Resources.GetString(Resource.String.file13));

            if (!System.IO.Directory.Exists(appData))
            {
                System.IO.Directory.CreateDirectory(appData);
            }

            if (!System.IO.File.Exists(localPath))
            {
                using (System.IO.Stream input = Application.Assets.Open(Resources.GetString(Resource.String.file13)))
                using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                {
                    input.CopyTo(output);
                }

            }
            unzip(localPath, appData);
            System.IO.File.Delete(localPath);
        }
        /// <summary>
        /// Same copy, unzip and delete pattern for dbs2.zip. Because the archive is deleted each
        /// time, a later call copies it fresh again.
        /// </summary>
        public void CopyDBS2()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "dbs2.zip");
                
                if (!System.IO.Directory.Exists(appData))
                {
                    System.IO.Directory.CreateDirectory(appData);
                }
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("dbs2.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);
            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Unlike its siblings, it does not create the personal folder, so it relies on an earlier
        /// copy method having done so.
        /// </summary>
        public void CopyDBMyBox()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            localPath = System.IO.Path.Combine(appData, "MyBox.zip");
            if (!System.IO.File.Exists(localPath))
            {
                using (System.IO.Stream input = Application.Assets.Open("MyBox.zip"))
                using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                {
                    input.CopyTo(output);
                }
            }

            unzip(localPath, appData);
            System.IO.File.Delete(localPath);
        }
        /// <summary>
        /// Copies dic.zip if absent, unpacks it into the personal folder and deletes the archive.
        /// The loop exits as soon as the folder exists.
        /// </summary>
        public void CopyDic()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "dic.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("dic.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Same pattern as CopyDic, applied to dicEnEn.zip.
        /// </summary>
        public void CopyDicEnEn()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "dicEnEn.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("dicEnEn.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Same pattern as CopyDic, applied to dll.zip.
        /// </summary>
        public void CopyDll()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "dll.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("dll.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Same pattern as CopyDic, applied to LuaFile.zip.
        /// </summary>
        public void CopyLuaFile()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "LuaFile.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("LuaFile.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Same pattern as CopyDic, applied to Mostaghabel1.zip.
        /// </summary>
        public void CopyMostaghabel1()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "Mostaghabel1.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("Mostaghabel1.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }
        /// <summary>
        /// Same pattern as CopyDic, applied to enen.zip.
        /// </summary>
        public void CopyEnEn()
        {
            string appData;
            do
            {
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                localPath = System.IO.Path.Combine(appData, "enen.zip");
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open("enen.zip"))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);

            } while (!System.IO.Directory.Exists(appData));
        }

        /// <summary>
        /// Walks the archive entry by entry. For each one it recreates the entry's folder under
        /// strDestFolderPath and streams the entry's bytes into a file of the same relative path.
        /// Entries with an empty file name, which are directory entries, only create folders.
        /// Existing files are overwritten because File.Create truncates.
        /// </summary>
        public void unzip(string strSourcePath, string strDestFolderPath)
        {
            using (ZipInputStream stream = new ZipInputStream(System.IO.File.OpenRead(strSourcePath)))
            {
                ZipEntry entry;

                while ((entry = stream.NextEntry) != null)
                {
                    string strFileDirectoryName = System.IO.Path.GetDirectoryName(entry.Name);
                    string strFileName = System.IO.Path.GetFileName(entry.Name);

                    strFileDirectoryName = System.IO.Path.Combine(strDestFolderPath, strFileDirectoryName);
                    if (strFileDirectoryName.Length > 0)
                        System.IO.Directory.CreateDirectory(strFileDirectoryName);

                    if (strFileName != String.Empty)
                    {
                        using (System.IO.FileStream streamWriter = System.IO.File.Create(System.IO.Path.Combine(strDestFolderPath, entry.Name)))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns the bytes of the current entry only. At the end of
                                // the entry the Java stream reports -1 and the .NET wrapper may
                                // report 0; the size > 0 test stops on both.
                                size = stream.Read(data, 0, data.Length);

                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every list is re-created here, so a repeated call replaces earlier contents rather than
        /// appending. The one exception is Commercials, which is only appended to.
        /// </summary>
        public void LoadDBs()
        {
            DownList = new List<string>();
            DBProjectList = new List<string>();
            News = new List<string>();
            DBKey = new List<string>();
            DBSettings = new List<string>();
            DBCache = new List<string>();
            DBShortList = new List<string>();
            string wcTemp;

            #region DBProjectList
            localPath = System.IO.Path.Combine(documentsPath, "ProjectList.sqlite");
            // This one temp file receives every decryption below and is overwritten by each in
            // turn. It is deleted near the end of the method, except on the reset path, which
            // returns early.
            localPathTemp = System.IO.Path.Combine(documentsPath, "tempx.dat");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            using (var streamReader = new StreamReader(localPathTemp))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBProjectList.Add(wcTemp);
                }
            }
            #endregion

            #region DB key
            localPath = System.IO.Path.Combine(documentsPath, "key.sqlite");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            using (var streamReader = new StreamReader(localPathTemp))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBKey.Add(wcTemp);
                }
            }
            #endregion

            #region DBShortList
            // The short list and the news file are plain text, read straight from disk without
            // decryption.
            localPath = System.IO.Path.Combine(documentsPath, Resources.GetString(Resource.String.file11));
            using (var streamReader = new StreamReader(localPath))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBShortList.Add(wcTemp);
                }
            }
            #endregion

            #region News
            localPath = System.IO.Path.Combine(documentsPath, Resources.GetString(Resource.String.file10));
            using (var streamReader = new StreamReader(localPath))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    News.Add(wcTemp);
                }
            }
            #endregion

            #region DBCache
            localPath = System.IO.Path.Combine(documentsPath, "chacheReg.dat");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            using (var streamReader = new StreamReader(localPathTemp))
            {
                int i = 0;
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBCache.Add(wcTemp);
                    if (i == 1)
                    {
                        dbTemp[0] = wcTemp.Split('/');
                        LoginCount = Convert.ToInt16(dbTemp[0][1]) + 1;
                    }
                    if (i == 2)
                    {
                        dbTemp[0] = wcTemp.Split('/');
                        dbTemp[1] = dbTemp[0][1].Split(',');
                        // The first ten counters are required; a line with fewer than ten values
                        // throws IndexOutOfRangeException here, outside the try.
                        for (int c = 0; c < 10; c++)
                        {
                            Clicks[c] = Convert.ToInt16(dbTemp[1][c]);
                        }
                        // If any of the last three counters is missing, all three become zero. For
                        // example, a line with eleven values sets Clicks[10], then fails on index
                        // 11, and the catch zeroes Clicks[10] as well.
                        try
                        {
                            Clicks[10] = Convert.ToInt16(dbTemp[1][10]);
                            Clicks[11] = Convert.ToInt16(dbTemp[1][11]);
                            Clicks[12] = Convert.ToInt16(dbTemp[1][12]);
                        }
                        catch
                        {
                            Clicks[10] = 0;
                            Clicks[11] = 0;
                            Clicks[12] = 0;
                        }
                    }
                    if (i == 3)
                    {
                        dbTemp[0] = wcTemp.Split('/');
                        SendTimes = Convert.ToInt16(dbTemp[0][1]);
                    }
                    if (i == 4)
                    {
                        dbTemp[0] = wcTemp.Split('/');
                        AppUser = dbTemp[0][1];
                    }
                    i++;
                }
            }
            #endregion

            #region Notes
            localPath = System.IO.Path.Combine(documentsPath, "notes.dat");
            noteCount = 0;
            newNote = 0;
            // noteCount counts every line, and newNote counts lines whose first field is "0". A
            // line without '/' still splits into one element, so index 0 always exists.
            using (var streamReader = new StreamReader(localPath))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    noteCount++;
                    dbprofile[0] = wcTemp.Split('/');
                    if (dbprofile[0][0] == "0")
                    {
                        newNote++;
                    }
                }
            }
            #endregion

            #region DBSettings
            // Each of the first eight lines goes into the dbprofile slot named in its comment.
            // Lines beyond the eighth are kept only in DBSettings, and missing lines leave their
            // slots null.
            localPath = System.IO.Path.Combine(documentsPath, "protect.dat");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            using (var streamReader = new StreamReader(localPathTemp))
            {
                int i = 0;
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBSettings.Add(wcTemp);
                    if (i == 0) { dbprofile[3] = wcTemp.Split('/'); } // lang
                    if (i == 1) { dbprofile[4] = wcTemp.Split('/'); } // autoupdate
                    if (i == 2) { dbprofile[5] = wcTemp.Split('/'); } // MyTheme
                    if (i == 3) { dbprofile[0] = wcTemp.Split('/'); } // version
                    if (i == 4) { dbprofile[6] = wcTemp.Split('/'); } // Sound
                    if (i == 5) { dbprofile[1] = wcTemp.Split('/'); } // content
                    if (i == 6) { dbprofile[2] = wcTemp.Split('/'); } // hash
                    if (i == 7) { dbprofile[7] = wcTemp.Split('/'); } // MyDevice
                    i++;
                }
            }
            // Must run after DBProjectList has been read above, because it scans that list for the
            // server addresses.
            GetAddress();

            // These reads must come before UpdateDBFlash, which reuses dbprofile[0] and would lose
            // the version value.
            version = dbprofile[0][1];
            Lang = dbprofile[3][1];
            autoupdate = dbprofile[4][1];
            MyTheme = dbprofile[5][1];
            Sound = dbprofile[6][1];
            // The reset rewrites the version to "1" and calls LoadDBs again. The rest of the
            // loading therefore happens inside that nested call, and this outer call stops here.
            if (version == "(valvalia)")
            {
                ResetToFirstVersion();
                return;
            }
            #endregion

            #region Commercials
            localPath = System.IO.Path.Combine(documentsPath, Resources.GetString(Resource.String.file16));
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            GamesHold = File.ReadAllLines(localPathTemp).ToList();

            // Each commercial line is split on the "#C#" separator and must produce at least five
            // non-empty parts, in the order ID, Text, Link, imgLink, isNotification. Empty
            // segments are dropped before indexing, so a blank field shifts the later ones down.
            localPath = System.IO.Path.Combine(documentsPath, Resources.GetString(Resource.String.file15));
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            CommercialsHold = File.ReadAllLines(localPathTemp).ToList();

            string[] Chars;
            for (int dd = 0; dd < CommercialsHold.Count; dd++)
            {
                Chars = new[] { "#C#" };
                String[] Mm = CommercialsHold.ElementAt(dd).Split(Chars, StringSplitOptions.RemoveEmptyEntries);
                Commercials.Add(new Commercial()
                {
                    ID = Mm[0],
                    Text = Mm[1],
                    Link = Mm[2],
                    imgLink = Mm[3],
                    isNotification = Mm[4]
                });
            }
            #endregion

            // Rewrites flashResult.dat and the cache file. UpdateChache depends on localPathTemp
            // and DBCache as set earlier in this method.
            UpdateDBFlash();
            UpdateChache();

            // Reads the "fire" file as "name/flag" lines and adds each name whose flag is "1" to
            // Dic3. If the file has exactly 11 lines, SetHache2 appends a device line. Otherwise
            // line index 11 is compared with the current device by GetHache2, which starts
            // MainPage on a match and closes the activity otherwise.
            if (!isValvalia)
            {
                localPath = System.IO.Path.Combine(documentsPath, "fire");
                CryptoStuff.Decryption("fire", localPath, localPathTemp);
                List<string> licenseLines = File.ReadAllLines(localPathTemp).ToList();
                for (int fa = 0; fa < licenseLines.Count; fa++)
                {
                    string[] parts = licenseLines.ElementAt(fa).Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts[1] == "1")
                    {
                        Dic3.Add(parts[0]);
                    }
                }

                if (licenseLines.Count == 11)
                {
                    SetHache2();
                }
                else
                {
                    GetHache2(licenseLines.ElementAt(11));
                }

                if (Lang == "fa")
                {
                    getString = "نسخه شما به روز می باشد.";
                    MessageF1 = "نسخه شما به روز می باشد.";
                    MessageF2 = "نسخه شما به روز می باشد.";
                }
                else
                {
                    getString = "Updated version.";
                    MessageF1 = "Updated version.";
                    MessageF2 = "Updated version.";
                }
            }

            // Removes the shared temp file once the last decryption has been read. Files written
            // back by UpdateChache and SetHache2 were already re-encrypted.
            File.Delete(localPathTemp);

            // The Persian branch sets all three message strings, but the English branch sets only
            // getString. MessageF1 and MessageF2 then keep whatever values they had before.
            if (isValvalia)
            {
                if (Lang == "fa")
                {
                    getString = "از نسخه رایگان استفاده شده است.";
                    MessageF1 = "از نسخه رایگان استفاده شده است.";
                    MessageF2 = "از نسخه رایگان استفاده شده است.";
                }
                else
                {
                    getString = "You are using FREE version.";
                }

                // Reads the device identifier and compares it with the stored settings before
                // MainPage starts, so the next activity sees the result in updateCount.
                updateCount = GetHache();
                Intent intentP = new Intent(this, typeof(MainPage));
                StartActivity(intentP);
            }
        }

        /// <summary>
        /// Returns "New" when the hash settings line is missing, when its stored value differs from
        /// the current device tick, or when the content line's value is empty. Otherwise it maps
        /// the MyDevice value: "1" gives "Added", "0" gives "Fail", "2" gives an empty string, and
        /// anything else gives "New".
        /// </summary>
        public string GetHache()
        {
            //                        بخش اختصاصی نصب روی سیستم کاربر از طریق شناسه سیستم    
            ReadDeviceTick();

            if (dbprofile[2] == null)
            {
                return "New";
            }
            if (tick != dbprofile[2][1])
            {
                return "New";
            }
            if (dbprofile[1][1] == string.Empty)
            {
                return "New";
            }

            if (dbprofile[7][1] == "1")
            {
                return "Added";
            }
            if (dbprofile[7][1] == "0")
            {
                return "Fail";
            }
            if (dbprofile[7][1] == "2")
            {
                return "";
            }
            return "New";
        }

        /// <summary>
        /// Fills tick from the device. If the Wi-Fi MAC address is unavailable it falls back to the
        /// telephony device ID. When the resulting value is not the fixed placeholder MAC, tick
        /// comes from the Bluetooth adapter address; otherwise it comes from the Android ID. Any
        /// exception, such as a missing service or permission or a short Android ID, leaves the
        /// fixed fallback string instead.
        /// </summary>
        void ReadDeviceTick()
        {
            string nMac;
            //check Device
            try
            {
                WifiManager wifiManager = (WifiManager)GetSystemService(WifiService);
                nMac = wifiManager.ConnectionInfo.MacAddress;

            if (nMac == null)
            {
                TelephonyManager telephonyManager = (TelephonyManager)GetSystemService(TelephonyService);
                nMac = telephonyManager.DeviceId;
            }

            // The Bluetooth address has its colons removed, is lowercased and then goes through
            // the Replace chain. For example, "AA:BB:CC:11:22:33" becomes "aabbcc112233".
            if (nMac != "02:00:00:00:00:00")
                tick = BluetoothAdapter.DefaultAdapter.Address.Replace(":", "").ToLower().Replace("g", "A").Replace("h", "B").Replace("i", "C").Replace("j", "D").Replace("k", "E").Replace("l", "F").Replace("g", "A").Replace("h", "B").Replace("i", "C").Replace("j", "D").Replace("k", "E").Replace("l", "F");
            else
            {
                string s = Android.Provider.Settings.Secure.GetString(ApplicationContext.ContentResolver,
                Android.Provider.Settings.Secure.AndroidId);
                // Uses "1" followed by the first eleven characters of the Android ID. An ID
                // shorter than eleven characters makes Substring throw, which lands in the catch
                // below.
                tick =  ("1" + s.Substring(0, 11));
            }

                }
                catch
                {
                    tick = "undfhsjdur2t8fieickfla";
                }
        }

        /// <summary>
        /// Compares the stored device line against the same prefix plus the current tick. On a
        /// mismatch, Finish closes the splash without starting MainPage, so the app shows nothing
        /// further.
        /// </summary>
        public void GetHache2(string tick2)
        {
            ReadDeviceTick();
            if (("AX12JK" + tick) != tick2)
            {
                Finish();
                return;
            }
            else
            {
                Intent intentP = new Intent(this, typeof(MainPage));
                StartActivity(intentP);
                return;
            }

        }

        /// <summary>
        /// Appends the prefix plus the current tick to the decrypted "fire" file, re-encrypts it,
        /// deletes the temp copy and starts MainPage. The loop body ends with break, so it runs
        /// exactly once. Afterwards the file has twelve lines, so the next launch goes through
        /// GetHache2.
        /// </summary>
        public void SetHache2()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            localPathTemp = System.IO.Path.Combine(appData, "tempx.dat");
            string localPath2 = System.IO.Path.Combine(appData, "fire");
            while (true)
            {
                ReadDeviceTick();
                CryptoStuff.Decryption("fire", localPath2, localPathTemp);
                using (StreamWriter file1 = new StreamWriter(localPathTemp, true))
                {
                    file1.WriteLine("AX12JK" + tick);
                }
                CryptoStuff.Encryption("fire", localPathTemp, localPath2);
                File.Delete(localPathTemp);
                Intent intentP = new Intent(this, typeof(MainPage));
                StartActivity(intentP);
                break;
            }
        }
        /// <summary>
        /// Each line has the form "name/day". The rule is that a nonzero day at or before today is
        /// cleared to zero, while future days and zero values are left as they are. The whole file
        /// is then rewritten in place, line for line.
        /// </summary>
        protected void UpdateDBFlash()
        {
            string wcTemp;
            DBFlash = new List<string>();
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string a = "flashResult.dat";
            string localPath = System.IO.Path.Combine(appData, a);
            using (var streamReader = new StreamReader(localPath))
            {
                while ((wcTemp = streamReader.ReadLine()) != null)
                {
                    DBFlash.Add(wcTemp);
                }
            }
            int ListNumber = 0;
            DateTime dts = System.DateTime.Now;
            // A rough day number equal to year + month × 30 + day. For month 3 and day 10, it
            // equals the year plus 100. Stored days must use the same formula to compare
            // correctly.
            int today = dts.Year + dts.Month * 30 + dts.Day;
            // The file is read a second time so that l2 has the same line count as DBFlash;
            // indexes line up one for one when the edited lines are written back.
            var l2 = File.ReadAllLines(localPath);
            for (int i = 0; i < DBFlash.Count; i++)
            {
                dbprofile[0] = DBFlash.ElementAt(i).Split('/');
                if (dbprofile[0][1] != "0" && dbprofile[0][0] != string.Empty)
                {
                    ListNumber = Convert.ToInt16(dbprofile[0][1]);
                    if (today >= ListNumber)
                    {
                        ListNumber = 0;
                    }
                    l2[i] = dbprofile[0][0] + "/" + ListNumber;
                }
            }
            File.WriteAllLines(localPath, l2);
        }
        /// <summary>
        /// Appends a new list entry with day 0, which the parameterless overload leaves unchanged.
        /// Calling it twice for the same name adds a duplicate line.
        /// </summary>
        protected void UpdateDBFlash(string listName)
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string a = "flashResult.dat";
            using (StreamWriter file1 = new StreamWriter(System.IO.Path.Combine(appData, a), true))
            {
                file1.WriteLine(listName + "/0");
            }
        }
        protected void UpdateChache()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string a = "chacheReg.dat";
            string localPath = System.IO.Path.Combine(appData, a);
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            var l2 = File.ReadAllLines(localPathTemp);
            for (int i = 0; i < DBCache.Count; i++)
            {
                dbprofile[0] = DBCache.ElementAt(i).Split('/');
                if (i == 0)
                    l2[i] = dbprofile[0][0] + "/" + DateTime.Now.Day;
                if (i == 1)
                    l2[i] = dbprofile[0][0] + "/" + (Convert.ToUInt16(dbprofile[0][1]) + 1);
            }
            File.WriteAllLines(localPathTemp, l2);
            CryptoStuff.Encryption("fire", localPathTemp, localPath);
            File.Delete(localPathTemp);
        }

        /// <summary>
        /// Picks the download server and the commercial address from DBProjectList. It needs at
        /// least one line whose first field is "forTraffic"; without one, dbTemp[1] stays null and
        /// the foreach throws. When several matching lines exist, the last one wins.
        /// </summary>
        protected void GetAddress()
        {
            DownAddressAll = new List<string>();
            int i = 0;
            while (i < DBProjectList.Count)
            {
                dbTemp[0] = (DBProjectList.ElementAt(i)).Split('/');
                if (dbTemp[0][0] == "forTraffic")
                {
                    dbTemp[1] = dbTemp[0][1].Split(',');
                }
                i++;
            }
            foreach (var Add in dbTemp[1])
            {
                DownAddressAll.Add(Add);
            }
            // With two or more addresses, one is chosen at random on each launch; for three
            // addresses Next(3) returns 0, 1 or 2. A single address is used directly, and an empty
            // list makes ElementAt(0) throw.
            if (DownAddressAll.Count() >= 2)
            {
                int r = new Random().Next(DownAddressAll.Count());
                DownAddress = DownAddressAll.ElementAt(r);
            }
            else
            {
                DownAddress = DownAddressAll.ElementAt(0);

            }

            int j = 0;
            while (j < DBProjectList.Count)
            {
                dbTemp[0] = (DBProjectList.ElementAt(j)).Split('/');
                if (dbTemp[0][0] == "forCommercial")
                {
                    GAddress = dbTemp[0][1];
                }
                j++;
            }
            WebAddress = "http://" + GAddress;
        }

        /// <summary>
        /// Restores the bundled project list, key, dictionary and dbs2 data, and sets the version
        /// to "1". It then reloads everything and shows a toast in the current language. The
        /// version must be saved before LoadDBs runs, otherwise the reload would find "(valvalia)"
        /// again and reset in a loop.
        /// </summary>
        void ResetToFirstVersion()
        {
            CopyDBProjectList();
            CopyDBKey();
            CopyDic();
            CopyDBS2();

            SaveUpdateVersion("1");

            LoadDBs();

            if (Lang == "fa")
            {
                Toast.MakeText(this, "اتصال به هست شما قطع و یا پایدار می باشد  و احتمالا به دلیل ترافیک فعال در خطوط ار تباطی است  ", ToastLength.Long).Show();
            }
            else
            {
                Toast.MakeText(this, "Your computer's connection has interrupted due to a technical problem. ", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Rewrites only line index 3 of the decrypted settings, keeping its label and replacing
        /// the value. For example, "label/old" becomes "label/1". The settings file needs at least
        /// four lines, otherwise l2[3] throws.
        /// </summary>
        protected void SaveUpdateVersion(string version)
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string localPath;
            string a = "protect.dat";
            localPath = System.IO.Path.Combine(appData, a);
            localPathTemp = System.IO.Path.Combine(appData, "tempx.dat");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);
            string[] l2 = File.ReadAllLines(localPathTemp);
            l2[3] = l2[3].Split('/')[0] + "/" + version;
            File.WriteAllLines(localPathTemp, l2);
            CryptoStuff.Encryption("fire", localPathTemp, localPath);
            File.Delete(localPathTemp);
        }

        /// <summary>
        /// Runs on the worker thread started in OnCreate. The order matters: base data first, then
        /// the free content, and LoadDBs last so every file it opens already exists.
        /// </summary>
        void CopyFirstRunFiles()
        {
            CopyDBProjectList();
            CopyDBKey();
            CopyDBS();
            CopyDBMyBox();
            CopyDic();

            // Toasts must be shown from the UI thread, so the call is posted there instead of
            // running on this worker thread.
            RunOnUiThread(() => Toast.MakeText(this, "فایلهای شما در حال همگام سازی می باشد ", ToastLength.Long).Show());

            CopyFreeFiles();
            LoadDBs();
        }
        /// <summary>
        /// Unpacks the free content into the ApplicationData folder, which is separate from the
        /// personal folder used elsewhere. The two arrays are parallel: asset freeAssets[i] is
        /// copied to the name freeFiles[i], unpacked and deleted, for all twenty entries. Only the
        /// first target name comes from a resource string.
        /// </summary>
        public void CopyFreeFiles()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string[] freeFiles =
            {
                Resources.GetString(Resource.String.file14), "free02.zip", "free03.zip", "free04.zip", "free05.zip",
                "free06.zip", "free07.zip", "free08.zip", "free09.zip", "free10.zip",
                "free11.zip", "free12.zip", "free13.zip", "free14.zip", "free15.zip",
                "free16.zip", "free17.zip", "free18.zip", "free19.zip", "free20.zip"
            };
            string[] freeAssets =
            {
                "nnfkwehtg3.zip", "free02.zip", "free03.zip", "free04.zip", "free05.zip",
                "free06.zip", "free07.zip", "free08.zip", "free09.zip", "free10.zip",
                "free11.zip", "free12.zip", "free13.zip", "free14.zip", "free15.zip",
                "free16.zip", "free17.zip", "free18.zip", "free19.zip", "free20.zip"
            };
            for (int i = 0; i < freeFiles.Length; i++)
            {
                localPath = System.IO.Path.Combine(appData, freeFiles[i]);
                if (!System.IO.File.Exists(localPath))
                {
                    using (System.IO.Stream input = Application.Assets.Open(freeAssets[i]))
                    using (System.IO.FileStream output = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }

                unzip(localPath, appData);
                System.IO.File.Delete(localPath);
            }

            // Registers two flash-card lists with day 0 in flashResult.dat in the personal folder,
            // so LoadDBs sees them on its first read.
            UpdateDBFlash("free1");
            UpdateDBFlash("free2");
        }
    }
}
