/*
 * Tallies the two sides' points over the five rounds of one stored game, found by ID in
 * SplashScreen.Games. Each round's result string is split on commas, and its first two entries are
 * handed to a per-round scorer that adds to the shared yourPoint and oppPoint fields. Rounds 1, 3
 * and 5 compare colon-stripped numbers, where the lower value wins 2 points and a tie gives 1
 * each. Rounds 2 and 4 give a point for each '1' among the first three characters. Those fields
 * are reset at the start of each EventCalculatePoints call, so the scorers only give correct
 * totals when run from it.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Util;
using static Android.Views.View;
using static Android.Graphics.Bitmap;
using static Android.Widget.Gallery;
using static Android.Widget.Spinner;
using static Android.Widget.AdapterView;
using static Android.Hardware.SensorManager;
using static Android.Media.MediaPlayer;
using System.Drawing;

namespace English_Course
{
    internal class CalculatePoints
    {     
        /// <summary>
        /// Marks an answer that is absent, and is also the Player value that selects the first
        /// branch below.
        /// </summary>
        private const string _Unknow = "X";
        /// <summary>
        /// Per-call working state, overwritten by every EventCalculatePoints call and read by the
        /// G*Points methods.
        /// </summary>
        private Game thisGame;
        private int yourPoint;
        private int oppPoint;
        private string[] G1Result;
        private string[] G2Result;
        private string[] G3Result;
        private string[] G4Result;
        private string[] G5Result;
        public string[] EventCalculatePoints(string GameID, string Player)
        {
            // If no game has this ID, FirstOrDefault yields null and the next Split lines throw
            // NullReferenceException.
            thisGame = SplashScreen.Games.FirstOrDefault(x => x.GameID == GameID);
            yourPoint = 0;
            oppPoint = 0;
            // Each round string needs at least two comma-separated entries, or the indexing below
            // throws IndexOutOfRangeException.
            G1Result = thisGame.Game1R.Split(',');
            G2Result = thisGame.Game2R.Split(',');
            G3Result = thisGame.Game3R.Split(',');
            G4Result = thisGame.Game4R.Split(',');
            G5Result = thisGame.Game5R.Split(',');

            string[] Result = new string[2];
            // In both branches the sums from entry 0 end in Result[0] and those from entry 1 in
            // Result[1]. The branches differ in which entry is passed as YourAnswer, whose "X"
            // alone stops scoring in rounds 2 and 4.
            if (Player == _Unknow)
            {
                G1Points(G1Result[0], G1Result[1]);
                G2Points(G2Result[0], G2Result[1]);
                G3Points(G3Result[0], G3Result[1]);
                G4Points(G4Result[0], G4Result[1]);
                G5Points(G5Result[0], G5Result[1]);
                Result[0] = yourPoint.ToString();
                Result[1] = oppPoint.ToString();
            }
            else
            {
                G1Points(G1Result[1], G1Result[0]);
                G2Points(G2Result[1], G2Result[0]);
                G3Points(G3Result[1], G3Result[0]);
                G4Points(G4Result[1], G4Result[0]);
                G5Points(G5Result[1], G5Result[0]);
                Result[1] = yourPoint.ToString();
                Result[0] = oppPoint.ToString();
            }
            return Result;
        }

        private void G1Points(string YourAnswer, string OppAnswer)
        {
            if (YourAnswer == _Unknow)
                return;
            else
            {
                if (OppAnswer == _Unknow)
                {
                    return;
                }
            }
            // Removing colons turns "1:05" into 105 and "0:58" into 58, so the "0:58" side earns 2
            // points.
            float YourPos = float.Parse(YourAnswer.Replace(":", ""));
            float OppPos = float.Parse(OppAnswer.Replace(":", ""));
            if (YourPos < OppPos)
            {
                yourPoint += 2;
            }
            else
            {
                if (OppPos < YourPos)
                {
                    oppPoint += 2;
                }
                else
                {
                    // Equal values split the round, giving 1 point to each side.
                    yourPoint++;
                    oppPoint++;
                }
            }
        }

        /// <summary>
        /// An "X" from YourAnswer skips the whole round, but an "X" from OppAnswer only skips the
        /// opponent's points. Any other answer shorter than three characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void G2Points(string YourAnswer, string OppAnswer)
        {
            if (YourAnswer == _Unknow)
                return;

            char[] Your = YourAnswer.ToCharArray();
            char[] Opp = OppAnswer.ToCharArray();

            // For example, "101" adds 2 to yourPoint, since only positions 0 and 2 hold '1'.
            if (Your[0] == '1')
                yourPoint++;
            if (Your[1] == '1')
                yourPoint++;
            if (Your[2] == '1')
                yourPoint++;

            if (OppAnswer != _Unknow)
            {
                if (Opp[0] == '1')
                    oppPoint++;
                if (Opp[1] == '1')
                    oppPoint++;
                if (Opp[2] == '1')
                    oppPoint++;
            }
        }

        /// <summary>
        /// Scores exactly like G1Points: the lower number earns 2, a tie gives 1 each, and an "X"
        /// on either side skips the round.
        /// </summary>
        private void G3Points(string YourAnswer, string OppAnswer)
        {
            if (YourAnswer == _Unknow)
                return;
            else
            {
                if (OppAnswer == _Unknow)
                {
                    return;
                }
            }
            float YourPos = float.Parse(YourAnswer.Replace(":", ""));
            float OppPos = float.Parse(OppAnswer.Replace(":", ""));
            if (YourPos < OppPos)
            {
                yourPoint += 2;
            }
            else
            {
                if (OppPos < YourPos)
                {
                    oppPoint += 2;
                }
                else
                {
                    yourPoint++;
                    oppPoint++;
                }
            }
        }

        /// <summary>
        /// Same per-character scoring and "X" handling as G2Points.
        /// </summary>
        private void G4Points(string YourAnswer, string OppAnswer)
        {
            if (YourAnswer == _Unknow)
                return;

            char[] Your = YourAnswer.ToCharArray();
            char[] Opp = OppAnswer.ToCharArray();

            if (Your[0] == '1')
                yourPoint++;
            if (Your[1] == '1')
                yourPoint++;
            if (Your[2] == '1')
                yourPoint++;

            if (OppAnswer != _Unknow)
            {
                if (Opp[0] == '1')
                    oppPoint++;
                if (Opp[1] == '1')
                    oppPoint++;
                if (Opp[2] == '1')
                    oppPoint++;
            }
        }

        /// <summary>
        /// Same comparison as G1Points, with the lower colon-stripped value winning 2 points.
        /// </summary>
        private void G5Points(string YourAnswer, string OppAnswer)
        {
            if (YourAnswer == _Unknow)
                return;
            else
            {
                if (OppAnswer == _Unknow)
                {
                    return;
                }
            }

            float Your, Opp;
            Your = float.Parse(YourAnswer.Replace(":", ""));
            Opp = float.Parse(OppAnswer.Replace(":", ""));

            if (Your < Opp)
            {
                yourPoint+=2;
            }
            else
            {
                if (Opp < Your)
                {
                    oppPoint += 2;
                }
                else
                {
                    oppPoint++;
                    yourPoint++;
                }
            }
        }
    }
}
