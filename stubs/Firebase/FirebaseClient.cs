// Stand-in for the FirebaseDatabase.net client (Firebase.Database) that the licence registry is read
// through. It stands in for a licence server that always refuses: no network, every look-up finds
// nothing, and PutAsync stores nothing.
using Firebase.Database.Query;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        public FirebaseClient(string baseUrl)
        {
        }

        public ChildQuery Child(string resourceName) => new ChildQuery();
    }

    public class FirebaseObject<T>
    {
        public string Key { get; set; } = string.Empty;
        public T Object { get; set; }
    }
}

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        public ChildQuery Child(string pathSegment) => this;

        public ChildQuery OrderBy(string propertyName) => this;

        public ChildQuery EqualTo(string value) => this;

        // The registry holds no licence: every look-up comes back empty.
        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>() =>
            Task.FromResult<IReadOnlyCollection<FirebaseObject<T>>>(Array.Empty<FirebaseObject<T>>());

        // Nothing is stored.
        public Task PutAsync<T>(T obj) => Task.CompletedTask;
    }
}
