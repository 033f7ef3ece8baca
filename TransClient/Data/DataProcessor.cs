/*
 * Builds the typed lookup tables of TransferDataSet, each filled with a fixed set of rows. Every
 * public static method creates a fresh table, has a private helper add the rows, and returns it as
 * a plain DataTable, so callers never share one table. The only instance method returns a new,
 * empty TransferDataSet and is what IDataProcessor exposes.
 */
using System.Data;
using TransClient.Domain;


namespace TransClient.Data
{
    public interface IDataProcessor
    {
        TransferDataSet CreateTransferDataset();
    }

    public class DataProcessor : IDataProcessor
    {
        public TransferDataSet CreateTransferDataset()
        {
            // A new, empty dataset on each call; nothing is cached.
            return new TransferDataSet();
        }

        public static DataTable TabelleMelkMonitorEvents()
        {
            var table = new TransferDataSet.MelkMonEventsDataTable();
            FillMilkingTechniqueMonitoringEventsTable(table);
            return table;
        }

        private static void FillMilkingTechniqueMonitoringEventsTable(TransferDataSet.MelkMonEventsDataTable table)
        {
            // ID 0 is a placeholder entry for no event, followed by two real entries with IDs 1
            // and 2.
            table.AddMelkMonEventsRow(0, "<kein Ereignis>");
            table.AddMelkMonEventsRow(1, "Zeit");
            table.AddMelkMonEventsRow(2, "Datei");
        }

        /// <summary>
        /// The type code picks the rows: "MT" yields IDs 1 to 3, "HM" yields IDs 4 to 7, and any
        /// other value, including null, returns the table with no rows. The two ID ranges do not
        /// overlap.
        /// </summary>
        public static DataTable CreateMilkingTechManufacturerTable(string _typ)
        {
            var table = new TransferDataSet.MTherstellerDataTable();
            if (_typ == "MT")
            {
                AddMilkingTechManufacturerRows(table);
            }
            else if (_typ == "HM")
            {
                AddHerdManagementManufacturerRows(table);
            }

            return table;
        }

        private static void AddMilkingTechManufacturerRows(TransferDataSet.MTherstellerDataTable table)
        {
            table.AddMTherstellerRow(1, "MT", "deLaval");
            table.AddMTherstellerRow(2, "MT", "Westfalia Surge");
            table.AddMTherstellerRow(3, "MT", "Lemmer Fullwood");
        }

        private static void AddHerdManagementManufacturerRows(TransferDataSet.MTherstellerDataTable table)
        {
            table.AddMTherstellerRow(4, "HM", "Herde Windows");
            table.AddMTherstellerRow(5, "HM", "Full Expert");
            table.AddMTherstellerRow(6, "HM", "Dary Plan C21");
            table.AddMTherstellerRow(7, "HM", "Win Pulsa");
        }

        public static DataTable CreateQueryTypeTable()
        {
            var table = new TransferDataSet.AbfrageTypDataTable();
            AddQueryTypeRows(table);
            return table;
        }

        private static void AddQueryTypeRows(TransferDataSet.AbfrageTypDataTable table)
        {
            table.AddAbfrageTypRow(1, "Melktechnik");
            table.AddAbfrageTypRow(2, "Herdenmanagement");
        }

        public static DataTable CreateSendTabBoxTable()
        {
            // Returned with its columns but no rows; callers fill it.
            return new TransferDataSet.ListBoxTabSendDataTable();
        }
    }
}
