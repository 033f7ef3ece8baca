/*
 * Cleans a settings DataSet by deleting incomplete rows from its tenant, file type and user
 * tables. If a table named "Mandanten" was present, it then writes the whole set to temp.xml in
 * the settings directory and returns that file's full path. Otherwise, or if the file is missing
 * after writing, the result is an empty string. The write and the path lookup are virtual, so a
 * subclass can replace the file access.
 */
using System.Data;
using System.IO;
using System.Linq;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Utilities;

namespace TransClient.Data
{
    public class DataReviser : IDataReviser
    {
        public string Revise(DataSet dsMandantError)
        {
            var tableModified = false;
            var stRet = string.Empty;

            foreach (DataTable dataTable in dsMandantError.Tables)
            {
                switch (dataTable.TableName)
                {
                    case "Mandanten":
                    {
                        var mandantenRows = dataTable.Rows<Einstellungen.MandantenRow>();
                        // ToList takes a snapshot, so Delete can change the row collection without
                        // disturbing the loop.
                        foreach (var row in mandantenRows.ToList())
                        {
                            if (row.ID.ToString() == "")
                            {
                                row.Delete();
                            }
                        }

                        // AcceptChanges commits the deletions, removing the marked rows from the
                        // table.
                        dataTable.AcceptChanges();
                        // Only this table sets the flag; cleaning the other tables alone never
                        // triggers a write.
                        tableModified = true;
                        break;
                    }
                    case "Dateitypen":
                    {
                        var dateitypenRows = dataTable.Rows<Einstellungen.DateitypenRow>();
                        foreach (var row in dateitypenRows.ToList())
                        {
                            if (row.IsNull("ID") || row.DateiTyp == "")
                            {
                                row.Delete();
                            }
                        }

                        dataTable.AcceptChanges();
                        break;
                    }
                    case "Nutzer":
                    {
                        var nutzerRows = dataTable.Rows<Einstellungen.NutzerRow>();
                        foreach (var row in nutzerRows.ToList())
                        {
                            // Whitespace-only user names count as empty too.
                            if (row.user.Trim() == "")
                            {
                                row.Delete();
                            }
                        }
                        break;
                    }
                }
            }

            if (tableModified)
            {
                SaveDataSetAsXmlFile(dsMandantError);
                // The empty initial value is passed through and comes back unchanged when the file
                // is not found.
                stRet = GetFilePath(stRet);
            }

            return stRet;
        }

        protected virtual void SaveDataSetAsXmlFile(DataSet dsMandantError)
        {
            dsMandantError.WriteXml(Globals.PathSettingsDirectory + "temp.xml");
        }

        protected virtual string GetFilePath(string stRet)
        {
            var file = new FileInfo(Globals.PathSettingsDirectory + "temp.xml");
            if (file.Exists)
            {
                stRet = file.FullName;
            }

            return stRet;
        }
    }
}
