/*
 * Adds a row to the Melktechnik table of the Einstellungen dataset passed in, for the given
 * tenant, with a query type picked from a combo box. The constructor binds the combo box to a
 * table from DataProcessor and uses its Name column as both the shown text and the value. The
 * click handler numbers the new row one above the tenant's highest MTID and stores the chosen name
 * as TYPID.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Data;

namespace TransClient.UI
{
    public partial class FormArtAbfrage : Form
    {

        #region 1 Membervariablen und CTor
        Einstellungen dsMandanten;
        int inMandantID = 0;
        public FormArtAbfrage(int _inMandantID, Einstellungen settings)
        {
            inMandantID = _inMandantID;
            InitializeComponent();
            dsMandanten = settings;
            //Datasource Anlegen
            comboBox1.DataSource = DataProcessor.CreateQueryTypeTable();
            comboBox1.ValueMember = "Name";
            comboBox1.DisplayMember = "Name";
        }
        #endregion

        #region 2 Anlegen Dialog

        //OK (Abfrage anlegen)
        private void buttonAnlegen_Click(object sender, EventArgs e)
        {
            try
            {
                Device d = new Device(inMandantID);
                d.MTID = maxMTID();
                d.TYPID = comboBox1.SelectedValue.ToString();
                dsMandanten.Melktechnik
                    .AddMelktechnikRow(d.FillDataRow(dsMandanten.Melktechnik.NewMelktechnikRow()));
            }
            catch (Exception ex)
            {
                // A null selection or a failed row build ends up here, and no row is added.
                MessageBox.Show(string.Format("Probleme beim anlegen. {0} ", ex.Message));
            }
        }
        //höchste MTID ermitteln
        private int maxMTID()
        {
            // Starting at 1 gives a tenant with no rows MTID 1. With existing MTIDs 3 and 5, the
            // rows come back sorted by MTID descending, so 5 is first and the result is 6.
            int result = 1;
            Einstellungen.MelktechnikRow[] rows = GetDevicesByTenantIdSortedByMtidDesc();

            if (rows.Length > 0)
                result += rows[0].MTID; 

            return result;
        }

        private Einstellungen.MelktechnikRow[] GetDevicesByTenantIdSortedByMtidDesc()
        {
            return dsMandanten.Melktechnik.Select<Einstellungen.MelktechnikRow>("ID='" + inMandantID + "'", "MTID desc");
        }

        #endregion
    }
}
