// Stand-in for the online game's hub (GameHub), written from the app's calls: players, friends and duels kept in memory,
// the questions of the five rounds from data/game-questions.json. Every answer goes to the caller as the event it listens for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Valvalia.Server
{
    public class UserDetail
    {
        public string ConnectionId, DeviceID, UserName, UserLevel, UserPoints, UserRank, UserIcon, GamesCount, GameWin, GameDraw, GameLose;
    }

    public class Game
    {
        public string GameID, DeviceID1, DeviceID2, GameResult, GameTurn, GameLevel, GameOppLevel, GameTime, GameDate, Game1R, Game2R, Game3R, Game4R, Game5R, Game6R;
    }

    public class Game1 { public string Word, WordMean; }
    public class Game2 { public string Question, Text1, Text2, Text3, Text4, Answer; }
    public class Game3 { public string Text; }
    public class Game4 { public string TextEn, TextFa; }
    public class Game5 { public string Text, Hint, Chars, Mean; }

    public class GameQuestions
    {
        public List<Game1> Game1 = new List<Game1>();
        public List<Game2> Game2 = new List<Game2>();
        public List<Game3> Game3 = new List<Game3>();
        public List<Game4> Game4 = new List<Game4>();
        public List<Game5> Game5 = new List<Game5>();
    }

    public class GameHub
    {
        // The app's game tokens (GamesList's set): result, role, unplayed round, no opponent yet, friend duel not yet accepted.
        public const string Ongoing = "Q00", FirstWon = "Q01", SecondWon = "Q02", Draw = "Q03";
        public const string First = "S", Second = "X";
        public const string Unplayed = "X", Unplayed3 = "XXX";
        public const string NoOpponent = "";
        public const string Pending = "GameTimePing";

        readonly List<UserDetail> users = new List<UserDetail>();
        readonly List<Game> games = new List<Game>();
        // Friendships and requests: (from, to) -> "request" or "friend".
        readonly Dictionary<(string, string), string> friends = new Dictionary<(string, string), string>();
        readonly GameQuestions questions;
        readonly Random random = new Random();
        int nextGame = 1;

        public GameHub(string dataDir)
        {
            string file = Path.Combine(dataDir, "game-questions.json");
            questions = File.Exists(file)
                ? JsonSerializer.Deserialize<GameQuestions>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true })
                : new GameQuestions();
        }

        UserDetail User(string tick) => users.FirstOrDefault(u => u.DeviceID == tick);

        List<Game> GamesOf(string tick) => games.Where(g => g.DeviceID1 == tick || g.DeviceID2 == tick).ToList();

        // The opponents named in the caller's games (the app adds its own placeholder for "no opponent yet").
        List<UserDetail> OpponentsOf(string tick) => GamesOf(tick).SelectMany(g => new[] { g.DeviceID1, g.DeviceID2 })
            .Where(id => id != tick && id != NoOpponent).Distinct().Select(User).Where(u => u != null).ToList();

        void Rank()
        {
            var sorted = users.OrderByDescending(u => int.Parse(u.UserPoints)).ToList();
            for (int i = 0; i < sorted.Count; i++)
                sorted[i].UserRank = (i + 1).ToString();
        }

        // ---- sign in ----

        public void Connect(Call call, string tick)
        {
            var user = User(tick);
            if (user == null)
                call.Reply("OnConnected", "yazkullanici");
            else
                call.Reply("UserConnected", user);
        }

        public void Connect(Call call, string tick, string name)
        {
            if (User(tick) != null)
            {
                Connect(call, tick);
                return;
            }
            if (string.IsNullOrWhiteSpace(name) || users.Any(u => u.UserName == name))
            {
                call.Reply("OnConnected", "yazkullanici");
                return;
            }
            var user = new UserDetail
            {
                ConnectionId = call.Caller.Id, DeviceID = tick, UserName = name, UserLevel = "1", UserPoints = "1000", UserRank = "",
                UserIcon = "1", GamesCount = "0", GameWin = "0", GameDraw = "0", GameLose = "0"
            };
            users.Add(user);
            Rank();
            call.Reply("UserConnected", user);
        }

        // ---- the caller's games, under each name the app asks for them ----

        public void GetAllGames(Call call, string tick) => call.Reply("SendAllGames", GamesOf(tick), OpponentsOf(tick));

        public void RefreshGames(Call call, string tick) => call.Reply("refreshMyGames", GamesOf(tick), OpponentsOf(tick));

        public void Get_Duel_Client(Call call, string tick) => call.Reply("getduelclient", GamesOf(tick), OpponentsOf(tick), User(tick));

        public void Ping(Call call, string tick) => call.Reply("updateClients", GamesOf(tick), OpponentsOf(tick), User(tick));

        public void Get_Ranking(Call call, string tick) => call.Reply("getranking", users.OrderByDescending(u => int.Parse(u.UserPoints)).ToList());

        public void Edit_Icon(Call call, string tick, string icon)
        {
            User(tick).UserIcon = icon;
            call.Reply("editicon", "True");
        }

        // ---- new duels ----

        Game NewGame(string tick, string opponent, string level, string oppLevel, string turn)
        {
            var game = new Game
            {
                GameID = (nextGame++).ToString(), DeviceID1 = tick, DeviceID2 = opponent, GameResult = Ongoing, GameTurn = turn,
                GameLevel = level, GameOppLevel = oppLevel, GameTime = "720", GameDate = DateTime.Now.ToString("yyyy/MM/dd"),
                Game1R = Unplayed + "," + Unplayed, Game2R = Unplayed3 + "," + Unplayed3, Game3R = Unplayed + "," + Unplayed,
                Game4R = Unplayed3 + "," + Unplayed3, Game5R = Unplayed + "," + Unplayed, Game6R = Unplayed + "," + Unplayed
            };
            games.Add(game);
            return game;
        }

        // A random duel: join a waiting player's open game, else open one and wait.
        public void CheckClient(Call call, string tick, string level, string oppLevel)
        {
            var open = games.FirstOrDefault(g => g.DeviceID2 == NoOpponent && g.DeviceID1 != tick && g.GameResult == Ongoing);
            if (open != null)
            {
                open.DeviceID2 = tick;
                call.Reply("proposeduel", open, User(open.DeviceID1));
            }
            else
                call.Reply("propose_mutli", NewGame(tick, NoOpponent, level, oppLevel, First));
        }

        // A duel proposed to a friend: the friend moves first once they accept.
        public void CheckGameRequest(Call call, string tick, string friendID, string level, string oppLevel)
        {
            NewGame(tick, friendID, level, Pending, Second);
            call.Reply("isGameCreatedReq", "True");
        }

        public void Respon_Duel(Call call, string gameID, bool accept)
        {
            var game = games.FirstOrDefault(g => g.GameID == gameID);
            if (accept)
                game.GameOppLevel = game.GameLevel;
            else
                games.Remove(game);
            call.Reply("responduel", accept);
        }

        // ---- friends ----

        public void CheckUser(Call call, string tick, string name)
        {
            var other = users.FirstOrDefault(u => u.UserName == name && u.DeviceID != tick);
            if (other != null && !friends.ContainsKey((other.DeviceID, tick)))
                friends[(tick, other.DeviceID)] = "request";
            call.Reply("isFound", other != null ? "True" : "False");
        }

        // The caller's friends and requests with a status each: "1" friend, "2" asks to be your friend, "0" you asked.
        void FriendsOf(Call call, string tick, string reply)
        {
            var list = new List<UserDetail>();
            var statuses = new List<string>();
            foreach (var pair in friends)
            {
                if (pair.Key.Item1 != tick && pair.Key.Item2 != tick)
                    continue;
                bool mine = pair.Key.Item1 == tick;
                list.Add(User(mine ? pair.Key.Item2 : pair.Key.Item1));
                statuses.Add(pair.Value == "friend" ? "1" : mine ? "0" : "2");
            }
            call.Reply(reply, list, statuses);
        }

        public void RefreshMyFriendsWithStatus(Call call, string tick) => FriendsOf(call, tick, "RefreshedMyfriendsWithStatus");

        public void FriendResult(Call call, string tick) => FriendsOf(call, tick, "result");

        public void AcceptDecline(Call call, string requester, string tick, string answer)
        {
            if (answer == "1")
                friends[(requester, tick)] = "friend";
            else
                friends.Remove((requester, tick));
            FriendsOf(call, tick, "RefreshedMyfriendsWithStatus");
        }

        // ---- rounds ----

        public void SendQuestion(Call call, string round, string level)
        {
            switch (round)
            {
                case "Q01":
                    call.Reply("BroadcastGame1Questions", questions.Game1.OrderBy(q => random.Next()).Take(int.Parse(level) >= 3 ? 10 : 8).ToList());
                    break;
                case "Q02":
                    call.Reply("BroadcastGame2Questions", questions.Game2.OrderBy(q => random.Next()).Take(3).ToList());
                    break;
                case "Q03":
                    call.Reply("BroadcastGame3Questions", questions.Game3[random.Next(questions.Game3.Count)]);
                    break;
                case "Q04":
                    call.Reply("BroadcastGame4Questions", questions.Game4.OrderBy(q => random.Next()).Take(3).ToList());
                    break;
                case "Q05":
                    call.Reply("BroadcastGame5Questions", questions.Game5[random.Next(questions.Game5.Count)]);
                    break;
            }
        }

        // A round's result goes in the player's half of the round; the turn goes to whoever has played fewer rounds;
        // after both played round 5 the duel ends with the result the app sends with it (GameGuess.CalculatePoints' wResult).
        void Submit(Call call, string reply, int round, string tick, string gameID, string gameData, string forS, string result = null)
        {
            var game = games.First(g => g.GameID == gameID);
            var field = typeof(Game).GetField("Game" + round + "R");
            string[] halves = ((string)field.GetValue(game)).Split(',');
            halves[forS == First ? 0 : 1] = gameData.Replace(":", "");
            field.SetValue(game, string.Join(",", halves));
            int played1 = Played(game, 0), played2 = Played(game, 1);
            if (played1 != played2)
                game.GameTurn = played1 < played2 ? First : Second;
            if (played1 == 5 && played2 == 5)
                Finish(game, result);
            call.Reply(reply, GamesOf(tick));
        }

        static int Played(Game game, int half) => new[] { game.Game1R, game.Game2R, game.Game3R, game.Game4R, game.Game5R }
            .Count(r => !r.Split(',')[half].StartsWith(Unplayed));

        // The result is set and both players' records move by GameGuess.CalculatePoints' table, by the first digit of the points:
        // a win +60/40/20/10 (1, 2, 3, more), a loss -30/20/10/5, never under 1000 (the points stay); the level is that first digit.
        void Finish(Game game, string result)
        {
            game.GameResult = result;
            var one = User(game.DeviceID1);
            var two = User(game.DeviceID2);
            foreach (var (user, won, lost) in new[] { (one, result == FirstWon, result == SecondWon), (two, result == SecondWon, result == FirstWon) })
            {
                if (user == null)
                    continue;
                int step = Math.Min(user.UserPoints[0] - '1', 3);
                int points = int.Parse(user.UserPoints) + (won ? new[] { 60, 40, 20, 10 }[step] : lost ? -new[] { 30, 20, 10, 5 }[step] : 0);
                user.UserPoints = (points < 1000 ? int.Parse(user.UserPoints) : points).ToString();
                user.UserLevel = user.UserPoints.Substring(0, 1);
                user.GamesCount = (int.Parse(user.GamesCount) + 1).ToString();
                user.GameWin = (int.Parse(user.GameWin) + (won ? 1 : 0)).ToString();
                user.GameLose = (int.Parse(user.GameLose) + (lost ? 1 : 0)).ToString();
                user.GameDraw = (int.Parse(user.GameDraw) + (won || lost ? 0 : 1)).ToString();
            }
            Rank();
        }

        public void Score(Call call, string tick, string gameID, string gameData, string forS) => Submit(call, "Connect", 1, tick, gameID, gameData, forS);

        public void GetGameAddToHonar(Call call, string tick, string gameID, string gameData, string forS) => Submit(call, "recieveupdatedataandavailable", 2, tick, gameID, gameData, forS);

        public void GameUserDB(Call call, string tick, string gameID, string gameData, string forS) => Submit(call, "getResult", 3, tick, gameID, gameData, forS);

        public void SAsvCsR69(Call call, string tick, string gameID, string gameData, string forS) => Submit(call, "GrrvNhVJJG", 4, tick, gameID, gameData, forS);

        public void AddGame5Data(Call call, string tick, string gameID, string gameData, string forS, string wResult) => Submit(call, "newGames", 5, tick, gameID, gameData, forS, wResult);

        // Surrender: the caller names the result (the other player's win).
        public void SendLoser(Call call, string tick, string gameID, string result)
        {
            Finish(games.First(g => g.GameID == gameID), result);
            call.Reply("OnAcceptLose", GamesOf(tick));
        }
    }
}
