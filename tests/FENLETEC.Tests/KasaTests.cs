/*
 * Tests for cash receipts (KasaPrzyjela) and cash payouts (KasaWydala). They check yearly
 * numbering, that each document gets its own client row, and that saving an opened document again
 * updates it. The receipt line type is internal to the program, so it is created and read through
 * reflection. Each test uses a fresh database, and the expected numbers use the current calendar
 * year.
 */
using System;
using System.Linq;
using NUnit.Framework;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;
using KasaPrzyjela = FENLETEC.Classes.BasicData.KasaPrzyjela;
using KasaWydala = FENLETEC.Classes.BasicData.KasaWydala;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class KasaTests
    {
        // Pozycja KP (WpisKP) jest klasą wewnętrzną programu.
        private static readonly Type WpisKP = typeof(KasaPrzyjela).Assembly.GetType("FENLETEC.Classes.BasicData.WpisKP");
        /// <summary>
        /// Year of today's date, used to build the expected numbers such as "1/" + rok.
        /// </summary>
        private string rok;

        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            rok = DateTime.Today.Year.ToString();
        }

        /// <summary>
        /// Zapis jak w menu: liczniki z OstatnieId, zapytania dowodu, liczniki z powrotem.
        /// </summary>
        private static KasaPrzyjela NowyKP(string nazwisko, params object[] pozycje)
        {
            KasaPrzyjela kp = new KasaPrzyjela();
            kp.Dane.IdUslugodawcy = 1;
            kp.Klient.Nazwisko = nazwisko;
            // The positions come in threes: invoice id, title and value. The count must be a
            // multiple of 3, or reading pozycje[i + 2] throws.
            for (int i = 0; i < pozycje.Length; i += 3)
                kp.Wpisy.Add(Activator.CreateInstance(WpisKP, 0L, 0L, pozycje[i], pozycje[i + 1], pozycje[i + 2], ""));
            BazaTestowa.Zapisz(kp.Save);
            return kp;
        }

        private static string Pozycje(KasaPrzyjela kp)
        {
            // Fields are read by name through reflection. Values are formatted with the invariant
            // culture, so 80.0 prints as "80" and 150.5 as "150.5" whatever the thread culture.
            return string.Join("; ", kp.Wpisy.Cast<object>().Select(w => WpisKP.GetField("idFaktury").GetValue(w) + " " + WpisKP.GetField("tytul").GetValue(w) + " " +
                ((double)WpisKP.GetField("wartosc").GetValue(w)).ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Test]
        public void DwaKPWRokuMajaKolejneNumeryIKazdySwojeKlientaIPozycje()
        {
            // A cash report for provider 1 exists, so the receipt is attached to it, which is the
            // IdRaportu of 1 checked below.
            BD.SExNonQuery("INSERT INTO raport_kasowy (id_uslugodawcy, data) VALUES (1, NOW())");
            // Invoices with ids 1 to 3 exist for the positions to refer to.
            BD.SExNonQuery("INSERT INTO Faktura (numer_faktury) VALUES ('1/2024'), ('2/2024'), ('3/2024')");

            long id1 = NowyKP("Kowalski", 1L, "Za Rep. A nr 1/2024", 150.5, 2L, "Za Rep. A nr 2/2024", 80.0).Dane.Id;
            // The apostrophes in the name and the title must survive the save and read unchanged.
            long id2 = NowyKP("O'Neil", 3L, "Zaliczka 'B'", 12.25).Dane.Id;

            KasaPrzyjela kp1 = KasaPrzyjela.Create(id1);
            KasaPrzyjela kp2 = KasaPrzyjela.Create(id2);
            Assert.AreEqual("1/" + rok, kp1.Dane.NumerDokumentu);
            Assert.AreEqual("2/" + rok, kp2.Dane.NumerDokumentu);
            Assert.AreEqual(1, kp1.Dane.IdRaportu);
            Assert.AreEqual("Kowalski", kp1.Klient.Nazwisko);
            Assert.AreEqual("O'Neil", kp2.Klient.Nazwisko);
            // Each receipt gets its own client row, even though both are for provider 1.
            Assert.AreNotEqual(kp1.Klient.IdKlienta, kp2.Klient.IdKlienta);
            Assert.AreEqual("1 Za Rep. A nr 1/2024 150.5; 2 Za Rep. A nr 2/2024 80", Pozycje(kp1));
            Assert.AreEqual("3 Zaliczka 'B' 12.25", Pozycje(kp2));

            // Ponowny zapis otwartego KP poprawia go, a nie dodaje nowego.
            kp1.Dane.Uwagi = "Poprawiony";
            BazaTestowa.Zapisz(kp1.Save);
            // The row counts stay at 2, so the re-save updated the receipt and its client and
            // added nothing. The number and both positions are kept.
            Assert.AreEqual("2", BD.SExQueryS("SELECT COUNT(*) FROM kp"));
            Assert.AreEqual("2", BD.SExQueryS("SELECT COUNT(*) FROM klient_kasa"));
            Assert.AreEqual("1/" + rok + " Poprawiony", KasaPrzyjela.Create(id1).Dane.NumerDokumentu + " " + KasaPrzyjela.Create(id1).Dane.Uwagi);
            Assert.AreEqual(2, KasaPrzyjela.Create(id1).Wpisy.Count);
        }

        [Test]
        public void KWZapisanyOtwartyIPoprawiony()
        {
            // Numer idzie po liczbie, nie po tekście: po 9/rok jest 10/rok.
            BD.SExNonQuery("INSERT INTO kw (id_uslugodawcy, id_klienta, numer_dokumentu, data, uwagi) VALUES (1, 0, '9/" + rok + "', NOW(), '')");
            // This payout is the first one in the database for provider 2, yet it follows the
            // seeded 9/year. The numbering is shared across providers.
            KasaWydala kw = new KasaWydala();
            kw.Dane.IdUslugodawcy = 2;
            kw.Dane.Uwagi = "Zwrot nadpłaty";
            kw.Klient.Imie = "Anna";
            kw.Klient.Nazwisko = "Nowak";
            BazaTestowa.Zapisz(kw.Save);

            KasaWydala otwarty = KasaWydala.Create(kw.Dane.Id);
            Assert.AreEqual("10/" + rok, otwarty.Dane.NumerDokumentu);
            Assert.AreEqual(2, otwarty.Dane.IdUslugodawcy);
            Assert.AreEqual("Zwrot nadpłaty", otwarty.Dane.Uwagi);
            Assert.AreEqual("Anna Nowak", otwarty.Klient.Imie + " " + otwarty.Klient.Nazwisko);

            otwarty.Klient.Nazwisko = "Nowak-Kowalska";
            otwarty.Dane.Uwagi = "Zwrot";
            BazaTestowa.Zapisz(otwarty.Save);
            KasaWydala poprawiony = KasaWydala.Create(kw.Dane.Id);
            Assert.AreEqual("10/" + rok + " Zwrot Nowak-Kowalska", poprawiony.Dane.NumerDokumentu + " " + poprawiony.Dane.Uwagi + " " + poprawiony.Klient.Nazwisko);
            Assert.AreEqual("2", BD.SExQueryS("SELECT COUNT(*) FROM kw"));
            // The seeded payout has client id 0 and no client row. Only the new payout's client is
            // stored, and the edit updates it in place.
            Assert.AreEqual("1", BD.SExQueryS("SELECT COUNT(*) FROM klient_kasa"));
        }
    }
}
