/*
 * Describes, as one typed DataSet of ten tables, what is exchanged with the transfer web service,
 * built on the same TypedDataTable and TypedDataRow bases as the settings. No table has a primary
 * key and no relation is defined, so each table holds its rows independently and duplicates are
 * kept. When a plain DataSet is copied in with DataSetConverter.ToTypedDataSet, rows land only in
 * tables and columns whose names match the ones given here, so renaming either drops that data.
 * Unset int, long and bool values throw StrongTypingException when read, while text reads as an
 * empty string.
 */
using System.Data;

namespace TransClient.Domain
{
    /// <summary>
    /// Typed DataSet of what travels to and from the transfer web service: the access data, the
    /// files with their content, the protocol, the server's errors and events, and the pick lists.
    /// </summary>
    public class TransferDataSet : DataSet
    {
        /// <summary>
        /// The table names passed to each table constructor are the names the XML copy matches on.
        /// The order of the Add calls is the order of the tables in Tables.
        /// </summary>
        public TransferDataSet()
        {
            // XML written from this set gets TransferDataSet as its root element.
            DataSetName = "TransferDataSet";
            Tables.Add(Zugang = new ZugangDataTable());
            Tables.Add(Fehler = new FehlerDataTable());
            Tables.Add(Ereignisse = new EreignisseDataTable());
            Tables.Add(Dateinamen = new DateinamenDataTable());
            Tables.Add(Protokoll = new ProtokollDataTable());
            Tables.Add(ListBoxTabSend = new ListBoxTabSendDataTable());
            Tables.Add(AbfrageTyp = new AbfrageTypDataTable());
            Tables.Add(MThersteller = new MTherstellerDataTable());
            Tables.Add(MelkMonEvents = new MelkMonEventsDataTable());
            Tables.Add(Melktechnik = new MelktechnikDataTable());
        }

        public ZugangDataTable Zugang { get; }
        public FehlerDataTable Fehler { get; }
        public EreignisseDataTable Ereignisse { get; }
        public DateinamenDataTable Dateinamen { get; }
        public ProtokollDataTable Protokoll { get; }
        public ListBoxTabSendDataTable ListBoxTabSend { get; }
        public AbfrageTypDataTable AbfrageTyp { get; }
        public MTherstellerDataTable MThersteller { get; }
        public MelkMonEventsDataTable MelkMonEvents { get; }
        public MelktechnikDataTable Melktechnik { get; }

        public class ZugangDataTable : TypedDataTable<ZugangRow>
        {
            /// <summary>
            /// Nutzer, PW, BNR, AE and Versionsnummer are text and read empty when null.
            /// ProtokollID and EndeFlag throw until they are set.
            /// </summary>
            public ZugangDataTable() : base("Zugang", b => new ZugangRow(b), ("Nutzer", typeof(string)), ("PW", typeof(string)),
                ("BNR", typeof(string)), ("AE", typeof(string)), ("ProtokollID", typeof(int)), ("EndeFlag", typeof(bool)),
                ("Versionsnummer", typeof(string)))
            {
            }

            /// <summary>
            /// The new row has every column null, so reading EndeFlag before setting it throws
            /// StrongTypingException.
            /// </summary>
            public ZugangRow NewZugangRow() => (ZugangRow)NewRow();

            public void AddZugangRow(ZugangRow row) => Rows.Add(row);
        }

        public class ZugangRow : TypedDataRow
        {
            internal ZugangRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Nutzer { get => GetText("Nutzer"); set => SetValue("Nutzer", value); }
            public string PW { get => GetText("PW"); set => SetValue("PW", value); }
            public string BNR { get => GetText("BNR"); set => SetValue("BNR", value); }
            public string AE { get => GetText("AE"); set => SetValue("AE", value); }
            /// <summary>
            /// ProtokollID is an int here but a string column in the Protokoll table, so a value
            /// moved between the two needs converting.
            /// </summary>
            public int ProtokollID { get => GetValue<int>("ProtokollID"); set => SetValue("ProtokollID", value); }
            public bool EndeFlag { get => GetValue<bool>("EndeFlag"); set => SetValue("EndeFlag", value); }
            public string Versionsnummer { get => GetText("Versionsnummer"); set => SetValue("Versionsnummer", value); }

            /// <summary>
            /// Test this before reading ProtokollID, whose getter throws on null.
            /// </summary>
            public bool IsProtokollIDNull() => IsNull("ProtokollID");
        }

        /// <summary>
        /// Fehler and Ereignisse have the same three columns but are separate tables. A row belongs
        /// to whichever table it is added to or read into.
        /// </summary>
        public class FehlerDataTable : TypedDataTable<FehlerRow>
        {
            public FehlerDataTable() : base("Fehler", b => new FehlerRow(b), ("Dateiname", typeof(string)), ("Ereignistext", typeof(string)),
                ("AnzeigeClient", typeof(bool)))
            {
            }
        }

