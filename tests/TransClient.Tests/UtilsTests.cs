/*
 * Unit tests for the Utils helpers and the fixed pick lists of DataProcessor. Utils is tested
 * through a subclass that counts saves instead of writing a file, and it reads tenant and user
 * data from the settings of a fake provider. Each UtilsTests instance builds fresh settings from
 * three tenant rows, so tests that add user rows do not affect one another.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.UI;
using TransClient.Utilities;
using Xunit;

namespace TransClient.Tests
{
    public class UtilsTests : ProgramStateTest
    {
        /// <summary>
        /// Overrides the XML save so that saves are counted in memory and tests can assert how
        /// often Utils persists its data.
        /// </summary>
        private sealed class NoSaveUtils : Utils
        {
            public int Saves;
            public NoSaveUtils(IGraphicalUserInteractor ui, TransSettingsProvider provider) : base(ui, provider) { }
            protected override void SaveToXmlFile(DataSet ds) => Saves++;
        }

        private readonly Einstellungen settings;
        private readonly NoSaveUtils utils;

        public UtilsTests()
        {
            // Tenant 1 has both user and password, tenant 2 has no password, and tenant 3 has no
            // user. These cover the three cases of the theory below.
            FakeProvider.SelectedFile = WriteFile(Settings((1, "u1", "geheim"), (2, "u2", ""), (3, "", "geheim")));
            var provider = new FakeProvider();
            settings = provider.Settings;
            utils = new NoSaveUtils(Ui, provider);
        }

        /// <summary>
        /// Both overloads are checked, one taking the tenant row and one taking its ID as text, and
        /// they must agree on the result and on the rows they add.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)] // no password
        [InlineData(3, false)] // no user
        public void CreateAccountInfoDataTable_AddsAccessRowOnlyWithUserAndPassword(int id, bool complete)
        {
            var byRow = new TransferDataSet();
            var byId = new TransferDataSet();
            var tenant = settings.Mandanten.Rows().Single(r => r.ID == id);

            Assert.Equal(complete, utils.CreateAccountInfoDataTable(ref byRow, tenant, 42, true));
            Assert.Equal(complete, utils.CreateAccountInfoDataTable(ref byId, id.ToString(), 42, true));

            foreach (var ds in new[] { byRow, byId })
            {
                Assert.Equal(complete ? 1 : 0, ds.Zugang.Rows.Count);
                foreach (var z in ds.Zugang.Rows())
                {
                    // This loop only runs when the access row was added, so the expected values
                    // are those of tenant 1.
                    Assert.Equal(("u1", "geheim", "276001", "AE1", 42, true), (z.Nutzer, z.PW, z.BNR, z.AE, z.ProtokollID, z.EndeFlag));
                }
            }
        }

        /// <summary>
        /// A positive remaining time of 10.5 days is expected to show as 10 days. An "True" active
        /// flag drops the expiry text even when the date has passed.
        /// </summary>
        [Theory]
        [InlineData(null, null, "Nicht registriert")]
        [InlineData(10.5, null, "Registriert für Anna       Nutzung noch 10 Tage")]
        [InlineData(-3.0, null, "Registriert für Anna       Nutzungsdauer ist abgelaufen.")]
        [InlineData(-3.0, "True", "Registriert für Anna")]
        public void GetUserSubscriptionStatus_ReportsRegistration(double? daysLeft, string aktiv, string expected)
        {
            // When daysLeft is null, no user row is added, so the user is reported as not
            // registered.
            if (daysLeft != null) settings.Nutzer.Rows.Add("u1", "Anna", DateTime.Now.AddDays(daysLeft.Value), aktiv);

            Assert.Equal(expected, utils.GetUserSubscriptionStatus("u1"));
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public void InsertUserAccountData_TakesServerEventsIntoNewUserRow()
        {
            var reply = new TransferDataSet();
            // The last event has no colon, and the test expects it to leave the new user row
            // unaffected.
            foreach (var text in new[] { "Nutzungsdauer:2030-12-31", "Nutzername:Max Muster", "Nutzungsstatus:True", "kurz" })
                reply.Ereignisse.Rows.Add("", text, false);

            utils.InsertUserAccountDataInEventLogWindow(reply, "neu");

            var user = Assert.Single(settings.Nutzer.Rows());
            Assert.Equal(("neu", "Max Muster", new DateTime(2030, 12, 31), "True"), (user.user, user.Name, user.Bisdat, user.Aktiv));
            // Taking over the events must save exactly once.
            Assert.Equal(1, utils.Saves);
            Assert.Equal("Registriert für Max Muster", utils.GetUserSubscriptionStatus("neu"));
            Assert.Empty(Ui.Shown);
        }

        /// <summary>
        /// The unit changes only when the value reaches 1024 of the smaller unit. 1048575 bytes is
        /// 1023.999 KB, which rounds for display to "1.024,0 KB" but still stays in KB.
        /// </summary>
        [Theory]
        [InlineData(1023, "1023,0 Byte")]
        [InlineData(1048575, "1.024,0 KB")]
        [InlineData(1048576, "1,0 MB")]
        public void GetFileSizeWithUnit_SwitchesUnitAt1024(long size, string expected)
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // the program's users read German number formats
            // The culture is restored in finally so that later tests on the same thread keep their
            // own culture even when the assert fails.
            try { Assert.Equal(expected, utils.GetFileSizeWithUnit(size)); } finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void ArraySort_PutsNewestBackupFirst()
        {
            // The expected order is descending by the digit part of each name.
            var names = new[] { "Mandanten-2403151030.xml", "Mandanten-2501020800.xml", "Mandanten-2312241800.xml" };
            Assert.Equal(new[] { "Mandanten-2501020800.xml", "Mandanten-2403151030.xml", "Mandanten-2312241800.xml" }, utils.ArraySort(names));
        }
    }

    public class DataProcessorTests
    {
        [Fact]
        public void PickLists_HoldTheirFixedEntries()
        {
            // The lookup key is case-sensitive, so "mt" yields an empty table.
            Assert.Equal(new object[] { 1, 2, 3 }, Column(DataProcessor.CreateMilkingTechManufacturerTable("MT"), "HID"));
            Assert.Equal(new object[] { 4, 5, 6, 7 }, Column(DataProcessor.CreateMilkingTechManufacturerTable("HM"), "HID"));
            Assert.Empty(Column(DataProcessor.CreateMilkingTechManufacturerTable("mt"), "HID"));
            Assert.Equal(new object[] { "Melktechnik", "Herdenmanagement" }, Column(DataProcessor.CreateQueryTypeTable(), "Name"));
            Assert.Equal(new object[] { "<kein Ereignis>", "Zeit", "Datei" }, Column(DataProcessor.TabelleMelkMonitorEvents(), "EventName"));
        }

        /// <summary>
        /// Values are read in row order, so the asserts also check the order of the entries.
        /// </summary>
        private static object[] Column(DataTable table, string column) => table.Rows.Cast<DataRow>().Select(r => r[column]).ToArray();
    }
}
