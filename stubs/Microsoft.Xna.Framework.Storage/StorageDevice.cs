// Stands in for XNA 4's Microsoft.Xna.Framework.Storage.StorageDevice, which MonoGame 3.8 no longer has.
// There is no device selector on the desktop: the selector completes at once with the one device, the
// user's data folder, and each container is a folder under it (see StorageContainer).

using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        /// <summary>
        /// Root of every container: the user's local data folder / the game's name
        /// (on Linux ~/.local/share/EmpyreanFrontier, or $XDG_DATA_HOME/EmpyreanFrontier).
        /// </summary>
        internal static string RootPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                                    typeof(StorageDevice).Assembly.GetName().Name);
            }
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return new StorageAsyncResult(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((StorageAsyncResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return new StorageAsyncResult(new StorageContainer(displayName), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((StorageAsyncResult)result).Value;
        }
    }

    /// <summary>
    /// A result that is already complete when handed back; each has its own wait handle, since callers
    /// close it.
    /// </summary>
    internal sealed class StorageAsyncResult : IAsyncResult
    {
        internal readonly object Value;
        private readonly object asyncState;
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

        internal StorageAsyncResult(object value, AsyncCallback callback, object state)
        {
            Value = value;
            asyncState = state;
            if (callback != null)
            {
                callback(this);
            }
        }

        public object AsyncState { get { return asyncState; } }
        public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}
