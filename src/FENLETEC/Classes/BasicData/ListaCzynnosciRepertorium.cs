/*
 * Holds a list of register actions. It can build one day's list from the Czynnosc table, copy a
 * list, or render it as text. CreateMsNot loads only the action's own columns for one date,
 * keeping statuses DZISIEJSZY and ARCHIWUM ordered by id_czynnosci. Each item is filled only
 * through ComplementDane, and further data is added by the other Complement methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Lista czynności repertorium (np. wypisy czynności).
    /// </summary>
    public sealed class ListaCzynnosciRepertorium : List<CzynnoscRepertorium>
    {
        public ListaCzynnosciRepertorium() { }

        /// <summary>
        /// Kopiuje każdą czynność; same przechodzi na kopie.
        /// </summary>
        public ListaCzynnosciRepertorium(ListaCzynnosciRepertorium lista, bool same)
        {
            // Each element goes through CzynnoscRepertorium's copy constructor with the same flag,
            // in the original order.
            foreach (CzynnoscRepertorium c in lista)
                Add(new CzynnoscRepertorium(c, same));
        }

        /// <summary>
        /// Czynności dnia repertorium (dzisiejsze i w archiwum) z samymi danymi czynności; resztę
        /// uzupełniają metody Complement.
        /// </summary>
        public static ListaCzynnosciRepertorium CreateMsNot(DateTime data)
        {
            // data.Date drops the time part before it is passed as the @data parameter; [0] takes
            // the first table of the result.
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, " +
                "potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy " +
                "FROM Czynnosc WHERE data=@data AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY id_czynnosci").Parametr("@data", data.Date))[0];
            ListaCzynnosciRepertorium lista = new ListaCzynnosciRepertorium();
            foreach (DataRow r in dt.Rows)
            {
                // Only ComplementDane runs here, so parts filled by the other Complement methods
                // keep their constructor state.
                CzynnoscRepertorium cz = new CzynnoscRepertorium();
                cz.ComplementDane(r);
                lista.Add(cz);
            }
            return lista;
        }

        public override string ToString()
        {
            // Each item is preceded by two newlines, so the text starts with "\n\n" and an empty
            // list gives "".
            string str = "";
            foreach (CzynnoscRepertorium c in this)
                str += "\n\n" + c.ToString();
            return str;
        }
    }
}
