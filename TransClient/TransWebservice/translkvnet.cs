/*
 * Calls the transfer web service over SOAP with PostData, GetData and ClearDownloads, each sending
 * one DataSet and getting one back. The synchronous methods return the first value of Invoke's
 * reply. The asynchronous ones start InvokeAsync with a callback created on first use. When the
 * call ends, that callback wraps the reply, the error and the cancel flag in the matching event
 * args and raises PostDataCompleted or GetDataCompleted. No user state is passed, so a handler
 * cannot tell overlapping calls of one method apart.
 */
namespace TransClient.TransWebservice
{
    using System.Data;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the transfer web service. The address comes from the application setting
    /// TransClient_TransWebservice_trans_eltevo_net.
    /// </summary>
    [WebServiceBinding(Name = "transSoap", Namespace = "http://tempuri.org/")]
    public class translkvnet : SoapHttpClientProtocol
    {
        /// <summary>
        /// Each callback is created on the first Async call of its method and reused for every
        /// later one.
        /// </summary>
        private SendOrPostCallback PostDataOperationCompleted;
        private SendOrPostCallback GetDataOperationCompleted;

        public translkvnet()
        {
            // Read once here, so a later change to the setting does not affect an existing client.
            Url = Properties.Settings.Default.TransClient_TransWebservice_trans_eltevo_net;
        }

        public event PostDataCompletedEventHandler PostDataCompleted;

        public event GetDataCompletedEventHandler GetDataCompleted;

        /// <summary>
        /// Sends the files of a tenant; the answer lists the files the service took.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PostData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet PostData(DataSet ds)
        {
            // Invoke returns the reply values as an array; element 0 is the DataSet the service
            // returned.
            return (DataSet)Invoke("PostData", new object[] { ds })[0];
        }

        public void PostDataAsync(DataSet ds)
        {
            if (PostDataOperationCompleted == null)
            {
                PostDataOperationCompleted = OnPostDataOperationCompleted;
            }
            InvokeAsync("PostData", new object[] { ds }, PostDataOperationCompleted, null);
        }

        private void OnPostDataOperationCompleted(object arg)
        {
            var invokeArgs = (InvokeCompletedEventArgs)arg;
            // If no handler is attached, the answer is dropped without an error.
            PostDataCompleted?.Invoke(this, new PostDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }

        /// <summary>
        /// Fetches the files waiting for the requested file types.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetData(DataSet ds)
        {
            return (DataSet)Invoke("GetData", new object[] { ds })[0];
        }

        public void GetDataAsync(DataSet ds)
        {
            if (GetDataOperationCompleted == null)
            {
                GetDataOperationCompleted = OnGetDataOperationCompleted;
            }
            InvokeAsync("GetData", new object[] { ds }, GetDataOperationCompleted, null);
        }

        private void OnGetDataOperationCompleted(object arg)
        {
            var invokeArgs = (InvokeCompletedEventArgs)arg;
            GetDataCompleted?.Invoke(this, new GetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }

        /// <summary>
        /// Tells the service which fetched files it no longer has to hold.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ClearDownloads", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ClearDownloads(DataSet ds)
        {
            // ClearDownloads has no asynchronous form here, so it blocks the calling thread until
            // the service answers.
            return (DataSet)Invoke("ClearDownloads", new object[] { ds })[0];
        }
    }
}
