/*
 * Carries the answer of an asynchronous service call to its completed event. The DataSet variants
 * keep the reply array from the SOAP layer and hand out its first element only through Result.
 * Result first calls RaiseExceptionIfNecessary, which throws if the call ended with an error or
 * was cancelled. The remaining classes pass only the error, the cancel flag and the user state on
 * to AsyncCompletedEventArgs.
 */
namespace TransClient.TransWebservice
{
    using System;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// The answer of an asynchronous web service call; Result throws when the call failed.
    /// </summary>
    public class DataSetCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The reply values in the order the SOAP layer gives them; element 0 is the called
        /// method's return value.
        /// </summary>
        private readonly object[] results;

        internal DataSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataSet Result
        {
            get
            {
                // Throws a TargetInvocationException wrapping Error, or an
                // InvalidOperationException when cancelled. A handler should therefore test Error
                // and Cancelled before reading Result.
                RaiseExceptionIfNecessary();
                // Reached only for a call that completed, so the array is read only once the call
                // has succeeded.
                return (DataSet)results[0];
            }
        }
    }

    /// <summary>
    /// Adds no members; only the type tells a PostData answer from a GetData answer.
    /// </summary>
    public class PostDataCompletedEventArgs : DataSetCompletedEventArgs
    {
        internal PostDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState)
        {
        }
    }

    public class GetDataCompletedEventArgs : DataSetCompletedEventArgs
    {
        internal GetDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState)
        {
        }
    }

    /// <summary>
    /// The events of the service's other calls, which this client does not make.
    /// </summary>
    public class ClearDownloadsCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// No reply array is kept, so this event reports only success, error or cancellation.
        /// </summary>
        internal ClearDownloadsCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class DeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DeleteCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class DownloadCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DownloadCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class GetTacRegisterCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetTacRegisterCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class IsFarmerCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal IsFarmerCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class IsUpdateAvailableCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal IsUpdateAvailableCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class UploadCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UploadCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class UploadSystemInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UploadSystemInfoCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
