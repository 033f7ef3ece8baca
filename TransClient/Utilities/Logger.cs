/*
 * Adapts ILogger to the static protXML log routines. Every call passes the absolute path given at
 * construction, so all calls act on that one log file. Actions are addressed by name in AddAction,
 * WriteHeader, AddLine and WriteFooter, and SaveLogFile hands the log to protXML together with a
 * target directory.
 */
using ProtokollXML;

namespace TransClient.Utilities
{
    public class Logger : ILogger
    {
        private readonly string _absPath;

        public Logger(string absolutePath)
        {
            _absPath = absolutePath;
        }

        public void CreateLogFile(string actionGroupName, string logId)
        {
            protXML.CreateXMLDOC(_absPath, actionGroupName, logId);
        }
        
        public void AddAction(string actionName)
        {
            protXML.AddAktion(_absPath, actionName);
        }
        
        public void WriteHeader(string actionName, string description, System.DateTime time)
        {
            protXML.UpdateKopf(_absPath, actionName, description, time);
        }
        
        public void AddLine(string actionName, int statusId, string message)
        {
            // The int is cast straight to protXML.Status, so callers must pass a value matching
            // that enum.
            protXML.InsertZeile(_absPath, actionName, (protXML.Status)statusId, message);
        }
        
        public void WriteFooter(string actionName, string message)
        {
            protXML.UpdateFuss(_absPath, actionName, message);
        }

        public void SaveLogFile(string dirPath)
        {
            protXML.SaveProtXml(_absPath, dirPath);
        }
    }
}
