/*
 * Creates FileHandler instances, so callers depend only on IFileHandlerFactory.
 */
namespace TransClient.Utilities
{
    public class FileHandlerFactory : IFileHandlerFactory
    {
        public IFileHandler Create(string path)
        {
            return new FileHandler(path);
        }
    }
}
