/*
 * Tests lists of repertory entries read back from the database. RepertoriumOperations selects
 * entries by day, date range, number range, waiting status and for the SD and UG statements.
 * RepertoriumGroups joins entries of one fee family into groups with totals, and
 * RepertoriumPrintDocument prints those groups sheet by sheet. OperationClientBinding replaces the
 * clients of an entry. Each test starts from a fresh schema, and numbers are expected as n/year,
 * given out from 1 in save order.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using NUnit.Framework;

using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class RepertoriumListyTests
    {
        private static readonly DateTime Dzien = new DateTime(2024, 3, 4);
        private int rok;

        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            // Expected numbers use the year of the repertory counter, not the year of Dzien.
            rok = OstatnieId.CurrentData().DataRepertorium.Year;
        }

        /// <summary>
        /// Czynność zapisana kodem czynności jak w menu: w nowej rodzinie opłat albo w podanej.
        /// </summary>
        private static CzynnoscRepertorium Zapisz(DateTime data, string strony, string tresc, double wynagrodzenie, long rodzina = 0,
            StatusCzynnosci.Typ status = StatusCzynnosci.Typ.DZISIEJSZY)
        {
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Data = data;
            cz.Dane.Strony = strony;
            cz.Dane.Tytul = "Umowa";
            cz.Dane.Tresc = tresc;
            cz.Dane.Status = status;
            // Every entry gets two fees: the main one (value 100000, tax 2000, the given fee and
            // VAT 230) and an extra 100 with VAT 23; the totals below are built from these.
            cz.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata() { WartoscPrzedmiotu = 100000, PodatekOdCzynnosciCywilnoprawnych = 2000, WynagrodzenieNotariusza = wynagrodzenie, PodatekVAT = 230 });
            cz.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata() { WynagrodzenieNotariusza = 100, PodatekVAT = 23 });
            BazaTestowa.Zapisz(last => rodzina > 0 ? cz.Save(last, rodzina) : cz.Save(last));
            return cz;
        }

        private static string[] Numery(RepertoriumOperations lista)
        {
            // The numbers keep the collection's order, so the asserts also check ordering.
            return lista.Cast<RepertoriumOperationData>().Select(o => o.Data.NumerRepertorium).ToArray();
        }

        [Test]
        public void DzienIZakresDatDajaCzynnosciZOplatami()
        {
            Zapisz(Dzien, "Jan Kowalski", "", 1000);
            Zapisz(Dzien, "Anna Nowak", "", 500);
            Zapisz(Dzien.AddDays(1), "Piotr Zieliński", "", 700);
            // The waiting entry is saved on the same day but must not appear in the day list.
            Zapisz(Dzien, "Oczekująca", "", 300, 0, StatusCzynnosci.Typ.OCZEKUJACY);

            RepertoriumOperations dzien = RepertoriumOperations.Create(Dzien);
            Assert.AreEqual(new[] { "1/" + rok, "2/" + rok }, Numery(dzien));
            // Prices keep the order in which fees were added: the main fee first, then the extra
            // 100.
            Assert.AreEqual(new[] { 1000.0, 100 }, dzien[0].Prices.Select(p => p.WynagrodzenieNotariusza));
            Assert.AreEqual("Anna Nowak", dzien["2/" + rok].Data.Strony);

            // Both the date range and the number range include both ends.
            Assert.AreEqual(new[] { "1/" + rok, "2/" + rok, "3/" + rok }, Numery(RepertoriumOperations.Create(Dzien, Dzien.AddDays(1))));
            Assert.AreEqual(new[] { "2/" + rok, "3/" + rok }, Numery(RepertoriumOperations.Create("2/" + rok, "3/" + rok)));
        }

        [Test]
        public void OczekujacePoTerminieSaUsuwane()
        {
            // The configuration is shared state, so the original values are kept and restored in
            // finally.
            FENLETEC.Classes.Configuration.Repertorium.Repertorium ustawienia = RepertoriumConfiguration.Repertorium;
            bool czysc = ustawienia.CzyscOczekujace;
            int dni = ustawienia.CzyscOczekujaceDni;
            try
            {
                Zapisz(Dzien, "Stara", "", 100, 0, StatusCzynnosci.Typ.OCZEKUJACY);
                // Ages the first entry by 10 days, past the 7-day limit set below; the second
                // waiting entry stays recent.
                BD.SExNonQuery(new FENLETEC.DataBase.Queries("UPDATE Czynnosc SET znacznik_czasu=@z WHERE id_czynnosci=1").Parametr("@z", DateTime.Now.AddDays(-10)));
                Zapisz(Dzien, "Nowa", "", 100, 0, StatusCzynnosci.Typ.OCZEKUJACY);
                Zapisz(Dzien, "Dzisiejsza", "", 100);

                ustawienia.CzyscOczekujace = false;
                // With cleaning off, both waiting entries are listed with the later one first, and
                // the current entry is left out.
                Assert.AreEqual(new[] { "Nowa", "Stara" }, RepertoriumOperations.CreateWaiting().Cast<RepertoriumOperationData>().Select(o => o.Data.Strony));

                ustawienia.CzyscOczekujace = true;
                ustawienia.CzyscOczekujaceDni = 7;
                // With cleaning on, building the list deletes the stale entry and its fees from
                // the database, not just from the list.
                Assert.AreEqual(new[] { "Nowa" }, RepertoriumOperations.CreateWaiting().Cast<RepertoriumOperationData>().Select(o => o.Data.Strony));
                Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM Czynnosc WHERE id_czynnosci=1"));
                Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM Oplata WHERE id_czynnosci=1"));
            }
            finally
            {
                ustawienia.CzyscOczekujace = czysc;
                ustawienia.CzyscOczekujaceDni = dni;
            }
        }

        [Test]
        public void RodzinyOplatDajaGrupyZKwotaIRazemAUsunietaGrupaZnika()
        {
            // The second entry joins the first one's fee family and the third opens its own, which
            // gives two groups.
            CzynnoscRepertorium akt = Zapisz(Dzien, "Jan Kowalski", "", 1000);
            Zapisz(Dzien, "Jan Kowalski", "", 500, akt.Dane.RodzinaOplat);
            Zapisz(Dzien, "Anna Nowak", "", 700);

            RepertoriumGroups grupy = RepertoriumGroups.Create(Dzien);
            Assert.AreEqual(2, grupy.Count);
            Assert.AreEqual(new[] { "1/" + rok, "2/" + rok }, grupy[0].Operations.Cast<RepertoriumOperationData>().Select(o => o.Data.NumerRepertorium));
            // Kwota adds fee and VAT of both fees of both entries: 1000+230+100+23 = 1353 and
            // 500+230+100+23 = 853.
            Assert.AreEqual((1000 + 230 + 100 + 23 + 500 + 230 + 100 + 23).ToString("F"), grupy[0].GetKwota());
            // Razem also adds the 2000 tax of each main fee: 1353+2000+853+2000 = 6206.
            Assert.AreEqual((1353 + 2000 + 853 + 2000).ToString("F"), grupy[0].GetRazem());
            // Wypis aktu dopisany później tego dnia należy do grupy aktu.
            Zapisz(Dzien, "Jan Kowalski", "", 300, akt.Dane.RodzinaOplat);
            // The later entry, number 4, joins the first group, giving sizes 3 and 1;
            // CreateToday(false) must give them in the opposite order.
            Assert.AreEqual(new[] { 3, 1 }, RepertoriumGroups.Create(Dzien).Cast<OperationGroupData>().Select(g => g.Operations.Count));
            Assert.AreEqual(new[] { 1, 3 }, RepertoriumGroups.CreateToday(false).Cast<OperationGroupData>().Select(g => g.Operations.Count));

            // Deleting the group holding number 2 removes all three family entries and their fees,
            // leaving entry 3 with its two fees.
            BD.SExNonQuery(RepertoriumGroups.Create("2/" + rok).Delete());
            Assert.AreEqual(new[] { "3/" + rok }, Numery(RepertoriumOperations.Create(Dzien)));
            Assert.AreEqual("2", BD.SExQueryS("SELECT COUNT(*) FROM Oplata"));
        }

        [Test]
        public void RodzinyZDwochLatORownychNumerachDajaPoJednejGrupie()
        {
            // Akt z wypisem z zeszłego roku i akt z wypisem z tego roku: numery 1 i 2 w obu latach.
            CzynnoscRepertorium stary = Zapisz(Dzien.AddYears(-1), "Jan Kowalski", "", 1000);
            Zapisz(Dzien.AddYears(-1), "Jan Kowalski", "", 500, stary.Dane.RodzinaOplat);
            CzynnoscRepertorium nowy = Zapisz(Dzien, "Anna Nowak", "", 700);
            Zapisz(Dzien, "Anna Nowak", "", 300, nowy.Dane.RodzinaOplat);
            // Renumbers by id parity: ids 1 and 3 get number 1 and ids 2 and 4 get number 2, each
            // with the year of its own date, so both years hold numbers 1 and 2.
            BD.SExNonQuery("UPDATE Czynnosc SET numer_repertorium=CONCAT(2 - id_czynnosci % 2, '/', YEAR(data))");

            // Across the two years, both the date range and the number range must still give one
            // group per family, each with two entries that carry both fees.
            foreach (RepertoriumGroups grupy in new[] { RepertoriumGroups.Create(Dzien.AddYears(-1), Dzien), RepertoriumGroups.Create("1/" + Dzien.AddYears(-1).Year, "2/" + Dzien.Year) })
            {
                Assert.AreEqual(2, grupy.Count);
                Assert.AreEqual(new[] { 2, 2 }, grupy.Cast<OperationGroupData>().Select(g => g.Operations.Cast<RepertoriumOperationData>().Count(o => o.Prices.Count == 2)));
            }
        }

        [Test]
        public void ZestawienieSDDajeCzynnoscZOplataOznaczonaDoSDZeSkarbowa()
        {
            CzynnoscRepertorium sd = Zapisz(Dzien, "Jan Kowalski", "", 1000);
            Zapisz(Dzien, "Anna Nowak", "", 500);
            // Only the first entry's main fee is marked for SD, with OplataSkarbowa 36, and the
            // entry is saved again.
            sd.Oplaty[0].DoZestawieniaSD = "Y";
            sd.Oplaty[0].OplataSkarbowa = 36;
            BazaTestowa.Zapisz(sd.Save);

            RepertoriumOperations lista = RepertoriumOperations.CreateSD(Dzien, 0, 0, true);
            Assert.AreEqual(new[] { "Jan Kowalski" }, lista.Cast<RepertoriumOperationData>().Select(o => o.Data.Strony));
            StringAssert.Contains("opłata skarbowa: " + 36.ToString("F"), lista.ToString());
            // A month later no entry is selected.
            Assert.AreEqual(0, RepertoriumOperations.CreateSD(Dzien.AddMonths(1), 0, 0, true).Count);
        }

        [Test]
        public void ZestawienieUGZastepujeJakWyzej()
        {
            FENLETEC.Classes.Configuration.Repertorium.UstawieniaZestawien ustawienia = RepertoriumConfiguration.Repertorium.Zestawienia;
            bool wylacz = ustawienia.WylaczJakWyzejWUG;
            try
            {
                Zapisz(Dzien, "Jan Kowalski", "", 1000);
                Zapisz(Dzien, "jak wyżej", "", 500);
                Zapisz(Dzien.AddMonths(1), "Anna Nowak", "", 700);
                // Only main fees exceed 100, so the extras are not marked; the third entry falls
                // in the next month, outside this UG list.
                BD.SExNonQuery("UPDATE Oplata SET do_zestawienia_ug='Y' WHERE wynagrodzenie_notariusza>100");

                ustawienia.WylaczJakWyzejWUG = false;
                // With the setting off, the second entry keeps its own party text.
                Assert.AreEqual(new[] { "Jan Kowalski", "jak wyżej" }, RepertoriumOperations.CreateUG(Dzien, 0, true).Cast<RepertoriumOperationData>().Select(o => o.Data.Strony));

                ustawienia.WylaczJakWyzejWUG = true;
                RepertoriumOperations ug = RepertoriumOperations.CreateUG(Dzien, 0, true);
                // With it on, the party text of the second entry is replaced by the one before it,
                // while its own date stays; the first entry lists only its marked 1000 fee.
                Assert.AreEqual(new[] { "Jan Kowalski", "Jan Kowalski" }, ug.Cast<RepertoriumOperationData>().Select(o => o.Data.Strony));
                Assert.AreEqual(new[] { 1000.0 }, ug[0].Prices.Select(p => p.WynagrodzenieNotariusza));
                Assert.AreEqual(Dzien, ug[1].Data.Data);
            }
            finally
            {
                ustawienia.WylaczJakWyzejWUG = wylacz;
            }
        }

        [Test]
        public void KsiegaDniaDrukujeGrupyPoKoleiIDzieliGrupeNaArkusze()
        {
            Zapisz(Dzien, "Jan Kowalski", "krótko", 1000);
            Zapisz(Dzien, "Anna Nowak", "krótko", 500);
            // The 600-word text of the third entry is too long for one sheet, so its group must be
            // split.
            Zapisz(Dzien, "Piotr Zieliński", string.Concat(Enumerable.Repeat("słowo ", 600)), 700);
            RepertoriumGroups grupy = RepertoriumGroups.Create(Dzien);
            Assert.AreEqual(new[] { "1/" + rok, "2/" + rok, "3/" + rok }, grupy.Cast<OperationGroupData>().Select(g => g[0].Data.NumerRepertorium));

            RepertoriumPrintDocument ksiega = new RepertoriumPrintDocument(grupy, Dzien.ToString("yyyy-MM-dd"));
            // True when all five printed parts of the first entry of group i are whole.
            Func<int, bool> lewaCala = i => Enumerable.Range(0, 5).All(j => grupy[i][0].printed[j].IsWhole);
            using (Bitmap bmp = new Bitmap(1169, 827))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Landscape sheet with 50-pixel margins: 1169 − 100 = 1069 by 827 − 100 = 727.
                Rectangle obszar = new Rectangle(50, 50, 1069, 727);
                Assert.IsTrue(ksiega.PrintPage(g, obszar, PaperKind.A4));
                // The first sheet holds groups 0 and 1 whole and cuts group 2, whose part 3 has
                // printed some characters; true means more is left.
                Assert.IsTrue(lewaCala(0) && lewaCala(1));
                Assert.IsFalse(lewaCala(2));
                Assert.IsTrue(grupy[2][0].printed[3].Characters > 0);
                Assert.IsTrue(ksiega.PrintPage(g, obszar, PaperKind.A4));
                Assert.IsTrue(grupy[0].printed[0].IsWhole && grupy[1].printed[0].IsWhole && grupy[2].printed[0].IsWhole);

                // The third sheet finishes group 2, and the next call returns false because
                // nothing remains.
                Assert.IsTrue(ksiega.PrintPage(g, obszar, PaperKind.A4));
                Assert.IsTrue(lewaCala(2));
                Assert.IsFalse(ksiega.PrintPage(g, obszar, PaperKind.A4));
            }

            PreviewPrintController podglad = new PreviewPrintController();
            ksiega.PrintController = podglad;
            ksiega.Print();
            // Pages recorded by the preview controller must all be landscape, wider than tall.
            Assert.IsTrue(podglad.GetPreviewPageInfo().All(s => s.PhysicalSize.Width > s.PhysicalSize.Height));
        }

        [Test]
        public void SetOperationClientsZastepujeKlientowCzynnosci()
        {
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Data = Dzien;
            cz.Klienci.Add(new KlientArchiwum() { Imie = "Jan", Nazwisko = "Kowalski" });
            cz.Klienci.Add(new KlientArchiwum() { Imie = "Anna", Nazwisko = "Nowak" });
            BazaTestowa.Zapisz(cz.Save);

            ClientDataCollection klienci = new ClientDataCollection();
            // The new set keeps the second stored client, loaded from the database, and adds a new
            // one.
            klienci.Add(new ClientData(CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci).Klienci[1]));
            klienci.Add(new ClientData(new KlientArchiwum() { Imie = "Piotr", Nazwisko = "Zieliński" }));
            OperationClientBinding.SetOperationClients(klienci, cz.Dane.IdCzynnosci);

            CollectionAssert.AreEquivalent(new[] { "Nowak", "Zieliński" }, CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci).Klienci.Select(k => k.Nazwisko));
            // The dropped client stays in Klient_archiwum, so it holds three rows.
            Assert.AreEqual("3", BD.SExQueryS("SELECT COUNT(*) FROM Klient_archiwum"));
        }
    }
}
