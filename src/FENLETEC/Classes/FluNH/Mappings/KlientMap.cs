/*
 * Maps the Klient entity onto the klient table with FluentNHibernate. Each Map call pairs a
 * property with a snake_case column. Length and Default pass the column size and default value
 * into the schema NHibernate generates from this map. Tercs is a many-to-many collection linked
 * through the pow_klient_terc table and loaded with a join.
 */
using FENLETEC.Classes.FluNH.Entities;
using FluentNHibernate.Mapping;

namespace FENLETEC.Classes.FluNH.Mappings
{
    public class KlientMap : ClassMap<Klient>
    {
        public KlientMap()
        {
            Table("klient");

            // The identifier column gets length 20 and a database default of "0".
            Id(x => x.IdKlienta).Column("id_klienta").Length(20).Default("0");
            Map(x => x.Typ).Column("typ").Length(100).Default(FENLETEC.ETypKlienta.Osoba);

            Map(x => x.Imie).Column("imie").Length(100);
            Map(x => x.Nazwisko).Column("nazwisko").Length(100);
            Map(x => x.Nazwa).Column("nazwa").Length(200);
            Map(x => x.Ulica).Column("ulica").Length(50);
            Map(x => x.NumerDomu).Column("numer_domu").Length(10);
            Map(x => x.NumerLokalu).Column("numer_lokalu").Length(10);
            Map(x => x.KodPocztowy).Column("kod_pocztowy").Length(10);
            Map(x => x.Miejscowosc).Column("miejscowosc").Length(50);
            Map(x => x.Kraj).Column("kraj").Length(50);
            Map(x => x.Obywatelstwo).Column("obywatelstwo").Length(2);
            Map(x => x.Mail).Column("mail").Length(100);
            // The enum is cast to int and then turned into text, so the column default is the
            // number rather than the enum name. Walidacja does the same, while Typ and
            // RodzajDokumentu pass the enum value itself.
            Map(x => x.Rodzaj).Column("rodzaj").Length(4).Default(((int)ERodzajKlienta.Prywatny).ToString());
            Map(x => x.Tel).Column("tel").Length(100);
            Map(x => x.Fax).Column("fax").Length(100);
            Map(x => x.NIP).Column("nip").Length(18);
            Map(x => x.Pesel).Column("pesel").Length(11);
            Map(x => x.Regon).Column("regon").Length(15);
            Map(x => x.RodzajDokumentu).Column("rodzaj_dokumentu_tozsamosci").Length(2).Default(EDokumentTozsamosci.DO);
            Map(x => x.NumerDokumentu).Column("numer_dokumentu_tozsamosci").Length(25).Default("");
            Map(x => x.NumerKonta).Column("numer_konta").Length(56);
            Map(x => x.NumerRejestruSadowego).Column("numer_rejestru_sadowego").Length(10);
            Map(x => x.NumerSwift).Column("numer_swift").Length(15);
            // These three columns use the SQL text type, which has no length, so no Length is set
            // on them.
            Map(x => x.Opis).Column("opis").CustomSqlType("text");
            Map(x => x.DodatkoweInformacje).Column("dodatkowe_informacje").CustomSqlType("text");
            Map(x => x.Komentarz).Column("komentarz").CustomSqlType("text");
            Map(x => x.Walidacja).Column("walidacja").Length(1).Default(((int)EWalidacja.DaneMarniePoprawne).ToString());


            // Cascade.None means that saving or deleting a Klient never saves or deletes the
            // linked Terc entities. Fetch.Join loads the collection in the same SQL query through
            // an outer join.
            HasManyToMany(x => x.Tercs)
                .Table("pow_klient_terc")
                .ParentKeyColumn("id_klienta")
                .ChildKeyColumn("id_terc")
                .Cascade.None()
                .Fetch.Join();
        }
    }
}