        public class FehlerRow : TypedDataRow
        {
            internal FehlerRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Dateiname { get => GetText("Dateiname"); set => SetValue("Dateiname", value); }
            public string Ereignistext { get => GetText("Ereignistext"); set => SetValue("Ereignistext", value); }
            /// <summary>
            /// AnzeigeClient has no default, so reading it on a row where it was never set throws.
            /// </summary>
            public bool AnzeigeClient { get => GetValue<bool>("AnzeigeClient"); set => SetValue("AnzeigeClient", value); }
        }

        public class EreignisseDataTable : TypedDataTable<EreignisseRow>
        {
            public EreignisseDataTable() : base("Ereignisse", b => new EreignisseRow(b), ("Dateiname", typeof(string)), ("Ereignistext", typeof(string)),
                ("AnzeigeClient", typeof(bool)))
            {
            }
        }

        public class EreignisseRow : TypedDataRow
        {
            internal EreignisseRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Dateiname { get => GetText("Dateiname"); set => SetValue("Dateiname", value); }
            public string Ereignistext { get => GetText("Ereignistext"); set => SetValue("Ereignistext", value); }
            public bool AnzeigeClient { get => GetValue<bool>("AnzeigeClient"); set => SetValue("AnzeigeClient", value); }
        }

        public class DateinamenDataTable : TypedDataTable<DateinamenRow>
        {
            /// <summary>
            /// Dateigroesse is a long, so sizes above Int32.MaxValue fit. Dateiinhalt is a byte[]
            /// column holding the file's raw bytes.
            /// </summary>
            public DateinamenDataTable() : base("Dateinamen", b => new DateinamenRow(b), ("Dateiname", typeof(string)), ("Dateigroesse", typeof(long)),
                ("Dateidatetime", typeof(string)), ("Dateityp", typeof(string)), ("Dateiinhalt", typeof(byte[])))
            {
            }

            /// <summary>
            /// The cast holds because the table's factory creates DateinamenRow objects; the row is
            /// detached until AddDateinamenRow.
            /// </summary>
            public DateinamenRow NewDateinamenRow() => (DateinamenRow)NewRow();

            public void AddDateinamenRow(DateinamenRow row) => Rows.Add(row);
        }

        public class DateinamenRow : TypedDataRow
        {
            internal DateinamenRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Dateiname { get => GetText("Dateiname"); set => SetValue("Dateiname", value); }
            /// <summary>
            /// Throws StrongTypingException while unset.
            /// </summary>
            public long Dateigroesse { get => GetValue<long>("Dateigroesse"); set => SetValue("Dateigroesse", value); }
            public string Dateidatetime { get => GetText("Dateidatetime"); set => SetValue("Dateidatetime", value); }
            public string Dateityp { get => GetText("Dateityp"); set => SetValue("Dateityp", value); }
            /// <summary>
            /// The file's bytes; null when the row carries no content.
            /// </summary>
            public object Dateiinhalt { get => IsNull("Dateiinhalt") ? null : this["Dateiinhalt"]; set => SetValue("Dateiinhalt", value); }
        }

        public class ProtokollDataTable : TypedDataTable<ProtokollRow>
        {
            /// <summary>
            /// Unlike in Dateinamen, Dateiinhalt is a string column here, and ProtokollID is text
            /// rather than int.
            /// </summary>
            public ProtokollDataTable() : base("Protokoll", b => new ProtokollRow(b), ("Dateiname", typeof(string)), ("Dateigroesse", typeof(long)),
                ("ProtokollID", typeof(string)), ("Dateiinhalt", typeof(string)), ("Dateityp", typeof(string)))
            {
            }

            public ProtokollRow NewProtokollRow() => (ProtokollRow)NewRow();

            public void AddProtokollRow(ProtokollRow row) => Rows.Add(row);
        }

        public class ProtokollRow : TypedDataRow
        {
            internal ProtokollRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Dateiname { get => GetText("Dateiname"); set => SetValue("Dateiname", value); }
            public long Dateigroesse { get => GetValue<long>("Dateigroesse"); set => SetValue("Dateigroesse", value); }
            /// <summary>
            /// Reads an empty string when null, so an unset ProtokollID does not throw here.
            /// </summary>
            public string ProtokollID { get => GetText("ProtokollID"); set => SetValue("ProtokollID", value); }
            /// <summary>
            /// The protocol's XML text.
            /// </summary>
            public object Dateiinhalt { get => GetText("Dateiinhalt"); set => SetValue("Dateiinhalt", value); }
            public string Dateityp { get => GetText("Dateityp"); set => SetValue("Dateityp", value); }
        }

