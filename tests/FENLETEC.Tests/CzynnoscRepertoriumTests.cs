/*
 * Saves repertory acts the way the menu does, through BazaTestowa.Zapisz: load the OstatnieId
 * counters, run the queries the object builds from them, then store the counters. The acts are
 * read back by number or id. The tests check repertory numbers, fee and client ids, templates,
 * extracts with their fee families, client lists and every text form of NumerRepertorium. Each
 * test starts from a new base with the created schema.
 */
using System;
using System.Linq;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class CzynnoscRepertoriumTests
    {
        private int rok;

        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            // Expected numbers such as "1/" + rok follow the year of the repertory date held in
            // the counters, not the system clock.
            rok = OstatnieId.CurrentData().DataRepertorium.Year;
        }

        /// <summary>
        /// Zapis jak w menu: liczniki z OstatnieId, zapytania czynności, liczniki z powrotem.
        /// </summary>
        private static void Zapisz(CzynnoscRepertorium cz)
        {
            // cz.Save is passed as Func<OstatnieId, Queries>, so it builds its queries from the
            // counters that Zapisz has just loaded.
            BazaTestowa.Zapisz(cz.Save);
        }

        private static CzynnoscRepertorium Nowa(string tytul)
        {
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Tytul = tytul;
            cz.Dane.Strony = "Jan Kowalski, Nowak Sp. z o.o.";
            // The second fee sets only the notary fee and VAT, so the reads below expect 0 for its
            // other amounts.
            cz.Oplaty.Add(new Oplata() { WartoscPrzedmiotu = 300000, PodatekOdCzynnosciCywilnoprawnych = 6000, WynagrodzenieNotariusza = 1010, IdStawki = 6, ProcentPodatku = 23, PodatekVAT = 232.3 });
            cz.Oplaty.Add(new Oplata() { WynagrodzenieNotariusza = 100, ProcentPodatku = 23, PodatekVAT = 23 });
            return cz;
        }

        [Test]
        public void NowaCzynnoscWracaCalaINumeryIdaPoKolei()
        {
            CzynnoscRepertorium cz = Nowa("Umowa sprzedaży");
            cz.Dane.IdUslugodawcy = 3;
            cz.Klienci.Add(new KlientArchiwum() { Imie = "Jan", Nazwisko = "Kowalski", Pesel = "80010112345" });
            cz.Klienci.Add(new KlientArchiwum() { Nazwa = "Nowak Sp. z o.o.", NIP = "5250001009" });
            ListaDostepnychRodzajow dostepne = ListaDostepnychRodzajow.Create();
            cz.Rodzaje.Add(new Rodzaj(dostepne.Get(153)));
            cz.Rodzaje.Add(new Rodzaj(dostepne.Get(152)));
            // The first kind added (153) is made the main one; after reading back, the kind list's
            // order is not checked, but the main kind is.
            cz.Rodzaje.Glowny = cz.Rodzaje[0];
            Zapisz(cz);

            // The first act saved in the year gets number 1/rok.
            CzynnoscRepertorium wczytana = CzynnoscRepertorium.Create("1/" + rok);
            Assert.AreEqual("Umowa sprzedaży", wczytana.Dane.Tytul);
            Assert.AreEqual(3, wczytana.Dane.IdUslugodawcy);
            Assert.AreEqual(StatusCzynnosci.Typ.DZISIEJSZY, wczytana.Dane.Status);
            Assert.AreEqual(new[] { 300000.0, 0 }, wczytana.Oplaty.Select(o => o.WartoscPrzedmiotu));
            Assert.AreEqual(new[] { 6000.0, 0 }, wczytana.Oplaty.Select(o => o.PodatekOdCzynnosciCywilnoprawnych));
            Assert.AreEqual(new[] { 1010.0, 100 }, wczytana.Oplaty.Select(o => o.WynagrodzenieNotariusza));
            Assert.AreEqual(new[] { 232.3, 23 }, wczytana.Oplaty.Select(o => o.PodatekVAT));
            Assert.AreEqual(6, wczytana.Oplaty[0].IdStawki);
            // Client fields that were never set come back as empty strings, not null.
            Assert.AreEqual(new[] { "80010112345", "" }, wczytana.Klienci.Select(k => k.Pesel));
            Assert.AreEqual(new[] { "Kowalski", "" }, wczytana.Klienci.Select(k => k.Nazwisko));
            Assert.AreEqual(new[] { "", "Nowak Sp. z o.o." }, wczytana.Klienci.Select(k => k.Nazwa));
            CollectionAssert.AreEquivalent(new[] { 152, 153 }, wczytana.Rodzaje.Select(r => r.Numer));
            Assert.AreEqual(153, wczytana.Rodzaje.Glowny.Numer);
            Czynnosc brak = null;
            Assert.IsTrue(brak == null);
            // Checks that Czynnosc comparison with null on either side works and gives "not equal"
            // instead of throwing.
            Assert.IsTrue(wczytana.Dane != brak && !wczytana.Dane.Equals(brak));

            CzynnoscRepertorium nastepna = Nowa("Pełnomocnictwo");
            Zapisz(nastepna);
            Assert.AreEqual("2/" + rok, CzynnoscRepertorium.Create(nastepna.Dane.IdCzynnosci).Dane.NumerRepertorium.ToString(true));
            // The second act's fees get ids 3 and 4, after 1 and 2 of the first act.
            Assert.AreEqual(new long[] { 3, 4 }, CzynnoscRepertorium.Create(nastepna.Dane.IdCzynnosci).Oplaty.Select(o => o.IdOplaty));
        }

        [Test]
        public void PoprawionaCzynnoscZachowujeNumer()
        {
            CzynnoscRepertorium cz = Nowa("Umowa");
            cz.Klienci.Add(new KlientArchiwum() { Imie = "Jan", Nazwisko = "Kowalski" });
            Zapisz(cz);

            // Editing reloads the saved act and saves it again. The test expects the same number,
            // a single czynnosc row, the removed fee gone, and the edited client kept along with
            // the added one.
            CzynnoscRepertorium poprawiana = CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci);
            poprawiana.Dane.Tytul = "Umowa darowizny";
            poprawiana.Oplaty.RemoveAt(1);
            poprawiana.Oplaty[0].WynagrodzenieNotariusza = 1500;
            poprawiana.Klienci[0].Nazwisko = "Kowalska";
            poprawiana.Klienci.Add(new KlientArchiwum() { Imie = "Anna", Nazwisko = "Nowak" });
            Zapisz(poprawiana);

            CzynnoscRepertorium wczytana = CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci);
            Assert.AreEqual("1/" + rok, wczytana.Dane.NumerRepertorium.ToString(true));
            Assert.AreEqual("Umowa darowizny", wczytana.Dane.Tytul);
            Assert.AreEqual(new[] { 1500.0 }, wczytana.Oplaty.Select(o => o.WynagrodzenieNotariusza));
            Assert.AreEqual(new[] { "Kowalska", "Nowak" }, wczytana.Klienci.Select(k => k.Nazwisko));
            Assert.AreEqual("1", BD.SExQueryS("SELECT COUNT(*) FROM czynnosc"));
            // The counter holds the next free number, so after one act it stays 2 even after the
            // correction.
            Assert.AreEqual(2, OstatnieId.CurrentData().NumerRepertorium);
        }

        [Test]
        public void SzablonNieBierzeNumeruRepertorium()
        {
            CzynnoscRepertorium cz = Nowa("Pełnomocnictwo");
            Zapisz(cz);

            for (int i = 0; i < 2; i++)
            {
                // Each pass builds a separate copy of the saved act and saves it as a template.
                CzynnoscRepertorium szablon = new CzynnoscRepertorium(CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci), false);
                szablon.Dane.Status = StatusCzynnosci.Typ.SZABLON;
                Zapisz(szablon);
            }

            // Templates take no repertory number: the counter is still 2 after two template saves.
            Assert.AreEqual(2, OstatnieId.CurrentData().NumerRepertorium);
            // The second template saved is read back by its text number "Szablon2".
            CzynnoscRepertorium wczytany = CzynnoscRepertorium.Create("Szablon2");
            Assert.AreEqual(StatusCzynnosci.Typ.SZABLON, wczytany.Dane.Status);
            Assert.AreEqual("Pełnomocnictwo", wczytany.Dane.Tytul);
            // Fee ids 1–2 belong to the act, 3–4 to the first template and 5–6 to the second. Each
            // copy therefore writes new fee rows, and the act keeps its own two.
            Assert.AreEqual(new long[] { 5, 6 }, wczytany.Oplaty.Select(o => o.IdOplaty));
            Assert.AreEqual(2, CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci).Oplaty.Count);

            CzynnoscRepertorium nastepna = Nowa("Umowa");
            Zapisz(nastepna);
            // The act saved after the templates still gets the next number, 2/rok.
            Assert.AreEqual("2/" + rok, nastepna.Dane.NumerRepertorium.ToString(true));
        }

        /// <summary>
        /// Czynność z dwoma wypisami tak jak z menu Repertorium: odbiorca każdego wypisu.
        /// </summary>
        internal static CzynnoscRepertoriumZWypisami ZWypisami()
        {
            CzynnoscRepertoriumZWypisami cz = new CzynnoscRepertoriumZWypisami();
            cz.Dane.Tytul = "Umowa sprzedaży";
            // The extract recipients "STRON" and "SR" go into PotwierdzenieOdbioru, in this order.
            foreach (string dla in new[] { "STRON", "SR" })
            {
                CzynnoscRepertorium wypis = new CzynnoscRepertorium();
                wypis.Dane.Tytul = "Wypis";
                wypis.Dane.PotwierdzenieOdbioru = dla;
                cz.Wypisy.Add(wypis);
            }
            return cz;
        }

        [Test]
        public void WypisyWracajaZCzynnosciaIGrupujeDecydujeORodzinieOplat()
        {
            // Grupuj is shared configuration state, so its value is saved here and restored in
            // finally for the other tests.
            FENLETEC.Classes.Configuration.Repertorium.Wypisy ustawienia = RepertoriumConfiguration.Repertorium.Wypisy;
            bool grupuj = ustawienia.Grupuj;
            try
            {
                ustawienia.Grupuj = true;
                CzynnoscRepertoriumZWypisami cz = ZWypisami();
                Zapisz(cz);

                CzynnoscRepertoriumZWypisami wczytana = CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                wczytana.InitWypisy();
                Assert.AreEqual(new[] { "STRON", "SR" }, wczytana.Wypisy.Select(w => w.Dane.PotwierdzenieOdbioru));
                // The main act takes 1/rok, and the extracts follow as 2/rok and 3/rok in the
                // order they were added.
                Assert.AreEqual(new[] { "2/" + rok, "3/" + rok }, wczytana.Wypisy.Select(w => w.Dane.NumerRepertorium.ToString(true)));
                // With Grupuj on, both extracts share fee family 1.
                Assert.AreEqual(new long[] { 1, 1 }, wczytana.Wypisy.Select(w => w.Dane.RodzinaOplat));

                ustawienia.Grupuj = false;
                cz = ZWypisami();
                Zapisz(cz);
                wczytana = CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                wczytana.InitWypisy();
                Assert.AreEqual(2, wczytana.Dane.RodzinaOplat);
                // With Grupuj off, the second act gets family 2 and each extract gets its own: 3
                // and 4.
                Assert.AreEqual(new long[] { 3, 4 }, wczytana.Wypisy.Select(w => w.Dane.RodzinaOplat));
            }
            finally
            {
                ustawienia.Grupuj = grupuj;
            }
        }

        [Test]
        public void TekstCzynnosciIJejWypisowPodajeNotariuszaCzynnosci()
        {
            // The service provider is saved first, and Uslugodawca.Create() reads it back to get
            // the id the act refers to.
            BD.SExNonQuery(new Uslugodawca() { Imie = "Anna", Nazwisko = "Kowalska", Nazwa = "Kancelaria Notarialna" }.Save());
            CzynnoscRepertoriumZWypisami cz = ZWypisami();
            cz.Dane.IdUslugodawcy = Uslugodawca.Create().IdUslugodawcy;
            Zapisz(cz);

            CzynnoscRepertoriumZWypisami wczytana = CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
            wczytana.InitWypisy();
            // Prepend puts the main act first; the act and each of its extracts must carry the
            // act's notary line.
            foreach (CzynnoscRepertorium c in wczytana.Wypisy.Prepend(wczytana))
                StringAssert.Contains("\n\nNotariusz: Anna Kowalska, kancelaria: Kancelaria Notarialna\n\n", c.ToString());
        }

        [Test]
        public void WypisZMenuMaOplateZaStronyIDzienRepertoriumIJestWGrupieCzynnosci()
        {
            FENLETEC.Classes.Configuration.Repertorium.Wypisy ustawienia = RepertoriumConfiguration.Repertorium.Wypisy;
            bool oplataUS = ustawienia.OplataUS;
            try
            {
                // OplataUS is shared configuration, so it is set for this test and restored in
                // finally.
                ustawienia.OplataUS = false;
                CzynnoscRepertorium akt = new CzynnoscRepertorium();
                akt.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
                akt.Dane.Tytul = "Umowa sprzedaży";
                akt.Oplaty.Add(new Oplata() { WynagrodzenieNotariusza = 1000 });
                Zapisz(akt);
                // Closing the day moves the repertory date, so dzien is read again afterwards and
                // the extracts are expected to carry this new date.
                FENLETEC.MainForm.ZamknijDzien();
                DateTime dzien = OstatnieId.CurrentData().DataRepertorium;

                // Jak Repertorium > Wypisy czynności: czynność wczytana po zamknięciu dnia.
                CzynnoscRepertoriumZWypisami cz = CzynnoscRepertoriumZWypisami.Create(akt.Dane.IdCzynnosci);
                cz.InitWypisy();
                foreach (string dla in new[] { "STRON", "US" })
                    cz.Wypisy.Add(FENLETEC.MainForm.NowyWypis(cz, dla, 2));
                Zapisz(cz);

                // Each extract is reloaded from the base to check that its stored date is the day
                // after the close, not the act's date.
                Assert.AreEqual(new[] { dzien, dzien }, cz.Wypisy.Select(w => CzynnoscRepertorium.Create(w.Dane.IdCzynnosci).Dane.Data));
                FENLETEC.Classes.RepertoriumGroups grupy = FENLETEC.Classes.RepertoriumGroups.Create(akt.Dane.Data, dzien);
                Assert.AreEqual(1, grupy.Count);
                // Read in group order, the notary fees are 1000, 12 and 0, so the act and both
                // extracts sit in one group from the act's date to dzien.
                Assert.AreEqual(new[] { 1000.0, 12, 0 }, grupy[0].Operations.Cast<FENLETEC.Classes.RepertoriumOperationData>().SelectMany(o => o.Prices.Select(p => p.WynagrodzenieNotariusza)));
                // 1000 + 12 = 1012. The expected text is built with the same "F" format, so it
                // matches under any culture.
                Assert.AreEqual(1012.0.ToString("F"), grupy[0].GetKwota());
            }
            finally
            {
                ustawienia.OplataUS = oplataUS;
            }
        }

        [Test]
        public void ListaKlientowZapisujeIWczytujeKlientow()
        {
            ListaKlientow lista = new ListaKlientow();
            lista.Add(new Klient() { Imie = "Jan", Nazwisko = "Kowalski" });
            lista.Add(new Klient() { Nazwa = "Nowak Sp. z o.o." });
            BazaTestowa.Zapisz(lista.Save);

            ListaKlientow wczytana = ListaKlientow.Create();
            // The second save edits the loaded list; the ids must stay 1 and 2, with no new rows.
            wczytana[1].Nazwa = "Nowak S.A.";
            BazaTestowa.Zapisz(wczytana.Save);

            ListaKlientow po = ListaKlientow.Create();
            Assert.AreEqual(new long[] { 1, 2 }, po.Select(k => k.IdKlienta));
            Assert.AreEqual(new[] { "", "Nowak S.A." }, po.Select(k => k.Nazwa));
            // Two clients were saved once, so the client counter points at the next free id, 3.
            Assert.AreEqual(3, OstatnieId.CurrentData().IdKlienta);
        }

        [Test]
        public void NumerRepertoriumCzytaIPiszeKazdaPostac()
        {
            // "12/2020[3] AB" parses into number 12, year 2020, correction 3 and initials AB.
            NumerRepertorium numer = NumerRepertorium.Create("12/2020[3] AB");
            Assert.AreEqual(new long[] { 12, 2020, 3 }, new[] { numer.Numer, numer.Rok, numer.Poprawka });
            Assert.AreEqual("AB", numer.Inicjaly);
            string[] postacie = new string[7];
            foreach (NumerRepertorium.TypNumeruRepertorium typ in Enum.GetValues(typeof(NumerRepertorium.TypNumeruRepertorium)))
            {
                numer.Typ = typ;
                // Each enum value's text is stored at its integer value, so the seven expected
                // strings follow the order of TypNumeruRepertorium.
                postacie[(int)typ] = numer.ToString();
            }
            Assert.AreEqual(new[] { "12/2020[3] AB", "12", "12/2020", "12 AB", "12/2020 AB", "122020", "REPA/12/2020" }, postacie);
            // ToString(true) gives the full form whatever Typ was left at by the loop.
            Assert.AreEqual("12/2020[3] AB", numer.ToString(true));

            // Create with a type writes that type's form, here with the "A/" prefix.
            Assert.AreEqual("A/12345/2020", NumerRepertorium.Create(NumerRepertorium.TypNumeruRepertorium.NumerDokumentu, "12345/2020").ToString());
            // A number with no correction and no initials prints without brackets or trailing
            // text.
            Assert.AreEqual("7/2021", NumerRepertorium.Create("7/2021").ToString(true));
            NumerRepertorium szablon = NumerRepertorium.Create("Szablon4");
            Assert.AreEqual(0, szablon.Numer);
            Assert.AreEqual("Szablon4", szablon.ToString(true));
            // Text that is not a number/year pair is kept as it stands.
            Assert.AreEqual("Akt/wzor", NumerRepertorium.Create("Akt/wzor").ToString(true));
        }
    }
}
