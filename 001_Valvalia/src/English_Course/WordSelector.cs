/*
 * Each round picks four different random lines of SplashScreen.Dic1 and splits each on commas. The
 * first field of one line is shown as the word, and the second fields of all four become the
 * choices. Tapping a choice scores when its index equals answer, then starts the next round. After
 * ten rounds a toast shows the score and GamePage opens. round, score and answer are fields shared
 * by Choose and NextRound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace English_Course
{
    // The single-player game the lobby starts ("Type" = "Self"): pick the Persian meaning of a random dictionary word, ten rounds.
    [Activity(Label = "WordSelector", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class WordSelector : Activity
    {
        private const int MaxRound = 10;
        private TextView txtUserName;
        private TextView txtWord;
        private TextView txtResult;
        private Button[] choices;
        private string userName;
        private int round;
        private int score;
        private int answer;
        private Random rnd = new Random();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.WordSelector);

            userName = (string)Intent.Extras.Get("UserName");
            txtUserName = FindViewById<TextView>(Resource.Id.txtUserName);
            txtWord = FindViewById<TextView>(Resource.Id.textView1);
            txtResult = FindViewById<TextView>(Resource.Id.txtResult1);
            choices = new Button[]
            {
                FindViewById<Button>(Resource.Id.button1),
                FindViewById<Button>(Resource.Id.button2),
                FindViewById<Button>(Resource.Id.button3),
                FindViewById<Button>(Resource.Id.button4)
            };
            txtUserName.Text = userName;

            new Translate(false);

            for (int i = 0; i < choices.Length; i++)
            {
                // Each handler needs its own copy: capturing i directly would give every handler
                // 4, the value left after the loop.
                int n = i;
                choices[i].Click += (sender, e) => Choose(n);
            }

            NextRound();
        }

        private void Choose(int n)
        {
            if (n == answer)
            {
                score++;
            }
            NextRound();
        }

        private void NextRound()
        {
            // NextRound runs after every answer, so with round at 10 this fires on the call after
            // the tenth answer.
            if (round == MaxRound)
            {
                Toast.MakeText(this, userName + ": " + score + "/" + MaxRound, ToastLength.Long).Show();
                StartActivity(new Intent(this, typeof(GamePage)));
                Finish();
                return;
            }

            round++;
            HashSet<int> picked = new HashSet<int>();
            // The set ignores repeats, so drawing goes on until four different indexes are held;
            // Dic1 needs at least four entries or the loop never ends.
            while (picked.Count < choices.Length)
            {
                picked.Add(rnd.Next(SplashScreen.Dic1.Count));
            }
            // Each line needs at least two comma-separated fields, or the [1] below throws.
            string[][] lines = picked.Select(p => SplashScreen.Dic1.ElementAt(p).Split(',')).ToArray();

            // answer is the index of the button whose text is the right meaning; 2 means the third
            // button.
            answer = rnd.Next(choices.Length);
            txtWord.Text = lines[answer][0];
            for (int i = 0; i < choices.Length; i++)
            {
                choices[i].Text = lines[i][1];
            }
            // Shows the score against rounds finished: in round 3 with one right answer it reads
            // 1/2.
            txtResult.Text = score + "/" + (round - 1);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            StartActivity(new Intent(this, typeof(GamePage)));
            Finish();
        }
    }
}
