/*
 * Maps Plik onto the plik table for FluentNHibernate, using the same column names as
 * Plik.Query_CreateTeable.
 */
using FluentNHibernate.Mapping;

using FENLETEC.Classes.FluNH.Entities;


namespace FENLETEC.Classes.FluNH.Mappings
{
    /// <summary>
    /// klasa mapująca
    /// </summary>
    public class PlikMap : ClassMap<Plik>
    {

        /// <summary>
        /// constructor (konstruktor) klasy
        /// </summary>
        public PlikMap()
        {
            Table("plik");

            // IdPliku is the identifier and maps to id_plik.
            Id(x => x.IdPliku)
               .Column("id_plik")
               .Length(20);

            Map(x => x.Nazwa)
               .Column("nazwa")
               .Length(255);

            Map(x => x.Typ)
               .Column("typ")
               .Length(255);

            // Dane goes through the BinaryBlob custom type so the byte array maps to the
            // mediumblob column.
            Map(x => x.Dane)
               .Column("dane")
               .CustomType("BinaryBlob");
        }
    }
}
