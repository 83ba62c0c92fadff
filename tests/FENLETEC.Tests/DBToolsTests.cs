/*
 * Tests the maintenance tools in DBTools on a fresh base with the created schema. One test strips
 * a current schema back to an older shape, upgrades it and compares the result column by column
 * with the fresh schema. Another checks that a failed upgrade keeps the stored version. Others
 * rebuild the OstatnieId counters from table contents and renumber clients. Message boxes shown
 * during an upgrade are answered through Application.Idle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.Classes.MaintenanceTools;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    /// <summary>
    /// DBTools: aktualizacja starszej bazy, liczniki Ostatnie_id i przenumerowanie klientów.
    /// </summary>
    [TestFixture]
    public class DBToolsTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
        }

        /// <summary>
        /// Tabele i kolumny bazy (nazwa, typ, kolejność), po jednej w wierszu.
        /// </summary>
        private static string Schemat()
        {
            StringBuilder schemat = new StringBuilder();
            // Table names are lowercased so that a difference only in table-name case still
            // compares equal; column_default is included so that changed defaults show up.
            foreach (DataRow r in BD.SExQueryDT("SELECT LOWER(table_name), ordinal_position, column_name, column_type, column_default FROM information_schema.columns " +
                "WHERE table_schema = DATABASE() ORDER BY LOWER(table_name), ordinal_position").Rows)
                schemat.AppendLine(String.Join(" ", r.ItemArray));
            return schemat.ToString();
        }

        /// <summary>
        /// Odpowiada "Tak" na najbliższe okna programu (MessageBox), aż do podanej liczby;
        /// zwraca ich tytuły.
        /// </summary>
        private static List<string> OdpowiedzTak(int ile)
        {
            List<Form> okna = new List<Form>();
            List<string> tytuly = new List<string>();
            // The handler starts as null so that the delegate can refer to itself and unsubscribe
            // once it has answered ile windows.
            EventHandler odpowiedz = null;
            odpowiedz = delegate
            {
                // On each idle tick, only the first window not seen before is answered. Its title
                // is recorded and DialogResult Yes closes it.
                foreach (Form okno in Application.OpenForms)
                    if (!okna.Contains(okno))
                    {
                        okna.Add(okno);
                        tytuly.Add(okno.Text);
                        if (okna.Count == ile)
                            Application.Idle -= odpowiedz;
                        okno.DialogResult = DialogResult.Yes;
                        return;
                    }
            };
            Application.Idle += odpowiedz;
            // The list fills only later, as windows appear, so this must be called before the code
            // that shows them.
            return tytuly;
        }

        [Test]
        public void BazaSprzed2_8_8PoAktualizacjiMaSchematIRodzajeNowejBazyWersje3_0_0ISlowniki()
        {
            string nowa = Schemat();
            string zakresy = "SELECT GROUP_CONCAT(id_rodzaju, ' ', aktywna_od, ' ', aktywna_do ORDER BY id_rodzaju) FROM rodzaj";
            string nowe = BD.SExQueryS(zakresy);
            // These steps turn the fresh schema back into an older one: newer columns, kinds above
            // 58 and several tables are removed, and version 2.8.7 is recorded.
            BD.SExNonQuery("ALTER TABLE rodzaj DROP COLUMN aktywna_od, DROP COLUMN aktywna_do, DROP COLUMN nowy_numer_id");
            BD.SExNonQuery("DELETE FROM rodzaj WHERE id_rodzaju > 58");
            BD.SExNonQuery("DROP TABLE terc, pow_klient_terc, plik, zestsd2, kod_us, powiazanie_karta_klient");
            BD.SExNonQuery("ALTER TABLE oplata DROP COLUMN pcc_od_s_kap, DROP COLUMN do_zestawienia_os, DROP COLUMN do_zestawienia_odkw, DROP COLUMN id_klienta_do_sd, DROP COLUMN id_klienta_do_pcc, " +
                "DROP COLUMN id_klienta_do_ug, DROP COLUMN id_klienta_do_os, DROP COLUMN id_klienta_do_odkw, DROP COLUMN id_klienta_pl_os, DROP COLUMN id_terc_sd, DROP COLUMN id_terc_pcc");
            BD.SExNonQuery("ALTER TABLE uslugodawca DROP COLUMN user_kars, DROP COLUMN pass_kars");
            BD.SExNonQuery(new Informacja(DateTime.Now, "2.8.7", "Aktualizacja bazy danych do wersji 2.8.7", "System", "Aktualizacja Bazy").Save());
            // Client 31's name contains the code 0201011, which the check after the upgrade
            // expects to be linked to that client through pow_klient_terc.
            BD.SExNonQuery("INSERT INTO klient (id_klienta, nazwa, rodzaj) VALUES (31, 'Urząd Gminy Miejskiej Bolesławiec, Teryt 0201011 gm', 5)");
            // Act 8 is the highest act id, so the rebuilt act counter should be 9.
            BD.SExNonQuery("INSERT INTO czynnosc (id_czynnosci, numer_repertorium, status) VALUES (8, '3/2024', 'ARCHIWUM')");
            Assert.AreNotEqual(nowa, Schemat());

            // One confirmation window is expected and answered Yes.
            OdpowiedzTak(1);
            DBTools.UpdateDataBaseToCurrent(BazaTestowa.Serwer, BazaTestowa.Nazwa, "fenletec", "fenletec", null);
            // This insert succeeds only if the upgrade restored the id_klienta_do_sd column.
            BD.SExNonQuery("INSERT INTO oplata (id_czynnosci, id_klienta_do_sd) VALUES (8, 31)");

            // After the upgrade, the schema, version, kind date ranges and lookup tables must
            // match those of a newly created base.
            Assert.AreEqual(nowa, Schemat());
            Assert.AreEqual("3.0.0", Informacja.CurrentDBVersion());
            Assert.AreEqual(nowe, BD.SExQueryS(zakresy));
            Assert.AreEqual(60, ListaDostepnychRodzajow.Create().Get(103).IdRodzaju);
            Assert.AreEqual("11", BD.SExQueryS("SELECT COUNT(*) FROM terc"));
            Assert.AreEqual("3", BD.SExQueryS("SELECT COUNT(*) FROM kod_us"));
            Assert.AreEqual(BD.SExQueryS("SELECT id_terc FROM terc WHERE kod = '0201011'"), BD.SExQueryS("SELECT id_terc FROM pow_klient_terc WHERE id_klienta = 31"));
            Assert.AreEqual(9, OstatnieId.CurrentData().IdCzynnosci);
        }

        [Test]
        public void NieudanaAktualizacjaPokazujeBladINieZapisujeWersji()
        {
            // The schema is already current while the stored version says 2.8.7, and this test
            // expects that upgrade to fail.
            BD.SExNonQuery(new Informacja(DateTime.Now, "2.8.7", "Aktualizacja bazy danych do wersji 2.8.7", "System", "Aktualizacja Bazy").Save());

            List<string> okna = OdpowiedzTak(2);
            DBTools.UpdateDataBaseToCurrent(BazaTestowa.Serwer, BazaTestowa.Nazwa, "fenletec", "fenletec", null);

            // First comes the confirmation window, then a second window with the update title; the
            // stored version must stay 2.8.7.
            Assert.AreEqual(new[] { "UWAGA OPERACJA NIEODWRACALNA!!!", "Aktualizacja bazy danych" }, okna);
            Assert.AreEqual("2.8.7", Informacja.CurrentDBVersion());
        }

        [Test]
        public void LicznikiSaOJedenWiekszeOdNajwyzszychId()
        {
            string rok = DateTime.Today.Year.ToString();
            // Ids stop at 43 and repertory numbers of the current year at 12. Number 99/2001 is
            // from another year, and the template has an empty number.
            BD.SExNonQuery("INSERT INTO czynnosc (id_czynnosci, numer_repertorium, numer_aktu, rodzina_oplat, status) VALUES (40, '12/" + rok + "', 5, 6, 'ARCHIWUM'), " +
                "(41, '9/" + rok + "', 4, 7, 'DZISIEJSZY'), (42, '99/2001', 50, 2, 'ARCHIWUM'), (43, '', 0, 1, 'SZABLON')");
            BD.SExNonQuery("INSERT INTO oplata (id_oplaty, id_czynnosci) VALUES (23, 40)");
            BD.SExNonQuery("INSERT INTO klient (id_klienta, nazwa) VALUES (17, 'A')");
            BD.SExNonQuery("INSERT INTO zalacznik (id_zalacznika, id_czynnosci, rozmiar) VALUES (9, 40, 0)");
            BD.SExNonQuery("INSERT INTO faktura (id_faktury, numer_faktury) VALUES (1, '7/" + rok + "'), (2, 'K1/" + rok + "')");
            BD.SExNonQuery("INSERT INTO karta_transakcji (id_karty, id_czynnosci) VALUES (4, 40)");

            // The counters are rebuilt from the rows inserted above and written back with the
            // queries UstawDaneOstatnichId returns.
            BD.SExNonQuery(DBTools.UstawDaneOstatnichId());

            OstatnieId ostatnie = OstatnieId.CurrentData();
            Assert.AreEqual(44, ostatnie.IdCzynnosci);
            Assert.AreEqual(24, ostatnie.IdOplaty);
            Assert.AreEqual(18, ostatnie.IdKlienta);
            Assert.AreEqual(1, ostatnie.IdKlientaArchiwum);
            Assert.AreEqual(10, ostatnie.IdZalacznika);
            Assert.AreEqual(5, ostatnie.IdKarty);
            // 13 = 12 + 1, the highest current-year number; 99 from 2001 does not count.
            Assert.AreEqual(13, ostatnie.NumerRepertorium);
            // 8 follows the current-year invoice "7/" + rok.
            Assert.AreEqual(8, ostatnie.NumerFaktury);
            // Family 8 = highest rodzina_oplat 7 + 1. No archived clients exist, so that counter
            // is 1.
            Assert.AreEqual(8, ostatnie.RodzinaOplat);
        }

        [Test]
        public void KlienciPrzenumerowaniOdJednegoACzynnoscZachowujeKlienta()
        {
            // Client ids 5, 9 and 14 leave gaps for the renumbering to close.
            BD.SExNonQuery("INSERT INTO klient (id_klienta, nazwa) VALUES (5, 'Alfa'), (9, 'Beta'), (14, 'Gamma')");
            OstatnieId ostatnie = new OstatnieId();
            ostatnie.Load();
            CzynnoscRepertorium cz = new CzynnoscRepertorium();
            cz.Dane.Tytul = "Umowa";
            cz.Klienci.Add(new KlientArchiwum() { Nazwa = "Beta" });
            BD.SExNonQuery(cz.Save(ostatnie));
            ostatnie.Save();

            ostatnie = new OstatnieId();
            ostatnie.Load();
            // Renumbering needs the loaded counters, and they are stored again afterwards so that
            // the next client id follows the new range.
            BD.SExNonQuery(DBTools.KlientTableReindexing(ostatnie));
            ostatnie.Save();

            // Ids become 1, 2 and 3 in their old order, and the counter moves to 4.
            Assert.AreEqual("1 Alfa,2 Beta,3 Gamma", BD.SExQueryS("SELECT GROUP_CONCAT(id_klienta, ' ', nazwa ORDER BY id_klienta) FROM klient"));
            Assert.AreEqual(4, OstatnieId.CurrentData().IdKlienta);
            // The act saved before renumbering still reads its client as Beta.
            Assert.AreEqual("Beta", CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci).Klienci[0].Nazwa);
        }
    }
}
