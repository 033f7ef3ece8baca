using System.Data;
using System.IO;

namespace TransClient.Data
{
    /// <summary>
    /// Moves data between a typed DataSet and the plain DataSet that the web service client sends
    /// and receives, through their XML form.
    /// </summary>
    public static class DataSetConverter
    {
        public static DataSet ToGenericDataSet(DataSet typed)
        {
            using (var stream = new MemoryStream())
            {
                typed.WriteXml(stream, XmlWriteMode.WriteSchema);
                stream.Position = 0;
                var generic = new DataSet();
                generic.ReadXml(stream, XmlReadMode.ReadSchema);
                return generic;
            }
        }

        /// <summary>
        /// Adds the rows of source to the typed data set; tables and columns it does not know are
        /// left out.
        /// </summary>
        public static void ToTypedDataSet(DataSet source, DataSet typed)
        {
            using (var stream = new MemoryStream())
            {
                source.WriteXml(stream, XmlWriteMode.IgnoreSchema);
                stream.Position = 0;
                typed.ReadXml(stream, XmlReadMode.IgnoreSchema);
            }
        }
    }
}
