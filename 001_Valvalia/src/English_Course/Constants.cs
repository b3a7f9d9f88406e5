/*
 * Gathers string constants for the game screens: theme and language codes, button and status
 * captions, intent keys, a TimeSpan format, colour codes, result codes and pieces of a hub
 * address.
 */
namespace English_Course
{
	public static class Constants
	{
		public const string LightTheme = "1";
		public const string DarkTheme = "2";
		public const string Persian = "fa";
		public const string Next = "Next";
		public const string NextPersian = "بعدی";
		public const string Start = "Start";
		public const string StartPersian = "شروع";
		public const string Finish = "Finish";
		public const string Continue = "Continue";
		public const string gameIDD = "gID";
		public const string TextKey = "txt";
		public const string gameTime = "at";
		public const string IsGameOver = "isOver";
		public const string Points = "points";
		public const string PointsEnemy = "opPoints";
		public const string From = "mode";
		public const string fromGameService = "game5";
		/// <summary>
		/// The backslashes escape the colons, as a custom TimeSpan format requires; it prints
		/// hours, minutes and seconds with two digits each, for example 01:05:09.
		/// </summary>
		public const string TimeFormat = @"hh\:mm\:ss";
		public const string MissedTenSeconds = "You missed 10 seconds";
		/// <summary>
		/// Seprator is a single space, unlike ClassGlobal.Separator, which is a slash.
		/// </summary>
		public const string Seprator = " ";
		public const string Underline = "___ ";
		/// <summary>
		/// Both colours are six-digit hex RGB strings with a leading #.
		/// </summary>
		public const string colorRight = "#8BC34A";
		public const string colorTimeUp = "#F44336";
		public const string n1 = "1";
		public const string n2 = "2";
		public const string n3 = "3";
		public const string First = "S";
		public const string Unplayed = "X";
		public const string Winner = "Q01";
		public const string Loser = "Q02";
		public const string Neutral = "Q03";
		public const string PersianText = "کمی صبر کنید...";
		public const string EnglishText = "Please wait...";
		public const string OnSound = "1";
		/// <summary>
		/// Only a scheme prefix and a trailing slash are held here; no host name is among these
		/// constants.
		/// </summary>
		public const string GameHubUrlStart = "http://";
		public const string GameHubUrlEnd = "/";
		public const string GameHub = "GameHub";
		public const string NewGames = "newGames";
		public const string game5Add = "AddGame5Data";
		public const string LoadError = "Server unavailable, please try again";
	}
}
