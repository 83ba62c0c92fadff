using System;
using System.Linq;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DataBase;
using FENLETEC.DB;
using KartaTransakcji = FENLETEC.Classes.BasicData.KartaTransakcji;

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
        }

        /// <summary>
        /// Zapis jak w menu: liczniki z OstatnieId, zapytania, liczniki z powrotem.
        /// </summary>
        private static void Zapisz(Func<OstatnieId, Queries> zapytania)
        {
            OstatnieId last = new OstatnieId();
            last.Load();
            BD.SExNonQuery(zapytania(last));
            last.Save();
        }

        private static CzynnoscRepertorium Czynnosc(double wartoscPrzedmiotu)
        {
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
            cz.Dane.Tytul = "Umowa sprzedaży";
            cz.Oplaty.Add(new Oplata() { WartoscPrzedmiotu = wartoscPrzedmiotu });
            Zapisz(cz.Save);
            return cz;
        }

        [Test]
        public void KartaZKlientamiIOsobaWracaPoZapisieIZnikaPoUsunieciu()
        {
            CzynnoscRepertorium cz = Czynnosc(300000);
            BD.SExNonQuery(new OsobaGIIF(0, 1, "Ewa", "Nowak", "notariusz", "221", "", "601", "ewa@kancelaria.example").InsertQuery());
            KartaTransakcji karta = KartaTransakcji.Create(0);
            karta.Czynnosc = cz;
            karta.Dane.IdCzynnosci = cz.Dane.IdCzynnosci;
            karta.Dane.IdKodTransakcji2 = (int)EKodRodzaju.a72_Umowa_dzialu_spadku;
            karta.Osoba = OsobaGIIF.Create(Convert.ToInt64(BD.SExQueryS("SELECT MAX(id_osoby) FROM osoba_giif")));
            karta.Podmioty.Add(new KlientArchiwum() { Imie = "Jan", Nazwisko = "Kowalski" });
            karta.Podmioty.Add(new KlientArchiwum() { Nazwa = "Nowak Sp. z o.o." });
            karta.PodmiotyWImieniu.Add(new KlientArchiwum() { Imie = "Adam", Nazwisko = "Lis" });
            karta.Beneficjenci.Add(new KlientArchiwum() { Imie = "Olga", Nazwisko = "Zając" });
            Zapisz(karta.Save);

            KartaTransakcji wczytana = KartaTransakcji.Create(karta.Dane.IdKarty);
            Assert.AreEqual(cz.Dane.IdCzynnosci, wczytana.Czynnosc.Dane.IdCzynnosci);
            Assert.AreEqual("72", new KodyRodzaju2().Get(wczytana.Dane.IdKodTransakcji2).Kod);
            Assert.AreEqual("Nowak", wczytana.Osoba.Nazwisko);
            Assert.AreEqual(new[] { "Kowalski", "" }, wczytana.Podmioty.Select(k => k.Nazwisko));
            Assert.AreEqual(new[] { "Lis" }, wczytana.PodmiotyWImieniu.Select(k => k.Nazwisko));
            Assert.AreEqual(new[] { "Zając" }, wczytana.Beneficjenci.Select(k => k.Nazwisko));
            Assert.AreEqual(DateTime.MinValue, wczytana.Dane.DataRejestracjiTransakcji);

            // Karta zarejestrowana (status inny niż 0) idzie przez dane notariusza i dostaje datę.
            wczytana.Dane.Status = 1;
            wczytana.Beneficjenci.Clear();
            Zapisz(wczytana.Save);
            KartaTransakcji poRejestracji = KartaTransakcji.Create(karta.Dane.IdKarty);
            Assert.AreEqual(DateTime.Today, poRejestracji.Dane.DataRejestracjiTransakcji);
            Assert.AreEqual(0, poRejestracji.Beneficjenci.Count);
            Assert.AreEqual(2, poRejestracji.Podmioty.Count);
            Assert.AreEqual("1", BD.SExQueryS("SELECT COUNT(*) FROM karta_transakcji"));

            Zapisz(last => poRejestracji.Delete());
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM karta_transakcji"));
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM powiazanie_karta_klient"));
        }
    }
}
