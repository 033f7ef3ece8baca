/*
 * Creates an IFileHandler for a given path, so callers can swap file access.
 */
namespace TransClient.Utilities
{
    public interface IFileHandlerFactory
    {
        IFileHandler Create(string path);
    }
}
