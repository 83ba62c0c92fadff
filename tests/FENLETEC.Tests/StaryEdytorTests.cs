/*
 * Tests for importing documents written by the old editor as .akt files, kept in one subfolder per
 * day under StaryEdytor in the test directory. Two tests run the whole day import,
 * OldRepParser.GetDocuments, against a fresh database, with settings placed in the static
 * RepertoriumConfiguration. They then check the acts it stores with status OCZEKUJACY. Importuj
 * runs that import while a timer closes every message window it opens and collects the window
 * titles. Two more tests read single files directly: ParseOld for the fields used in the
 * repertory, and OldDocument for the ordered paragraphs of a format 10 file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Import ze starego edytora: pliki .akt układów 9 i 10 w StaryEdytor/20100305, układu 7 w StaryEdytor/20100308.
    /// </summary>
    [TestFixture]
    public class StaryEdytorTests
    {
        /// <summary>
        /// A day's import reads the subfolder matching its date, for example 5 March 2010 maps to
        /// 20100305.
        /// </summary>
        static string Folder = Path.Combine(TestContext.CurrentContext.TestDirectory, "StaryEdytor");

        [Test]
        public void DzienZFolderuDajeOczekujaceCzynnosciAZlyPlikNieZatrzymujeInnych()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            // These settings are static, so each test sets the ones it relies on, and the values
            // stay set for tests that run later.
            RepertoriumConfiguration.OldEdytorPath = Folder;
            RepertoriumConfiguration.NoOldBDImport = "1";
            RepertoriumConfiguration.Paragrafy = "1";
            List<string> komunikaty = Importuj(new DateTime(2010, 3, 5));

            // nieznany.akt ma numer statystyczny bez rodzaju: komunikat; uszkodzony.akt się nie czyta: pominięty.
            CollectionAssert.AreEqual(new string[] { "Błąd importu" }, komunikaty);
            // Descending order by title puts 'Umowa sprzedaży' before 'Pełnomocnictwo', so row 0
            // is the sale and row 1 the power of attorney.
            DataTable wiersze = BD.SExQueryDT("SELECT id_czynnosci, numer_repertorium FROM czynnosc WHERE status='OCZEKUJACY' ORDER BY tytul DESC");
            Assert.AreEqual(2, wiersze.Rows.Count);

            // Create loads the stored act by id together with its clients, kinds and fees.
            CzynnoscRepertorium sprzedaz = CzynnoscRepertorium.Create(Convert.ToInt64(wiersze.Rows[0][0]));
            // The number starts with the document name after conversion: 'AKT\12#' read from the
            // file becomes 'AKT-12', followed by an underscore and a suffix.
            StringAssert.StartsWith("AKT-12_", wiersze.Rows[0][1].ToString());
            Assert.AreEqual("Umowa sprzedaży", sprzedaz.Dane.Tytul);
            Assert.AreEqual(new DateTime(2010, 3, 5), sprzedaz.Dane.Data.Date);
            Assert.AreEqual(2, sprzedaz.Dane.IdUslugodawcy);
            Assert.AreEqual(-5, sprzedaz.Dane.NumerAktu);
            // The content is the title, a newline, and the repertory paragraph, which gets a '§ 1.
            // ' prefix ahead of its file text 'Sprzedający sprzedaje lokal.', ending with CRLF.
            Assert.AreEqual("Umowa sprzedaży\n§ 1. Sprzedający sprzedaje lokal.\r\n", sprzedaz.Dane.Tresc);
            Assert.AreEqual(2, sprzedaz.Klienci.Count);
            KlientArchiwum kowalski = sprzedaz.Klienci.Find(k => k.Nazwisko == "KOWALSKI");
            // The import trims the name, since ParseOld returns 'Jan Maria ' with a trailing
            // space.
            Assert.AreEqual("Jan Maria", kowalski.Imie);
            Assert.AreEqual("zam. Kraków", kowalski.Opis);
            Assert.AreEqual("DO", kowalski.RodzajDokumentu);
            Assert.AreEqual(2, sprzedaz.Rodzaje.Count);
            // Of the statistic numbers 103 and 302 in the file, only 103 is marked as the main
            // kind.
            Assert.IsTrue(sprzedaz.Rodzaje.Find(r => r.Numer == 103).CzyNadrzedny);
            Assert.IsFalse(sprzedaz.Rodzaje.Find(r => r.Numer == 302).CzyNadrzedny);
            // The file's fee entries end up in a single Oplata row. VAT 230 is 23 percent of the
            // fee of 1000.
            Assert.AreEqual(1, sprzedaz.Oplaty.Count);
            FENLETEC.Classes.DataBase.Oplata oplata = sprzedaz.Oplaty[0];
            Assert.AreEqual(10000, oplata.WartoscPrzedmiotu);
            Assert.AreEqual(1000, oplata.WynagrodzenieNotariusza);
            Assert.AreEqual(230, oplata.PodatekVAT);
            Assert.AreEqual(23, oplata.ProcentPodatku);
            Assert.AreEqual(7, oplata.IdStawki);
            Assert.AreEqual(200, oplata.PodatekOdCzynnosciCywilnoprawnych);

            CzynnoscRepertorium pelnomocnictwo = CzynnoscRepertorium.Create(Convert.ToInt64(wiersze.Rows[1][0]));
            StringAssert.StartsWith("AKT 13_", wiersze.Rows[1][1].ToString());
            Assert.AreEqual("Pełnomocnictwo", pelnomocnictwo.Dane.Tytul);
            // The power of attorney keeps act number 0, which matches the Akt value ParseOld reads
            // from akt9.
            Assert.AreEqual(0, pelnomocnictwo.Dane.NumerAktu);
            Assert.AreEqual(1, pelnomocnictwo.Klienci.Count);
            Assert.AreEqual("ZIELIŃSKI", pelnomocnictwo.Klienci[0].Nazwisko);
            Assert.AreEqual(105, pelnomocnictwo.Rodzaje[0].Numer);
            Assert.AreEqual(100, pelnomocnictwo.Oplaty[0].WynagrodzenieNotariusza);
            // Here too VAT is 23 percent: 23 on a fee of 100.
            Assert.AreEqual(23, pelnomocnictwo.Oplaty[0].PodatekVAT);
        }

        [Test]
        public void PlikiUkladu7ZFolderuZapisujaSiePodNazwamiPlikowINieUsuwajaSieNawzajem()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            RepertoriumConfiguration.OldEdytorPath = Folder;
            RepertoriumConfiguration.NoOldBDImport = "1";

            // Plik układu 7 nie zapisuje nazwy dokumentu, więc numer zaczyna się nazwą pliku.
            CollectionAssert.IsEmpty(Importuj(new DateTime(2010, 3, 8)));

            // Two rows show that importing the second file did not replace the first.
            DataTable wiersze = BD.SExQueryDT("SELECT numer_repertorium FROM czynnosc WHERE status='OCZEKUJACY' ORDER BY tytul");
            Assert.AreEqual(2, wiersze.Rows.Count);
            StringAssert.StartsWith("oswiadczenie.akt_", wiersze.Rows[0][0].ToString());
            StringAssert.StartsWith("zlecenie.akt_", wiersze.Rows[1][0].ToString());
        }

        /// <summary>
        /// Import dnia; import zgłasza zły plik oknem komunikatu, a zegar pętli tego okna zamyka je i zapisuje tytuł.
        /// </summary>
        static List<string> Importuj(DateTime dzien)
        {
            List<string> komunikaty = new List<string>();
            // A WinForms timer ticks only while the thread pumps messages, for example inside a
            // modal message box shown during the import. That is when the handler finds the window
            // open.
            Timer zegar = new Timer() { Interval = 100 };
            zegar.Tick += delegate
            {
                // OpenForms is copied first because closing a form removes it from the live
                // collection, which would break the enumeration.
                foreach (Form okno in new List<Form>(ListaOkien()))
                {
                    // The title is recorded before closing; the first test expects a single 'Błąd
                    // importu' window.
                    komunikaty.Add(okno.Text);
                    okno.Close();
                }
            };
            zegar.Start();
            OldRepParser.GetDocuments(dzien);
            // Disposing stops the timer, so it cannot tick into later tests.
            zegar.Dispose();
            return komunikaty;
        }

        /// <summary>
        /// Adapts the non-generic OpenForms collection to IEnumerable&lt;Form&gt;. The list
        /// constructor consumes it completely before any form is closed.
        /// </summary>
        static IEnumerable<Form> ListaOkien()
        {
            foreach (Form okno in Application.OpenForms)
                yield return okno;
        }

        [Test]
        public void PlikCzytanyDoRepertoriumNieBierzeNiczegoZPoprzedniego()
        {
            // Set here as well, since this test may run without the import test before it.
            RepertoriumConfiguration.Paragrafy = "1";
            // Parsing akt10 first and then akt9 into the same variable checks that the second
            // result has none of the first file's persons, paragraphs or fees.
            OldRepData dane = OldRepParser.ParseOld(Path.Combine(Folder, "20100305", "akt10.akt"));

            Assert.AreEqual("AKT-12", dane.NazwaDokumentu);
            Assert.AreEqual("Umowa sprzedaży", dane.Tytul);
            Assert.AreEqual("2", dane.IdUslugodawcy);
            Assert.AreEqual(1, dane.Akt);
            CollectionAssert.AreEqual(new int[] { 103, 302 }, dane.Statystyka);
            Assert.AreEqual(2, dane.Osoby.Count);
            Osoba osoba = (Osoba)dane.Osoby[0];
            // The raw first names keep a trailing space, which the import removes.
            Assert.AreEqual("Jan Maria ", osoba.Imie);
            Assert.AreEqual("KOWALSKI", osoba.Nazwisko);
            Assert.AreEqual("zam. Kraków", osoba.Info);
            // Only the paragraph marked for the repertory is kept, joined to the title with a
            // newline and prefixed with '§ 1. '.
            CollectionAssert.AreEqual(new string[] { "Umowa sprzedaży\n§ 1. Sprzedający sprzedaje lokal." }, dane.Paragrafy);
            Assert.AreEqual(4, dane.Oplaty.Count);

            // Układ 7 nie ma usługodawcy.
            Assert.AreEqual("0", OldRepParser.ParseOld(Path.Combine(Folder, "20100308", "zlecenie.akt")).IdUslugodawcy);

            dane = OldRepParser.ParseOld(Path.Combine(Folder, "20100305", "akt9.akt"));

            Assert.AreEqual("AKT 13", dane.NazwaDokumentu);
            // The format 9 file also reports provider "0", as the format 7 file does.
            Assert.AreEqual("0", dane.IdUslugodawcy);
            Assert.AreEqual(0, dane.Akt);
            CollectionAssert.AreEqual(new int[] { 105 }, dane.Statystyka);
            Assert.AreEqual(1, dane.Osoby.Count);
            Assert.AreEqual(1, dane.Paragrafy.Count);
        }

        [Test]
        public void DokumentUkladu10CzytaAkapityPoKolei()
        {
            // OldDocument keeps the file as an ordered list of typed paragraphs, while ParseOld
            // reduces it to repertory fields.
            OldDocument dokument = new OldDocument();
            dokument.ParseOld(Path.Combine(Folder, "20100305", "akt10.akt"));

            // wersja holds the format number read from the file, here 10.
            Assert.AreEqual(10, dokument.wersja);
            // The raw name keeps the backslash and hash that the repertory number turns into
            // 'AKT-12'.
            Assert.AreEqual("AKT\\12#", dokument.NazwaDokumentu);
            CollectionAssert.AreEqual(new int[] { 103, 302 }, dokument.Statystyka);
            Assert.AreEqual(1, dokument.Akt);
            Assert.AreEqual("2", dokument.IdUslugodawcy);
            Assert.AreEqual("Jan Notariusz", dokument.NazwaUslugodawcy);
            Assert.AreEqual(new DateTime(2010, 3, 5), dokument.Data);
            // ImieZPrzodu matches the header text below, where the first names precede the
            // surname.
            Assert.AreEqual(FormatOsobyEnum.ImieZPrzodu, dokument.FormatOsoby);

            // Collecting the kinds into an array lets one assertion check the whole sequence in
            // file order.
            RodzajAkapituEnum[] rodzaje = new RodzajAkapituEnum[dokument.Akapity.Count];
            for (int i = 0; i < rodzaje.Length; i++)
                rodzaje[i] = dokument.Akapity[i].Typ;
            CollectionAssert.AreEqual(new RodzajAkapituEnum[] { RodzajAkapituEnum.Naglowek, RodzajAkapituEnum.Text, RodzajAkapituEnum.Data,
                RodzajAkapituEnum.Osoba, RodzajAkapituEnum.Osoba, RodzajAkapituEnum.Paragraf, RodzajAkapituEnum.Paragraf,
                RodzajAkapituEnum.Oplata, RodzajAkapituEnum.Oplata, RodzajAkapituEnum.Oplata }, rodzaje);

            Assert.AreEqual("NAGŁÓWEK", dokument.Akapity[0].Text);
            Assert.AreEqual("Umowa sprzedaży", dokument.Akapity[1].Text);
            Assert.AreEqual(WyrownanieAkapituType.DoLewej, dokument.Akapity[1].Wyrownanie);
            AkapitOsoba osoba = (AkapitOsoba)dokument.Akapity[3];
            Assert.AreEqual("zam. Kraków", osoba.Text);
            Assert.AreEqual("Jan Maria KOWALSKI,", osoba.TextNaglowka);
            Assert.AreEqual(20, osoba.WciecieNazwiska);
            // Only the first paragraph is marked for the repertory, which is why ParseOld returns
            // a single entry in Paragrafy.
            Assert.IsTrue(((AkapitParagraf)dokument.Akapity[5]).DoRepertorium);
            Assert.AreEqual("Sprzedający sprzedaje lokal.", dokument.Akapity[5].Text);
            Assert.IsFalse(((AkapitParagraf)dokument.Akapity[6]).DoRepertorium);
            // The ninth paragraph, the second fee entry, is the VAT of 230, matching the VAT
            // stored by the import.
            AkapitOplata vat = (AkapitOplata)dokument.Akapity[8];
            Assert.AreEqual(RodzajOplatyType.PodatekVAT, vat.Rodzaj);
            Assert.AreEqual(230m, vat.Kwota);
        }
    }
}
