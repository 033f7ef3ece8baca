using System.Threading.Tasks;

namespace TransClient.Utilities
{
    /// <summary>
    /// Interface for internet connection checkup.
    /// </summary>
    public interface IInternetConnectionChecker
    {
        Task<bool> IsConnected();
        /// <summary>
        /// Checks one specific URL, separately from the general connectivity check.
        /// </summary>
        Task<bool> IsWebsiteReachable(string url);
    }
}
