/*
 * Contract for building a log file grouped by action names, with a header, status lines and a
 * footer per action, then saving it to a directory.
 */
using System;

namespace TransClient.Utilities
{
    public interface ILogger
    {
        void CreateLogFile(string actionGroupName, string logId);
        void AddAction(string actionName);
        void WriteHeader(string actionName, string description, DateTime time);
        void AddLine(string actionName, int statusId, string message);
        void WriteFooter(string actionName, string message);
        void SaveLogFile(string dirPath);
    }
}
