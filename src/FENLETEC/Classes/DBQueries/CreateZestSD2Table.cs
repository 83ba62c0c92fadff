/*
 * Provides the statement creating the table of saved SD-2 statements, used by the new-database
 * build and the 3.0.0 step.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Zapisane zestawienia SD-2 z plikami, w kolejności kolumn ZestSD2Map.
    /// </summary>
    public sealed class CreateZestSD2Table : DataBaseQueries
    {
        public CreateZestSD2Table()
        {
            // Each stored file has a name, a size and a MEDIUMBLOB body. The sizes are
            // MEDIUMINT(8) UNSIGNED, which tops out at 16777215, the same byte limit as
            // MEDIUMBLOB. typZakresu starts as 'Nieustalony'.
            queries = new Queries("CREATE TABLE zestsd2 (ID_ZestSd2 BIGINT(20) NOT NULL AUTO_INCREMENT, id_uslugodawcy BIGINT(20) NOT NULL DEFAULT '0', uwagi VARCHAR(100) DEFAULT '', tworca VARCHAR(30) DEFAULT '', " +
                "typZakresu VARCHAR(20) NOT NULL DEFAULT 'Nieustalony', dataOd DATE, dataDo DATE, inneUstawieniaXML TEXT, " +
                "nazPdf VARCHAR(254) DEFAULT '', rozPdf MEDIUMINT(8) UNSIGNED NOT NULL DEFAULT '0', plikPdf MEDIUMBLOB, nazXml VARCHAR(254) DEFAULT '', rozXml MEDIUMINT(8) UNSIGNED NOT NULL DEFAULT '0', plikXml MEDIUMBLOB, " +
                "nazXmlSig VARCHAR(254) DEFAULT '', rozXmlSig MEDIUMINT(8) UNSIGNED NOT NULL DEFAULT '0', plikXmlSig MEDIUMBLOB, nazXmlSigEnv VARCHAR(254) DEFAULT '', rozXmlSigEnv MEDIUMINT(8) UNSIGNED NOT NULL DEFAULT '0', plikXmlSigEnv MEDIUMBLOB, " +
                "PRIMARY KEY (ID_ZestSd2))");
        }

        public static Queries Create()
        {
            return (new CreateZestSD2Table()).Queries;
        }
    }
}
