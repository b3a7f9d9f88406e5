// Stand-in for the app's update and notes hub (AppHub): answers MainPage's CheckUpdate, SendInfo and AppUser, Settings' AddToGroup, Buy's activation (always refused) and savetoaiona.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Valvalia.Server
{
    public class Store
    {
        public readonly string Version;
        public readonly List<string[]> Notes;
        public readonly List<int[]> ClickReports = new List<int[]>();
        public readonly List<string> AppUsers = new List<string>();
        public readonly List<string> Purchases = new List<string>();

        public Store(string dataDir)
        {
            var version = Path.Combine(dataDir, "version.txt");
            Version = File.Exists(version) ? File.ReadAllText(version).Trim() : "1.0";
            var notes = Path.Combine(dataDir, "notes.txt");
            Notes = File.Exists(notes) ? File.ReadAllLines(notes).Where(l => l.Contains('/')).Select(l => l.Split('/')).ToList() : new List<string[]>();
        }
    }

    public class AppHub
    {
        readonly Store store;

        public AppHub(Store store)
        {
            this.store = store;
        }

        public void CheckUpdate(Call call, string version, int noteCount, string appId)
        {
            call.Reply("NewVersion", version == store.Version ? "NoUpdate" : store.Version);
            foreach (var note in store.Notes.Skip(noteCount))
                call.Reply("NewNote", note[0], note[1]);
        }

        public void AddToGroup(Call call, string version, int noteCount, string group)
        {
            call.Reply("updateAvailable", version == store.Version ? "0" : store.Version);
            foreach (var note in store.Notes.Skip(noteCount))
                call.Reply("ReceiveMessageNote", note[0], note[1]);
        }

        public void SendInfo(Call call, string tick, int[] clicks)
        {
            store.ClickReports.Add(clicks);
            call.Reply("Result", "OK");
        }

        public void AppUser(Call call, string appId)
        {
            store.AppUsers.Add(appId);
            call.Reply("Result", "Saved");
        }

        // Buy's activation: this stand-in knows no valid code, so every code is refused.
        public void UserActivateByCode(Call call, string tick, string code)
        {
            call.Reply("NotifyUserActivateByCode", "refused");
        }

        // Buy reports a bought product (index 0..10); kept in memory.
        public void savetoaiona(Call call, string tick, int productIndex)
        {
            store.Purchases.Add(tick + "/" + productIndex);
        }
    }
}
