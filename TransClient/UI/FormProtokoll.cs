/*
 * Shows index.xml from a protocol directory in an embedded browser and lets the user print it. On
 * load it checks that the file exists and shows a message if it does not. The overview button
 * navigates back to the same file.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using System.IO;

namespace TransClient.UI
{
    public partial class FormProtokoll : Form
    {

        #region 1 Su CTor
        private string stProtXMLPfad = string.Empty;
        private string stProtokollXMLindex = string.Empty;
        public FormProtokoll(string _stProtXMLPfad)
        {
            InitializeComponent();
            stProtXMLPfad=_stProtXMLPfad;
            // A directory of C:\prot gives C:\prot\index.xml.
            stProtokollXMLindex = Path.Combine(stProtXMLPfad, "index.xml");
        }
        #endregion
        #region 2 Steuerelemente vHalt
        private void buttonIndex_Click(object sender, EventArgs e)
        {
            // Unlike the load handler, this navigates without checking that the file exists.
            webBrowser1.Navigate(stProtokollXMLindex);
        }

        private void buttonDrucken_Click(object sender, EventArgs e)
        {
            // Prints whatever page the browser currently shows.
            webBrowser1.ShowPrintDialog();
        }
        private void FormProtokoll_Load(object sender, EventArgs e)
        {
            if (File.Exists(stProtokollXMLindex))
            {
                webBrowser1.Navigate(stProtokollXMLindex);
            }
            else
            {
                MessageBox.Show("Die Datei " + stProtokollXMLindex + " existiert nicht");
            }
        }
        #endregion

    }//Klasse
}//namespace
