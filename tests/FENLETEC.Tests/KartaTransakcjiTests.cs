/*
 * Tests for transaction cards (KartaTransakcji) and the day-close, program-close and year-end
 * checks that depend on them. A card is required when a czynnosc's subject value passes 15000 euro
 * at the day's rate. The helper seeds a euro rate of 4.5 for the czynnosc's date, so 300000 is
 * above the threshold and 1000 is below it. Each test starts with a fresh database and the default
 * repertorium configuration, and saves records through BazaTestowa.Zapisz.
 */
using System;
using System.Linq;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataIntegrity;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;
using KartaTransakcji = FENLETEC.Classes.BasicData.KartaTransakcji;
using RepertoriumOperationData = FENLETEC.Classes.RepertoriumOperationData;
using RepertoriumOperations = FENLETEC.Classes.RepertoriumOperations;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class KartaTransakcjiTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            // The configuration is static, so it is reset to defaults here to keep settings from
            // another fixture from changing the threshold or the days.
            RepertoriumConfiguration.Repertorium = new FENLETEC.Classes.Configuration.Repertorium.Repertorium();
        }

        /// <summary>
        /// Zapis jak w menu: liczniki z OstatnieId, zapytania, liczniki z powrotem.
        /// </summary>
        private static CzynnoscRepertorium Czynnosc(double wartoscPrzedmiotu)
        {
            // Uses the current repertorium date from OstatnieId, so the czynnosc falls on the day
            // the close-day check examines.
            return Czynnosc(wartoscPrzedmiotu, OstatnieId.CurrentData().DataRepertorium);
        }

        /// <summary>
        /// Czynność z jedną opłatą i kursem euro jej dnia (próg karty to 15000 euro po kursie dnia).
        /// </summary>
        private static CzynnoscRepertorium Czynnosc(double wartoscPrzedmiotu, DateTime data)
        {
            // REPLACE overwrites any rate already stored for that date. At 4.5 the threshold is
            // 15000 × 4.5 = 67500.
            BD.SExNonQuery("REPLACE INTO kurs_euro (nr_tabeli, data, wartosc, usd) VALUES (1, '" + data.ToString("yyyy-MM-dd") + "', 4.5, 4.1)");
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Data = data;
            cz.Dane.Tytul = "Umowa sprzedaży";
            cz.Oplaty.Add(new Oplata() { WartoscPrzedmiotu = wartoscPrzedmiotu });
            BazaTestowa.Zapisz(cz.Save);
            return cz;
        }

        [Test]
        public void KartaZKlientamiIOsobaWracaPoZapisieIZnikaPoUsunieciu()
        {
            CzynnoscRepertorium cz = Czynnosc(300000);
            // The GIIF person is inserted directly. It is then loaded back by the highest id,
            // which is the row just added.
            BD.SExNonQuery(new OsobaGIIF(0, 1, "Ewa", "Nowak", "notariusz", "221", "", "601", "ewa@kancelaria.example").InsertQuery());
            KartaTransakcji karta = KartaTransakcji.Create(0);
            karta.Czynnosc = cz;
            karta.Dane.IdCzynnosci = cz.Dane.IdCzynnosci;
            karta.Dane.IdKodTransakcji2 = (int)EKodRodzaju.a72_Umowa_dzialu_spadku;
            karta.Osoba = OsobaGIIF.Create(Convert.ToInt64(BD.SExQueryS("SELECT MAX(id_osoby) FROM osoba_giif")));
            karta.Podmioty.Add(new KlientArchiwum() { Imie = "Jan", Nazwisko = "Kowalski" });
            // A client with only a company name reads back with an empty Nazwisko, which is the ""
            // expected below.
            karta.Podmioty.Add(new KlientArchiwum() { Nazwa = "Nowak Sp. z o.o." });
            karta.PodmiotyWImieniu.Add(new KlientArchiwum() { Imie = "Adam", Nazwisko = "Lis" });
            karta.Beneficjenci.Add(new KlientArchiwum() { Imie = "Olga", Nazwisko = "Zając" });
            BazaTestowa.Zapisz(karta.Save);

            KartaTransakcji wczytana = KartaTransakcji.Create(karta.Dane.IdKarty);
            Assert.AreEqual(cz.Dane.IdCzynnosci, wczytana.Czynnosc.Dane.IdCzynnosci);
            Assert.AreEqual("72", new KodyRodzaju2().Get(wczytana.Dane.IdKodTransakcji2).Kod);
            Assert.AreEqual("Nowak", wczytana.Osoba.Nazwisko);
            Assert.AreEqual(new[] { "Kowalski", "" }, wczytana.Podmioty.Select(k => k.Nazwisko));
            Assert.AreEqual(new[] { "Lis" }, wczytana.PodmiotyWImieniu.Select(k => k.Nazwisko));
            Assert.AreEqual(new[] { "Zając" }, wczytana.Beneficjenci.Select(k => k.Nazwisko));
            // A card that has not been registered has no registration date and reads back as
            // DateTime.MinValue.
            Assert.AreEqual(DateTime.MinValue, wczytana.Dane.DataRejestracjiTransakcji);

            // Karta zarejestrowana (status inny niż 0) idzie przez dane notariusza i dostaje datę.
            wczytana.Dane.Status = 1;
            // Clearing a list and saving removes those client links from the database.
            wczytana.Beneficjenci.Clear();
            BazaTestowa.Zapisz(wczytana.Save);
            KartaTransakcji poRejestracji = KartaTransakcji.Create(karta.Dane.IdKarty);
            Assert.AreEqual(DateTime.Today, poRejestracji.Dane.DataRejestracjiTransakcji);
            Assert.AreEqual(0, poRejestracji.Beneficjenci.Count);
            Assert.AreEqual(2, poRejestracji.Podmioty.Count);
            // Saving a loaded card again updates it and does not add a second card.
            Assert.AreEqual("1", BD.SExQueryS("SELECT COUNT(*) FROM karta_transakcji"));

            // The argument Zapisz passes is ignored. Deleting removes the card and all of its
            // client links.
            BazaTestowa.Zapisz(last => poRejestracji.Delete());
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM karta_transakcji"));
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM powiazanie_karta_klient"));
        }

        [Test]
        public void ZamkniecieDniaWymieniaCzynnoscPowyzejProguBezKartyIBezNumerowStatystycznych()
        {
            CzynnoscRepertorium duza = Czynnosc(300000);
            CzynnoscRepertorium mala = Czynnosc(1000);
            string duzaNr = duza.Dane.NumerRepertorium.ToString(), malaNr = mala.Dane.NumerRepertorium.ToString();
            string komunikat;

            // The message lists repertorium numbers under each problem, with entries separated by
            // ", " and each block framed by blank lines. Only the large czynnosc lacks a card,
            // while both lack statistical numbers.
            Assert.IsFalse(DataIntegrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
            StringAssert.Contains("nie mają przypisanych kart transakcji:\n\n" + duzaNr + "\n\n", komunikat);
            StringAssert.Contains("nie mają nadanych numerów statystycznych:\n\n" + duzaNr + ", " + malaNr + "\n\n", komunikat);

            KartaTransakcji karta = new KartaTransakcji();
            karta.Czynnosc = duza;
            karta.Dane.IdCzynnosci = duza.Dane.IdCzynnosci;
            BazaTestowa.Zapisz(karta.Save);
            Assert.IsFalse(DataIntegrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
            // Once the large czynnosc has a card, the card section disappears from the message,
            // but the check still fails on statistical numbers.
            StringAssert.DoesNotContain("kart transakcji", komunikat);

            ListaDostepnychRodzajow dostepne = ListaDostepnychRodzajow.Create();
            // Adding a Rodzaj to each czynnosc gives both a statistical number. The check then
            // passes with an empty message.
            duza.Rodzaje.Add(new Rodzaj(dostepne.Get(153)));
            mala.Rodzaje.Add(new Rodzaj(dostepne.Get(152)));
            BazaTestowa.Zapisz(duza.Save);
            BazaTestowa.Zapisz(mala.Save);
            Assert.IsTrue(DataIntegrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
            Assert.AreEqual("", komunikat);
        }

        [Test]
        public void SzukanieGIIFDajeCzynnoscPowyzejProguBezKarty()
        {
            CzynnoscRepertorium duza = Czynnosc(300000);
            Czynnosc(1000);
            DateTime dzien = duza.Dane.Data;
            Func<RepertoriumOperations, long[]> id = l => l.Cast<RepertoriumOperationData>().Select(o => o.Data.IdCzynnosci).ToArray();

            // Both searches list only the czynnosc above the threshold; the small one on the same
            // day is excluded.
            Assert.AreEqual(new[] { duza.Dane.IdCzynnosci }, id(RepertoriumOperations.CreateGIIFOperations(false, dzien)));
            Assert.AreEqual(new[] { duza.Dane.IdCzynnosci }, id(RepertoriumOperations.CreateSpecific(dzien, dzien, "15000", 1)));

            KartaTransakcji karta = new KartaTransakcji();
            karta.Czynnosc = duza;
            karta.Dane.IdCzynnosci = duza.Dane.IdCzynnosci;
            BazaTestowa.Zapisz(karta.Save);
            // Once it has a card, the GIIF search drops it. CreateSpecific with a last argument of
            // 0 still lists it.
            Assert.AreEqual(0, RepertoriumOperations.CreateGIIFOperations(false, dzien).Count);
            Assert.AreEqual(new[] { duza.Dane.IdCzynnosci }, id(RepertoriumOperations.CreateSpecific(dzien, dzien, "15000", 0)));
        }

        [Test]
        public void DzienZCzynnosciaIJejWypisamiZMenuPrzechodziZamkniecieDnia()
        {
            CzynnoscRepertoriumZWypisami cz = CzynnoscRepertoriumTests.ZWypisami();
            // A czynnosc with copies, as built in another fixture, needs only a Rodzaj to pass the
            // day-close check.
            cz.Rodzaje.Add(new Rodzaj(ListaDostepnychRodzajow.Create().Get(103)));
            BazaTestowa.Zapisz(cz.Save);

            string komunikat;
            Assert.IsTrue(DataIntegrity.RepertoriumCloseDayIntegrityCheck(out komunikat), komunikat);
        }

        [Test]
        public void ZamkniecieProgramuWymieniaCzynnoscZPrzeterminowanaKarta()
        {
            // A large czynnosc dated 20 days ago has a card overdue under the default
            // configuration. The message gives its full number and how many days ago the card was
            // due.
            CzynnoscRepertorium cz = Czynnosc(300000, DateTime.Today.AddDays(-20));
            string komunikat;

            Assert.IsFalse(DataIntegrity.RepertoriumCloseApplicationIntegrityCheck(out komunikat));
            Assert.AreEqual(cz.Dane.NumerRepertorium.ToString(true) + " - karta transakcji powinna być wystawiona 6 dni temu\n", komunikat);
        }

        [Test]
        public void ZamkniecieOstatniegoDniaRokuArchiwizujeCzynnosciINumerujeOdJednego()
        {
            // The counters are set to the last day of a year. The czynnosc made next takes number
            // 58, because the counter holds the next number to use.
            BD.SExNonQuery("UPDATE Ostatnie_id SET numer_repertorium=58, numer_aktu=12, numer_faktury=7, data_repertorium='2024-12-31'");
            CzynnoscRepertorium cz = Czynnosc(1000);
            Assert.AreEqual("58/2024", cz.Dane.NumerRepertorium.ToString(true));

            // Closing the year's last day moves the date to 1 January and restarts the
            // repertorium, deed and invoice numbers at 1. The czynnosc id counter keeps counting,
            // and the old czynnosc is archived.
            MainForm.ZamknijDzien();

            OstatnieId po = OstatnieId.CurrentData();
            Assert.AreEqual(new DateTime(2025, 1, 1), po.DataRepertorium);
            Assert.AreEqual(new long[] { 1, 1, 1 }, new long[] { po.NumerRepertorium, po.NumerAktu, po.NumerFaktury });
            Assert.AreEqual(cz.Dane.IdCzynnosci + 1, po.IdCzynnosci);
            Assert.AreEqual(StatusCzynnosci.Typ.ARCHIWUM, CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci).Dane.Status);
        }
    }
}
