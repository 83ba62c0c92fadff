/*
 * Tests schema creation and the shared counters on a test database built anew by BazaTestowa.Nowa.
 * UtworzJesliPusta must create every table, the reference rows, the version and the counters on an
 * empty database and return true, and on a second run change nothing and return false. OstatnieId
 * is checked for restarting the yearly numbers at a new year while keeping ids, and for waiting on
 * a named lock held by another connection before it updates the counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using NUnit.Framework;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class SchematTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
        }

        [Test]
        public void PustaBazaDostajeWszystkieTabeleLicznikiIWersje()
        {
            Assert.IsTrue(CreateDataBase.UtworzJesliPusta());

            List<string> tabele = new List<string>();
            foreach (DataRow r in BD.SExQueryDT("SELECT LOWER(table_name) FROM information_schema.tables WHERE table_schema = DATABASE()").Rows)
                tabele.Add(r[0].ToString());
            // Names are compared in lower case because the query lowercases them.
            foreach (string t in new string[] { "czynnosc", "oplata", "klient", "klient_archiwum", "klient_kasa", "faktura", "ostatnie_id", "uslugodawca", "osoba_giif",
                "karta_transakcji", "rodzaj", "rodzaj_klienta", "powiazanie_czynnosc_rodzaj", "powiazanie_czynnosc_wypis", "powiazanie_czynnosc_klient",
                "powiazanie_czynnosc_faktura", "powiazanie_czynnosc_poprawka", "powiazanie_czynnosc_dokument", "powiazanie_oplata_klient", "powiazanie_kasa_faktura",
                "pow_klient_terc", "podatek_stawki", "kurs_euro", "kp", "kw", "raport_kasowy", "przelew", "usluga", "informacja", "terc", "zalacznik", "naglowek", "ustawienia_ini" })
                CollectionAssert.Contains(tabele, t);

            Assert.AreEqual("3.0.0", Informacja.CurrentDBVersion());
            Assert.AreEqual("123", BD.SExQueryS("SELECT COUNT(*) FROM rodzaj"));
            Assert.AreEqual("7", BD.SExQueryS("SELECT COUNT(*) FROM podatek_stawki"));
            OstatnieId ostatnie = OstatnieId.CurrentData();
            Assert.AreEqual(1, ostatnie.IdCzynnosci);
            Assert.AreEqual(1, ostatnie.NumerRepertorium);
            // A new database starts its counters at 1 with today's date.
            Assert.AreEqual(DateTime.Today, ostatnie.DataRepertorium.Date);
        }

        [Test]
        public void DrugiStartNicNieDodaje()
        {
            CreateDataBase.UtworzJesliPusta();
            // Table count and row counts of the seeded tables; all six values must be the same
            // after the second run.
            string stan = "SELECT (SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE()), (SELECT COUNT(*) FROM Informacja), " +
                "(SELECT COUNT(*) FROM Ostatnie_id), (SELECT COUNT(*) FROM rodzaj), (SELECT COUNT(*) FROM podatek_stawki), (SELECT COUNT(*) FROM rodzaj_klienta)";
            string przed = String.Join(",", BD.SExQueryDT(stan).Rows[0].ItemArray);

            Assert.IsFalse(CreateDataBase.UtworzJesliPusta());

            Assert.AreEqual(przed, String.Join(",", BD.SExQueryDT(stan).Rows[0].ItemArray));
        }

        [Test]
        public void NowyRokZaczynaNumeryOdJednegoILicznikiZostaja()
        {
            BD.SExNonQuery(CreateDataBase.Create());
            // Every counter is set to a value other than its start, and the repertory date to the
            // last day of a year.
            BD.SExNonQuery("UPDATE Ostatnie_id SET numer_repertorium=57, numer_aktu=12, numer_faktury=9, id_karty=4, id_zalacznika=3, id_klienta_kasy=2, data_repertorium='2023-12-31'");

            // Only the last flag is set: the date must move to the first day of the next year,
            // NumerRepertorium, NumerAktu and NumerFaktury must restart at 1, and IdKarty,
            // IdZalacznika and IdKlientaKasy must keep their values.
            OstatnieId.GetUpdatedData(false, false, false, false, false, false, false, false, true);

            OstatnieId ostatnie = OstatnieId.CurrentData();
            Assert.AreEqual(new DateTime(2024, 1, 1), ostatnie.DataRepertorium);
            Assert.AreEqual(1, ostatnie.NumerRepertorium);
            Assert.AreEqual(1, ostatnie.NumerAktu);
            Assert.AreEqual(1, ostatnie.NumerFaktury);
            Assert.AreEqual(4, ostatnie.IdKarty);
            Assert.AreEqual(3, ostatnie.IdZalacznika);
            Assert.AreEqual(2, ostatnie.IdKlientaKasy);
        }

        [Test]
        public void LicznikiCzekajaNaZapisInnegoStanowiska()
        {
            BD.SExNonQuery(CreateDataBase.Create());
            BD inne = new BD(DBType.MySql, BazaTestowa.Serwer, BazaTestowa.Nazwa, "fenletec", "fenletec");
            // GET_LOCK with timeout 0 answers at once, and 1 means this second BD instance now
            // holds the lock named after the database and Ostatnie_id.
            Assert.AreEqual("1", inne.ExQueryScalar("SELECT GET_LOCK(CONCAT(DATABASE(), '.Ostatnie_id'), 0)").ToString());

            Task<OstatnieId> liczniki = Task.Run(() => OstatnieId.GetUpdatedData(false, false, false, false, true, false, false, false, false));
            // The counter update on another thread must still be blocked after one second while
            // the lock is held.
            Assert.IsFalse(liczniki.Wait(1000));
            inne.ExNonQuery("UPDATE Ostatnie_id SET numer_repertorium=5");
            inne.ExQueryScalar("SELECT RELEASE_LOCK(CONCAT(DATABASE(), '.Ostatnie_id'))");

            // Once the lock is released, the call returns the value written meanwhile, 5, and
            // leaves the next one, 6, stored.
            Assert.AreEqual(5, liczniki.Result.NumerRepertorium);
            Assert.AreEqual(6, OstatnieId.CurrentData().NumerRepertorium);
        }
    }
}
