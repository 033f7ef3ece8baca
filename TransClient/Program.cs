using System;
using System.IO;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.UI;
using TransClient.Utilities;

namespace TransClient
{
    internal static class Program
    {
        /// <summary>
        /// Creates the program's folders, loads the settings and opens the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Utils works on the loaded settings, so they are loaded before the folders are made;
            // without the settings folder there is no Mandanten.xml and the user is asked for one.
            TransSettingsProvider.InitializeForGlobalUse();
            var utils = new Utils();
            foreach (var path in new[] { Globals.PathSettingsDirectory, Globals.PathTempDirectory, Globals.PathBackupDirectory, Globals.PathXmlLogDirectory })
            {
                utils.CreateDirectoryPath(path);
            }

            // The protocols and their index.xml point at ../XSL/ beside the protocol folder.
            var xslDirectory = Globals.PathXmlLogDirectory + @"..\XSL\";
            utils.CreateDirectoryPath(xslDirectory);
            foreach (var xsl in Directory.GetFiles(Path.Combine(Application.StartupPath, "XSL"), "*.xsl"))
            {
                if (!File.Exists(xslDirectory + Path.GetFileName(xsl)))
                {
                    File.Copy(xsl, xslDirectory + Path.GetFileName(xsl));
                }
            }

            Application.Run(new FormMain(TransSettingsProvider.Instance));
        }
    }
}
