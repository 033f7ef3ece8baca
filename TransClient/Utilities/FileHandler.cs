/*
 * Gives per-file access to size, name, creation time, copy, delete and content for one path fixed
 * at construction. The FileInfo is built on first use and then reused by every later member.
 */
using System;
using System.IO;

namespace TransClient.Utilities
{
    public class FileHandler : IFileHandler
    {
        private readonly string _path;
        private FileInfo _fileInfo;

        public FileHandler(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Built lazily and kept, so Size, Filename and CreationTime all come from the same
        /// FileInfo object.
        /// </summary>
        private FileInfo Info
        {
            get
            {
                if (_fileInfo == null)
                {
                    _fileInfo = new FileInfo(_path);
                }
                return _fileInfo;
            }
        }

        public long Size => Info.Length;

        public string Filename => Info.Name;

        public DateTime CreationTime => Info.CreationTime;

        public void CopyFileTo(string path)
        {
            // Keeps the file name and overwrites a file of that name already in the target
            // directory.
            Info.CopyTo(System.IO.Path.Combine(path, Info.Name), true);
        }
        

        public void DeleteFile()
        {
            Info.Delete();
        }

        public byte[] GetContent()
        {
            return File.ReadAllBytes(_path);
        }
    }
}
