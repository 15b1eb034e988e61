// Stands in for XNA 4's Microsoft.Xna.Framework.Storage.StorageContainer, which MonoGame 3.8 no longer has.
// A container is a real folder: <user's local data folder>/<game name>/<container name>, where a container
// name such as "EmpyreanFrontier\Skirmish" becomes nested folders. Files are plain files in that folder.

using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageContainer : IDisposable
    {
        private readonly string path;

        internal StorageContainer(string name)
        {
            path = StorageDevice.RootPath;
            foreach (string part in name.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = System.IO.Path.Combine(path, part);
            }
            Directory.CreateDirectory(path);
        }

        private string FullName(string file)
        {
            return System.IO.Path.Combine(path, file.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        }

        public bool FileExists(string file)
        {
            return File.Exists(FullName(file));
        }

        /// <summary>
        /// Opens the file as a FileStream, so its Name is the full path of the file.
        /// </summary>
        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(FullName(file), fileMode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(FullName(file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(FullName(file));
        }

        /// <summary>
        /// The names of the files in the container, without their folder.
        /// </summary>
        public string[] GetFileNames()
        {
            string[] files = Directory.GetFiles(path);
            for (int i = 0; i < files.Length; i++)
            {
                files[i] = System.IO.Path.GetFileName(files[i]);
            }
            return files;
        }

        /// <summary>
        /// Nothing is held open between calls; every stream is closed by its user.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
