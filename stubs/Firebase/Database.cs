// Stand-in for Firebase Realtime Database (Firebase.Database). The database is a game server, so this is
// a plain stand-in: the tree lives in this process and in <persistentDataPath>/firebase-database.json
// (read on first use, written after each set). Writes apply at once; their tasks complete on the next
// frame. ValueChanged is raised from the player loop (FirebaseLoop): once on the frame after subscribing
// with the current value, then on each frame start after writes that changed the value seen through that
// reference or query (several writes in one frame give one event). ".info/connected" is always true.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        private FirebaseDatabase()
        {
        }

        public static FirebaseDatabase GetInstance(FirebaseApp app)
        {
            FirebaseLoop.Use();
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }
            return new FirebaseDatabase();
        }

        public DatabaseReference RootReference => new DatabaseReference(new string[0]);

        public DatabaseReference GetReference(string path) => RootReference.Child(path);
    }

    public class Query
    {
        internal readonly string[] Path;
        internal readonly string OrderBy;
        internal readonly int LimitFirst;
        internal readonly int LimitLast;

        internal Query(string[] path, string orderBy, int limitFirst, int limitLast)
        {
            Path = path;
            OrderBy = orderBy;
            LimitFirst = limitFirst;
            LimitLast = limitLast;
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add => Store.Listen(this, value);
            remove => Store.Unlisten(this, value);
        }

        public Query OrderByChild(string path) => new Query(Path, Store.Split(path, false).Length == 0 ? throw new ArgumentException("OrderByChild needs a path") : path, LimitFirst, LimitLast);

        public Query LimitToLast(int limit) => new Query(Path, OrderBy, 0, Positive(limit));

        internal string Spec => string.Join("/", Path) + "|" + OrderBy + "|" + LimitFirst + "|" + LimitLast;

        private static int Positive(int limit) => limit > 0 ? limit : throw new ArgumentException("A query limit must be positive.");
    }

    public sealed class DatabaseReference : Query
    {
        internal DatabaseReference(string[] path) : base(path, null, 0, 0)
        {
        }

        public DatabaseReference Child(string path) => new DatabaseReference(Path.Concat(Store.Split(path, Path.Length == 0)).ToArray());

        // Null (or an empty node) removes the value. Strings, bools, numbers, dictionaries and lists.
        public Task SetValueAsync(object value)
        {
            Store.Set(Path, value);
            return FirebaseLoop.Later<bool>(source => source.SetResult(true));
        }
    }

    public sealed class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs(DataSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public DataSnapshot Snapshot { get; }
    }

    // Value: string, long, double, bool, or Dictionary<string, object> for a node; null if absent.
    // Children come in the query's order (key order when the snapshot is not from an ordered query).
    public sealed class DataSnapshot
    {
        private readonly object data;
        private readonly List<string> order;

        internal DataSnapshot(string key, object data, List<string> order)
        {
            Key = key;
            this.data = data;
            this.order = order;
        }

        public string Key { get; }

        public object Value => Store.Copy(data, order);

        public IEnumerable<DataSnapshot> Children =>
            data is Dictionary<string, object> node
                ? (order ?? Store.KeyOrder(node)).Select(k => new DataSnapshot(k, node[k], null)).ToList()
                : Enumerable.Empty<DataSnapshot>();
    }
}
