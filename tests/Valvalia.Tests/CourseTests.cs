// Courses: the level list, the lessons of a level and the exercises of a lesson, on the free level of the sample data
// (level m1, lesson m1x1 with one exercise of each type, from the free pack nnfkwehtg3.zip).
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Valvalia.Tests
{
    // What the course tests share: the way in from the launcher, the installed lesson data, row texts and backgrounds.
    public static class Course
    {
        // The exercise codes of lesson m1x1 in list order, and the screen each one opens.
        public static readonly Type[] Screens =
        {
            typeof(LessonReading), typeof(LessonWriting), typeof(LessonSpeaking), typeof(LessonListen), typeof(LessonGrammer),
            typeof(LessonVerb), typeof(LessonPuzzle), typeof(LessonPhrasing), typeof(LessonQAComplete), typeof(LessonWrong), typeof(LessonCharPron)
        };

        // A fresh install, MainPage's row "Course List": the level list.
        public static CourseList Levels()
        {
            Phone.Start();
            AndroidHost.Item("liste", 0);
            return Phone.Screen<CourseList>();
        }

        // The free level's first lesson: its exercise list (setup: what to change in the installed data first).
        public static CourseListLesson Lesson(Action setup = null)
        {
            Levels();
            setup?.Invoke();
            AndroidHost.Item("listsub", 0);
            Phone.Screen<CourseListSub>();
            AndroidHost.Item("ListSub", 0);
            return Phone.Screen<CourseListLesson>();
        }

        // Lines of a file of lesson m1x1 as installed.
        public static string[] Data(string file)
        {
            return File.ReadAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "m1x1", file));
        }

        // The fields of line 0 or 1 or 2 of an exercise file, split on '/'.
        public static string[] Field(string file, int line)
        {
            return Data(file)[line].Split('/');
        }

        // The texts of row n of the list on the screen.
        public static string Row(int n)
        {
            return AndroidHost.Describe(AndroidHost.Current).Split('\n').First(l => l.TrimStart().StartsWith("[" + n + "] "));
        }

        // Text of a view of the current screen, shown or not.
        public static string Text(string id)
        {
            return AndroidHost.Current.FindViewById<TextView>(AndroidHost.Id(id)).Text;
        }

        public static string Bg(string id)
        {
            return AppResources.Name("Drawable", AndroidHost.Current.FindViewById(AndroidHost.Id(id)).BackgroundResourceId);
        }

        // Taps the first of the views whose text is text.
        public static void Tap(string text, params string[] ids)
        {
            AndroidHost.Click(ids.First(id => Text(id) == text));
        }

        public static bool Toasted(string text)
        {
            return AndroidHost.Log.Contains("toast: " + text);
        }
    }

    public class CourseTests
    {
        // Job 1: CourseList lists the levels; the free level opens its lessons, a locked one shows the app's lock message (and a
        // tap clears the news of the tapped level only).
        [Fact]
        public void LevelsOpenTheFreeOneOnly()
        {
            Course.Levels();
            Assert.Contains("مقدماتی", Course.Row(0));
            Assert.Contains("پایه", Course.Row(1));

            SplashScreen.News.Add("m1/1");
            AndroidHost.Item("listsub", 1);
            Assert.True(Course.Toasted(SplashScreen.getString));
            Assert.IsType<CourseList>(AndroidHost.Current);
            Assert.Contains("m1/1", SplashScreen.News);

            AndroidHost.Item("listsub", 0);
            Assert.Equal("مقدماتی", Phone.Screen<CourseListSub>().Title);
        }

        // Job 2: CourseListSub lists the lessons with their progress; the downloaded first lesson opens its exercises, one not
        // downloaded opens Download.
        [Fact]
        public void LessonsOpenOrDownload()
        {
            Course.Levels();
            AndroidHost.Item("listsub", 0);
            Phone.Screen<CourseListSub>();
            Assert.Contains("پیشرفت: 0%", Course.Row(0));

            AndroidHost.Item("ListSub", 1);
            Phone.Screen<Download>();

            Course.Lesson();
            Assert.Equal("درس ۱", AndroidHost.Current.Title);
            AndroidHost.Click("buttonHelpActionBar");
            Assert.Equal("باشه", ((Button)AndroidHost.Find("buttonAlertDialogOk")).Text);
        }

        // The licence gate: past the first three lessons a free install gets the lock message.
        [Fact]
        public void LessonPastTheFreeOnesIsLocked()
        {
            Course.Levels();
            AndroidHost.Item("listsub", 0);
            Phone.Screen<CourseListSub>();
            AndroidHost.Item("ListSub", 3);
            Assert.True(Course.Toasted(SplashScreen.getString));
            Assert.IsType<CourseListSub>(AndroidHost.Current);
        }

        // A long press deletes a downloaded lesson: it is then offered for download and comes back from the server. Lesson 2 comes
        // with its exercises and opens them once lesson 1 averages 70% or more.
        [Fact]
        public void LongPressDeletesALesson_AndLessonsComeFromTheServer()
        {
            Course.Levels();
            using WebApplication server = Phone.Server(out SplashScreen.DownAddress);
            AndroidHost.Item("listsub", 0);
            Phone.Screen<CourseListSub>();
            AndroidHost.LongItem("ListSub", 0);
            Assert.Equal("حذف", ((Button)AndroidHost.Find("btDelete")).Text);
            AndroidHost.Click("btDelete");
            Assert.True(Course.Toasted("حذف شد."));
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "m1x1")));

            for (int lesson = 0; lesson < 2; lesson++)
            {
                AndroidHost.Item("ListSub", lesson);
                Phone.Screen<Download>();
                AndroidHost.Click("download_btn");
                Phone.Screen<CourseListSub>(10000);
                Assert.Contains("تمرین ها: 11", Course.Row(lesson));
            }
            foreach (string line in Course.Data("m1x1.txt"))
            {
                new ClassLoadLesson("m1x1", line.Split('/')[0]).UpdateDBLessonProgress("100");
            }
            AndroidHost.Item("ListSub", 1);
            Assert.Equal(11, ((ListView)Phone.Screen<CourseListLesson>().FindViewById(Resource.Id.list)).Adapter.Count);
        }

        // Job 3: CourseListLesson lists the exercises with their scores; each code opens its exercise screen, and back returns.
        [Fact]
        public void ExercisesOpenTheirScreens()
        {
            Course.Lesson();
            for (int i = 0; i < Course.Screens.Length; i++)
            {
                Assert.Contains("پیشرفت: 0%", Course.Row(i));
                AndroidHost.Item("list", i);
                Assert.True(AndroidHost.WaitFor(() => Course.Screens[i].IsInstanceOfType(AndroidHost.Current), 5000), AndroidHost.Describe(AndroidHost.Current));
                AndroidHost.Back();
                Phone.Screen<CourseListLesson>();
            }
        }
    }
}
