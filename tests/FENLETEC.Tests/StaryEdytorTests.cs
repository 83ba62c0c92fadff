using System;
using System.IO;
using NUnit.Framework;

using FENLETEC.Classes;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Import ze starego edytora: pliki .akt układów 9 i 10 w StaryEdytor/20100305.
    /// </summary>
    [TestFixture]
    public class StaryEdytorTests
    {
        static string Folder = Path.Combine(TestContext.CurrentContext.TestDirectory, "StaryEdytor");

        [Test]
        public void DokumentUkladu10CzytaAkapityPoKolei()
        {
            OldDocument dokument = new OldDocument();
            dokument.ParseOld(Path.Combine(Folder, "20100305", "akt10.akt"));

            Assert.AreEqual(10, dokument.wersja);
            Assert.AreEqual("AKT\\12#", dokument.NazwaDokumentu);
            CollectionAssert.AreEqual(new int[] { 103, 302 }, dokument.Statystyka);
            Assert.AreEqual(1, dokument.Akt);
            Assert.AreEqual("2", dokument.IdUslugodawcy);
            Assert.AreEqual("Jan Notariusz", dokument.NazwaUslugodawcy);
            Assert.AreEqual(new DateTime(2010, 3, 5), dokument.Data);
            Assert.AreEqual(FormatOsobyEnum.ImieZPrzodu, dokument.FormatOsoby);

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
            Assert.IsTrue(((AkapitParagraf)dokument.Akapity[5]).DoRepertorium);
            Assert.AreEqual("Sprzedający sprzedaje lokal.", dokument.Akapity[5].Text);
            Assert.IsFalse(((AkapitParagraf)dokument.Akapity[6]).DoRepertorium);
            AkapitOplata vat = (AkapitOplata)dokument.Akapity[8];
            Assert.AreEqual(RodzajOplatyType.PodatekVAT, vat.Rodzaj);
            Assert.AreEqual(230m, vat.Kwota);
        }
    }
}
