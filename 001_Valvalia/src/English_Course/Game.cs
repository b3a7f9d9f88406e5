/*
 * Holds one game's record as fifteen string values. Each value has a get/set property that reads
 * or writes its own private field, with no checks, no conversion and no links between fields.
 * Nothing is computed here, and whatever a caller assigns comes back unchanged, so the object can
 * be filled piecemeal and read back in any order.
 */
namespace English_Course
{
   public class Game
    {
        /// <summary>
        /// No constructor sets these, so every field starts as null and its getter returns null
        /// until the setter runs. Null and empty strings are both stored as given.
        /// </summary>
        string _gameID, _deviceID1, _deviceID2, _gameResult, _gameTurn, _gameLevel, _gameOppLevel, _gameTime, _gameDate, _game1R, _game2R, _game3R, _game4R, _game5R, _game6R;

        public string GameID
        {
            get
            {
                return _gameID;
            }

            set
            {
                _gameID = value;
            }
        }

        public string DeviceID1
        {
            get
            {
                return _deviceID1;
            }

            set
            {
                _deviceID1 = value;
            }
        }

        public string DeviceID2
        {
            get
            {
                return _deviceID2;
            }

            set
            {
                _deviceID2 = value;
            }
        }

        public string GameResult
        {
            get
            {
                return _gameResult;
            }

            set
            {
                _gameResult = value;
            }
        }

        public string GameTurn
        {
            get
            {
                return _gameTurn;
            }

            set
            {
                _gameTurn = value;
            }
        }

        /// <summary>
        /// Level, opponent level, time and date are kept as strings. A caller that needs numeric or
        /// date order must parse them first, because compared as text "10" sorts before "9".
        /// </summary>
        public string GameLevel
        {
            get
            {
                return _gameLevel;
            }

            set
            {
                _gameLevel = value;
            }
        }

        public string GameOppLevel
        {
            get
            {
                return _gameOppLevel;
            }

            set
            {
                _gameOppLevel = value;
            }
        }

        public string GameTime
        {
            get
            {
                return _gameTime;
            }

            set
            {
                _gameTime = value;
            }
        }

        public string GameDate
        {
            get
            {
                return _gameDate;
            }

            set
            {
                _gameDate = value;
            }
        }

        /// <summary>
        /// Game1R through Game6R are six separate slots rather than a collection. Code that walks
        /// them must name each property, and a seventh slot would need its own field and property.
        /// </summary>
        public string Game1R
        {
            get
            {
                return _game1R;
            }

            set
            {
                _game1R = value;
            }
        }

        public string Game2R
        {
            get
            {
                return _game2R;
            }

            set
            {
                _game2R = value;
            }
        }

        public string Game3R
        {
            get
            {
                return _game3R;
            }

            set
            {
                _game3R = value;
            }
        }

        public string Game4R
        {
            get
            {
                return _game4R;
            }

            set
            {
                _game4R = value;
            }
        }

        public string Game5R
        {
            get
            {
                return _game5R;
            }

            set
            {
                _game5R = value;
            }
        }

        public string Game6R
        {
            get
            {
                return _game6R;
            }

            set
            {
                _game6R = value;
            }
        }
    }
}
