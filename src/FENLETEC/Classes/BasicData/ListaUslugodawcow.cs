/*
 * A list of providers that loads every row of the Uslugodawca table and writes the rows back as
 * one batch of SQL. Create runs one SELECT and builds each item from its row through
 * Uslugodawca.Create. Save gathers each item's own queries and puts in front of them a DELETE that
 * removes every row whose id is not in the list. GetByID searches only the items in memory and
 * never queries the table.
 */
using System;
using System.Collections.Generic;

using FENLETEC.Classes.DataBase;

using FENLETEC.DB;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaUslugodawcow : List<Uslugodawca>
    {
        #region Konstruktory klasy

        public ListaUslugodawcow() { }
        /// <summary>
        /// Copies the items of another list; a null argument makes AddRange throw.
        /// </summary>
        public ListaUslugodawcow(ListaUslugodawcow lista)
        {
            AddRange(lista);
        }

        #endregion

        #region Nadpisane metody klasy

        #region ToString()

        public override string ToString()
        {
            string str = "Lista uslugodawców:\n\n";

            foreach(Uslugodawca item in this)
            {
                // Each provider's text is followed by a blank line.
                str += item.ToString() + "\n\n";
            }

            return str;
        }

        #endregion

        #endregion

        #region Metody

        /// <summary>
        /// Pobiera usługodawcę o określonym ID z tabeli <code>Uslugodawca</code>.
        /// </summary>
        /// <param name="IdUslugodawcy">Id usługodawcy</param>
        public Uslugodawca GetByID(long IdUslugodawcy)
        {
            // This is a linear search where the first match wins if ids repeat. When nothing
            // matches a new Uslugodawca is returned rather than null, so a miss cannot be detected
            // with a null check.
            for (int a = 0; a < this.Count; a++)
            {
                if (this[a].IdUslugodawcy == IdUslugodawcy) return this[a];
            }

            return new Uslugodawca();
        }

        /// <summary>
        /// Dodaje do tabeli danych <code>Uslugodawca</code> dane usługodawców.
        /// </summary>
        public Queries Save()
        {
            Queries queries = new Queries();
            // With no non-zero id this stays unconditional and deletes every provider row. With
            // ids 3 and 7 it becomes DELETE FROM Uslugodawca WHERE id_uslugodawcy<>'3' AND
            // id_uslugodawcy<>'7'.
            string query = "DELETE FROM Uslugodawca";

            for (int a = 0; a < this.Count; a++)
            {
                Uslugodawca uslugodawca = this[a];
                queries.AddRange(uslugodawca.Save());

                // Items with id 0 add no condition. The id used is the one each item holds after
                // its own Save.
                if (uslugodawca.IdUslugodawcy != 0)
                {
                    // The first condition takes WHERE, the next ones AND.
                    query += (query.Contains(" WHERE ") ? " AND" : " WHERE") + " id_uslugodawcy<>'" + uslugodawca.IdUslugodawcy + "'";
                }
            }
            // The DELETE goes to index 0 so it comes before every item's queries in the batch.
            queries.Insert(0, query);

            return queries;
        }

        #endregion

        #region Metody statyczne

        /// <summary>
        /// Pobiera listę wszystkich usługodawców.
        /// </summary>
        public static ListaUslugodawcow Create()
        {
            try
            {
                // The column list names the residence, ug01 to ug06 and other columns added by
                // UpdateDataBaseVersion2_5_0, so this query needs those columns to exist.
                return Create(BD.SExQueryDT("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06, mail_serwer_typ, mail_zwrotny, mail_smtp, mail_port, mail_uwierzytenianie, mail_login, mail_haslo, giif_pulic_key_dir, private_key_serial, private_key_name, user_kars, pass_kars FROM Uslugodawca"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pobiera listę wszystkich usługodawców z podanej tabeli.
        /// </summary>
        /// <param name="dt">Źródło danych</param>
        public static ListaUslugodawcow Create(System.Data.DataTable dt)
        {
            try
            {
                ListaUslugodawcow lista = new ListaUslugodawcow();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Each row becomes one provider in row order; an empty table gives an empty
                    // list.
                    lista.Add(Uslugodawca.Create(dr));
                }

                return lista;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
