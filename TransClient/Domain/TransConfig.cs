/*
 * Supplies the services the client depends on: data processing, directory and file handling, user
 * interaction, connection checks and utilities. Each property creates its default implementation
 * on the first read and keeps it in its backing field, so later reads return that same instance.
 * Assigning a property replaces the default, which lets callers or tests supply another
 * implementation. The assignment must happen before the first read that should see it.
 */
namespace TransClient.Domain
{
    using Data;
    using Properties;
    using UI;
    using Utilities;

    public class TransConfig
    {
        /// <summary>
        /// Because of the ?? pattern, assigning null is not final: the next read creates a fresh
        /// default again. The same holds for every property below.
        /// </summary>
        public IDataProcessor DataProcessor
        {
            get => _dataProcessor ?? (_dataProcessor = new DataProcessor());
            set => _dataProcessor = value;
        }

        public IDirectoryHandler DirectoryHandler
        {
            get => _directoryHandler ?? (_directoryHandler = new DirectoryHandler());
            set => _directoryHandler = value;
        }

        public IFileHandlerFactory FileHandlerFactory
        {
            get => _fileHandlerFactory ?? (_fileHandlerFactory = new FileHandlerFactory());
            set => _fileHandlerFactory = value;
        }

        public IGraphicalUserInteractor UserInteractor
        {
            get => _userInteractor ?? (_userInteractor = new MessageBoxUserInteractor());
            set => _userInteractor = value;
        }

        public IInternetConnectionChecker InternetConnectionChecker
        {
            get => _internetConnectionChecker ?? (_internetConnectionChecker = new InternetConnectionChecker());
            set => _internetConnectionChecker = value;
        }

        public IUtils Utils
        {
            get => _utils ?? (_utils = new Utils());
            set => _utils = value;
        }

        private IDataProcessor _dataProcessor;
        private IDirectoryHandler _directoryHandler;
        private IFileHandlerFactory _fileHandlerFactory;
        private IGraphicalUserInteractor _userInteractor;
        private IInternetConnectionChecker _internetConnectionChecker;
        private IUtils _utils;
    }
}
