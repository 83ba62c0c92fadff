/*
 * Tells FluentNHibernate how Terc maps to its table, with fixed column lengths and date-only
 * columns.
 */
using FENLETEC.Classes.FluNH.Entities;
using FluentNHibernate.Mapping;

namespace FENLETEC.Classes.FluNH.Mappings
{
    /// <summary>
    /// Mapuje Terc na tabelę terc (CreateTercTable); klienci przez pow_klient_terc, od strony KlientMap.
    /// </summary>
    public class TercMap : ClassMap<Terc>
    {
        public TercMap()
        {
            Table("terc");

            Id(x => x.IdTerc).Column("id_terc").Length(20);
            Map(x => x.Kod).Column("kod").Length(7);
            Map(x => x.Nazwa).Column("nazwa").Length(100);
            Map(x => x.NazwaDod).Column("nazwa_dod").Length(100);
            // The Date custom type keeps only the date part, so any time of day is dropped.
            Map(x => x.StanNa).Column("stan_na").CustomType("Date");
            Map(x => x.AktywneOd).Column("aktywne_od").CustomType("Date");
            Map(x => x.AktywneDo).Column("aktywne_do").CustomType("Date");

            // Inverse leaves the pow_klient_terc rows to the client side, and Cascade.None means
            // saving a Terc writes neither its clients nor the links.
            HasManyToMany(x => x.KlientStockedIn)
                .Table("pow_klient_terc")
                .ParentKeyColumn("id_terc")
                .ChildKeyColumn("id_klienta")
                .Inverse()
                .Cascade.None();
        }
    }
}
