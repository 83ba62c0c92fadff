using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Rodzaje czynności, które obowiązują dziś (aktywna_od..aktywna_do).
    /// </summary>
    public sealed class ListaDostepnychRodzajow : List<Rodzaj>
    {
        /// <summary>
        /// Pierwszy rodzaj o danym numerze statystycznym albo null.
        /// </summary>
        public Rodzaj Get(long numer)
        {
            return Find(r => r.Numer == numer);
        }

        public static ListaDostepnychRodzajow Create()
        {
            ListaDostepnychRodzajow lista = new ListaDostepnychRodzajow();
            foreach (DataRow dr in BD.SExQueryDT("SELECT id_rodzaju, numer, nazwa, status, 0 AS czy_nadrzedny FROM rodzaj WHERE CURDATE() BETWEEN aktywna_od AND aktywna_do ORDER BY id_rodzaju").Rows)
                lista.Add(Rodzaj.Create(dr));
            return lista;
        }
    }
}
