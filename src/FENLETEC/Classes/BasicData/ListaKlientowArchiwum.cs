using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Klienci zapisani przy jednej czynności (Klient_archiwum przez Powiazanie_czynnosc_klient).
    /// </summary>
    public sealed class ListaKlientowArchiwum : List<KlientArchiwum>
    {
        public ListaKlientowArchiwum() { }

        /// <summary>
        /// Kopiuje każdego klienta; same przechodzi na kopie.
        /// </summary>
        public ListaKlientowArchiwum(ListaKlientowArchiwum lista, bool same)
        {
            foreach (KlientArchiwum k in lista)
                Add(new KlientArchiwum(k, same));
        }

        public ListaKlientowArchiwum(ListaKlientowArchiwum lista) : this(lista, false) { }

        public override string ToString()
        {
            string str = "Lista klientów:\n\n";
            foreach (KlientArchiwum k in this)
                str += k.ToString() + "\n";
            return str;
        }

        /// <summary>
        /// Zapisuje klientów i wiąże ich z czynnością od nowa, w kolejności listy.
        /// </summary>
        public Queries Save(OstatnieId last, long idCzynnosci)
        {
            string p = "@pck" + idCzynnosci;
            Queries queries = new Queries("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=" + p).Parametr(p, idCzynnosci);
            foreach (KlientArchiwum k in this)
            {
                queries.AddRange(k.Save(last));
                queries.Wiersz("INSERT", "Powiazanie_czynnosc_klient", p + "_" + k.IdKlienta + "_", new string[] { "id_czynnosci", "id_klienta" },
                    new object[] { idCzynnosci, k.IdKlienta });
            }
            return queries;
        }

        public static ListaKlientowArchiwum Create(DataTable dt)
        {
            ListaKlientowArchiwum lista = new ListaKlientowArchiwum();
            foreach (DataRow dr in dt.Rows)
                lista.Add(KlientArchiwum.Create(dr));
            return lista;
        }
    }
}
