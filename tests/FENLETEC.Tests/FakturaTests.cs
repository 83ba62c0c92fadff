/*
 * Tests for invoice items built from repertorium entries, invoice numbering, copying fees onto
 * invoices during the 2.2.0 database update, and the VAT rate list. Each test starts from a fresh
 * test database made by CreateDataBase. Records are saved through BazaTestowa.Zapisz, so counters
 * in OstatnieId advance as they do in the program. Invoice items are then written with hand-built
 * Queries batches and read back to check both the stored values and the computed totals.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.Classes.Information;
using FENLETEC.DB;
using FENLETEC.DataBase;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class FakturaTests
    {
        /// <summary>
        /// Year of the current repertorium date in OstatnieId, not of today's date, so expected
        /// numbers such as "1/" + rok match what saving assigns.
        /// </summary>
        private int rok;

        [SetUp]
        public void SetUp()
        {
            // Order matters: a new empty database first, then its schema, then the connection
            // settings that the code under test reads.
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            RepertoriumConfiguration.IP = BazaTestowa.Serwer;
            RepertoriumConfiguration.Baza = BazaTestowa.Nazwa;
            rok = OstatnieId.CurrentData().DataRepertorium.Year;
        }

        /// <summary>
        /// Zapis jak w menu: liczniki z OstatnieId, zapytania, liczniki z powrotem.
        /// </summary>
        /// <summary>
        /// Czynność z dwiema opłatami o tej samej stawce VAT.
        /// </summary>
        private static void Czynnosc(string tytul, int idStawki, double procent, Oplata pierwsza, Oplata druga)
        {
            // Both fees get the same rate id and percent, so all of a czynnosc's items fall under
            // one VAT rate.
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Tytul = tytul;
            foreach (Oplata o in new[] { pierwsza, druga })
            {
                o.IdStawki = idStawki;
                o.ProcentPodatku = procent;
                cz.Oplaty.Add(o);
            }
            // Saves through the counter round-trip, so the first call gets repertorium number 1
            // and the second gets 2 in the current year.
            BazaTestowa.Zapisz(cz.Save);
        }

        [Test]
        public void PozycjeZCzynnosciDajaSumyIWracajaZFaktura()
        {
            // Net is the sum of notary fees, 1000 + 500 = 1500. Court fees, stamp duty and the
            // civil-law tax are not part of the net; they go into the FakturaInfo instead.
            Czynnosc("Umowa sprzedaży", 7, 23, new Oplata() { WynagrodzenieNotariusza = 1000, OplataSadowa = 100, PodatekOdCzynnosciCywilnoprawnych = 300 },
                new Oplata() { WynagrodzenieNotariusza = 500, OplataSadowa = 50, OplataSkarbowa = 15 });
            Czynnosc("Pełnomocnictwo", 5, 8.5, new Oplata() { WynagrodzenieNotariusza = 120 }, new Oplata() { WynagrodzenieNotariusza = 80, OplataSadowa = 20 });

            // One FakturaInfo is shared by every item added, so its fee totals grow with each
            // czynnosc.
            FakturaInfo oplaty = new FakturaInfo();
            ListaUslugWPlatnosci pozycje = new ListaUslugWPlatnosci();
            pozycje.Add(new UslugaWPlatnosci("1/" + rok, oplaty));
            Assert.AreEqual(1500, pozycje[0].Netto);
            // VAT is 23% of 1500 = 345, and gross is 1500 + 345 = 1845.
            Assert.AreEqual(345, pozycje[0].KwotaVat);
            Assert.AreEqual(1845, pozycje[0].Brutto);
            Assert.AreEqual("Za Rep. A nr 1/" + rok + " - Umowa sprzedaży", pozycje[0].Tytulem);
            Assert.AreEqual(150, oplaty.OplataSadowa);
            Assert.AreEqual(15, oplaty.OplataSkarbowa);
            Assert.AreEqual(300, oplaty.OplataPcc);

            // The second entry has net 120 + 80 = 200 at 8.5%, so its VAT is 17. That gives sums
            // of 1700 net and 362 VAT, and a court-fee total of 150 + 20 = 170.
            pozycje.Add(new UslugaWPlatnosci("2/" + rok, oplaty));
            // Lp is numbered by position in the list, starting at 1.
            Assert.AreEqual(new[] { 1, 2 }, pozycje.Select(u => u.Lp));
            Assert.AreEqual(8.5, pozycje[1].ProcentPodatku);
            Assert.AreEqual(1700, pozycje.SumaNetto());
            Assert.AreEqual(362, pozycje.SumaVat(), 1e-9);
            Assert.AreEqual(170, oplaty.OplataSadowa);

            // Przelicz recomputes from unit price and quantity: 200 × 2 = 400 net, and 400 × 0.23
            // = 92 VAT.
            pozycje[1].Ilosc = 2;
            pozycje[1].ProcentPodatku = 23;
            pozycje.Przelicz();
            Assert.AreEqual(400, pozycje[1].Netto);
            Assert.AreEqual(92, pozycje[1].KwotaVat, 1e-9);

            // Two invoices are saved so that ids 1 and 2 both exist for the item rows.
            Faktura faktura = new Faktura();
            BazaTestowa.Zapisz(faktura.Save);
            BazaTestowa.Zapisz(new Faktura().Save);
            // The batch first deletes invoice 1's rows that are no longer in the list. Then each
            // item is updated if it already has a link id, or inserted for invoice 1 if it does
            // not.
            Queries zapytania = new Queries(pozycje.DeleteOtherQuery(1));
            foreach (UslugaWPlatnosci u in pozycje)
                zapytania.Add(u.idPowiazania > 0 ? u.UpdateQuery() : u.InsertQuery(1));
            BD.SExNonQuery(zapytania);
            // The first item is also linked to invoice 2. This shows later that editing invoice 1
            // leaves invoice 2's rows alone.
            BD.SExNonQuery(new Queries(pozycje[0].InsertQuery(2)));

            ListaUslugWPlatnosci wczytane = new ListaUslugWPlatnosci();
            wczytane.Read(1);
            // Quantity and the changed rate come back as saved, in list order, and the net sum is
            // 1500 + 400 = 1900.
            Assert.AreEqual(new[] { 1500.0, 400 }, wczytane.Select(u => u.Netto));
            Assert.AreEqual(new[] { 1.0, 2 }, wczytane.Select(u => u.Ilosc));
            Assert.AreEqual(new[] { 23.0, 23 }, wczytane.Select(u => u.ProcentPodatku));
            Assert.AreEqual(1900, wczytane.SumaNetto());
            // The title keeps the repertorium number of the entry the item came from.
            Assert.AreEqual("Za Rep. A nr 2/" + rok + " - Pełnomocnictwo", wczytane[1].Tytulem);

            // Korekta: pozycja poniżej zera zmieniona, pierwsza zdjęta z faktury.
            wczytane.RemoveAt(0);
            // A negative price is allowed: -100 × 1.5 = -150 net.
            wczytane[0].CenaJednostkowa = -100;
            wczytane[0].Ilosc = 1.5;
            wczytane.Przelicz();
            // The item removed from the list has a link id that is no longer present, so
            // DeleteOtherQuery deletes its row.
            zapytania = new Queries(wczytane.DeleteOtherQuery(1));
            foreach (UslugaWPlatnosci u in wczytane)
                zapytania.Add(u.idPowiazania > 0 ? u.UpdateQuery() : u.InsertQuery(1));
            BD.SExNonQuery(zapytania);

            wczytane.Read(1);
            Assert.AreEqual(1, wczytane.Count);
            Assert.AreEqual(-150, wczytane[0].Netto);
            Assert.AreEqual(1.5, wczytane[0].Ilosc);
            Assert.AreEqual(-150, wczytane.SumaNetto());
            // Invoice 2 still holds its own copy of the removed item.
            wczytane.Read(2);
            Assert.AreEqual(new[] { 1500.0 }, wczytane.Select(u => u.Netto));
        }

        /// <summary>
        /// Invoice numbers run as n/year in save order. Saving a loaded invoice again keeps its
        /// number and does not use up a new one.
        /// </summary>
        [Test]
        public void NumeryFakturIdaPoKolejiWRokuIFakturaWracaPoId()
        {
            Faktura pierwsza = new Faktura();
            pierwsza.IdKlienta = 4;
            pierwsza.FormaZaplaty = "przelew";
            pierwsza.ZnacznikCzasu = new DateTime(rok, 3, 15);
            BazaTestowa.Zapisz(pierwsza.Save);
            Faktura druga = new Faktura();
            BazaTestowa.Zapisz(druga.Save);
            Assert.AreEqual("1/" + rok, pierwsza.NumerFaktury);
            Assert.AreEqual("2/" + rok, druga.NumerFaktury);

            Faktura wczytana = Faktura.Create(1);
            Assert.AreEqual("1/" + rok, wczytana.NumerFaktury);
            Assert.AreEqual(4, wczytana.IdKlienta);
            Assert.AreEqual("przelew", wczytana.FormaZaplaty);
            Assert.AreEqual(new DateTime(rok, 3, 15), wczytana.ZnacznikCzasu);

            wczytana.FormaZaplaty = "gotówka";
            BazaTestowa.Zapisz(wczytana.Save);
            Assert.AreEqual("gotówka", Faktura.Create(1).FormaZaplaty);
            Assert.AreEqual("1/" + rok, Faktura.Create(1).NumerFaktury);
            // After two new invoices the counter holds the next free number, 3. The re-save has
            // not advanced it.
            Assert.AreEqual(3, OstatnieId.CurrentData().NumerFaktury);
            Assert.AreEqual("2/" + rok, Faktura.Create(2).NumerFaktury);
            // The equality operator and Equals must handle a null Faktura and report it as unequal
            // to a loaded one.
            Faktura brak = null;
            Assert.IsTrue(brak == null);
            Assert.IsTrue(wczytana != brak && !wczytana.Equals(brak));
        }

        [Test]
        public void PrzepisanieOplatDoFakturySumujeJejCzynnosciTakzeZPrzecinkiemDziesietnym()
        {
            // Raw rows: invoice 7 linked to czynnosci 1 and 2, each with one fee row.
            BD.SExNonQuery("INSERT INTO faktura (id_faktury) VALUES (7)");
            BD.SExNonQuery("INSERT INTO powiazanie_czynnosc_faktura (id_czynnosci, id_faktury) VALUES (1, 7), (2, 7)");
            BD.SExNonQuery("INSERT INTO oplata (id_czynnosci, wynagrodzenie_notariusza, podatek_vat, oplata_sadowa) VALUES (1, 200, 15, 200), (2, 100.5, 0, 150.5)");
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under pl-PL the decimal separator is a comma. Running the update under it checks
                // that fractional amounts are still written to SQL with a dot.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
                UpdateDataBaseVersion2_2_0.fillNewFaktura();
            }
            finally
            {
                // The thread culture is shared by later tests, so it is restored even if the
                // update throws.
                Thread.CurrentThread.CurrentCulture = kultura;
            }

            // Court fees of both czynnosci are summed onto the invoice: 200 + 150.5 = 350.5.
            Assert.AreEqual("350.5", BD.SExQueryS("SELECT CONCAT(oplata_sadowa) FROM faktura WHERE id_faktury=7"));
            // Each link row gets its net fee and a percent derived from VAT over net. For the
            // first, 15 / 200 = 7.5%; for the second, 0 / 100.5 = 0.
            Assert.AreEqual("200 7.5,100.5 0", BD.SExQueryS("SELECT GROUP_CONCAT(wynagrodzenie_netto, ' ', procent_podatku ORDER BY id_czynnosci) FROM powiazanie_czynnosc_faktura"));
        }

        [Test]
        public void StawkiVatDodaneSaWidoczneAUzywanychNieUsuwaSie()
        {
            PodatekStawkiDBLista nowe = new PodatekStawkiDBLista();
            // The apostrophe in the name must survive the save and read without changing.
            nowe.Add(new PodatekStawkiDaneDB(new PodatekStawkiDane() { Stawka = 8.5, NazwaSkr = "8,5", Nazwa = "8,5 % d'Or" }));
            nowe.Add(new PodatekStawkiDaneDB(new PodatekStawkiDane() { Stawka = 5, NazwaSkr = "5", Nazwa = "5 %", Aktywna = false }));
            nowe.Save();

            PodatekStawkiDBLista aktywne = new PodatekStawkiDBLista();
            // Read takes an offset, a page size and an active-only flag, and returns how many rows
            // it loaded. The pages of 5 and 3 give 8 active rates.
            Assert.AreEqual(5, aktywne.Read(0, 5, true));
            Assert.AreEqual(3, aktywne.Read(5, 5, true));
            // The rows accumulate in the same list across both pages, ordered by rate.
            Assert.AreEqual(new[] { 0, 0, 0, 0, 7, 8.5, 22, 23 }, aktywne.Select(s => s.Dane.Stawka));
            // The new 8.5 rate gets id 8, and the inactive 5% rate gets id 9.
            Assert.AreEqual("8,5 % d'Or", aktywne.Find(8).Nazwa);
            PodatekStawkiDBLista wszystkie = new PodatekStawkiDBLista();
            Assert.AreEqual(9, wszystkie.Read(0, 100, false));
            Assert.IsFalse(wszystkie.Find(9).Aktywna);

            // Activating rate 9 and saving makes all 9 rates active.
            wszystkie.ForEach(s => { if (s.Dane.IdStawki == 9) s.Dane.Aktywna = true; });
            wszystkie.Save();
            Assert.AreEqual(9, new PodatekStawkiDBLista().Read(0, 100, true));

            // Two fees are saved with rate id 8, so that rate is now in use.
            Czynnosc("Umowa", 8, 8.5, new Oplata() { WynagrodzenieNotariusza = 100 }, new Oplata() { WynagrodzenieNotariusza = 50 });
            PodatekStawkiDBLista doUsuniecia = new PodatekStawkiDBLista();
            doUsuniecia.Read(0, 100, false);
            // Only rates 8 and 9 stay in the list to be deleted.
            doUsuniecia.RemoveAll(s => s.Dane.IdStawki < 8);
            Assert.IsFalse(doUsuniecia.Find(s => s.Dane.IdStawki == 8).CanDelete());
            Assert.IsTrue(doUsuniecia.Find(s => s.Dane.IdStawki == 9).CanDelete());
            // Rate 9 is removed, while rate 8 is kept because a fee refers to it. That leaves 8
            // rows, and rate 8's name is unchanged.
            doUsuniecia.Delete();
            Assert.AreEqual(8, new PodatekStawkiDBLista().Read(0, 100, false));
            Assert.AreEqual("8,5 % d'Or", BD.SExQueryS("SELECT nazwa FROM podatek_stawki WHERE id_stawki=8"));
        }
    }
}
