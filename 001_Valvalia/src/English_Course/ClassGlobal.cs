/*
 * Holds string constants: intent key names, one-character setting values, button captions and
 * pieces for building paths and file names.
 */
namespace English_Course
{
    // intent keys, states and texts LessonListen shares with the other lessons
    public static class ClassGlobal
    {
        public const string CodeID = "Code";
        public const string LevelName = "Level";
        public const string MainLevel = "MainLevel";
        public const string level = "Lvl";

        public const string FONT1 = "1";
        public const string FONT2 = "2";
        public const string LangEn = "en";
        public const string SoundOn = "1";

        /// <summary>
        /// Captions come in pairs, the Persian text in the Fa member and the English text in the En
        /// member.
        /// </summary>
        public const string CheckFa = "بررسی";
        public const string CheckEn = "Check";
        public const string NextFa = "بعدی";
        public const string NextEn = "Next";
        public const string FinishFa = "پایان!";
        public const string FinishEn = "Finish!";

        /// <summary>
        /// Separator and Solash hold the same slash, so either gives the same joined path.
        /// </summary>
        public const string Separator = "/";
        public const string Solash = "/";
        public const string FullProgress = "100";
        public const string FileTypeMp3 = ".mp3";
    }
}
