namespace English_Course
{
    public static class Languages
    {
        public static string l4 = "Game Vs. ";
        public static string l5 = "\nTime is over!";
        public static string l6 = "You: ";
        public static string l7 = " - ";
        public static string l8 = "Draw";
        public static string l9 = "You lost";
        public static string l10 = "You won";
    }
}
