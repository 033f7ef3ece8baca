/*
 * Edits the watched directory and file name of one DateiEvent row, picked by tenant ID and MTID,
 * in the dataset held by the settings provider. A filtered BindingSource links the two text boxes
 * to that row. If no row matches, one is created so the boxes have something to edit. Save and
 * delete both write the whole dataset back through the provider. Double-clicking a text box opens
 * a folder or file picker.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using System.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Data;

namespace TransClient.UI
{
    public partial class FormFileEvent : Form
    {
        #region 1 Mebervariablen & Ctor
        int inMandantID = 0;
        int inMTID=0;

        BindingSource bs;
        Einstellungen dsMandanten;

        /// <summary>
        /// The order here matters. The dataset is fetched first, Binding needs the controls built
        /// by InitializeComponent, and neu needs the BindingSource created by Binding. Because the
        /// constructor reads Settings, a provider set afterwards only affects saving.
        /// </summary>
        public FormFileEvent(int _inMandantID, int _inMTID)
        {
            inMandantID=_inMandantID;
            inMTID=_inMTID;
            dsMandanten = SettingsProvider.Settings;
            InitializeComponent();
            Binding();
            neu();
        }

        TransSettingsProvider _settingsProvider;

        public TransSettingsProvider SettingsProvider
        {
            get { return _settingsProvider ?? (_settingsProvider = TransSettingsProvider.Instance); }
            set { _settingsProvider = value; }
        }

        #endregion
        #region 2 Binden

        private void Binding()
        {
            bs = new BindingSource(dsMandanten, "DateiEvent");
            // For tenant 5 and MTID 2 the filter reads "ID = 5 and MTID = 2".
            bs.Filter = string.Format("ID = {0} and MTID = {1}",inMandantID,inMTID);

            textBoxVerzeichnis.DataBindings.Add("Text", bs, "Verzeichnis");
            textBoxDatei.DataBindings.Add("Text", bs, "Datei");

        }
        
        //Ist für die aktuelle Kombination ein DateiEvent vorhanden, wenn nein, neues anlegen
        private void neu()
        {

            // An empty filtered view means this combination has no row yet. A new one is built
            // from the tenant ID and MTID and added to the table.
            if (bs.Count == 0)
            {
                FileEvent fe = new FileEvent(inMandantID);
                fe.MTID = inMTID;
                dsMandanten.DateiEvent.AddDateiEventRow(fe.FillDataRow(dsMandanten.DateiEvent.NewDateiEventRow()));
            }
        }

        #endregion

        #region 3 Steuerelemente
        private void sichern()
        {
            SettingsProvider.SaveClientDataSetQuietly(dsMandanten);
        }

        //löschen
        private void buttonDel_Click(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)bs.Current;
            if (drv != null) { drv.Delete(); };
            sichern();
        }

        //speichern
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // EndEdit pushes any pending text box edit into the row, so the save includes the last
            // typed value.
            bs.EndEdit();
            sichern();
        }

        //Verzeichnis suchen
        private void textBoxVerzeichnis_DoubleClick(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textBoxVerzeichnis.Text;
            folderBrowserDialog1.Description = "Zu überwachendes Verzeichnis";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxVerzeichnis.Text = folderBrowserDialog1.SelectedPath;
                textBoxVerzeichnis.Focus();
            }
        }
        //Datei suchen
        private void textBoxDatei_DoubleClick(object sender, EventArgs e)
        {
            if (textBoxVerzeichnis.Text.Length > 0)
            {
                openFileDialog1.InitialDirectory = textBoxVerzeichnis.Text;
            }
            openFileDialog1.Title = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(openFileDialog1.FileName);
                // Only the file name is kept. Picking C:\in\x.csv stores "x.csv", and the
                // directory stays in its own box.
                textBoxDatei.Text = fi.Name;
                textBoxDatei.Focus();
            }
        }

        #endregion
    }
}
