/*
 * Contract for helper operations around transfers: filling and saving log tables from XML,
 * building account info tables for a tenant, user and subscription lookups, and helpers for paths,
 * file names and file sizes.
 */
using TransClient.Domain;

namespace TransClient.Utilities
{
    public interface IUtils
    {
        void FillLogTable(ref TransferDataSet dsSenden, string stProtXml);
        void SummZeileProtokoll(string stProtXml);
        /// <summary>
        /// The two overloads identify the tenant either by its settings row or by an ID string; the
        /// dataset is passed by ref.
        /// </summary>
        bool CreateAccountInfoDataTable(ref TransferDataSet dsSenden, Einstellungen.MandantenRow drMandant, int inProtokollID, bool boEnde);
        bool CreateAccountInfoDataTable(ref TransferDataSet dsSenden, string inMandantID, int inProtokollID, bool boEnde);
        void SaveLogAsXml(TransferDataSet dsAntwort, string stProtXML);
        int GetLogId(TransferDataSet dsReturn);
        void InsertUserAccountDataInEventLogWindow(TransferDataSet ds, string stUser);
        bool CreateDirectoryPath(string Pfad);
        string GetFileSizeWithUnit(long fileSize);
        string ExtractFilename(string stPfad);
        string[] ArraySort(string[] arrName);
        string GetUserSubscriptionStatus(string stUser);
        bool MonitorMT();
        bool InsertUserNameIntoDataSetRow(string stUser);
        void CheckFileTypePaths(int inMandantIndex);
    }
}
