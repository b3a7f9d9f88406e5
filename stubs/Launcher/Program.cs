// The launcher (no Android counterpart): starts the app like the phone's launcher, prints each screen, and takes one typed touch a line.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Android.App;

namespace Launcher
{
    static class Program
    {
        const string Usage = "commands: screen | click ID [WORD] | longclick ID [N] | text ID VALUE | item LISTID N | dialog BUTTON | back | home | say WORDS | pick FILE | wait MS | quit";
        static string shown = "";

        static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--home")
                {
                    // Before anything reads a folder: the app's Personal (~/Documents on .NET 8 and later) and ApplicationData (~/.config) live here.
                    string home = Path.GetFullPath(args[i + 1]);
                    Directory.CreateDirectory(Path.Combine(home, ".config"));
                    Directory.CreateDirectory(Path.Combine(home, "Documents"));
                    Environment.SetEnvironmentVariable("HOME", home);
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
                }
            }
            AndroidHost.Logged += line => Console.WriteLine("> " + line);
            Run(() => AndroidHost.Start(Assembly.Load("English_Course")));
            Settle();
            Show(true);
            string command;
            while ((command = Console.ReadLine()) != null)
            {
                command = command.Trim();
                if (command == "quit")
                {
                    break;
                }
                if (command != "")
                {
                    Run(() => Do(command));
                    Settle();
                    Show(command == "screen");
                }
            }
            Environment.Exit(0);
            return 0;
        }

        static void Do(string line)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string rest = words.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
            bool done = true;
            string unreachable = words.Length > 1 && (words[0] == "click" || words[0] == "longclick" || words[0] == "text" || words[0] == "item")
                ? AndroidHost.Unreachable(words[1]) : null;
            if (unreachable != null)
            {
                Console.WriteLine("(" + unreachable + ")");
                return;
            }
            switch (words[0])
            {
                case "screen":
                    break;
                case "click":
                    if (words.Length > 2)
                    {
                        done = AndroidHost.ClickText(words[1], words[2]);
                    }
                    else
                    {
                        AndroidHost.Click(rest);
                    }
                    break;
                case "longclick":
                    if (words.Length > 2)
                    {
                        done = AndroidHost.LongItem(words[1], int.Parse(words[2]));
                    }
                    else
                    {
                        AndroidHost.LongClick(rest);
                    }
                    break;
                case "text":
                    AndroidHost.SetText(words[1], words.Length > 2 ? words[2] : "");
                    break;
                case "item":
                    AndroidHost.Item(words[1], int.Parse(words[2]));
                    break;
                case "dialog":
                    done = AndroidHost.Dialog(rest);
                    break;
                case "back":
                    AndroidHost.Back();
                    break;
                case "home":
                    AndroidHost.Home();
                    break;
                case "say":
                    done = AndroidHost.Say(rest);
                    break;
                case "pick":
                    done = AndroidHost.Pick(rest);
                    break;
                case "wait":
                    AndroidHost.Wait(int.Parse(rest));
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
            if (!done)
            {
                Console.WriteLine("(nothing answered)");
            }
        }

        // Runs a step on the UI queue's thread; a crash of the app's code is printed and the launcher goes on.
        static void Run(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
                Console.WriteLine(e.StackTrace);
            }
        }

        // Runs the UI queue until nothing new has come for a moment (worker threads post back; a repeating timer's next tick is
        // nothing new), at most 10 s.
        static void Settle()
        {
            var ran = new System.Collections.Generic.HashSet<Action>();
            long quietSince = AndroidHost.Now;
            long end = AndroidHost.Now + 10000;
            while (AndroidHost.Now - quietSince < 300 && AndroidHost.Now < end)
            {
                int count = 0;
                Run(() => count = AndroidHost.RunUntilIdle(ran));
                if (count > 0)
                {
                    quietSince = AndroidHost.Now;
                }
                Thread.Sleep(20);
            }
        }

        static void Show(bool always)
        {
            string screen = AndroidHost.Describe(AndroidHost.Current);
            if (always || screen != shown)
            {
                Console.Write(screen);
            }
            shown = screen;
        }
    }
}
