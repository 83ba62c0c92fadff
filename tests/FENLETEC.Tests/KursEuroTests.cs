/*
 * Tests KursEuro against a fresh test database set up before each test. Daily EUR and USD rates
 * are added with DodajDoBazy and then loaded, edited and saved by month, padded to today, counted,
 * deleted and read back one day and currency at a time.
 */
using System;
using System.Data;
using NUnit.Framework;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class KursEuroTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
        }

        [Test]
        public void MiesiacZDwomaKursamiWczytanyZmienionyIZapisany()
        {
            KursEuro.DodajDoBazy(44, new DateTime(2024, 3, 4), 4.31, 3.95);
            KursEuro.DodajDoBazy(45, new DateTime(2024, 3, 5), 4.32, 3.96);
            KursEuro.DodajDoBazy(64, new DateTime(2024, 4, 2), 4.30, 3.90);

            // A day in the middle of the month is passed, and only the two rows of that month are
            // expected, the earlier day first; the third rate falls in the next month.
            DataTable miesiac = KursEuro.LoadKursy(new DateTime(2024, 3, 20));
            Assert.AreEqual(2, miesiac.Rows.Count);
            Assert.AreEqual(45, miesiac.Rows[1][1]);
            // Column 4 of the first row must equal its EUR rate times 5000 (4.31 × 5000 = 21550);
            // it is a double, so a tolerance is used.
            Assert.AreEqual(4.31 * 5000, (double)miesiac.Rows[0][4], 1e-9);

            // Column 3 holds the EUR rate: saving this edit may change only that day's EUR value,
            // while USD and the other day keep what was stored.
            miesiac.Rows[1][3] = 4.4;
            KursEuro.SaveKursy(miesiac);

            Assert.AreEqual(4.4m, KursEuro.Kurs(new DateTime(2024, 3, 5), "EUR"));
            Assert.AreEqual(3.96m, KursEuro.Kurs(new DateTime(2024, 3, 5), "USD"));
            Assert.AreEqual(4.31m, KursEuro.Kurs(new DateTime(2024, 3, 4), "EUR"));
        }

        [Test]
        public void WypelnieniePustymiNieZostawiaLukiAUsuniecieWszystkiegoCzysci()
        {
            KursEuro.DodajDoBazy(40, DateTime.Today.AddDays(-5), 4.3, 4.0);

            // One rate five days back: the five days after it up to today inclusive must be
            // filled, giving 6 entries in total.
            KursEuro.WypelnijPustymi();

            Assert.AreEqual(DateTime.Today.AddDays(-5), KursEuro.MinData());
            Assert.AreEqual(DateTime.Today, KursEuro.MaxData());
            Assert.AreEqual(6, KursEuro.LiczbaWpisow());

            KursEuro.UsunWszystko();
            Assert.AreEqual(0, KursEuro.LiczbaWpisow());
        }

        [Test]
        public void DzienBezKursuDajeZero()
        {
            KursEuro.DodajDoBazy(44, new DateTime(2024, 3, 4), 4.31, 3.95);
            KursEuro.UsunZBazy(new DateTime(2024, 3, 4));

            // A day whose rate was removed gives 0 from Kurs, not an exception.
            Assert.AreEqual(0m, KursEuro.Kurs(new DateTime(2024, 3, 4), "EUR"));
        }
    }
}
