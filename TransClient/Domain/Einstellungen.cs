/*
 * Holds the client's settings as one typed DataSet of six tables. Each table is built on
 * TypedDataTable with its own TypedDataRow subclass, whose properties read and write columns by
 * name. The constructor creates every table, keeps it in a get-only property and links tenants to
 * file types by a single relation made without constraints. No other table is tied to another, so
 * shared columns such as MTID are not checked across tables. String properties read an unset value
 * as an empty string, while int, bool and DateTime properties throw StrongTypingException.
 */
using System;
using System.Data;

namespace TransClient.Domain
{
    /// <summary>
    /// Typed DataSet of the client's settings, kept in Mandanten.xml: the tenants, their file
    /// types, the users and the milking equipment with its events.
    /// </summary>
    public class Einstellungen : DataSet
    {
        /// <summary>
        /// The tables are added before the relation because the relation's columns must already
        /// exist. The relation's last argument, false, creates no unique or foreign-key constraint,
        /// so a Dateitypen row may carry an ID that no tenant has.
        /// </summary>
        public Einstellungen()
        {
            // XML written from this set gets Einstellungen as its root element.
            DataSetName = "Einstellungen";
            Tables.Add(Mandanten = new MandantenDataTable());
            Tables.Add(Dateitypen = new DateitypenDataTable());
            Tables.Add(Nutzer = new NutzerDataTable());
            Tables.Add(Melktechnik = new MelktechnikDataTable());
            Tables.Add(DateiEvent = new DateiEventDataTable());
            Tables.Add(ZeitEvent = new ZeitEventDataTable());
            // The tenant grid binds its file-type grid through this relation.
            Relations.Add(new DataRelation("MandantenDateitypen", Mandanten.Columns["ID"], Dateitypen.Columns["ID"], false));
        }

        /// <summary>
        /// Each property is the same object as the matching entry in Tables and is assigned once,
        /// in the constructor.
        /// </summary>
        public MandantenDataTable Mandanten { get; }
        public DateitypenDataTable Dateitypen { get; }
        public NutzerDataTable Nutzer { get; }
        public MelktechnikDataTable Melktechnik { get; }
        public DateiEventDataTable DateiEvent { get; }
        public ZeitEventDataTable ZeitEvent { get; }

        public class MandantenDataTable : TypedDataTable<MandantenRow>
        {
            public MandantenDataTable() : base("Mandanten", b => new MandantenRow(b), ("ID", typeof(int)), ("Bezeichnung", typeof(string)),
                ("Betriebsnummer", typeof(string)), ("AE", typeof(string)), ("Sendepfad", typeof(string)), ("letzterEmpfang", typeof(string)),
                ("letztesSenden", typeof(string)), ("user", typeof(string)), ("pw", typeof(string)))
            {
                // Makes ID unique and non-null. Adding a second tenant with ID 5 throws
                // ConstraintException, a tenant without an ID cannot be added, and Rows.Find(5)
                // looks up a tenant by its ID.
                PrimaryKey = new[] { Columns["ID"] };
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder builds rows through the MandantenRow
            /// factory passed to the base constructor. The row stays detached, and its ID getter
            /// throws, until ID is set and the row is added.
            /// </summary>
            public MandantenRow NewMandantenRow() => (MandantenRow)NewRow();

            /// <summary>
            /// The primary key is checked at this call, so a duplicate or missing ID fails here
            /// rather than when the row was filled.
            /// </summary>
            public void AddMandantenRow(MandantenRow row) => Rows.Add(row);
        }

        public class MandantenRow : TypedDataRow
        {
            /// <summary>
            /// Only the table's factory calls this, through NewRow, because a DataRowBuilder is
            /// made by the data framework alone.
            /// </summary>
            internal MandantenRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ID throws StrongTypingException while unset. The text properties below return an
            /// empty string instead, so a null Betriebsnummer and an empty one read the same.
            /// </summary>
            public int ID { get => GetValue<int>("ID"); set => SetValue("ID", value); }
            public string Bezeichnung { get => GetText("Bezeichnung"); set => SetValue("Bezeichnung", value); }
            public string Betriebsnummer { get => GetText("Betriebsnummer"); set => SetValue("Betriebsnummer", value); }
            public string AE { get => GetText("AE"); set => SetValue("AE", value); }
            public string Sendepfad { get => GetText("Sendepfad"); set => SetValue("Sendepfad", value); }
            public string letzterEmpfang { get => GetText("letzterEmpfang"); set => SetValue("letzterEmpfang", value); }
            public string letztesSenden { get => GetText("letztesSenden"); set => SetValue("letztesSenden", value); }
            public string user { get => GetText("user"); set => SetValue("user", value); }
            public string pw { get => GetText("pw"); set => SetValue("pw", value); }
        }

