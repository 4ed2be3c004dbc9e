// A small working replacement for the Windows Azure Mobile Services client library and for the
// service behind the app's URL: its tables live in memory for as long as the process runs, shared
// by every client of the same URL. Sign-in is a plain stand-in that needs no network.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace Microsoft.WindowsAzure.MobileServices
{
    public enum MobileServiceAuthenticationProvider
    {
        Facebook
    }

    public class MobileServiceUser
    {
    }

    public class MobileServiceClient
    {
        static readonly Dictionary<string, object> _tables = new Dictionary<string, object>();
        readonly string _applicationUrl;

        public MobileServiceClient(string applicationUrl, string applicationKey)
        {
            // The application key is ignored in this stub; the real client sends it with every
            // request.
            _applicationUrl = applicationUrl;
        }

        public Task<MobileServiceUser> LoginAsync(MobileServiceAuthenticationProvider provider)
        {
            // Gives a user at once with no sign-in, unlike the real client, which asks the
            // provider.
            return Task.FromResult(new MobileServiceUser());
        }

        public IMobileServiceTable<T> GetTable<T>()
        {
            string key = _applicationUrl + "tables/" + typeof(T).Name;
            object table;
            if (!_tables.TryGetValue(key, out table))
            {
                table = new MobileServiceTable<T>();
                _tables[key] = table;
            }
            return (IMobileServiceTable<T>)table;
        }
    }

    public interface IMobileServiceTable<T>
    {
        Task InsertAsync(T instance);

        Task UpdateAsync(T instance);

        Task DeleteAsync(T instance);

        MobileServiceCollectionView<T> ToCollectionView();
    }

    // The service's side of a table: each row is kept as the JSON it was saved as, by its id.
    class MobileServiceTable<T> : IMobileServiceTable<T>
    {
        static readonly PropertyInfo _idProperty = typeof(T).GetProperty("id");
        readonly SortedDictionary<int, string> _rows = new SortedDictionary<int, string>();
        int _lastId;

        public Task InsertAsync(T instance)
        {
            _idProperty.SetValue(instance, ++_lastId);
            _rows[_lastId] = JsonSerializer.Serialize(instance);
            return Task.CompletedTask;
        }

        // As on the service, an update or a delete of a row that is not there fails.
        public Task UpdateAsync(T instance)
        {
            int id = (int)_idProperty.GetValue(instance);
            if (!_rows.ContainsKey(id))
            {
                return Task.FromException(new InvalidOperationException("Not Found"));
            }
            _rows[id] = JsonSerializer.Serialize(instance);
            return Task.CompletedTask;
        }

        public Task DeleteAsync(T instance)
        {
            if (!_rows.Remove((int)_idProperty.GetValue(instance)))
            {
                return Task.FromException(new InvalidOperationException("Not Found"));
            }
            return Task.CompletedTask;
        }

        public MobileServiceCollectionView<T> ToCollectionView()
        {
            return new MobileServiceCollectionView<T>(_rows.Values.Select((row) => JsonSerializer.Deserialize<T>(row)));
        }
    }

    public class MobileServiceCollectionView<T> : ObservableCollection<T>
    {
        public MobileServiceCollectionView(IEnumerable<T> items) : base(items)
        {
        }
    }
}
