/*
 * Wraps the static System.IO directory calls behind IDirectoryHandler, so callers can list files,
 * check whether a directory exists and empty a directory through a replaceable object.
 */
using System.IO;

namespace TransClient.Utilities
{
    public class DirectoryHandler : IDirectoryHandler
    {
        public DirectoryHandler()
        {
        }

        public string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public string[] GetFiles(string path, string pattern)
        {
            return Directory.GetFiles(path, pattern);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Deletes only the files directly in the path and leaves subdirectories alone; if one
        /// delete throws, the files after it stay.
        /// </summary>
        public void ClearDirectory(string path)
        {
            var files = GetFiles(path);
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }
    }
}