        /// <summary>
        /// This table has no typed New or Add helpers; rows are made with the inherited NewRow and
        /// Rows.Add, or come in through ReadXml.
        /// </summary>
        public class DateitypenDataTable : TypedDataTable<DateitypenRow>
        {
            public DateitypenDataTable() : base("Dateitypen", b => new DateitypenRow(b), ("ID", typeof(int)), ("DateiTyp", typeof(string)),
                ("Pfad", typeof(string)), ("Anzeige", typeof(bool)), ("CopyPfad", typeof(string)))
            {
                // A new row shows the placeholder type, which the tenant editor treats as not yet filled in.
                Columns["DateiTyp"].DefaultValue = "\"<Typ>\"";
                Columns["Pfad"].DefaultValue = string.Empty;
                // Without this default, a new row's Anzeige getter would throw
                // StrongTypingException. ID has no default and still throws until it is set.
                Columns["Anzeige"].DefaultValue = false;
            }
        }

        public class DateitypenRow : TypedDataRow
        {
            internal DateitypenRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The MandantenDateitypen relation matches this ID against Mandanten.ID, and several
            /// file-type rows may share one ID.
            /// </summary>
            public int ID { get => GetValue<int>("ID"); set => SetValue("ID", value); }
            /// <summary>
            /// Reads the placeholder default, quote marks included, until a type is set.
            /// </summary>
            public string DateiTyp { get => GetText("DateiTyp"); set => SetValue("DateiTyp", value); }
            public string Pfad { get => GetText("Pfad"); set => SetValue("Pfad", value); }
            public bool Anzeige { get => GetValue<bool>("Anzeige"); set => SetValue("Anzeige", value); }
            public string CopyPfad { get => GetText("CopyPfad"); set => SetValue("CopyPfad", value); }
        }

        /// <summary>
        /// No primary key is set, so two rows with the same user are both kept.
        /// </summary>
        public class NutzerDataTable : TypedDataTable<NutzerRow>
        {
            public NutzerDataTable() : base("Nutzer", b => new NutzerRow(b), ("user", typeof(string)), ("Name", typeof(string)),
                ("Bisdat", typeof(DateTime)), ("Aktiv", typeof(string)))
            {
            }

            public NutzerRow NewNutzerRow() => (NutzerRow)NewRow();

            public void AddNutzerRow(NutzerRow row) => Rows.Add(row);
        }

        public class NutzerRow : TypedDataRow
        {
            internal NutzerRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string user { get => GetText("user"); set => SetValue("user", value); }
            public string Name { get => GetText("Name"); set => SetValue("Name", value); }
            /// <summary>
            /// Test IsBisdatNull first, because this getter throws StrongTypingException on a null
            /// value.
            /// </summary>
            public DateTime Bisdat { get => GetValue<DateTime>("Bisdat"); set => SetValue("Bisdat", value); }
            public string Aktiv { get => GetText("Aktiv"); set => SetValue("Aktiv", value); }

            /// <summary>
            /// Name reads a null as an empty string, so this is the only way to tell a null Name
            /// from an empty one.
            /// </summary>
            public bool IsNameNull() => IsNull("Name");

            public bool IsBisdatNull() => IsNull("Bisdat");

            /// <summary>
            /// Aktiv is text here, unlike the bool Aktiv of Melktechnik.
            /// </summary>
            public bool IsAktivNull() => IsNull("Aktiv");
        }

        /// <summary>
        /// No column has a default and the row offers no null tests. Reading ID, MTID, HID,
        /// AutoSenden, MonitorEvent or Aktiv on a row that lacks the value throws
        /// StrongTypingException.
        /// </summary>
        public class MelktechnikDataTable : TypedDataTable<MelktechnikRow>
        {
            public MelktechnikDataTable() : base("Melktechnik", b => new MelktechnikRow(b), ("ID", typeof(int)), ("TYPID", typeof(string)),
                ("MTID", typeof(int)), ("HID", typeof(int)), ("Version", typeof(string)), ("ProgrammPfad", typeof(string)),
                ("Datenbank", typeof(string)), ("AbfrageDatei", typeof(string)), ("ErgebnisDatei", typeof(string)), ("Protokoll", typeof(string)),
                ("Sendeprotokoll", typeof(string)), ("Zielpfad", typeof(string)), ("AutoSenden", typeof(bool)), ("MonitorEvent", typeof(int)),
                ("Aktiv", typeof(bool)))
            {
            }

