/*
 * Holds one player's record as the ranking JSON is read into it; every field, counts and points
 * included, is kept as a string.
 */
namespace English_Course
{
    public class UserDetail
    {
        public string ConnectionId { get; set; }
        public string DeviceID { get; set; }
        public string UserName { get; set; }
        public string UserLevel { get; set; }
        public string UserPoints { get; set; }
        public string UserRank { get; set; }
        public string UserIcon { get; set; }
        public string GamesCount { get; set; }
        public string GameWin { get; set; }
        public string GameDraw { get; set; }
        public string GameLose { get; set; }
    }
}
