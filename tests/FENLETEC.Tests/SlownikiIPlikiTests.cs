/*
 * Integration tests for the NHibernate-mapped dictionaries and entities, run against a freshly
 * created test database. They cover TERC units and tax office codes loaded from a dictionary
 * server, files stored in the database, and a client with linked gminy plus an SD-2 summary. SetUp
 * recreates the database and schema before every test. It builds the shared FluDB session factory
 * only while that static is still null, so later tests reuse the first factory. Each test writes
 * through the application's own Save methods or an NHibernate session, then reads back by a
 * separate path to check the mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using NHibernate;

using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.Classes.FluNH.Entities;
using FENLETEC.DB;
using Klient = FENLETEC.Classes.FluNH.Entities.Klient;
using Oplata = FENLETEC.Classes.FluNH.Entities.Oplata;
using TypZakresuEnum = FENLETEC.Classes.FluNH.Entities.TypZakresuEnum;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Warstwa NHibernate: słownik TERC i kody urzędów z zastępczego serwera (scripts/slowniki),
    /// pliki w bazie, klient z gminami i zestawienie SD-2.
    /// </summary>
    [TestFixture]
    public class SlownikiIPlikiTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            // The factory gets the connection details of whichever test runs first, because it is
            // never rebuilt once set.
            if (FluDB.NotarisFDB == null)
                FluDB.NotarisFDB = new FluDBo(BazaTestowa.Serwer, BazaTestowa.Nazwa, "fenletec", "fenletec");
        }

        [Test]
        public void TercZSerweraDajeGminyAktywneNaDzienIJednostkiNadrzedne()
        {
            // UpdateFromServer reports success as true; the eleven rows asserted next come from
            // that server's dictionary.
            Assert.IsTrue(Terc.UpdateFromServer());

            Assert.AreEqual(11, Terc.GetAll().Count);
            // The date and the name filter together leave only the two Bolesławiec codes of the
            // units active on that day.
            List<Terc> gminy = Terc.GetActiveGminy(new DateTime(2017, 6, 1), "Bolesławiec");
            CollectionAssert.AreEquivalent(new string[] { "0201011", "0201022" }, gminy.ConvertAll(t => t.Kod));
            // With no name filter, five gminy are active on the same day and none at the end of
            // 2015, so each unit's activity dates bound the result.
            Assert.AreEqual(5, Terc.GetActiveGminy(new DateTime(2017, 6, 1)).Count);
            Assert.AreEqual(0, Terc.GetActiveGminy(new DateTime(2015, 12, 31)).Count);

            // GetByKod returns a list, and the test takes its first match.
            Terc gromadka = Terc.GetByKod("0201032")[0];
            Assert.AreEqual("Gromadka", gromadka.Nazwa);
            // The parent-unit names come back as stored: the voivodeship in upper case and the
            // county in lower case.
            Assert.AreEqual("DOLNOŚLĄSKIE", gromadka.Wojewodztwo());
            Assert.AreEqual("bolesławiecki", gromadka.Powiat());
        }

        [Test]
        public void KodyUrzedowZSerweraPonownieNieDublujaSie()
        {
            Assert.IsTrue(KodUS.UpdateFromServer());
            // A second load must not duplicate codes, so the table still holds three rows
            // afterwards.
            Assert.IsTrue(KodUS.UpdateFromServer());

            Assert.AreEqual("3", BD.SExQueryS("SELECT COUNT(*) FROM kod_us"));
            Assert.AreEqual("URZĄD SKARBOWY W BOLESŁAWCU", BD.SExQueryS("SELECT nazwa FROM kod_us WHERE kod='0202'"));
            // An address with no dictionary behind it must make UpdateFromServer return false; the
            // assertion would fail if it threw instead.
            Assert.IsFalse(KodUS.UpdateFromServer("http://dictionaries.example/slowniki/brak.xsd"));
        }

        [Test]
        public void PlikZapisanyWBazieWracaBajtWBajt()
        {
            byte[] dane = new byte[70000];
            // The fixed seed makes the random content the same on every run, so the byte
            // comparison below is repeatable.
            new Random(12).NextBytes(dane);
            string sciezka = Path.Combine(Path.GetTempPath(), "umowa najmu.pdf");
            File.WriteAllBytes(sciezka, dane);

            Plik plik = new Plik();
            Assert.IsTrue(plik.LoadFile(sciezka));
            plik.Save();
            Plik notatka = new Plik();
            // A second file loaded through the three-argument overload gives the name search
            // something to exclude.
            notatka.LoadFile("inny", "notatka.txt", ".txt");
            notatka.Save();

            // The words are given in reverse order and separated by a comma, yet the search
            // returns exactly the one file named 'umowa najmu.pdf'.
            List<Plik> znalezione = Plik.GetByName("najmu, umowa");
            Assert.AreEqual(1, znalezione.Count);
            Assert.AreEqual(".pdf", znalezione[0].Typ);
            string kopia = sciezka + ".kopia";
            // Writing the stored bytes back to disk and comparing every byte checks the full round
            // trip through the database.
            Assert.IsTrue(znalezione[0].SaveFileToDysk(kopia));
            CollectionAssert.AreEqual(dane, File.ReadAllBytes(kopia));

            // Delete returns true for an existing id and false once the row is gone; GetById then
            // returns null rather than throwing.
            Assert.IsTrue(Plik.Delete(znalezione[0].IdPliku));
            Assert.IsNull(Plik.GetById(znalezione[0].IdPliku));
            Assert.IsFalse(Plik.Delete(znalezione[0].IdPliku));
            File.Delete(sciezka);
            File.Delete(kopia);
        }

        [Test]
        public void KlientZGminamiIZestawienieSD2ZapisanePrzezMapowania()
        {
            // Vars.GetMaxDateTime leaves the gmina with no practical end date, so it stays active
            // on any later day.
            Terc gmina = new Terc { Kod = "0201011", Nazwa = "Bolesławiec", NazwaDod = "gmina miejska", StanNa = new DateTime(2016, 1, 1), AktywneOd = new DateTime(2016, 1, 1), AktywneDo = Vars.GetMaxDateTime() };
            gmina.Save();
            Klient klient = new Klient { Nazwa = "Gmina Miejska Bolesławiec", Rodzaj = 5 };
            // Adding the gmina before Save means the client-to-gmina link is written together with
            // the client.
            klient.Tercs.Add(gmina);
            klient.Save();
            // The fee row goes in as raw SQL, so only the mapping's read side is exercised. The
            // ids come from the saved entities, so both Saves must run first.
            BD.SExNonQuery("INSERT INTO oplata (id_czynnosci, do_zestawienia_sd, id_klienta_do_sd, id_terc_sd) VALUES (7, 'Y', " + klient.IdKlienta + ", " + gmina.IdTerc + ")");

            byte[] pdf = { 37, 80, 68, 70, 0, 255 };
            ZestSD2 zestawienie = new ZestSD2 { IdUslugodawcy = 1, TypZakresu = TypZakresuEnum.Miesiac, DataOd = new DateTime(2024, 3, 1), DataDo = new DateTime(2024, 3, 31), NazwaPdf = "sd2.pdf", RozmiarPdf = pdf.Length, PlikPdf = pdf };
            // The SD-2 summary is saved and committed in its own session, so it is in the database
            // before the reading session opens.
            using (ISession sesja = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transakcja = sesja.BeginTransaction())
            {
                sesja.Save(zestawienie);
                transakcja.Commit();
            }

            // A separate session makes these reads come from the database rather than from the
            // first session's cache.
            using (ISession sesja = FluDB.NotarisFDB.SesionFactory.OpenSession())
            {
                Klient odczytany = sesja.Get<Klient>(klient.IdKlienta);
                Assert.AreEqual("Gmina Miejska Bolesławiec", odczytany.Nazwa);
                Assert.AreEqual(ETypKlienta.Osoba, odczytany.Typ);
                Assert.AreEqual("0201011", odczytany.Tercs[0].Kod);
                // KlientStockedIn is the reverse side of the client-gmina link, and exactly one
                // client points at this gmina.
                Assert.AreEqual(1, sesja.Get<Terc>(gmina.IdTerc).KlientStockedIn.Count);

                // The assertions tie columns to properties: id_klienta_do_sd to PowiazanieKlientSD
                // and id_terc_sd to TercSD_Id.
                Oplata oplata = sesja.QueryOver<Oplata>().Where(o => o.IdCzynnosci == 7).SingleOrDefault();
                Assert.AreEqual("Y", oplata.DoZestawieniaSD);
                Assert.AreEqual(klient.IdKlienta, oplata.PowiazanieKlientSD);
                Assert.AreEqual(gmina.IdTerc, oplata.TercSD_Id);

                ZestSD2 sd2 = sesja.Get<ZestSD2>(zestawienie.IdZestSD2);
                Assert.AreEqual(TypZakresuEnum.Miesiac, sd2.TypZakresu);
                Assert.AreEqual(new DateTime(2024, 3, 31), sd2.DataDo);
                // The blob must come back byte for byte, including its zero and 255 values.
                CollectionAssert.AreEqual(pdf, sd2.PlikPdf);
            }
        }
    }
}