            public MelktechnikRow NewMelktechnikRow() => (MelktechnikRow)NewRow();

            /// <summary>
            /// No key is set, so rows with equal ID or MTID are all added.
            /// </summary>
            public void AddMelktechnikRow(MelktechnikRow row) => Rows.Add(row);
        }

        public class MelktechnikRow : TypedDataRow
        {
            internal MelktechnikRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => GetValue<int>("ID"); set => SetValue("ID", value); }
            public string TYPID { get => GetText("TYPID"); set => SetValue("TYPID", value); }
            public int MTID { get => GetValue<int>("MTID"); set => SetValue("MTID", value); }
            public int HID { get => GetValue<int>("HID"); set => SetValue("HID", value); }
            public string Version { get => GetText("Version"); set => SetValue("Version", value); }
            public string ProgrammPfad { get => GetText("ProgrammPfad"); set => SetValue("ProgrammPfad", value); }
            public string Datenbank { get => GetText("Datenbank"); set => SetValue("Datenbank", value); }
            public string AbfrageDatei { get => GetText("AbfrageDatei"); set => SetValue("AbfrageDatei", value); }
            public string ErgebnisDatei { get => GetText("ErgebnisDatei"); set => SetValue("ErgebnisDatei", value); }
            public string Protokoll { get => GetText("Protokoll"); set => SetValue("Protokoll", value); }
            public string Sendeprotokoll { get => GetText("Sendeprotokoll"); set => SetValue("Sendeprotokoll", value); }
            public string Zielpfad { get => GetText("Zielpfad"); set => SetValue("Zielpfad", value); }
            public bool AutoSenden { get => GetValue<bool>("AutoSenden"); set => SetValue("AutoSenden", value); }
            public int MonitorEvent { get => GetValue<int>("MonitorEvent"); set => SetValue("MonitorEvent", value); }
            public bool Aktiv { get => GetValue<bool>("Aktiv"); set => SetValue("Aktiv", value); }
        }

        /// <summary>
        /// MTID here is a plain int and no relation ties it to Melktechnik, so a row may name an
        /// MTID that no equipment row has.
        /// </summary>
        public class DateiEventDataTable : TypedDataTable<DateiEventRow>
        {
            public DateiEventDataTable() : base("DateiEvent", b => new DateiEventRow(b), ("ID", typeof(int)), ("MTID", typeof(int)),
                ("Verzeichnis", typeof(string)), ("Datei", typeof(string)))
            {
            }

            /// <summary>
            /// Every column starts null, so ID and MTID throw when read until they are set.
            /// </summary>
            public DateiEventRow NewDateiEventRow() => (DateiEventRow)NewRow();

            public void AddDateiEventRow(DateiEventRow row) => Rows.Add(row);
        }

        public class DateiEventRow : TypedDataRow
        {
            internal DateiEventRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => GetValue<int>("ID"); set => SetValue("ID", value); }
            public int MTID { get => GetValue<int>("MTID"); set => SetValue("MTID", value); }
            public string Verzeichnis { get => GetText("Verzeichnis"); set => SetValue("Verzeichnis", value); }
            public string Datei { get => GetText("Datei"); set => SetValue("Datei", value); }
        }

        /// <summary>
        /// Keeps the start time twice, as text in StartZeit and as a DateTime in StartZeitDT.
        /// Nothing here keeps the two in step, so setting one leaves the other unchanged, and there
        /// are no typed New or Add helpers.
        /// </summary>
        public class ZeitEventDataTable : TypedDataTable<ZeitEventRow>
        {
            public ZeitEventDataTable() : base("ZeitEvent", b => new ZeitEventRow(b), ("ID", typeof(int)), ("MTID", typeof(int)),
                ("StartZeit", typeof(string)), ("StartZeitDT", typeof(DateTime)))
            {
            }
        }

        public class ZeitEventRow : TypedDataRow
        {
            internal ZeitEventRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => GetValue<int>("ID"); set => SetValue("ID", value); }
            public int MTID { get => GetValue<int>("MTID"); set => SetValue("MTID", value); }
            public string StartZeit { get => GetText("StartZeit"); set => SetValue("StartZeit", value); }
            /// <summary>
            /// Throws while unset, whereas StartZeit reads an empty string.
            /// </summary>
            public DateTime StartZeitDT { get => GetValue<DateTime>("StartZeitDT"); set => SetValue("StartZeitDT", value); }
        }
    }
}
