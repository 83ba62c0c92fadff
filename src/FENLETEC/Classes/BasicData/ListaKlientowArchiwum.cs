using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;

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

        /// <summary>
        /// Zapisuje klientów karty transakcji w archiwum i wiąże ich z kartą od nowa; rodzaj: 0
        /// podmioty, 1 działający w imieniu podmiotów, 2 beneficjenci.
        /// </summary>
        public Queries GIIFSave(OstatnieId last, long idKarty, int rodzaj)
        {
            string p = "@pkk" + idKarty + "_" + rodzaj;
            Queries queries = new Queries("DELETE FROM powiazanie_karta_klient WHERE id_karty=" + p + "_k AND rodzaj_powiazania=" + p + "_r").Parametr(p + "_k", idKarty).Parametr(p + "_r", rodzaj);
            foreach (KlientArchiwum k in this)
            {
                queries.AddRange(k.Save(last));
                queries.Wiersz("INSERT", "powiazanie_karta_klient", p + "_" + k.IdKlienta + "_", new string[] { "id_karty", "id_klienta", "rodzaj_powiazania" },
                    new object[] { idKarty, k.IdKlienta, rodzaj });
            }
            return queries;
        }

        /// <summary>
        /// Usuwa powiązania klientów z kartą transakcji.
        /// </summary>
        public Queries GIIFDelete(long idKarty)
        {
            string p = "@pkk" + idKarty;
            return new Queries("DELETE FROM powiazanie_karta_klient WHERE id_karty=" + p).Parametr(p, idKarty);
        }

        /// <summary>
        /// Klienci danego rodzaju na karcie transakcji, w kolejności zapisu.
        /// </summary>
        public static ListaKlientowArchiwum GIIFCreate(long idKarty, int rodzaj)
        {
            return Create(BD.SExQueryDTs(new Queries("SELECT " + string.Join(", ", Klient.Kolumny) + " FROM Klient_archiwum INNER JOIN powiazanie_karta_klient USING(id_klienta) " +
                "WHERE id_karty=@id_karty AND rodzaj_powiazania=@rodzaj ORDER BY id_powiazania").Parametr("@id_karty", idKarty).Parametr("@rodzaj", rodzaj))[0]);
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
