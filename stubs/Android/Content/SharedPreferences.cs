// Stand-in for Android.Content.ISharedPreferences: named key/value stores kept in memory for the run.
using System.Collections.Generic;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }

    class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly Dictionary<string, SharedPreferences> stores = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, object> pending = new Dictionary<string, object>();

        public static SharedPreferences Get(string name)
        {
            lock (stores)
            {
                SharedPreferences store;
                if (!stores.TryGetValue(name, out store))
                {
                    store = stores[name] = new SharedPreferences();
                }
                return store;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            // Each Edit returns the store itself, so all editors share one pending set; Android
            // gives a new editor on each call.
            return this;
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            lock (values)
            {
                pending[key] = value;
            }
            return this;
        }

        public bool Commit()
        {
            lock (values)
            {
                foreach (var pair in pending)
                {
                    values[pair.Key] = pair.Value;
                }
                pending.Clear();
            }
            return true;
        }
    }
}
