/*
 * Extends a repertory entry with a list of copies (wypisy) that are loaded, copied, saved and
 * linked together with the deed. Create reads one Czynnosc row by id and fills the entry through
 * ComplementDane and ComplementAll. InitWypisy separately loads the copies from the link table,
 * each one through CzynnoscRepertorium.Create. Save returns a batch of queries rather than running
 * them: first the base entry's queries, then, unless the entry is a template, a delete of its old
 * links followed by each copy's own save and a fresh link row.
 */
using FENLETEC.Classes.DataBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace FENLETEC.Classes.BasicData
{
    public sealed class CzynnoscRepertoriumZWypisami : CzynnoscRepertorium
    {
        /// <summary>
        /// Copies of this deed. InitWypisy appends to this list without clearing it.
        /// </summary>
        private ListaCzynnosciRepertorium wypisy;
        public ListaCzynnosciRepertorium Wypisy
        {
            get { return wypisy; }
            set { wypisy = value; }
        }

        /// <summary>
        /// Every part starts empty and is flagged as not loaded.
        /// </summary>
        public CzynnoscRepertoriumZWypisami() : this(new Czynnosc(), new ListaOplat(), new ListaKlientowArchiwum(), new ListaRodzajow(), new ListaCzynnosciRepertorium())
        {
        }

        public CzynnoscRepertoriumZWypisami(Czynnosc dane, ListaOplat oplaty, ListaKlientowArchiwum klienci, ListaRodzajow rodzaje, ListaCzynnosciRepertorium wypisy) :
            this(dane, false, oplaty, false, klienci, false, rodzaje, false, wypisy)
        {
        }

        /// <summary>
        /// The flags record which parts are already loaded. The copy list has no flag, and the
        /// service provider stays the empty one of the base constructor.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(Czynnosc dane, bool daneInitialized, ListaOplat oplaty, bool oplatyInitialized, ListaKlientowArchiwum klienci, bool klienciInitialized, ListaRodzajow rodzaje, bool rodzajeInitialized, ListaCzynnosciRepertorium wypisy)
        {
            this.dane = dane;
            this.oplaty = oplaty;
            this.klienci = klienci;
            this.rodzaje = rodzaje;
            this.wypisy = wypisy;
            this.daneInitialized = daneInitialized;
            this.oplatyInitialized = oplatyInitialized;
            this.klienciInitialized = klienciInitialized;
            this.rodzajeInitialized = rodzajeInitialized;
        }

        /// <summary>
        /// Builds an independent copy from each part's own copy constructor; same is passed on to
        /// every part except the kinds list. A missing notary becomes a new empty one, and the load
        /// flags are carried over.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc, bool same)
        {
            dane = new Czynnosc(czynnosc.dane, same);
            if (czynnosc.uslugodawca != null) uslugodawca = new Uslugodawca(czynnosc.uslugodawca);
            else uslugodawca = new Uslugodawca();
            oplaty = new ListaOplat(czynnosc.oplaty, same);
            klienci = new ListaKlientowArchiwum(czynnosc.klienci, same);
            rodzaje = new ListaRodzajow(czynnosc.rodzaje);
            wypisy = new ListaCzynnosciRepertorium(czynnosc.wypisy, same);
            daneInitialized = czynnosc.daneInitialized;
            uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
            oplatyInitialized = czynnosc.oplatyInitialized;
            klienciInitialized = czynnosc.klienciInitialized;
            rodzajeInitialized = czynnosc.rodzajeInitialized;
        }

        public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc):
            this(czynnosc, false)
        {
        }

        public void InitWypisy()
        {
            // Link rows are read in ascending copy id order, so copies are appended in that order.
            // If none are found, the list is left unchanged.
            string zapytanie = "SELECT id_wypisu FROM powiazanie_czynnosc_wypis WHERE id_czynnosci = " + Dane.IdCzynnosci.ToString() + " ORDER BY id_wypisu;";

            DataTable tabela = DB.BD.SExQueryDT(zapytanie);
            if (tabela.Rows.Count > 0)
            {
                foreach (DataRow row in tabela.Rows)
                {
                    // Each id is converted through its string form to Int64 and loaded as a full
                    // entry.
                    wypisy.Add(CzynnoscRepertorium.Create(Convert.ToInt64(row["id_wypisu"].ToString())));
                }
            }
        }

        public override string ToString()
        {
            return base.ToString() + "\n\nWypisy danej czynności repertorium: " + wypisy.ToString();
        }

        public override FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            try
            {
                FENLETEC.DataBase.Queries zbiorFW = new FENLETEC.DataBase.Queries(); // zbiór zapytań do bazy dotyczący funkcji save
                zbiorFW.AddRange(base.Save(last));
                // Template entries stop after the base queries, and their copy links are left
                // untouched.
                if (dane.Status == Classes.BasicData.StatusCzynnosci.Typ.SZABLON) return zbiorFW;
                bool save_grupa = false;
                // With grouping on, every copy shares the deed's fee family. Otherwise each copy
                // takes last.RodzinaOplat, which is then advanced before the next copy.
                if (Classes.Configuration.RepertoriumConfiguration.Repertorium.Wypisy.Grupuj)
                {
                    save_grupa = true;
                }
                long tempRodzina = dane.RodzinaOplat;
                // The deed's copy links are written anew, so InitWypisy finds the copies after a reload.
                string p = "@pcw" + dane.IdCzynnosci;
                zbiorFW.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=" + p);
                zbiorFW.Parametr(p, dane.IdCzynnosci);
                foreach (CzynnoscRepertorium wypis in wypisy)
                {
                    if (!save_grupa)
                    {
                        tempRodzina = last.RodzinaOplat;
                        last.UpdateRodzinaOplat();
                    }
                    // A copy without its own notary or kinds takes the deed's notary and the
                    // special kind 2 "Wypis", by which DataIntegrity knows a copy.
                    if (wypis.Dane.IdUslugodawcy == 0L)
                        wypis.Dane.IdUslugodawcy = dane.IdUslugodawcy;
                    if (wypis.Rodzaje.Count == 0)
                        wypis.Rodzaje.Add(new Rodzaj(2, 0, "Wypis", StatusRodzaju.Typ.SPECJALNY, true));
                    // Each copy's own queries come before its link row in the batch.
                    zbiorFW.AddRange(wypis.Save(last, tempRodzina));
                    // Row keys extend the parameter name by the copy id, such as @pcw42_7_ for
                    // copy 7 of deed 42.
                    zbiorFW.Wiersz("INSERT", "Powiazanie_czynnosc_wypis", p + "_" + wypis.Dane.IdCzynnosci + "_", new string[] { "id_czynnosci", "id_wypisu" },
                        new object[] { dane.IdCzynnosci, wypis.Dane.IdCzynnosci });
                }
                return zbiorFW;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static CzynnoscRepertoriumZWypisami Create(long id)
        {
            try
            {
                CzynnoscRepertoriumZWypisami wypisZReper = new CzynnoscRepertoriumZWypisami();
                DataTable zawartoscZapytania;
                // When no row matches, an empty entry is returned rather than null.
                zawartoscZapytania = DB.BD.SExQueryDT("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy FROM Czynnosc WHERE id_czynnosci='" + id.ToString() + "'");
                if (zawartoscZapytania.Rows.Count > 0)
                {
                    wypisZReper.ComplementDane(zawartoscZapytania.Rows[0]);
                    wypisZReper.ComplementAll();
                }
                return wypisZReper;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
