/*
 * Maps ZestSD2 entities to the MySQL table zestsd2 through FluentNHibernate. A row holds a
 * provider id, remarks, a creator, a range type with from and to dates, an XML settings text and
 * four stored files. Each file takes three columns: a name, a size and the content. The file
 * groups are Pdf, Xml, XmlSig and XmlSigEnv.
 */
using FluentNHibernate.Mapping;
using FENLETEC.Classes.FluNH.Entities;
using NHibernate.Type;
using MySql.Data.MySqlClient;

namespace FENLETEC.Classes.FluNH.Mappings
{
    public class ZestSD2Map : ClassMap<ZestSD2>
    {
        public ZestSD2Map()
        {
            this.Table("zestsd2");
            // ID_ZestSd2 is the identifier; Default("0") only sets the column default in a
            // generated schema.
            this.Id(x => x.IdZestSD2).Column("ID_ZestSd2").Length(20).Default("0");
            this.Map(x => x.IdUslugodawcy).Column("id_uslugodawcy").Length(20);
            this.Map(x => x.Uwagi).Column("uwagi").Length(100).Default("");
            this.Map(x => x.Tworca).Column("tworca").Length(30).Default("");
            this.Map(x => x.TypZakresu).Column("typZakresu").Length(4);
            // The "Date" custom type keeps only the calendar day, so any time part of DataOd or
            // DataDo is not stored.
            this.Map(x => x.DataOd).Column("dataOd").CustomType("Date");
            this.Map(x => x.DataDo).Column("dataDo").CustomType("Date");
            this.Map(x => x.InneUstawieniaXML).Column("inneUstawieniaXML").CustomSqlType("text").Default("");
            this.Map(x => x.NazwaPdf).Column("nazPdf").Length(254).Default("");
            // mediumint(8) unsigned limits each stored size to the range 0 to 16777215, and the
            // same holds for the other three size columns.
            this.Map(x => x.RozmiarPdf).Column("rozPdf").Length(8).CustomSqlType("mediumint(8) unsigned").Default("0");
            // The PDF content goes through NHibernate's BinaryBlobType, while the other three file
            // contents are declared with the mediumblob SQL type.
            this.Map(x => x.PlikPdf).Column("plikPdf").CustomType<BinaryBlobType>();
            this.Map(x => x.NazwaXml).Column("nazXml").Length(254).Default("");
            this.Map(x => x.RozmiarXml).Column("rozXml").Length(8).CustomSqlType("mediumint(8) unsigned").Default("0");
            this.Map(x => x.PlikXml).Column("plikXml").CustomSqlType("mediumblob");
            this.Map(x => x.NazwaXmlSig).Column("nazXmlSig").Length(254).Default("");
            this.Map(x => x.RozmiarXmlSig).Column("rozXmlSig").Length(8).CustomSqlType("mediumint(8) unsigned").Default("0");
            this.Map(x => x.PlikXmlSig).Column("plikXmlSig").CustomSqlType("mediumblob");
            this.Map(x => x.NazwaXmlSigEnv).Column("nazXmlSigEnv").Length(254).Default("");
            this.Map(x => x.RozmiarXmlSigEnv).Column("rozXmlSigEnv").Length(8).CustomSqlType("mediumint(8) unsigned").Default("0");
            this.Map(x => x.PlikXmlSigEnv).Column("plikXmlSigEnv").CustomSqlType("mediumblob");
        }
    }
}
