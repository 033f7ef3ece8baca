/*
 * Contract for the two transfer directions: downloading data, and uploading under an action group
 * name.
 */
namespace TransClient.Webservice
{
    public interface IWebServiceCommunicator
    {
        void DownloadData();
        void UploadData(string actionGroupName);
    }
}
