/*
 * Tests reachability by opening a web address on a background task, and reports the result as a
 * bool. IsConnected probes one fixed site. IsWebsiteReachable does the work for any URL.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace TransClient.Utilities
{
    public class InternetConnectionChecker : IInternetConnectionChecker
    {
        public async Task<bool> IsConnected()
        {
            return await IsWebsiteReachable("https://www.google.de");
        }
       
        public async Task<bool> IsWebsiteReachable(string url)
        {
            // The blocking WebClient request runs on a task. The stream is opened and closed at
            // once, and any exception, including a bad URL or a timeout, yields false rather than
            // propagating. ConfigureAwait(false) keeps the continuation off the caller's context.
            return await Task.Factory.StartNew<bool>(() =>
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        using (client.OpenRead(url))
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }).ConfigureAwait(false);
        }
    }
}
