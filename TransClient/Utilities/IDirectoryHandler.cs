/*
 * Contract for directory access: listing files, optionally by pattern, checking existence and
 * clearing a directory.
 */
namespace TransClient.Utilities
{
    public interface IDirectoryHandler
    {
        string[] GetFiles(string path);
        string[] GetFiles(string path, string pattern);
        bool DirectoryExists(string path);
        void ClearDirectory(string path);
    }
}