        public class ListBoxTabSendDataTable : TypedDataTable<ListBoxTabSendRow>
        {
            /// <summary>
            /// Typ is an int, so its getter throws while unset. There is no typed add helper; rows
            /// are made with the inherited NewRow or come in through ReadXml.
            /// </summary>
            public ListBoxTabSendDataTable() : base("ListBoxTabSend", b => new ListBoxTabSendRow(b), ("Text", typeof(string)), ("Typ", typeof(int)),
                ("Fullname", typeof(string)))
            {
            }
        }

        public class ListBoxTabSendRow : TypedDataRow
        {
            internal ListBoxTabSendRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Text { get => GetText("Text"); set => SetValue("Text", value); }
            public int Typ { get => GetValue<int>("Typ"); set => SetValue("Typ", value); }
            public string Fullname { get => GetText("Fullname"); set => SetValue("Fullname", value); }
        }

        public class AbfrageTypDataTable : TypedDataTable<AbfrageTypRow>
        {
            public AbfrageTypDataTable() : base("AbfrageTyp", b => new AbfrageTypRow(b), ("TypID", typeof(int)), ("Name", typeof(string)))
            {
            }

            /// <summary>
            /// The values fill ItemArray in column order, so AddAbfrageTypRow(3, "x") gives TypID 3
            /// and Name "x". Reordering the constructor's column list without changing this call
            /// would put the values in the wrong columns. The row is added to Rows at once and then
            /// returned.
            /// </summary>
            public AbfrageTypRow AddAbfrageTypRow(int typID, string name) => AddRowOfValues(typID, name);
        }

        public class AbfrageTypRow : TypedDataRow
        {
            internal AbfrageTypRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TypID { get => GetValue<int>("TypID"); set => SetValue("TypID", value); }
            public string Name { get => GetText("Name"); set => SetValue("Name", value); }
        }

        public class MTherstellerDataTable : TypedDataTable<MTherstellerRow>
        {
            public MTherstellerDataTable() : base("MThersteller", b => new MTherstellerRow(b), ("HID", typeof(int)), ("TYP", typeof(string)),
                ("Name", typeof(string)))
            {
            }

            /// <summary>
            /// Fills HID, TYP and Name in that column order; for example AddMTherstellerRow(2, "a",
            /// "b") sets HID 2, TYP "a" and Name "b".
            /// </summary>
            public MTherstellerRow AddMTherstellerRow(int hid, string typ, string name) => AddRowOfValues(hid, typ, name);
        }

        public class MTherstellerRow : TypedDataRow
        {
            internal MTherstellerRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int HID { get => GetValue<int>("HID"); set => SetValue("HID", value); }
            public string TYP { get => GetText("TYP"); set => SetValue("TYP", value); }
            public string Name { get => GetText("Name"); set => SetValue("Name", value); }
        }

        public class MelkMonEventsDataTable : TypedDataTable<MelkMonEventsRow>
        {
            public MelkMonEventsDataTable() : base("MelkMonEvents", b => new MelkMonEventsRow(b), ("EventID", typeof(int)), ("EventName", typeof(string)))
            {
            }

            /// <summary>
            /// Fills EventID then EventName, matching the column order given to the base
            /// constructor.
            /// </summary>
            public MelkMonEventsRow AddMelkMonEventsRow(int eventID, string eventName) => AddRowOfValues(eventID, eventName);
        }

        public class MelkMonEventsRow : TypedDataRow
        {
            internal MelkMonEventsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int EventID { get => GetValue<int>("EventID"); set => SetValue("EventID", value); }
            public string EventName { get => GetText("EventName"); set => SetValue("EventName", value); }
        }

        /// <summary>
        /// This Melktechnik is a different nested class from Einstellungen.Melktechnik and has only
        /// MTID, Version and Abfrage. The two share a table name but not a type, so rows of one
        /// cannot be added to the other.
        /// </summary>
        public class MelktechnikDataTable : TypedDataTable<MelktechnikRow>
        {
            public MelktechnikDataTable() : base("Melktechnik", b => new MelktechnikRow(b), ("MTID", typeof(int)), ("Version", typeof(string)),
                ("Abfrage", typeof(string)))
            {
            }
        }

        public class MelktechnikRow : TypedDataRow
        {
            internal MelktechnikRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws StrongTypingException while unset, whereas Version and Abfrage read as empty
            /// strings.
            /// </summary>
            public int MTID { get => GetValue<int>("MTID"); set => SetValue("MTID", value); }
            public string Version { get => GetText("Version"); set => SetValue("Version", value); }
            public string Abfrage { get => GetText("Abfrage"); set => SetValue("Abfrage", value); }
        }
    }
}
