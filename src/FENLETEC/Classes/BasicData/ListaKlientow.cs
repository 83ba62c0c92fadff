/*
 * Represents the clients in the Klient table. Create loads all of them ordered by id. Save gathers
 * each client's save queries into one batch.
 */
using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Klienci kancelarii (tabela Klient).
    /// </summary>
    public sealed class ListaKlientow : List<Klient>
    {
        public Queries Save(OstatnieId last)
        {
            // An empty list yields an empty batch; otherwise queries follow list order, with the
            // same last passed to every client's Save.
            Queries queries = new Queries();
            foreach (Klient k in this)
                queries.AddRange(k.Save(last));
            return queries;
        }

        /// <summary>
        /// Wszyscy klienci, według id.
        /// </summary>
        public static ListaKlientow Create()
        {
            ListaKlientow lista = new ListaKlientow();
            // The column list is Klient.Kolumny joined with commas, so Klient.Create reads exactly
            // those columns.
            foreach (DataRow dr in BD.SExQueryDT("SELECT " + string.Join(", ", Klient.Kolumny) + " FROM Klient ORDER BY id_klienta").Rows)
                lista.Add(Klient.Create(dr));
            return lista;
        }
    }
}
