/*
 * Carries the values of one access record and copies all seven of them into a ZugangRow of
 * TransferDataSet through FillDataRow, which hands back the same row.
 */
using System.Diagnostics.CodeAnalysis;

namespace TransClient.Domain
{
    public class Access : BaseEntity<TransferDataSet.ZugangRow>
    {
        public string Nutzer { get; set; }
        public string PW { get; set; }
        public string BNR { get; set; }
        public string AE { get; set; }
        public int ProtokollID { get; set; }
        public bool EndeFlag { get; set; }
        public string Versionsnummer { get; set; }

        /// <summary>
        /// Null strings are passed as they are to the row's setters. The caller supplies a row
        /// already created from its table.
        /// </summary>
        public override TransferDataSet.ZugangRow FillDataRow(TransferDataSet.ZugangRow row)
        {
            row.Nutzer = Nutzer;
            row.PW = PW;
            row.BNR = BNR;
            row.AE = AE;
            row.ProtokollID = ProtokollID;
            row.EndeFlag = EndeFlag;
            row.Versionsnummer = Versionsnummer;

            return row;
        }
    }
}
