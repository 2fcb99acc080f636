// Stand-in for the application's private storage that Xamarin.Forms' Android platform gives Forms
// (IIsolatedStorageFile, used to cache downloaded images): the user's isolated storage store.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AppStorage : IIsolatedStorageFile
    {
        readonly IsolatedStorageFile _store = IsolatedStorageFile.GetUserStoreForAssembly();

        public Task CreateDirectoryAsync(string path)
        {
            _store.CreateDirectory(path);
            return Task.FromResult(true);
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(_store.DirectoryExists(path));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(_store.FileExists(path));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(_store.GetLastWriteTime(path));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
            => Task.FromResult<Stream>(_store.OpenFile(path, mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(_store.OpenFile(path, mode, access, share));
    }
}
