/*
 * Tests for RepertoriumConfiguration.Wczytaj, which reads an XML settings file into static
 * settings. Top-level elements set the program values, and the Repertorium section fills the
 * nested Wypisy, KartaTransakcji and Zestawienia groups. Because every value is static, SetUp
 * saves them and TearDown restores them, along with deleting the temporary file, so other fixtures
 * see the same state as before.
 */
using System.IO;
using NUnit.Framework;

using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Repertorium;

namespace FENLETEC.Tests
{
    using Repertorium = FENLETEC.Classes.Configuration.Repertorium.Repertorium;

    [TestFixture]
    public class KonfiguracjaTests
    {
        private string plik;
        private string[] program;
        private Repertorium repertorium;

        [SetUp]
        public void SetUp()
        {
            plik = Path.GetTempFileName();
            // The five program strings are kept in this order, and TearDown restores them by the
            // same positions.
            program = new string[] { RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, RepertoriumConfiguration.OldEdytorPath, RepertoriumConfiguration.NoOldBDImport, RepertoriumConfiguration.Paragrafy };
            // The Repertorium object itself is kept, so TearDown can put it back even if Wczytaj
            // replaced it.
            repertorium = RepertoriumConfiguration.Repertorium;
        }

        [TearDown]
        public void TearDown()
        {
            File.Delete(plik);
            RepertoriumConfiguration.IP = program[0];
            RepertoriumConfiguration.Baza = program[1];
            RepertoriumConfiguration.OldEdytorPath = program[2];
            RepertoriumConfiguration.NoOldBDImport = program[3];
            RepertoriumConfiguration.Paragrafy = program[4];
            RepertoriumConfiguration.Repertorium = repertorium;
        }

        [Test]
        public void PlikUstawienTrafiaDoKazdejSekcji()
        {
            File.WriteAllText(plik,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<Ustawienia>\n" +
                "  <IP>10.1.2.3</IP>\n" +
                "  <Baza>kancelaria</Baza>\n" +
                "  <OldEdytorPath>C:\\Edytor</OldEdytorPath>\n" +
                "  <NoOldBDImport>1</NoOldBDImport>\n" +
                "  <Paragrafy>0</Paragrafy>\n" +
                "  <Repertorium>\n" +
                "    <CzyscOczekujace>true</CzyscOczekujace>\n" +
                "    <CzyscOczekujaceDni>3</CzyscOczekujaceDni>\n" +
                "    <IdStawkiPodatkuOplatyNotarialnej>7</IdStawkiPodatkuOplatyNotarialnej>\n" +
                "    <Wypisy>\n" +
                "      <Oplata>7.50</Oplata>\n" +
                "      <Grupuj>false</Grupuj>\n" +
                "      <LiczbaStron>false</LiczbaStron>\n" +
                "      <PotwierdzenieINNE>X</PotwierdzenieINNE>\n" +
                "    </Wypisy>\n" +
                "    <KartaTransakcji>\n" +
                "      <Sprawdz>false</Sprawdz>\n" +
                "      <SprawdzDni>60</SprawdzDni>\n" +
                "      <Dni>7</Dni>\n" +
                "      <WartoscPrzedmiotu>12000.50</WartoscPrzedmiotu>\n" +
                "      <PrzeliczajWartoscPrzedmiotu>true</PrzeliczajWartoscPrzedmiotu>\n" +
                "      <Kurs>4.3215</Kurs>\n" +
                "    </KartaTransakcji>\n" +
                "    <Zestawienia>\n" +
                "      <WylaczJakWyzejWUG>true</WylaczJakWyzejWUG>\n" +
                "      <SprawdzNumeryStatystyczne>false</SprawdzNumeryStatystyczne>\n" +
                "    </Zestawienia>\n" +
                "  </Repertorium>\n" +
                "</Ustawienia>\n");

            // Values with a dot, such as 7.50, 12000.50 and 4.3215, are read as decimals. The
            // LiczbaStron element sets the PokazLiczbeStron property.
            RepertoriumConfiguration.Wczytaj(plik);

            Assert.AreEqual("10.1.2.3", RepertoriumConfiguration.IP);
            Assert.AreEqual("kancelaria", RepertoriumConfiguration.Baza);
            Assert.AreEqual("C:\\Edytor", RepertoriumConfiguration.OldEdytorPath);
            Assert.AreEqual("1", RepertoriumConfiguration.NoOldBDImport);
            Assert.AreEqual("0", RepertoriumConfiguration.Paragrafy);
            Repertorium r = RepertoriumConfiguration.Repertorium;
            Assert.IsTrue(r.CzyscOczekujace);
            Assert.AreEqual(3, r.CzyscOczekujaceDni);
            Assert.AreEqual(7, r.IdStawkiPodatkuOplatyNotarialnej);
            Assert.AreEqual(7.5, r.Wypisy.Oplata);
            Assert.IsFalse(r.Wypisy.Grupuj);
            Assert.IsFalse(r.Wypisy.PokazLiczbeStron);
            Assert.AreEqual("X", r.Wypisy.PotwierdzenieINNE);
            Assert.IsFalse(r.KartaTransakcji.Sprawdz);
            Assert.AreEqual(60, r.KartaTransakcji.SprawdzDni);
            Assert.AreEqual(7, r.KartaTransakcji.Dni);
            Assert.AreEqual(12000.5, r.KartaTransakcji.WartoscPrzedmiotu);
            Assert.IsTrue(r.KartaTransakcji.PrzeliczajWartoscPrzedmiotu);
            Assert.AreEqual(4.3215, r.KartaTransakcji.Kurs);
            Assert.IsTrue(r.Zestawienia.WylaczJakWyzejWUG);
            Assert.IsFalse(r.Zestawienia.SprawdzNumeryStatystyczne);
        }

        [Test]
        public void BrakujaceUstawienieZostajeDomyslneAReszteCzytaSieBezOdstepow()
        {
            File.WriteAllText(plik,
                "<Ustawienia><Repertorium><Wypisy><Grupuj>false</Grupuj><Nieznane><A>1</A></Nieznane><PotwierdzenieKlient>K</PotwierdzenieKlient></Wypisy>" +
                "<KartaTransakcji><Dni>5</Dni></KartaTransakcji></Repertorium><Baza>inna</Baza></Ustawienia>");

            RepertoriumConfiguration.Wczytaj(plik);

            Repertorium r = RepertoriumConfiguration.Repertorium;
            // Settings missing from the file keep their defaults: 6.00 for the copy fee and 15000
            // for the card threshold.
            Assert.AreEqual(6.00, r.Wypisy.Oplata);
            Assert.IsFalse(r.Wypisy.Grupuj);
            // The unknown Nieznane element, child included, is skipped without stopping the read.
            // The sibling after it is still read, as is Baza after the whole Repertorium section,
            // even with no whitespace between tags.
            Assert.AreEqual("K", r.Wypisy.PotwierdzenieKlient);
            Assert.AreEqual(5, r.KartaTransakcji.Dni);
            Assert.AreEqual(15000, r.KartaTransakcji.WartoscPrzedmiotu);
            Assert.AreEqual("inna", RepertoriumConfiguration.Baza);
        }
    }
}
