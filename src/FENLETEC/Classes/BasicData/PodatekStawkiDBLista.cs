using System.Collections.Generic;
using System.Data;

namespace FENLETEC.Classes.BasicData
{
    public class PodatekStawkiDBLista : List<PodatekStawkiDaneDB>
    {
        public PodatekStawkiDBLista() { }

        /// <summary>
        /// Wraps each plain rate in a PodatekStawkiDaneDB; a null list throws on the foreach.
        /// </summary>
        public PodatekStawkiDBLista(List<PodatekStawkiDane> lista) 
        { 
            foreach(PodatekStawkiDane ps in lista)
                this.Add(new PodatekStawkiDaneDB(ps));
        }

        /// <summary>
        /// Wczytuje z bazy danych rekordy dotyczące stawek podatku.
        /// </summary>
        /// <param name="start">Początek wczytywanej grupy rekordów</param>
        /// <param name="count">Liczba elementów wczytywanych z bazy danych</param>
        /// <param name="tylkoAktywne">Informacja czy wczytać tylko aktywne stawki podatku</param>
        /// <returns>Liczba wczytanych stawek podatku.</returns>
        public int Read(int start, int count, bool tylkoAktywne)
        {
            // Appends to the list without clearing it, so repeated calls accumulate rows; the
            // return value counts only this call's rows.
            string query = "SELECT id_stawki, stawka, nazwa_skr, nazwa, aktywna FROM podatek_stawki ";

            if (tylkoAktywne)
                query += "WHERE aktywna = 'Y' ";

            // MySQL LIMIT takes offset first, then row count: start 20, count 10 gives rows 21 to
            // 30. Ordering by id_stawki after stawka keeps pages stable when two rates share a
            // value.
            query += "ORDER BY stawka, id_stawki LIMIT " + start.ToString() + ", " + count.ToString() + ";";

            DataTable dt = DB.BD.SExQueryDT(query);

            int cnt = 0; // licznik wczytanych stawek podatku

            // A null table or no rows both yield 0 and leave the list unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    PodatekStawkiDaneDB psdb = new PodatekStawkiDaneDB();
                    psdb.Read(dr);
                    this.Add(psdb);
                    cnt += 1;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Wczytuje z bazy danych rekordy dotyczące stawek podatku.
        /// </summary>
        /// <param name="start">Początek wczytywanej grupy rekordów.</param>
        /// <param name="count">Liczba elementów wczytywanych z bazy danych.</param>
        /// <param name="tylkoAktywne">Informacja czy wczytać tylko aktywne stawki podatku.</param>
        /// <param name="stawkaNieaktywna">Id stawki podatku, która jest aktualnie nieaktywna.</param>
        /// <returns>Liczba wczytanych stawek podatku.</returns>
        public int Read(int start, int count, bool tylkoAktywne, int stawkaNieaktywna)
        {
            string query = "SELECT id_stawki, stawka, nazwa_skr, nazwa, aktywna FROM podatek_stawki ";

            // The extra OR keeps a rate that is already inactive in the result, so a record still
            // using it can display it even when only active rates are requested.
            if (tylkoAktywne)
                query += "WHERE aktywna = 'Y' OR id_stawki = " + stawkaNieaktywna.ToString() + " ";

            query += "ORDER BY stawka, id_stawki LIMIT " + start.ToString() + ", " + count.ToString() + ";";

            DataTable dt = DB.BD.SExQueryDT(query);

            int cnt = 0; // licznik wczytanych stawek podatku

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    PodatekStawkiDaneDB psdb = new PodatekStawkiDaneDB();
                    psdb.Read(dr);
                    this.Add(psdb);
                    cnt += 1;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Usuwa z bazy danych oznaczone stawki podatku.
        /// </summary>
        public void Delete()
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();

            // Only entries that report CanDelete produce a DELETE; the rest stay in the database
            // and in this list.
            foreach (PodatekStawkiDaneDB psdb in this)
                if (psdb.CanDelete())
                    query.Add(psdb.DeleteQuery());

            // All deletes go to the database as one batch, and nothing is sent when no entry
            // qualifies.
            if (query.Count > 0)
                DB.BD.SExNonQuery(query);
        }

        /// <summary>
        /// Zapisuje lub modyfikuje w bazie dane oznaczone stawki podatku.
        /// </summary>
        public void Save()
        {
            if (Count > 0) // jeżeli elementy listy nie pusta
            {
                FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
                foreach (PodatekStawkiDaneDB psdb in this)
                {
                    // An id above zero means the rate already exists and is updated; zero or
                    // negative means a new row is inserted.
                    if (psdb.Dane.idStawki > 0)
                    {
                        query.Add(psdb.UpdateQuery());
                    }
                    else
                    {
                        query.Add(psdb.InsertQuery());
                    }
                }
                DB.BD.SExNonQuery(query);
            }
        }

        /// <summary>
        /// Wyszukuje zadane dane stawki podatku według id.
        /// </summary>
        /// <param name="idStawki">Id stawki podatku</param>
        /// <returns>Dane wyszukanej stawki podatku. Jeżeli stawka nie zostanie ulezona zwracany jest pusty wyszukany element.</returns>
        public PodatekStawkiDane Find(int idStawki)
        {
            foreach (PodatekStawkiDaneDB psdb in this)
            {
                // Returns a clone so the caller cannot change the entry held in this list; when
                // nothing matches, a new empty object is returned, never null.
                if (psdb.Dane.IdStawki == idStawki)
                    return (psdb.Dane.Clone() as PodatekStawkiDane);
            }
            return new PodatekStawkiDane();
        }
    }
}
