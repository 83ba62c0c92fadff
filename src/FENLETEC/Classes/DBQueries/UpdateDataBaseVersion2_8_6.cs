/*
 * Collects this version's schema and data changes as a Queries batch for the caller to run in
 * order. The steps on karta_transakcji depend on each other, since the new column is filled from
 * transmisja after that column is rewritten.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_8_6 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_6()
        {
            queries = new Queries();

            // Adds the mail server and key settings columns to uslugodawca; the default for
            // mail_serwer_typ is the string form of MailSerwerType.Internal at the time the query
            // is built.
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN mail_serwer_typ VARCHAR(10) NOT NULL DEFAULT '" + FENLETEC.Classes.DataBase.MailSerwerType.Internal + "', ADD COLUMN mail_zwrotny VARCHAR(255) NOT NULL DEFAULT '', ADD COLUMN mail_smtp VARCHAR(255) NOT NULL DEFAULT '', ADD COLUMN mail_port SMALLINT UNSIGNED NOT NULL DEFAULT '25', ADD COLUMN mail_uwierzytenianie CHAR(1) NOT NULL DEFAULT 'N', ADD COLUMN mail_login VARCHAR(255) NOT NULL DEFAULT '', ADD COLUMN mail_haslo VARCHAR(32) NOT NULL DEFAULT '', ADD COLUMN giif_pulic_key_dir VARCHAR(255) NOT NULL DEFAULT '', ADD COLUMN private_key_serial VARCHAR(255) NOT NULL DEFAULT '', ADD COLUMN private_key_name VARCHAR(255) NOT NULL DEFAULT ''");

            queries.Add("ALTER IGNORE TABLE karta_transakcji ADD COLUMN typ_xml varchar(25) NOT NULL default 'Brak' AFTER wydruk");

            // Rewrites the escaped backslashes in transmisja before the next step measures its
            // length.
            queries.Add("UPDATE `karta_transakcji` SET transmisja = REPLACE(transmisja, '\\\\\\\\','\\\\')");

            // For example, an empty transmisja gives 'Brak', while any value longer than 3
            // characters gives 'WyslanyDoGiif'.
            queries.Add("UPDATE `karta_transakcji` SET typ_xml=IF(LENGTH(transmisja)>3,'WyslanyDoGiif','Brak')");

            // Renames the rodzaj whose numer is 146.
            queries.Add("UPDATE `rodzaj` SET nazwa = 'Inne akty notarialne' WHERE numer = 146");
        }//-

        public static Queries Create() { return new UpdateDataBaseVersion2_8_6().Queries; }//-
    }//---
}//-----
