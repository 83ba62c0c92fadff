using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient kasy (tabela klient_kasa): wpłacający KP albo odbierający KW.
    /// </summary>
    public sealed class KlientKasa : Klient
    {
        /// <summary>
        /// Nowy klient dostaje id z licznika id_klienta_kasy.
        /// </summary>
        public override Queries Save(OstatnieId last)
        {
            if (IdKlienta == 0)
                IdKlienta = last.IdKlientaKasy++;
            return Zapytanie("klient_kasa");
        }

        /// <summary>
        /// Klient kasy o danym id albo null, gdy go nie ma.
        /// </summary>
        public static KlientKasa Create(long id)
        {
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT " + string.Join(", ", Kolumny) + " FROM klient_kasa WHERE id_klienta=@id").Parametr("@id", id))[0];
            if (dt.Rows.Count == 0)
                return null;
            KlientKasa k = new KlientKasa();
            k.w = Wartosci(dt.Rows[0]);
            return k;
        }
    }
}
