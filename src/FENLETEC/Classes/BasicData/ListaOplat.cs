using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Opłaty jednej czynności.
    /// </summary>
    public sealed class ListaOplat : List<DataBase.Oplata>
    {
        public ListaOplat() { }

        /// <summary>
        /// Kopiuje każdą opłatę; same przechodzi na kopie.
        /// </summary>
        public ListaOplat(ListaOplat lista, bool same)
        {
            foreach (DataBase.Oplata o in lista)
                Add(new DataBase.Oplata(o, same));
        }

        public override string ToString()
        {
            string str = "Lista opłat:\n\n";
            foreach (DataBase.Oplata o in this)
                str += o.ToString() + "\n";
            return str;
        }

        /// <summary>
        /// Usuwa opłaty czynności i zapisuje te z listy, więc opłata usunięta z listy znika z bazy.
        /// </summary>
        public Queries Save(OstatnieId last, long idCzynnosci)
        {
            Queries queries = new Queries("DELETE FROM Oplata WHERE id_czynnosci=@opc" + idCzynnosci).Parametr("@opc" + idCzynnosci, idCzynnosci);
            foreach (DataBase.Oplata o in this)
                queries.AddRange(o.Save(last, idCzynnosci));
            return queries;
        }

        public static ListaOplat Create(DataTable dt)
        {
            ListaOplat lista = new ListaOplat();
            foreach (DataRow dr in dt.Rows)
                lista.Add(DataBase.Oplata.Create(dr));
            return lista;
        }
    }
}
