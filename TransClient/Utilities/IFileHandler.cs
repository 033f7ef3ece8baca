/*
 * Contract for one file: its name, size, creation time and content, plus copying and deleting it.
 */
using System;

namespace TransClient.Utilities
{
    public interface IFileHandler
    {
        void DeleteFile();
        byte[] GetContent();
        long Size { get; }
        string Filename { get; }
        DateTime CreationTime { get; }
        void CopyFileTo(string path);
    }
}
