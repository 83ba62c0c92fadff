/*
 * Maps the Oplata entity onto the oplata table with FluentNHibernate: every property is bound to
 * an explicitly named column, IdOplaty is the identifier, and IdCzynnosci is mapped as a plain
 * column rather than an association. Length, Default and Not.Nullable describe the column
 * definitions NHibernate uses when it generates the schema.
 */
using System;
using FluentNHibernate.Mapping;
using FENLETEC.Classes.FluNH.Entities;

namespace FENLETEC.Classes.FluNH.Mappings
{
    public class OplataMap : ClassMap<Entities.Oplata>
    {
        public OplataMap()
        {
            Table("oplata");
            // Column names here must match the oplata table exactly, because NHibernate builds its
            // SQL from these names rather than from the property names.
            Id(x => x.IdOplaty).Column("id_oplaty").Length(20).Default("0").Not.Nullable();
            Map(x => x.IdCzynnosci).Column("id_czynnosci").Length(20).Default("0").Not.Nullable();
            Map(x => x.WartoscPrzedmiotu).Column("wartosc_przedmiotu");
            Map(x => x.GrupaPodatkowa).Column("grupa_podatkowa").Length(100);
            Map(x => x.PodatekOdSpadkowIDarowizn).Column("podatek_od_spadkow_i_darowizn").Length(200);
            Map(x => x.StawkaPodatku).Column("stawka_podatku");
            Map(x => x.PodatekOdCzynnosciCywilnoprawnych).Column("podatek_od_czynnosci_cywilnoprawnych");
            Map(x => x.OplataSkarbowa).Column("oplata_skarbowa");
            Map(x => x.OplataSadowa).Column("oplata_sadowa");
            Map(x => x.OplataZaDrukKsiegiWieczystej).Column("oplata_za_druk_ksiegi_wieczystej");
            Map(x => x.WynagrodzenieNotariusza).Column("wynagrodzenie_notariusza");
            Map(x => x.IdStawki).Column("id_stawki").Length(11);
            // Unlike the other amount columns, procent_podatku is declared non-null with a default
            // of 0.
            Map(x => x.ProcentPodatku).Column("procent_podatku").Default("0").Not.Nullable();
            Map(x => x.PodatekVAT).Column("podatek_vat");
            Map(x => x.WplatyNaRachunkiDysponentow).Column("wplaty_na_rachunki_dysponentow");
            // The six one-character columns from here down to do_zestawienia_odkw are non-null and
            // default to 'N'; PccOdSKapitlowej maps to the shortened column pcc_od_s_kap.
            Map(x => x.DoZestawieniaSD).Column("do_zestawienia_sd").Length(1).Not.Nullable().Default("N");
            Map(x => x.DoZestawieniaPCC).Column("do_zestawienia_pcc").Length(1).Not.Nullable().Default("N");
            Map(x => x.PccOdSKapitlowej).Column("pcc_od_s_kap").Length(1).Not.Nullable().Default("N");
            Map(x => x.DoZestawieniaUG).Column("do_zestawienia_ug").Length(1).Not.Nullable().Default("N");
            Map(x => x.DoZestawieniaOS).Column("do_zestawienia_os").Length(1).Not.Nullable().Default("N");
            Map(x => x.DoZestawieniaODKW).Column("do_zestawienia_odkw").Length(1).Not.Nullable().Default("N");
            // Client ids paired with the SD, PCC, UG, OS and ODKW flags; each is non-null with
            // default 0. Property and column names differ here, so a rename on either side must be
            // matched on the other.
            Map(x => x.PowiazanieKlientSD).Column("id_klienta_do_sd").Length(20).Not.Nullable().Default("0");
            Map(x => x.PowiazanieKlientPCC).Column("id_klienta_do_pcc").Length(20).Not.Nullable().Default("0");
            Map(x => x.PowiazanieKlientUG).Column("id_klienta_do_ug").Length(20).Not.Nullable().Default("0");
            Map(x => x.PowiazanieKlientOS).Column("id_klienta_do_os").Length(20).Not.Nullable().Default("0");
            Map(x => x.PowiazanieKlientODKW).Column("id_klienta_do_odkw").Length(20).Not.Nullable().Default("0");
            Map(x => x.PlatnikOS).Column("id_klienta_pl_os").Length(20).Not.Nullable().Default("0");
            // Both terc ids are stored as plain numeric columns rather than mapped references,
            // non-null with default 0.
            Map(x => x.TercSD_Id).Column("id_terc_sd").Length(20).Not.Nullable().Default("0");
            Map(x => x.TercPCC_Id).Column("id_terc_pcc").Length(20).Not.Nullable().Default("0");
        }
    }
}
