/*
 * Holds English texts for a game's result: the opponent heading, a time-up notice starting on a
 * new line, score labels and outcomes.
 */
namespace English_Course
{
    public static class Languages
    {
        public static string GameVs = "Game Vs. ";
        public static string TimeIsOver = "\nTime is over!";
        public static string You = "You: ";
        public static string Separator = " - ";
        public static string Draw = "Draw";
        public static string YouLost = "You lost";
        public static string YouWon = "You won";
    }
}
