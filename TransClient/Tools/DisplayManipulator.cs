using System;
using System.Diagnostics;
using TransClient.Data;
using TransClient.Domain;
using TransClient.UI;

namespace TransClient.Tools
{
    /// <summary>
    /// Shows a received file in the program the system has for its kind. The settings and the
    /// configuration are taken as the incoming view holds them; showing a file needs neither.
    /// </summary>
    public class DisplayManipulator
    {
        private readonly IGraphicalUserInteractor _userInteractor;

        public DisplayManipulator(IGraphicalUserInteractor userInteractor, TransSettingsProvider settingsProvider, TransConfig config)
        {
            _userInteractor = userInteractor;
        }

        public void ShowFileContent(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                _userInteractor.ShowError("Die Datei " + path + " konnte nicht angezeigt werden.\n" + ex.Message, "Datei anzeigen");
            }
        }
    }
}
