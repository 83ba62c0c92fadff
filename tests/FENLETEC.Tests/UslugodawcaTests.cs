/*
 * Tests for saving and reading the office data: the older Uslugodawca record and its list, the
 * newer UslugodawcaDaneDB record with two GIIF contact persons, and the list used to fill a
 * ComboBox. SetUp recreates the test database before each test and copies its server and name into
 * the static RepertoriumConfiguration. Save on Uslugodawca and ListaUslugodawcow produces a
 * command that the test runs through BD.SExNonQuery. UslugodawcaDaneDB.Save writes by itself and
 * returns a number that the tests check.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;
using Uslugodawca = FENLETEC.Classes.DataBase.Uslugodawca;
using OsobaGIIF = FENLETEC.Classes.DataBase.OsobaGIIF;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class UslugodawcaTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            RepertoriumConfiguration.IP = BazaTestowa.Serwer;
            RepertoriumConfiguration.Baza = BazaTestowa.Nazwa;
        }

        [Test]
        public void DaneKancelariiPrzetrwajaZapisIPonowneOtwarcie()
        {
            // The first Save must insert this office, and the later Save must update the same row,
            // since the count stays at 1.
            Uslugodawca kancelaria = Uslugodawca.Create();
            kancelaria.Imie = "Anna";
            // The apostrophe checks that the name survives the statement produced by Save.
            kancelaria.Nazwisko = "O'Brien";
            kancelaria.NIP = "1234567890";
            kancelaria.MailSerwerTyp = FENLETEC.Classes.DataBase.MailSerwerType.Klienta;
            kancelaria.MailSMTP = "smtp.kancelaria.example";
            kancelaria.MailPort = 587;
            kancelaria.MailUwierzytenianie = true;
            kancelaria.PrivateKeyName = "Klucz";
            kancelaria.PrivateKeySerial = "12";
            BD.SExNonQuery(kancelaria.Save());

            Uslugodawca zapisana = Uslugodawca.Create();
            Assert.AreNotEqual(0, zapisana.IdUslugodawcy);
            // NazwaId joins first name and surname with a space when they are set.
            Assert.AreEqual("Anna O'Brien", zapisana.NazwaId);
            Assert.AreEqual("1234567890", zapisana.NIP);
            Assert.AreEqual(FENLETEC.Classes.DataBase.MailSerwerType.Klienta, zapisana.MailSerwerTyp);
            Assert.AreEqual("smtp.kancelaria.example", zapisana.MailSMTP);
            Assert.AreEqual(587, zapisana.MailPort);
            Assert.IsTrue(zapisana.MailUwierzytenianie);
            // PrivateKeyInfo is built as name, ' (SN:', serial and ')', giving 'Klucz (SN:12)'.
            Assert.AreEqual("Klucz (SN:12)", zapisana.PrivateKeyInfo);
            // 'RA/' is the prefix the office has without one ever being set.
            Assert.AreEqual("RA/", zapisana.PrzedrostekNumeruDokumentu);

            zapisana.Miejscowosc = "Kraków";
            BD.SExNonQuery(zapisana.Save());
            Assert.AreEqual("1", BD.SExQueryS("SELECT COUNT(*) FROM uslugodawca"));
            Assert.AreEqual("Kraków", Uslugodawca.Create().Miejscowosc);
        }

        [Test]
        public void ZapisListyUsuwaNotariuszaZdjetegoZListyAZachowujeNowego()
        {
            foreach (string nazwisko in new string[] { "Adamski", "Bednarek", "Cichy" })
            {
                Uslugodawca notariusz = new Uslugodawca();
                notariusz.Imie = "Jan";
                notariusz.Nazwisko = nazwisko;
                BD.SExNonQuery(notariusz.Save());
            }
            ListaUslugodawcow lista = ListaUslugodawcow.Create();
            Uslugodawca adamski = lista.Find(u => u.Nazwisko == "Adamski");
            long idBednarka = lista.Find(u => u.Nazwisko == "Bednarek").IdUslugodawcy;
            // Dropping Adamski and adding an unsaved Dudek means the list Save must delete one row
            // and insert one, while Bednarek keeps its old id.
            lista.Remove(adamski);
            Uslugodawca nowy = new Uslugodawca();
            nowy.Nazwisko = "Dudek";
            lista.Insert(0, nowy);

            BD.SExNonQuery(lista.Save());

            ListaUslugodawcow po = ListaUslugodawcow.Create();
            CollectionAssert.AreEquivalent(new string[] { "Bednarek", "Cichy", "Dudek" }, po.ConvertAll(u => u.Nazwisko));
            Assert.AreEqual("Jan Bednarek", po.GetByID(idBednarka).NazwaId);
            // For an id no longer present, GetByID returns an object with id 0 rather than null.
            Assert.AreEqual(0, po.GetByID(adamski.IdUslugodawcy).IdUslugodawcy);
        }

        [Test]
        public void NoweUstawieniaKancelariiZDwiemaOsobamiGIIFWracajaPoOdczycie()
        {
            // UslugodawcaDaneDB wraps a Dane record. Save returns 1 here for a new office and 0
            // below for an existing one.
            UslugodawcaDaneDB kancelaria = new UslugodawcaDaneDB();
            kancelaria.Dane.Nazwa = "Kancelaria Notarialna";
            kancelaria.Dane.Nip = "5260000000";
            kancelaria.Dane.DataUrodzeniaNotariusza = new DateTime(1970, 5, 6);
            // Both persons start with zero ids. After Save the second one reads back with the new
            // office's id, so Save links the persons to the office it created.
            kancelaria.Dane.OsobaGiiF1 = new OsobaGIIF(0, 0, "Ewa", "Nowak", "notariusz", "221", "", "601", "ewa@kancelaria.example");
            kancelaria.Dane.OsobaGiiF2 = new OsobaGIIF(0, 0, "Piotr", "Lis", "zastępca", "222", "", "602", "piotr@kancelaria.example");

            Assert.AreEqual(1, kancelaria.Save());

            UslugodawcaDaneDB odczyt = new UslugodawcaDaneDB();
            // Read loads by Dane.IdUslugodawcy, so that id must be set before the call.
            odczyt.Dane.IdUslugodawcy = kancelaria.Dane.IdUslugodawcy;
            odczyt.Read();
            // With no first name or surname, NazwaId shows Nazwa.
            Assert.AreEqual("Kancelaria Notarialna", odczyt.Dane.NazwaId);
            Assert.AreEqual("5260000000", odczyt.Dane.Nip);
            Assert.AreEqual(new DateTime(1970, 5, 6), odczyt.Dane.DataUrodzeniaNotariusza);
            Assert.AreEqual("Nowak", odczyt.Dane.OsobaGiiF1.Nazwisko);
            Assert.AreEqual("piotr@kancelaria.example", odczyt.Dane.OsobaGiiF2.Email);
            Assert.AreEqual(kancelaria.Dane.IdUslugodawcy, odczyt.Dane.OsobaGiiF2.IdUslugodawcy);
        }

        [Test]
        public void PonownyZapisNiePodwajaOsobAUsuniecieZabieraJe()
        {
            UslugodawcaDaneDB kancelaria = new UslugodawcaDaneDB();
            kancelaria.Dane.Nazwa = "Kancelaria";
            kancelaria.Dane.OsobaGiiF1 = new OsobaGIIF(0, 0, "Ewa", "Nowak", "", "", "", "", "");
            kancelaria.Dane.OsobaGiiF2 = new OsobaGIIF(0, 0, "Piotr", "Lis", "", "", "", "", "");
            kancelaria.Save();
            long id = kancelaria.Dane.IdUslugodawcy;

            kancelaria = new UslugodawcaDaneDB();
            kancelaria.Dane.IdUslugodawcy = id;
            kancelaria.Read();
            // Ewa's id is kept to check later that her row was updated in place rather than
            // replaced.
            long idEwy = kancelaria.Dane.OsobaGiiF1.IdOsoby;
            kancelaria.Dane.Miejscowosc = "Gdańsk";
            kancelaria.Dane.OsobaGiiF2.Nazwisko = "Lisowski";
            // The count of two persons afterwards shows that saving a loaded office updates both
            // persons instead of adding new ones.
            Assert.AreEqual(0, kancelaria.Save());

            Assert.AreEqual("2", BD.SExQueryS("SELECT COUNT(*) FROM osoba_giif"));
            Assert.AreEqual("Lisowski", BD.SExQueryS("SELECT nazwisko FROM osoba_giif WHERE imie='Piotr'"));
            Assert.AreEqual("Ewa", OsobaGIIF.Create(idEwy).Imie);
            Assert.AreEqual("Gdańsk", BD.SExQueryS("SELECT miejscowosc FROM uslugodawca"));
            // With the first person null, Save throws NullReferenceException, and the office row
            // still reads Gdańsk afterwards.
            kancelaria.Dane.OsobaGiiF1 = null;
            Assert.Throws<NullReferenceException>(() => kancelaria.Save());
            // This caps how long the MySQL statements that follow wait for a metadata lock at five
            // seconds, so the reads after the failed save cannot block for long.
            BD.SExNonQuery("SET SESSION lock_wait_timeout=5");
            Assert.AreEqual("Gdańsk", BD.SExQueryS("SELECT miejscowosc FROM uslugodawca"));

            // Delete removes the office together with its GIIF persons, leaving both tables empty.
            UslugodawcaDaneDB.Delete(id);
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM uslugodawca"));
            Assert.AreEqual("0", BD.SExQueryS("SELECT COUNT(*) FROM osoba_giif"));
        }

        [Test]
        public void WyborNotariuszaWypelniaPoleKopiaListy()
        {
            // One row with a person's name and an empty nazwa, one with only nazwa, to check both
            // ways the display text is formed.
            BD.SExNonQuery("INSERT INTO uslugodawca (imie, nazwisko, nazwa) VALUES ('Jan', 'Kowalski', ''), ('', '', 'Kancelaria Notarialna s.c.')");
            UslugodawcaListLite lista = new UslugodawcaListLite();
            lista.Read();
            ComboBox pole = new ComboBox();
            // A ComboBox bound through DataSource shows its items only once it has a
            // BindingContext, which it gets from a parent form.
            new Form().Controls.Add(pole);

            Assert.IsTrue(lista.Populate(pole, true));

            Assert.AreEqual(2, pole.Items.Count);
            Assert.AreEqual("Jan Kowalski", pole.GetItemText(pole.Items[0]));
            Assert.AreEqual("Kancelaria Notarialna s.c.", pole.GetItemText(pole.Items[1]));
            pole.SelectedIndex = 1;
            // SelectedValue is the id of the chosen entry.
            Assert.AreEqual(lista[1].IdUslugodawcy, pole.SelectedValue);
            // The field is filled with copies, not with the list's own objects.
            Assert.AreNotSame(lista[1], pole.Items[1]);
            // A plain object is not something Populate can fill, so it returns false.
            Assert.IsFalse(lista.Populate(new object(), false));
        }
    }
}
